/*
 * Wraps one row of the _etblWhseIBTLineSN table as a record object whose column values live in
 * field collections supplied by RecordWrapperBase. A record is filled by GetRecord or Get, which
 * read one row through readFields, or it is built empty by the constructor and then saved with
 * Insert. Update writes back only modified columns, and Delete removes rows by key; the static
 * GetID, List and Delete work without an instance. Every query uses the shared dbConn or
 * DatabaseContext connection, opening it when closed and joining DatabaseContext.DBTransaction
 * when one is active.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;

namespace SyreTra.Internal.Database
{
	internal class DBInterBranchTransferLineSerial : RecordWrapperBase, ICacheable
	{
		#region Constructor
		/// <summary>
		/// Declares every column with its default: zero for IDs and Defaults.NullDate for dates,
		/// which Insert and Update later send as SQL NULL. The key is declared a second time with a
		/// true flag, and Delete and the IDWhseIBTLineSN property then reach it through
		/// readOnlyFields; tableName and branchIDFieldName pass the table and its branch column to
		/// the base class.
		/// </summary>
		public DBInterBranchTransferLineSerial() : base() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating InterBranchTransferLineSerial");
			fieldManager.Declare(IDWHSEIBTLINESN, 0L);
			fieldManager.Declare(IWHSEIBTID, 0);
			fieldManager.Declare(ISNGROUPID, 0);
			fieldManager.Declare(ISERIALMFID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDWHSEIBTLINESN, 0L, true);
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLWHSEIBTLINESN_IBRANCHID;
		}
		#endregion

		

		#region GetRecord
		/// <summary>
		/// Builds a record from its primary key. A key of 0 is rejected before any query runs, and
		/// Get throws when no row matches, so the returned record always holds a row read from the
		/// table.
		/// </summary>
		public static DBInterBranchTransferLineSerial GetRecord(long iDWhseIBTLineSN)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating InterBranchTransferLineSerial from PK");
			if (iDWhseIBTLineSN == 0L) throw new EvolutionDatabaseException("Cannot instantiate InterBranchTransferLineSerial with iDWhseIBTLineSN == 0");
			DBInterBranchTransferLineSerial aRecord = new DBInterBranchTransferLineSerial();
			aRecord.Get(iDWhseIBTLineSN);
			return aRecord;
		}
		#endregion

		#region Get
		
		/// <summary>
		/// Get a record based on a primary key.
		/// </summary>
		/// <param name="iDWhseIBTLineSN"></param>
		public override void Get(long iDWhseIBTLineSN)
		{
			string criteria = null;
			// Produces a criteria string such as "IDWhseIBTLineSN = 42" wrapped in line breaks and
			// tabs. The string is appended directly after the "where " in Get(string).
			criteria = $"\r\n\t\t\t\t{IDWHSEIBTLINESN} = {iDWhseIBTLineSN} \r\n\t\t\t";
			Get(criteria);
		}

		/// <summary>
		/// Get a record based on criteria.
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			// The where clause is left open here and completed by appending the criteria text, so
			// criteria must be a complete SQL condition.
			SqlCommand comm = new SqlCommand("select top 1 * from [_etblWhseIBTLineSN] where ", con);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblWhseIBTLineSN record without criteria");
			comm.CommandText += criteria;
			if (con == null) throw new EvolutionDatabaseException("Record ("+ TABLENAME +") cannot be retrieved: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader rdr = comm.ExecuteReader(CommandBehavior.SingleRow);
			// With no matching row the reader is closed before throwing, because the try/finally
			// below does not cover this path; the message quotes the trimmed criteria.
			if (!rdr.HasRows) {
				rdr.Close();
				throw new EvolutionDatabaseException("InterBranchTransferLineSerial record with '{0}' was not found.", criteria.Trim());
			}
			// Only the first row is read, even if the criteria match several, because of top 1 and
			// CommandBehavior.SingleRow; readFields copies its columns into this record.
			try {
				rdr.Read();
				readFields(rdr);
			} finally {
				rdr.Close();
			}
		}
		#endregion
		#region GetID
		[DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			SqlCommand comm = new SqlCommand("select top 1 IDWhseIBTLineSN from [_etblWhseIBTLineSN] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object data = null;
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			data = comm.ExecuteScalar();
			if (data == null) {
				return -1;
			} else {
				return Convert.ToInt64(data);
			}

		}		
		#endregion

		#region List
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			SqlCommand comm = new SqlCommand("select * from [_etblWhseIBTLineSN] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable tabl = new DataTable();
			adap.SelectCommand = comm;
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			adap.Fill(tabl);
			return tabl;
		}
		#endregion

		#region Insert/Update/Delete
		/// <summary>
		/// Insert commits a new record to the database if properties have changed from their defaults.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			SqlCommand comm = new SqlCommand("", con);
			StringBuilder sql = new StringBuilder();
			// The column list and the values list are built from the same writableFields names in
			// the same order, so each column lines up with a parameter of its own name. With
			// fields A and B the text becomes "insert into [_etblWhseIBTLineSN] (A, B) values (@A,
			// @B) select scope_identity()", with line breaks and tabs between the items.
			sql.Append("insert into [_etblWhseIBTLineSN] (\n");
			bool first = true;
			foreach (string aField in writableFields.FieldNames)
			{
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(aField + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string aField in writableFields.FieldNames)
			{
				if (first) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(aField + "\n");
				first = false;
			}
			// scope_identity() makes ExecuteScalar return the identity value generated by this
			// insert, which is then stored as this record's key.
			sql.Append(")\nselect scope_identity() ");
			comm.CommandText = sql.ToString();
			foreach (string aField in writableFields.FieldNames)
			{
				// A DateTime still equal to Defaults.NullDate counts as unset and is sent as
				// DBNull, so the column is stored as NULL and not as that date.
				if (fields[aField] is DateTime && (DateTime)fields[aField] == Defaults.NullDate)
					comm.Parameters.AddWithValue("@" + aField, DBNull.Value);
				else
					comm.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			if (con == null) throw new EvolutionDatabaseException("Record ("+ TABLENAME +") cannot be inserted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new key is written to rawFields and not through the IDWhseIBTLineSN setter.
			rawFields[IDWHSEIBTLINESN] = Convert.ToInt64(comm.ExecuteScalar());
		}

		/// <summary>
		/// Update writes changes back to the database.
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _etblWhseIBTLineSN");
			// With no modified fields the method returns before any connection or command is used,
			// so calling Update on an unchanged record has no effect.
			if (modifiedFields.Count == 0) return;
			// This method uses DatabaseContext.DBConnection, while the other methods use dbConn.
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand comm = new SqlCommand("", con);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblWhseIBTLineSN] set\n");
			bool first = true;
			// Only columns listed in modifiedFields are set, each bound to a parameter of the same
			// name; the row is located by its key alone.
			foreach (string aField in modifiedFields.FieldNames)
			{
				if (first) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(aField + " = @" + aField + "\n");
				first = false;
			}
			sql.Append("where " );
			sql.Append("IDWhseIBTLineSN = @IDWhseIBTLineSN\n");
			comm.CommandText = sql.ToString();
			foreach (string aField in modifiedFields.FieldNames)
			{
				// Unset dates are sent as NULL, using the same rule as Insert.
				if (fields[aField] is DateTime && (DateTime)fields[aField] == Defaults.NullDate)
					comm.Parameters.AddWithValue("@" + aField, DBNull.Value);
				else
					comm.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			comm.Parameters.AddWithValue("@IDWhseIBTLineSN", fields[IDWHSEIBTLINESN]);
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (con == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			// When Defaults.OutputSqlToStream is set, the command is passed to
			// Defaults.AddCommandToStream and is not executed, so the zero-rows check below does
			// not run.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(comm);
			else
			 	if (comm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes a record from the database using its key fields.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			SqlCommand comm = new SqlCommand("", con);
			StringBuilder sql = new StringBuilder();
			// The where clause joins every readOnlyFields column with "and", for example
			// "IDWhseIBTLineSN = @IDWhseIBTLineSN" when the key is the only such field.
			sql.Append("delete from [_etblWhseIBTLineSN] where ");
			bool first = true;
			foreach (string aField in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(aField + " = @" + aField + "\n");
				first = false;
			}
			comm.CommandText = sql.ToString();
			foreach (string aField in readOnlyFields.FieldNames)
			{
				comm.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// When the SQL stream is enabled the delete is recorded and not executed; otherwise,
			// deleting zero rows throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(comm);
			else
				if (comm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		[DebuggerStepThrough()]
		public static void Delete(long iDWhseIBTLineSN)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblWhseIBTLineSN");
			SqlConnection con = dbConn;
			SqlCommand comm = new SqlCommand("", con);
			comm.CommandText = "delete from [_etblWhseIBTLineSN] " +
				"where IDWhseIBTLineSN = @IDWhseIBTLineSN ";
			comm.Parameters.AddWithValue("@IDWhseIBTLineSN",iDWhseIBTLineSN);
			if (con == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (con.State == ConnectionState.Closed) con.Open();
			if (DatabaseContext.DBTransaction != null) comm.Transaction = DatabaseContext.DBTransaction;
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(comm);
			else
				if (comm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}
		#endregion

		#region Properties

		public const string TABLENAME = "_etblWhseIBTLineSN";

		#region IDWhseIBTLineSN
		public long IDWhseIBTLineSN
		{
			get
			{
				// The key is held in readOnlyFields and converted with Convert.ToInt64, so any
				// stored numeric type is returned as a long.
				return (long)Convert.ToInt64(readOnlyFields[IDWHSEIBTLINESN]);
			}
			set
			{
				readOnlyFields[IDWHSEIBTLINESN] = value;
			}
		}
		public const string IDWHSEIBTLINESN = "IDWhseIBTLineSN";

		#endregion  // IDWhseIBTLineSN

		#region iWhseIBTID
		public int iWhseIBTID
		{
			get
			{
				// The getters of the int columns cast the stored value directly, so a DBNull or a
				// value of another type in the field throws InvalidCastException.
				return (int)fields[IWHSEIBTID];
			}
			set
			{
				fields[IWHSEIBTID] = value;
			}
		}
		public const string IWHSEIBTID = "iWhseIBTID";

		#endregion  // iWhseIBTID

		#region iSNGroupID
		public int iSNGroupID
		{
			get
			{
				return (int)fields[ISNGROUPID];
			}
			set
			{
				fields[ISNGROUPID] = value;
			}
		}
		public const string ISNGROUPID = "iSNGroupID";

		#endregion  // iSNGroupID

		#region iSerialMFID
		public int iSerialMFID
		{
			get
			{
				return (int)fields[ISERIALMFID];
			}
			set
			{
				fields[ISERIALMFID] = value;
			}
		}
		public const string ISERIALMFID = "iSerialMFID";

		#endregion  // iSerialMFID

		#region _etblWhseIBTLineSN_iBranchID
		public int _etblWhseIBTLineSN_iBranchID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_IBRANCHID];
			}
			set
			{
				fields[_ETBLWHSEIBTLINESN_IBRANCHID] = value;
			}
		}
		public const string _ETBLWHSEIBTLINESN_IBRANCHID = "_etblWhseIBTLineSN_iBranchID";

		#endregion  // _etblWhseIBTLineSN_iBranchID

		#region _etblWhseIBTLineSN_dCreatedDate
		public DateTime _etblWhseIBTLineSN_dCreatedDate
		{
			get
			{
				// A NULL creation date read from the database is returned as Defaults.NullDate, so
				// callers compare against NullDate and not against DBNull.
				if (fields[_ETBLWHSEIBTLINESN_DCREATEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_ETBLWHSEIBTLINESN_DCREATEDDATE];
			}
		}
		public const string _ETBLWHSEIBTLINESN_DCREATEDDATE = "_etblWhseIBTLineSN_dCreatedDate";

		#endregion  // _etblWhseIBTLineSN_dCreatedDate

		#region _etblWhseIBTLineSN_dModifiedDate
		public DateTime _etblWhseIBTLineSN_dModifiedDate
		{
			get
			{
				if (fields[_ETBLWHSEIBTLINESN_DMODIFIEDDATE] == (object)DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[_ETBLWHSEIBTLINESN_DMODIFIEDDATE];
			}
		}
		public const string _ETBLWHSEIBTLINESN_DMODIFIEDDATE = "_etblWhseIBTLineSN_dModifiedDate";

		#endregion  // _etblWhseIBTLineSN_dModifiedDate

		#region _etblWhseIBTLineSN_iCreatedBranchID
		/// <summary>
		/// The created and modified branch and agent columns have getters only, so these values can
		/// be set only by reading a row.
		/// </summary>
		public int _etblWhseIBTLineSN_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_ICREATEDBRANCHID];
			}
		}
		public const string _ETBLWHSEIBTLINESN_ICREATEDBRANCHID = "_etblWhseIBTLineSN_iCreatedBranchID";

		#endregion  // _etblWhseIBTLineSN_iCreatedBranchID

		#region _etblWhseIBTLineSN_iModifiedBranchID
		public int _etblWhseIBTLineSN_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID];
			}
		}
		public const string _ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID = "_etblWhseIBTLineSN_iModifiedBranchID";

		#endregion  // _etblWhseIBTLineSN_iModifiedBranchID

		#region _etblWhseIBTLineSN_iCreatedAgentID
		public int _etblWhseIBTLineSN_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_ICREATEDAGENTID];
			}
		}
		public const string _ETBLWHSEIBTLINESN_ICREATEDAGENTID = "_etblWhseIBTLineSN_iCreatedAgentID";

		#endregion  // _etblWhseIBTLineSN_iCreatedAgentID

		#region _etblWhseIBTLineSN_iModifiedAgentID
		public int _etblWhseIBTLineSN_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_IMODIFIEDAGENTID];
			}
		}
		public const string _ETBLWHSEIBTLINESN_IMODIFIEDAGENTID = "_etblWhseIBTLineSN_iModifiedAgentID";

		#endregion  // _etblWhseIBTLineSN_iModifiedAgentID





		#endregion //Properties

		#region Cloning
		/// <summary>
		/// MemberwiseClone copies the reference to this record's field manager, so the copy is
		/// given a cloned manager. mapFieldManager is then called on the copy with the new manager,
		/// and the field collections used above go through it.
		/// </summary>
		public override object Clone() 
		{
			DBInterBranchTransferLineSerial aRecord = this.MemberwiseClone() as DBInterBranchTransferLineSerial;
			aRecord.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			aRecord.mapFieldManager();
			return aRecord;
		}		
		#endregion
	} //End of class DBInterBranchTransferLineSerial
} //End of namespace
