/*
 * Wraps one row of the _btblInvoiceLineSN table as a record object. The constructor declares every
 * column with its default, and Get loads one row, either by key or by a SQL condition, through
 * readFields. The static GetID and List methods build select statements from caller-supplied join,
 * filter and order text, and return the first key or a filled DataTable. Insert, Update and Delete
 * build parameterised statements from the base class's writable, modified and read-only field
 * sets, and each command joins DatabaseContext.DBTransaction when one is open. Update and both
 * Delete methods hand the command to Defaults.AddCommandToStream instead of running it when
 * Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// The _btblInvoiceLineSN database table.
	/// </summary>
	internal class DBInvoiceLineSN : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The constructor assigns this to tableName, but the SQL text in this class writes the
		/// table name out directly rather than using the constant.
		/// </summary>
		public const string TABLENAME			= "_btblInvoiceLineSN";

		/// <summary>
		/// These constants are the keys into fields and readOnlyFields, and Insert and Update also
		/// use them as both column names and @-parameter names, so each must match a real column
		/// exactly.
		/// </summary>
		public const string IDINVOICELINESN						= "idInvoiceLineSN";
		public const string ISERIALINVOICEID					= "iSerialInvoiceID";
		public const string ISERIALINVOICELINEID				= "iSerialInvoiceLineID";
		public const string CSERIALNUMBER						= "cSerialNumber";
		public const string _BTBLINVOICELINESN_IBRANCHID		= "_btblInvoiceLineSN_iBranchID";
		public const string _BTBLINVOICELINESN_DCREATEDDATE		= "_btblInvoiceLineSN_dCreatedDate";
		public const string _BTBLINVOICELINESN_DMODIFIEDDATE	= "_btblInvoiceLineSN_dModifiedDate";
		public const string _BTBLINVOICELINESN_ICREATEDBRANCHID	= "_btblInvoiceLineSN_iCreatedBranchID";
		public const string _BTBLINVOICELINESN_IMODIFIEDBRANCHID= "_btblInvoiceLineSN_iModifiedBranchID";
		public const string _BTBLINVOICELINESN_ICREATEDAGENTID	= "_btblInvoiceLineSN_iCreatedAgentID";
		public const string _BTBLINVOICELINESN_IMODIFIEDAGENTID	= "_btblInvoiceLineSN_iModifiedAgentID";
		public const string IDELIVERYSTATUS						= "iDeliveryStatus";
		public const string ISERIALGROUPID						= "iSerialGroupID";
		
		//***********************************************************************
		/// <summary>
		/// Initialises the fields of the object
		/// </summary>
		public DBInvoiceLineSN()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineSN");

			// Declare the fields
			fieldManager.Declare(IDINVOICELINESN				, (int)0	);
			// The two invoice IDs are declared as long, and their getters read them back with
			// Convert.ToInt64; the int columns are read with a direct (int) cast, so the boxed
			// type declared here must match the cast in each getter.
			fieldManager.Declare(ISERIALINVOICEID				, (long)0	);
			fieldManager.Declare(ISERIALINVOICELINEID			, (long)0	);
			fieldManager.Declare(CSERIALNUMBER					, string.Empty);
			fieldManager.Declare(_BTBLINVOICELINESN_IBRANCHID		, (int)0	);
			// Dates start at Defaults.NullDate, which Insert and Update send as DBNull, so a date
			// that was never set is written as SQL NULL.
			fieldManager.Declare(_BTBLINVOICELINESN_DCREATEDDATE	, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINESN_DMODIFIEDDATE	, Defaults.NullDate);
			fieldManager.Declare(_BTBLINVOICELINESN_ICREATEDBRANCHID, (int)0	);
			fieldManager.Declare(_BTBLINVOICELINESN_IMODIFIEDBRANCHID, (int)0	);
			fieldManager.Declare(_BTBLINVOICELINESN_ICREATEDAGENTID	, (int)0	);
			fieldManager.Declare(_BTBLINVOICELINESN_IMODIFIEDAGENTID, (int)0	);
			fieldManager.Declare(IDELIVERYSTATUS				, (int)0	);
			fieldManager.Declare(ISERIALGROUPID					, (int)0	);
			
			// The key is declared a second time with a third argument of true; the idInvoiceLineSN
			// property and the instance Delete both reach the key through readOnlyFields.
			fieldManager.Declare(IDINVOICELINESN, (int)0, true);
			
			tableName		= TABLENAME;
			// Names the column that the base class uses as the branch ID for this table.
			branchIDFieldName = _BTBLINVOICELINESN_IBRANCHID;
		}
		
		//*******************************************************************
		/// <summary>
		/// Get a Record Handle loaded with the record of the given ID
		/// </summary>
		/// <param name="idInvoiceLineSN">Record ID</param>
		/// <returns>Handle</returns>
		public static DBInvoiceLineSN GetRecord(int idInvoiceLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLineSN from PK");
			// A key of zero is rejected before any record is created or any query is sent.
			if(idInvoiceLineSN == 0) throw new EvolutionDatabaseException("Cannot instantiate InvoiceLineSN with idInvoiceLineSN == 0");
			DBInvoiceLineSN InvoiceLineSN = new DBInvoiceLineSN();
			InvoiceLineSN.Get(idInvoiceLineSN);
			return InvoiceLineSN;
		}

		
		//*******************************************************************
		/// <summary>
		/// Gets a single record by its unique ID
		/// </summary>
		/// <param name="idInvoiceLineSN">The unique ID of the record</param>
		public override void Get(int idInvoiceLineSN)
		{
			string criteria = null;
			// Produces only the bare condition; for example, key 42 gives "idInvoiceLineSN = 42"
			// padded with whitespace, which Get(string) appends after "where".
			criteria = string.Format(@"
				idInvoiceLineSN = {0} 
			", idInvoiceLineSN);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			// The text already ends in "where ", so criteria must be a bare condition without that
			// keyword; top 1 means only the first matching row is loaded when several match.
			SqlCommand cmd  = new SqlCommand("select top 1 * from [_btblInvoiceLineSN] where ", conn);
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			
			// An empty condition would leave a dangling where, so it is refused here, before the
			// connection is touched.
			if ((criteria == null) || (criteria.Length == 0)) throw new EvolutionException("Cannot retrieve _btblInvoiceLineSN record without criteria");
			cmd.CommandText += criteria;
			if (conn == null) throw new EvolutionDatabaseException("Record (_btblInvoiceLineSN) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only if it is closed, and nothing in this method
			// closes it again, so it stays open for later commands.
			if(conn.State == ConnectionState.Closed) conn.Open();
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction is set, so every method here attaches the open
			// transaction before executing.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing so it does not keep the connection busy; the
			// message quotes the trimmed condition that matched nothing.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("InvoiceLineSN record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even when readFields throws while copying the
			// row.
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		//***********************************************************************
		/// <summary>
		/// Get the ID of the first record matching the criteria
		/// </summary>
		/// <returns>ID of record or -1 if not found</returns>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// With empty joins and order strings, the query gets no join text and no order by
			// clause.
			return GetID(string.Empty, criteria, string.Empty);
		}

		//***********************************************************************
		/// <summary>
		/// Get the ID of the first record matching the joins, filters and order
		/// </summary>
		/// <returns>ID of record or -1 if not found</returns>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			// The table is aliased core so that joins and filters can refer to its columns; where
			// and order by are added only for non-empty strings. For example, joins "", filters
			// "iSerialInvoiceID = 7" and order "" give "select top 1 idInvoiceLineSN from
			// [_btblInvoiceLineSN] core  where iSerialInvoiceID = 7".
			SqlCommand cmd = new SqlCommand("select top 1 idInvoiceLineSN from [_btblInvoiceLineSN] core " + joins + ((filters.Length>0) ?" where " + filters : string.Empty) + ((order.Length>0) ?" order by " + order : string.Empty), conn);
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if(conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			result = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which becomes -1; otherwise the
			// boxed key is cast straight to int.
			if (result == null) return -1; else return (int)result;
		}

		//***********************************************************************
		/// <summary>
		/// Populates a DataTable with a list of field values that conform 
		/// to the filter routine.
		/// </summary>
		/// <param name="joins">A string containing the SQL joins that are required for the filter criteria.</param>
		/// <param name="filters">A string containing the filter criteria.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		//***********************************************************************
		/// <summary>
		/// Populates a DataTable with a list of field values that conform 
		/// to the filter routine.
		/// </summary>
		/// <param name="joins">A string containing the SQL joins that are required for the filter criteria.</param>
		/// <param name="filters">A string containing the filter criteria.</param>
		/// <param name="order">A string containing the sort order of criteria.</param>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			// Builds the query the same way as GetID, but returns all columns of every matching
			// row. SqlDataAdapter.Fill opens a closed connection itself and closes it again
			// afterwards.
			SqlCommand cmd = new SqlCommand("select * from [_btblInvoiceLineSN] core " + joins + ((filters.Length>0) ?" where " + filters : string.Empty) + ((order.Length>0) ?" order by " + order : string.Empty), conn);
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(dt);
			return dt;
		}

		//***********************************************************************
		/// <summary>
		/// Insert the record into the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			// Both the column list and the values list loop over writableFields.FieldNames, so
			// they line up in the same order. For fields A and B the text becomes "insert into
			// [_btblInvoiceLineSN] (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect
			// scope_identity()".
			sql.Append("insert into [_btblInvoiceLineSN] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + "\n");
				first = false;
			}
		
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(field + "\n");
				first = false;
			}
			
			// scope_identity() returns the identity value created by this insert in this scope,
			// and ExecuteScalar below reads it back.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull; every other value is
				// sent as it is stored.
				if ((fields[field] is DateTime) && (((DateTime)fields[field]) == Defaults.NullDate)) cmd.Parameters.AddWithValue("@" + field, DBNull.Value); else cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			// The connection is checked only after the command is built; creating a SqlCommand
			// with a null connection is allowed, but opening or executing it is not.
			if (conn == null) throw new EvolutionDatabaseException("Record (_btblInvoiceLineSN) cannot be inserted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			// The new key is written back into rawFields, so that later Update and Delete calls on
			// this object target the row that was just inserted.
			rawFields[IDINVOICELINESN] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		//***********************************************************************
		/// <summary>
		/// Update the record in the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLineSN");

			// With nothing modified it returns at once, without building an "update ... set where"
			// statement that has no assignments.
			if (modifiedFields.Count == 0) return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_btblInvoiceLineSN] set\n");
			bool first = true;

			// Only changed columns appear in the set list, each bound to a parameter of the same
			// name, for example "iDeliveryStatus = @iDeliveryStatus".
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			
			sql.Append("where ");
			sql.Append("idInvoiceLineSN = @idInvoiceLineSN\n");
			
			cmd.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				if ((fields[field] is DateTime) && (((DateTime)fields[field]) == Defaults.NullDate)) cmd.Parameters.AddWithValue("@" + field, DBNull.Value); else cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The key parameter for the where clause is added on its own, outside the loop over
			// the modified fields.
			cmd.Parameters.AddWithValue("@idInvoiceLineSN", fields[IDINVOICELINESN]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			// In stream mode the command is collected rather than executed, so the rows-affected
			// check below does not apply.
			if (Defaults.OutputSqlToStream)
			{
				// Don't execute SQL, just add to the output stream
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero rows affected means no row with this key exists, so it is reported as an
				// exception rather than ignored.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		//***********************************************************************
		/// <summary>
		/// Delete the current database record
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_btblInvoiceLineSN] where ");

			bool first = true;
			// Every field in readOnlyFields becomes an equality condition joined with "and"; with
			// just the key this gives "idInvoiceLineSN = @idInvoiceLineSN".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}

			cmd.CommandText = sql.ToString();
			foreach (string field in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading the record first, with the same transaction, stream-mode
		/// and zero-rows rules as the instance Delete.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idInvoiceLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLineSN");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = "delete from [_btblInvoiceLineSN] \r\n\t\t\t\twhere idInvoiceLineSN = @idInvoiceLineSN ";
			cmd.Parameters.AddWithValue("@idInvoiceLineSN", idInvoiceLineSN);
			
			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if(conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout= DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		
		}

		/// <summary>InvoiceLineSN ID</summary>
		public int idInvoiceLineSN
		{
			// The key lives in readOnlyFields and is cast directly to int, which matches the
			// Convert.ToInt32 value that Insert stores.
			get { return (int)readOnlyFields[IDINVOICELINESN]; }
			set { readOnlyFields[IDINVOICELINESN] = value; }
		}
		
		/// <summary>iSerialInvoiceID</summary>
		public Int64 iSerialInvoiceID
		{
			// Convert.ToInt64 accepts whichever numeric type the field holds, whether that is the
			// declared long or a value read from the database.
			get { return Convert.ToInt64(fields[ISERIALINVOICEID]); }
			set { fields[ISERIALINVOICEID] = value; }
		}

		/// <summary>iSerialInvoiceLineID</summary>
		public Int64 iSerialInvoiceLineID
		{
			get { return Convert.ToInt64(fields[ISERIALINVOICELINEID]); }
			set { fields[ISERIALINVOICELINEID] = value; }
		}

		/// <summary>cSerialNumber</summary>
		public string cSerialNumber
		{
			get { return (string)fields[CSERIALNUMBER]; }
			set
			{
				// A null value is stored as an empty string. A value longer than 50 characters,
				// such as one of 51, throws before the assignment, so the field keeps its previous
				// value.
				if (value == null) { value = string.Empty; } else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSerialNumber' in table '_btblInvoiceLineSN' accepts a maximum character length of 50."); fields[CSERIALNUMBER] = value;
			}
		}

		/// <summary>_btblInvoiceLineSN_iBranchID</summary>
		public int _btblInvoiceLineSN_iBranchID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IBRANCHID]; }
			set { fields[_BTBLINVOICELINESN_IBRANCHID] = value; }
		}

		/// <summary>_btblInvoiceLineSN_dCreatedDate</summary>
		public DateTime _btblInvoiceLineSN_dCreatedDate
		{
			// A database NULL is returned as Defaults.NullDate, the same value that Insert and
			// Update turn back into NULL. There is no setter, so callers can only read this date.
			get { 
				if (fields[_BTBLINVOICELINESN_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else 
					return (DateTime)fields[_BTBLINVOICELINESN_DCREATEDDATE]; 
			}
		}

		/// <summary>_btblInvoiceLineSN_dModifiedDate</summary>
		public DateTime _btblInvoiceLineSN_dModifiedDate
		{
			get { 
				if (fields[_BTBLINVOICELINESN_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else 
					return (DateTime)fields[_BTBLINVOICELINESN_DMODIFIEDDATE]; 
			}
		}

		/// <summary>_btblInvoiceLineSN_iCreatedBranchID</summary>
		public int _btblInvoiceLineSN_iCreatedBranchID
		{
			// The created and modified branch and agent IDs have getters only, so callers cannot
			// change them through this class.
			get { return (int)fields[_BTBLINVOICELINESN_ICREATEDBRANCHID]; }
		}

		/// <summary>_btblInvoiceLineSN_iModifiedBranchID</summary>
		public int _btblInvoiceLineSN_iModifiedBranchID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IMODIFIEDBRANCHID]; }
		}

		/// <summary>_btblInvoiceLineSN_iCreatedAgentID</summary>
		public int _btblInvoiceLineSN_iCreatedAgentID
		{
			get { return (int)fields[_BTBLINVOICELINESN_ICREATEDAGENTID]; }
		}

		/// <summary>_btblInvoiceLineSN_iModifiedAgentID</summary>
		public int _btblInvoiceLineSN_iModifiedAgentID
		{
			get { return (int)fields[_BTBLINVOICELINESN_IMODIFIEDAGENTID]; }
		}

		/// <summary>iDeliveryStatus</summary>
		public int iDeliveryStatus
		{
			get { return (int)fields[IDELIVERYSTATUS]; }
			set { fields[IDELIVERYSTATUS] = value; }
		}

		/// <summary>iSerialGroupID</summary>
		public int iSerialGroupID
		{
			get { return (int)fields[ISERIALGROUPID]; }
			set { fields[ISERIALGROUPID] = value; }
		}

		//***********************************************************************
		//*
		//*
		//* CACHING SUPPORT
		//*
		//*
		//***********************************************************************
		public override object Clone()
		{
			// MemberwiseClone copies the object's fields only; the clone is then given its own
			// copy of fieldManager instead of sharing the original's, and mapFieldManager is run
			// on the clone once that copy is in place.
			DBInvoiceLineSN rh = this.MemberwiseClone() as DBInvoiceLineSN;
			rh.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			rh.mapFieldManager();
			return rh;
		}
	}
}
