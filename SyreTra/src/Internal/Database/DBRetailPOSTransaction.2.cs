/*
 * Maps one row of the _retPOSTransaction table to an object whose column values sit by name in
 * inherited field collections, and reads and writes that row with SqlClient commands. The
 * constructor declares every column with a typed default, which sets the types the property
 * getters later unbox. GetRecord and Get(long) build a where clause that Get(string) runs to load
 * the first matching row. Insert, Update and Delete build SQL from the writable, modified and
 * read-only field sets. Every command joins DatabaseContext.DBTransaction when one is set, and
 * Update and the two Delete methods can send their SQL to Defaults.AddCommandToStream instead of
 * running it.
 */
using System;

namespace SyreTra.Internal.Database
{
	internal class DBRetailPOSTransaction : RecordWrapperBase, ICacheable 
	{
		/// <summary>
		/// Assigned to tableName in the constructor, but each SQL string below writes the table
		/// name out as literal text.
		/// </summary>
		public const string TABLENAME = "_retPOSTransaction";

		#region Field Name Constants

		/// <summary>
		/// These constants are the keys into the field collections and also the column and
		/// parameter names in the generated SQL, so each must match its database column exactly.
		/// </summary>
		public const string IDPOSTRANSACTION = "idPOSTransaction";
		public const string ITILLID = "iTillID";
		public const string DTRANSACTIONDATE = "dTransactionDate";
		public const string IAGENTID = "iAgentID";
		public const string ITRCODESID = "iTrCodesID";
		public const string IACCOUNTID = "iAccountID";
		public const string ITILLTXTYPE = "iTillTxType";
		public const string CAUDITNUMBER = "cAuditNumber";
		public const string FAMOUNT = "fAmount";
		public const string FAMOUNTTENDERED = "fAmountTendered";
		public const string FAMOUNTCHANGE = "fAmountChange";
		public const string IAGENTSESSIONID = "iAgentSessionID";
		public const string IINVNUMID = "iInvNumID";
		/// <summary>
		/// The created and modified audit columns below have getters only, so code in this class
		/// never assigns them.
		/// </summary>
		public const string _RETPOSTRANSACTION_IBRANCHID = "_retPOSTransaction_iBranchID";
		public const string _RETPOSTRANSACTION_DCREATEDDATE = "_retPOSTransaction_dCreatedDate";
		public const string _RETPOSTRANSACTION_DMODIFIEDDATE = "_retPOSTransaction_dModifiedDate";
		public const string _RETPOSTRANSACTION_ICREATEDBRANCHID = "_retPOSTransaction_iCreatedBranchID";
		public const string _RETPOSTRANSACTION_IMODIFIEDBRANCHID = "_retPOSTransaction_iModifiedBranchID";
		public const string _RETPOSTRANSACTION_ICREATEDAGENTID = "_retPOSTransaction_iCreatedAgentID";
		public const string _RETPOSTRANSACTION_IMODIFIEDAGENTID = "_retPOSTransaction_iModifiedAgentID";
		public const string CTENDERCURRENCYLIST = "cTenderCurrencyList";
		#endregion

		// Constructor
		// Purpose: to initialise the record

		public DBRetailPOSTransaction() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTransaction");
			
			// Declare the fields
			fieldManager.Declare(IDPOSTRANSACTION, (long)0);
			fieldManager.Declare(ITILLID, (int)0);
			fieldManager.Declare(DTRANSACTIONDATE, Defaults.NullDate);
			fieldManager.Declare(IAGENTID, (int)0);
			fieldManager.Declare(ITRCODESID, (int)0);
			fieldManager.Declare(IACCOUNTID, (int)0);
			fieldManager.Declare(ITILLTXTYPE, (int)0);
			fieldManager.Declare(CAUDITNUMBER, string.Empty);
			fieldManager.Declare(FAMOUNT, (double)0);
			fieldManager.Declare(FAMOUNTTENDERED, (double)0);
			fieldManager.Declare(FAMOUNTCHANGE, (double)0);
			fieldManager.Declare(IAGENTSESSIONID, (int)0);
			fieldManager.Declare(IINVNUMID, (long)0);
			fieldManager.Declare(_RETPOSTRANSACTION_IBRANCHID, (int)0);
			fieldManager.Declare(_RETPOSTRANSACTION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTRANSACTION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTRANSACTION_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_RETPOSTRANSACTION_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_RETPOSTRANSACTION_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_RETPOSTRANSACTION_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(CTENDERCURRENCYLIST, string.Empty);
			// The identity column is declared a second time, after all the others, with a third
			// argument of true. Its property reads and writes it through readOnlyFields, and
			// Delete builds its where clause from that set.
			fieldManager.Declare(IDPOSTRANSACTION, (long)0, true);

			tableName = TABLENAME;
			// Passes the table name and the branch column name to the base class for its own use.
			branchIDFieldName = _RETPOSTRANSACTION_IBRANCHID;		
		}

		public static DBRetailPOSTransaction GetRecord(long idPOSTransaction)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailPOSTransaction from PK");

			// An id of zero is rejected before any command or connection is used.
			if (idPOSTransaction == 0)
				throw new EvolutionDatabaseException("Cannot instantiate RetailPOSTransaction with idPOSTransaction == 0");

			DBRetailPOSTransaction rec = new DBRetailPOSTransaction();
			rec.Get(idPOSTransaction);

			return rec;
		}
		
		public override void Get(long idPOSTransaction)
		{
			string whereClause = null;
			
			// The id is formatted straight into the condition text. For id 42, Get(string) ends up
			// running "select top 1 * from [_retPOSTransaction] where idPOSTransaction = 42" (with
			// extra whitespace).
			whereClause = string.Format(@"
				idPOSTransaction = {0} 
			", idPOSTransaction);

			Get(whereClause);
		}

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retPOSTransaction");

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select top 1 * from [_retPOSTransaction] where ",
				dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The criteria are appended to the SQL as they are, so callers must pass a complete
			// SQL condition. A null or empty value throws instead of producing a bare "where".
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _retPOSTransaction record without criteria");
			
			cmd.CommandText += criteria;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_retPOSTransaction) cannot be retrieved: database connection has not been initialised.");
			// A closed connection is opened here and is not closed afterwards by this method.
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			
			// Attaches the shared transaction so the command runs inside it; SqlClient rejects a
			// command that has no transaction set while its connection has a pending local
			// transaction.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			
			// Checking HasRows before reading lets a missing row be reported with the trimmed
			// criteria in the message. The reader is closed on both the not-found path and the
			// normal path.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("RetailPOSTransaction record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				// readFields copies the current row's columns into this record's fields.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			// Runs the full overload with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retPOSTransaction");
			
			// Joins follow the alias "core", so the filters and the order can name core columns.
			// Empty filters or order leave out the where or order by keyword, but none of the
			// three strings may be null, since their Length is read.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select top 1 idPOSTransaction from [_retPOSTransaction] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty),
				dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object val = null;
			
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			val = cmd.ExecuteScalar();
			
			// ExecuteScalar returns null when no row matches, and that is turned into -1, so -1
			// means "not found" to callers.
			if (val == null)
				return -1;
		
			return Convert.ToInt64(val);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// Same as the three-argument List but with no order by clause.
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retPOSTransaction");
			
			// Selects every column of core plus the columns of any joined tables, with the same
			// rules for empty filters and order as GetID.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
				"select * from [_retPOSTransaction] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty),
				dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			System.Data.SqlClient.SqlDataAdapter adpt = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable table = new System.Data.DataTable();
			
			adpt.SelectCommand = cmd;
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			// SqlDataAdapter.Fill opens the connection if it is closed and closes it again
			// afterwards, which is why no explicit Open is done here.
			adpt.Fill(table);
			
			return table;
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retPOSTransaction");
			
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", dbConn);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Both loops walk writableFields in the same order, so each column lines up with its
			// parameter. With two writable fields the text is "insert into [_retPOSTransaction]
			// (\n\t iTillID\n\t,fAmount\n)\nvalues (\n\t @iTillID\n\t,@fAmount\n)\nselect
			// scope_identity()".
			sb.Append("insert into [_retPOSTransaction] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				sb.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity value created by this insert, and
			// ExecuteScalar picks it up below.
			sb.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sb.ToString();
			
			// A date still equal to Defaults.NullDate is sent as DBNull, so the column is stored
			// as NULL rather than as that sentinel date.
			foreach (string fieldName in writableFields.FieldNames)
				if (fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_retPOSTransaction) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, and Convert.ToInt64 turns it into the long
			// id stored in rawFields. Insert has no OutputSqlToStream branch, so it always
			// executes.
			rawFields[IDPOSTRANSACTION] = Convert.ToInt64(cmd.ExecuteScalar());
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retPOSTransaction");
			
			// If nothing was modified, no command is built and the connection is not touched.
			if (modifiedFields.Count == 0) 
				return;
				
			// Update uses DatabaseContext.DBConnection, while every other method in this class
			// uses dbConn.
			System.Data.SqlClient.SqlConnection tmpDBConn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", tmpDBConn);
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("update [_retPOSTransaction] set\n");
			bool first = true;
			// Only modified columns go into the set clause, and the row is matched by the identity
			// parameter added after the loop.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("idPOSTransaction = @idPOSTransaction\n");

			cmd.CommandText = sb.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames)
				if (fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			// The identity value for the where clause is read from fields.
			cmd.Parameters.AddWithValue("@idPOSTransaction", fields[IDPOSTRANSACTION]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (tmpDBConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (tmpDBConn.State == System.Data.ConnectionState.Closed)
				tmpDBConn.Open();

			// When SQL output to a stream is on, the command is queued without being executed, so
			// the row-count check below is skipped.
			if (Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			// Zero affected rows means no row had this id, and that is reported as an exception
			// rather than ignored.
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTransaction");
			
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", dbConn);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Each read-only field becomes an equality test, joined with "and". With only the
			// identity in that set, the text is "delete from [_retPOSTransaction] where
			// idPOSTransaction = @idPOSTransaction".
			sb.Append("delete from [_retPOSTransaction] where ");
			bool firstCriteria = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstCriteria)
					sb.Append("\n\t and ");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstCriteria = false;
			}

			cmd.CommandText = sb.ToString();
			
			foreach (string fieldName in readOnlyFields.FieldNames)
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(long idPOSTransaction)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retPOSTransaction");
			
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", dbConn);
			
			cmd.CommandText =
				"delete from [_retPOSTransaction] \r\n"
				+ "\t\t\t\twhere idPOSTransaction = @idPOSTransaction ";			
			cmd.Parameters.AddWithValue("@idPOSTransaction", idPOSTransaction);
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
	
		#region Properties
	
		public long idPOSTransaction
		{
			get
			{
				// Convert.ToInt64 accepts any numeric box, such as the long stored by Insert,
				// where a direct (long) unbox would need an exact type match.
				return Convert.ToInt64(readOnlyFields[IDPOSTRANSACTION]);
			}

			set
			{
				readOnlyFields[IDPOSTRANSACTION] = value;
			}
		}

		public int iTillID
		{
			get
			{
				return (int)fields[ITILLID];
			}

			set
			{
				fields[ITILLID] = value;
			}
		}

		public DateTime dTransactionDate
		{
			get
			{
				// A DBNull loaded from the database is returned as Defaults.NullDate, so callers
				// deal with one sentinel for a missing date.
				if (fields[DTRANSACTIONDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DTRANSACTIONDATE];
			}

			set
			{
				fields[DTRANSACTIONDATE] = value;
			}
		}

		public int iAgentID
		{
			get
			{
				return (int)fields[IAGENTID];
			}

			set
			{
				fields[IAGENTID] = value;
			}
		}

		public int iTrCodesID
		{
			get
			{
				return (int)fields[ITRCODESID];
			}

			set
			{
				fields[ITRCODESID] = value;
			}
		}

		public int iAccountID
		{
			get
			{
				return (int)fields[IACCOUNTID];
			}

			set
			{
				fields[IACCOUNTID] = value;
			}
		}

		public int iTillTxType
		{
			get
			{
				return (int)fields[ITILLTXTYPE];
			}

			set
			{
				fields[ITILLTXTYPE] = value;
			}
		}

		public string cAuditNumber
		{
			get
			{
				return (string)fields[CAUDITNUMBER];
			}

			set
			{
				// Null is stored as an empty string. A value over 50 characters throws before it
				// is assigned, so the field keeps its previous value.
				if (value == null)
					fields[CAUDITNUMBER] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumber' in table '_retPOSTransaction' accepts a maximum character length of 50.");
				else
					fields[CAUDITNUMBER] = value;
			}
		}

		public double fAmount
		{
			get
			{
				return (double)fields[FAMOUNT];
			}

			set
			{
				fields[FAMOUNT] = value;
			}
		}

		public double fAmountTendered
		{
			get
			{
				return (double)fields[FAMOUNTTENDERED];
			}

			set
			{
				fields[FAMOUNTTENDERED] = value;
			}
		}

		public double fAmountChange
		{
			get
			{
				return (double)fields[FAMOUNTCHANGE];
			}

			set
			{
				fields[FAMOUNTCHANGE] = value;
			}
		}

		public int iAgentSessionID
		{
			get
			{
				return (int)fields[IAGENTSESSIONID];
			}

			set
			{
				fields[IAGENTSESSIONID] = value;
			}
		}

		public long iInvNumID
		{
			get
			{
				// Read with Convert.ToInt64, unlike the int properties, which unbox directly.
				return Convert.ToInt64(fields[IINVNUMID]);
			}

			set
			{
				fields[IINVNUMID] = value;
			}
		}

		public int _retPOSTransaction_iBranchID
		{
			get
			{
				return (int)fields[_RETPOSTRANSACTION_IBRANCHID];
			}

			set
			{
				fields[_RETPOSTRANSACTION_IBRANCHID] = value;
			}
		}

		public DateTime _retPOSTransaction_dCreatedDate
		{
			get
			{
				// Returns Defaults.NullDate in place of DBNull, the same way dTransactionDate
				// does.
				if (fields[_RETPOSTRANSACTION_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETPOSTRANSACTION_DCREATEDDATE];
			}
		}

		public DateTime _retPOSTransaction_dModifiedDate
		{
			get
			{
				if (fields[_RETPOSTRANSACTION_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETPOSTRANSACTION_DMODIFIEDDATE];
			}
		}

		public int _retPOSTransaction_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RETPOSTRANSACTION_ICREATEDBRANCHID];
			}
		}

		public int _retPOSTransaction_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RETPOSTRANSACTION_IMODIFIEDBRANCHID];
			}
		}

		public int _retPOSTransaction_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RETPOSTRANSACTION_ICREATEDAGENTID];
			}
		}

		public int _retPOSTransaction_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RETPOSTRANSACTION_IMODIFIEDAGENTID];
			}
		}

		public string cTenderCurrencyList
		{
			get
			{
				return (string)fields[CTENDERCURRENCYLIST];
			}

			set
			{
				// Null is stored as an empty string, just as the cAuditNumber setter does.
				if (value == null)
					fields[CTENDERCURRENCYLIST] = string.Empty;
				else if (value.Length > int.MaxValue)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTenderCurrencyList' in table '_retPOSTransaction' accepts a maximum character length of 2147483647.");
				else
					fields[CTENDERCURRENCYLIST] = value;
			}
		}

		#endregion
		
		#region ICloneable

		/// <summary>
		/// Create a clone of this record.
		/// </summary>
		/// <returns>A clone of the current object.</returns>
		public override object Clone() 
		{
			DBRetailPOSTransaction clone;
			// MemberwiseClone copies the reference to the field manager, so the clone would share
			// its fields with this record until the manager is replaced on the next line.
			clone = this.MemberwiseClone() as DBRetailPOSTransaction;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone(); // full copy of all fields
			// mapFieldManager runs after the swap, so whatever it sets up from fieldManager comes
			// from the clone's own copy and not from the original's.
			clone.mapFieldManager();

			return clone;
		}

		#endregion
	}
}
