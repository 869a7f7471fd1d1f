/*
 * Wraps one row of the _rtblBusDesig table as an object whose column values are held in the field
 * manager it inherits from RecordWrapperBase. The constructor gives every column a default, and
 * Get loads one row into the fields through readFields. Insert, Update and Delete turn the fields
 * back into parameterised SQL against the same table. The static GetID, List and Delete(int) query
 * or change the table with no instance. Each command uses the shared command timeout and joins the
 * DatabaseContext transaction when one is present.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class DBBusDesig: RecordWrapperBase, ICacheable
	{
		#region Constructors, Destructors and Clones
		/// <summary>
		/// Every column gets a default, so before loading the record reads as 0, empty text or
		/// Defaults.NullDate. Insert sends those null dates to the database as NULL.
		/// </summary>
		public DBBusDesig()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusDesig");
			fieldManager.Declare(IDBUSDESIG, (Int32)0);
			fieldManager.Declare(CBUSDESIG, (String)String.Empty);
			fieldManager.Declare(_RTBLBUSDESIG_IBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDESIG_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSDESIG_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSDESIG_ICREATEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDESIG_IMODIFIEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDESIG_ICREATEDAGENTID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDESIG_IMODIFIEDAGENTID, (Int32)0);
			// idBusDesig is declared again with an extra true flag. Its property reads and writes
			// through readOnlyFields, and Delete() builds its where clause from that collection.
			fieldManager.Declare(IDBUSDESIG, (Int32)0, true);
			
			//sets the class's table and branchIDFieldName fields
			tableName = TABLENAME;
			branchIDFieldName = _RTBLBUSDESIG_IBRANCHID;
		}

		/// <summary>
		/// Rejects id 0 up front, since 0 is the key every new record starts with. A non-zero id
		/// that matches nothing makes Get throw, so this never returns an unloaded record.
		/// </summary>
		public static DBBusDesig GetRecord(int idBusDesig)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusDesig from PK");
			if (idBusDesig == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BusDesig with idBusDesig == 0");
			DBBusDesig record = new DBBusDesig();
			record.Get(idBusDesig);
			return record;
		}
		#endregion

		/// <summary>
		/// Wraps the key in a where-clause fragment for Get(string). For id 7 the condition is
		/// "idBusDesig = 7", padded by the literal's newlines and tabs, which SQL ignores.
		/// </summary>
		public override void Get(int idBusDesig)
		{
			string criteria = null;
			criteria = String.Format(@"
				idBusDesig = {0} 
			", idBusDesig);
			Get(criteria);
		}

		/// <summary>
		/// The criteria text is appended verbatim after "where", so it must be a complete SQL
		/// condition over _rtblBusDesig columns. Null or empty criteria throw before the connection
		/// is touched.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusDesig");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand getCmd = new SqlCommand(@"select top 1 * from [_rtblBusDesig] where ", linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusDesig record without criteria");
			getCmd.CommandText += criteria;

			if (linkConn == null)
				throw new EvolutionDatabaseException("Record (_rtblBusDesig) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only if it is closed, and it is left open for later
			// calls.
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			// Joining the current transaction lets the read see uncommitted rows from that same
			// transaction.
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;
			
			// "top 1" together with SingleRow reads at most one row; when several rows match, the
			// server picks which one.
			SqlDataReader resDr = getCmd.ExecuteReader(CommandBehavior.SingleRow);
			// With no row, the reader is closed before the exception so nothing stays open on the
			// shared connection. The message quotes the trimmed criteria.
			if (!resDr.HasRows) {
	            resDr.Close();
				throw new EvolutionDatabaseException("BusDesig record with '{0}' was not found.", criteria.Trim());
			} else {
				try {
					resDr.Read();
					// readFields copies the current row's columns into the record, and finally
					// closes the reader on both success and failure.
					readFields(resDr);
				} finally {
					resDr.Close();
				}
			}
		}

		/// <summary>
		/// Calls the three-argument GetID with no joins and no order by, using criteria as the
		/// where clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusDesig");
			System.Data.SqlClient.SqlConnection linkConn = RecordWrapperBase.dbConn;

			// The core alias lets joins and filters refer to this table's columns as core.column.
			// Empty filters or order leave their clause out, while null would throw on .Length.
			// Example: GetID("", "cBusDesig = 'Clerk'", "") builds "select top 1 idBusDesig from
			// [_rtblBusDesig] core  where cBusDesig = 'Clerk'".
			System.Data.SqlClient.SqlCommand getCmd = new SqlCommand(@"select top 1 idBusDesig from [_rtblBusDesig] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (linkConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object objID = null;
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;
			objID = getCmd.ExecuteScalar();
			// ExecuteScalar yields null when no row matches, and that case is returned as -1;
			// callers should check for -1, not 0.
			if (objID == null)
				return -1;
			return (int)objID;
		}

		/// <summary>
		/// Calls the three-argument List with no order by clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusDesig");
			System.Data.SqlClient.SqlConnection linkConn = RecordWrapperBase.dbConn;

			// Builds its clauses the same way as GetID. Because it selects "*", columns of joined
			// tables are returned next to those of _rtblBusDesig.
			System.Data.SqlClient.SqlCommand getCmd = new SqlCommand(@"select * from [_rtblBusDesig] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			System.Data.SqlClient.SqlDataAdapter resDA = new SqlDataAdapter();
			System.Data.DataTable resDT = new System.Data.DataTable();
			resDA.SelectCommand = getCmd;
			
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;			
			// There is no null or open check on the connection here. SqlDataAdapter.Fill opens a
			// closed connection for the fill and closes it afterwards, and it leaves an open one
			// open.
			resDA.Fill(resDT);
			return resDT;
		}
		#region Database Methods
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusDesig");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			
			SqlCommand insCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			// Column names and @parameter names are both written by walking
			// writableFields.FieldNames, and the parameter loop walks it again, so column n pairs
			// with parameter n only while the order stays the same. firstFlag keeps the comma off
			// the first entry.
			strSQL.Append("insert into [_rtblBusDesig] (\n");
			bool firstFlag = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstFlag)
					strSQL.Append("\t ");
				else
					strSQL.Append("\t,");
				strSQL.Append(fieldName + "\n");
				
				firstFlag = false;
			}
			strSQL.Append(")\n");
			strSQL.Append("values (\n");
			firstFlag = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstFlag)
					strSQL.Append("\t @");
				else
					strSQL.Append("\t,@");
				strSQL.Append(fieldName + "\n");
				
				firstFlag = false;		
			}
			strSQL.Append(")\n");
			// scope_identity() is in the same batch, so ExecuteScalar returns the identity value
			// this insert generated.
			strSQL.Append(@"select scope_identity() ");
				
			insCmd.CommandText = strSQL.ToString();
			foreach (string fieldName in writableFields.FieldNames) {
				// Dates still at Defaults.NullDate are sent as DBNull, so an unset date is stored
				// as SQL NULL.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
					insCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					insCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}					

			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record (_rtblBusDesig) cannot be inserted: database connection has not been initialised.");
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			if (DatabaseContext.DBTransaction != null)
				insCmd.Transaction = DatabaseContext.DBTransaction;
			insCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a decimal, hence Convert.ToInt32. The new key is stored in
			// rawFields, so later Update or Delete calls target the inserted row.
			rawFields[IDBUSDESIG] = Convert.ToInt32(insCmd.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusDesig");
			if (modifiedFields.Count == 0) //no fields have been modified so quietly return
				return;

			// This method's connection comes from DatabaseContext.DBConnection, while every other
			// method here uses RecordWrapperBase.dbConn.
			SqlConnection linkConn = DatabaseContext.DBConnection;
			SqlCommand upCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
			// Only modified columns appear in the set list. With only cBusDesig changed, the
			// statement is "update [_rtblBusDesig] set cBusDesig = @cBusDesig where idBusDesig =
			// @idBusDesig", whitespace aside.
			strSQL.Append("update [_rtblBusDesig] set\n");
			bool firstFlag = true;
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (firstFlag) 
					strSQL.Append("\t ");
				else 
					strSQL.Append("\t,");
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				
				firstFlag = false;
			}
			strSQL.Append("where ");
			strSQL.Append("idBusDesig = @idBusDesig\n");
			upCmd.CommandText = strSQL.ToString();
			foreach (string fieldName in modifiedFields.FieldNames) {
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
					upCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					upCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter is added after the loop from fields, so the update targets the id
			// the record currently holds.
			upCmd.Parameters.AddWithValue("@idBusDesig", fields[IDBUSDESIG]);
			if (DatabaseContext.DBTransaction != null)
				upCmd.Transaction = DatabaseContext.DBTransaction;
			upCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be updated: database connection has not been initialised.");

			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			// When Defaults.OutputSqlToStream is true, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, and no row count is checked.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(upCmd);
			} else {
				// Zero affected rows means no row with this id remained, and that is reported as
				// an exception.
				if (upCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusDesig");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand delCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
			// One equality per readOnlyFields entry is joined with "and". With idBusDesig as the
			// only entry, this yields "delete from [_rtblBusDesig] where idBusDesig =
			// @idBusDesig".
			strSQL.Append("delete from [_rtblBusDesig] where ");
			bool firstFlag = true; //we use this to specify AND
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!firstFlag) 
					strSQL.Append("\n\t and ");
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				
				firstFlag = false;
			}
			delCmd.CommandText = strSQL.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames) {
				delCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			if (DatabaseContext.DBTransaction != null)
				delCmd.Transaction = DatabaseContext.DBTransaction;
			delCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(delCmd);
			} else {
				if (delCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading a record. It follows the same stream-output and zero-rows
		/// rules as Delete().
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusDesig)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusDesig");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand delCmd = new SqlCommand("", linkConn);

			delCmd.CommandText = @"delete from [_rtblBusDesig] 
				where idBusDesig = @idBusDesig ";
			delCmd.Parameters.AddWithValue("@idBusDesig", idBusDesig);
			
			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be deleted: database connection has not been initialised.");
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			if (DatabaseContext.DBTransaction != null)
				delCmd.Transaction = DatabaseContext.DBTransaction;
			delCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(delCmd);
			} else {
				if (delCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion //Database Methods
		#region Property Definitions

		/// <summary>
		/// The key lives in readOnlyFields, the collection Delete() uses to build its where clause.
		/// </summary>
		public Int32 idBusDesig
		{
			get { return (Int32)readOnlyFields[IDBUSDESIG]; }
			set { readOnlyFields[IDBUSDESIG] = value; }
		}
		public String cBusDesig
		{
			// Null is stored as empty text. Values over 50 characters throw and leave the field
			// unchanged, so the stored text never exceeds that length.
			set {
				if (value == null)
					fields[CBUSDESIG] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusDesig' in table '_rtblBusDesig' accepts a maximum character length of 50.");
				else
					fields[CBUSDESIG] = value;
			}
			get  { return (String)fields[CBUSDESIG]; }
		}
		public Int32 _rtblBusDesig_iBranchID
		{
			get { return (Int32)fields[_RTBLBUSDESIG_IBRANCHID]; }
			set { fields[_RTBLBUSDESIG_IBRANCHID] = value; }
		}
		public DateTime _rtblBusDesig_dCreatedDate
		{
			// A DBNull from the database is returned as Defaults.NullDate, the same value a new
			// record holds.
			get { return (fields[_RTBLBUSDESIG_DCREATEDDATE] == DBNull.Value) ?  Defaults.NullDate : (DateTime)fields[_RTBLBUSDESIG_DCREATEDDATE]; }
		}
		public DateTime _rtblBusDesig_dModifiedDate
		{
			get { return (fields[_RTBLBUSDESIG_DMODIFIEDDATE] == DBNull.Value) ?  Defaults.NullDate : (DateTime)fields[_RTBLBUSDESIG_DMODIFIEDDATE]; }
		}
		/// <summary>
		/// The created and modified branch and agent columns have getters only; their values come
		/// only from a loaded row and stay 0 otherwise.
		/// </summary>
		public Int32 _rtblBusDesig_iCreatedBranchID
		{
			get { return (Int32)fields[_RTBLBUSDESIG_ICREATEDBRANCHID]; }
		}
		public Int32 _rtblBusDesig_iModifiedBranchID
		{
			get { return (Int32)fields[_RTBLBUSDESIG_IMODIFIEDBRANCHID]; }
		}
		public Int32 _rtblBusDesig_iCreatedAgentID
		{
			get { return (Int32)fields[_RTBLBUSDESIG_ICREATEDAGENTID]; }
		}
		public Int32 _rtblBusDesig_iModifiedAgentID
		{
			get { return (Int32)fields[_RTBLBUSDESIG_IMODIFIEDAGENTID]; }
		}
		#endregion //Property Definitions
		#region Field Array Definitions
		
		/// <summary>
		/// Each column name is used as a field-manager key and, with an @ prefix, as the SQL
		/// parameter name.
		/// </summary>
		public const string TABLENAME = "_rtblBusDesig";
		public const string IDBUSDESIG = "idBusDesig";
		public const string CBUSDESIG = "cBusDesig";
		public const string _RTBLBUSDESIG_IBRANCHID = "_rtblBusDesig_iBranchID";
		public const string _RTBLBUSDESIG_DCREATEDDATE = "_rtblBusDesig_dCreatedDate";
		public const string _RTBLBUSDESIG_DMODIFIEDDATE = "_rtblBusDesig_dModifiedDate";
		public const string _RTBLBUSDESIG_ICREATEDBRANCHID = "_rtblBusDesig_iCreatedBranchID";
		public const string _RTBLBUSDESIG_IMODIFIEDBRANCHID = "_rtblBusDesig_iModifiedBranchID";
		public const string _RTBLBUSDESIG_ICREATEDAGENTID = "_rtblBusDesig_iCreatedAgentID";
		public const string _RTBLBUSDESIG_IMODIFIEDAGENTID = "_rtblBusDesig_iModifiedAgentID";
		#endregion //Field Array Definitions

		/// <summary>
		/// MemberwiseClone shares the fieldManager reference, so the manager is cloned on its own;
		/// otherwise edits to the copy would change the original's fields.
		/// </summary>
		public override object Clone() {
			DBBusDesig result = this.MemberwiseClone() as DBBusDesig;
			result.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();	// Not cloned by MemberwiseClone
			result.mapFieldManager();													// Ensure all object references are fixed
			return result;
		}
	}
}
#pragma warning restore 1591
