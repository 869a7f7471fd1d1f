/*
 * Wraps one row of the _rtblBusDept table as an object whose column values live in the field
 * manager inherited from RecordWrapperBase. A new record starts with every column at a default.
 * Get fills it from one database row through readFields. Insert, Update and Delete write the
 * fields back as parameterised SQL. The static GetID, List and Delete(int) query or change the
 * table without an instance. Each call uses the shared command timeout and joins the
 * DatabaseContext transaction whenever one is set.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	internal class DBBusDept: RecordWrapperBase, ICacheable
	{
		#region Constructors, Destructors and Clones
		/// <summary>
		/// Each column is declared with a default, so a record that has not been loaded reads as 0,
		/// empty text or Defaults.NullDate. Insert later turns those null dates into database
		/// nulls.
		/// </summary>
		public DBBusDept()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusDept");
			fieldManager.Declare(IDBUSDEPT, (Int32)0);
			fieldManager.Declare(CBUSDEPT, (String)String.Empty);
			fieldManager.Declare(_RTBLBUSDEPT_IBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDEPT_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSDEPT_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_RTBLBUSDEPT_ICREATEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDEPT_IMODIFIEDBRANCHID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDEPT_ICREATEDAGENTID, (Int32)0);
			fieldManager.Declare(_RTBLBUSDEPT_IMODIFIEDAGENTID, (Int32)0);
			// idBusDept is declared a second time with an extra true flag. The idBusDept property
			// reads and writes through readOnlyFields, and Delete() builds its where clause from
			// that same collection.
			fieldManager.Declare(IDBUSDEPT, (Int32)0, true);
			
			//sets the class's table and branchIDFieldName fields
			tableName = TABLENAME;
			branchIDFieldName = _RTBLBUSDEPT_IBRANCHID;
		}

		/// <summary>
		/// Rejects id 0 before touching the database, because 0 is the key a fresh record starts
		/// with. Any other id that matches no row makes Get throw, so a record returned here always
		/// holds a loaded row.
		/// </summary>
		public static DBBusDept GetRecord(int idBusDept)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BusDept from PK");
			if (idBusDept == 0)
				throw new EvolutionDatabaseException("Cannot instantiate BusDept with idBusDept == 0");
			DBBusDept record = new DBBusDept();
			record.Get(idBusDept);
			return record;
		}
		#endregion

		/// <summary>
		/// Turns the key into a where-clause fragment and hands it to Get(string). For id 5 the
		/// command ends in "where" followed by "idBusDept = 5", with the literal's line breaks and
		/// tabs around it; SQL ignores that whitespace.
		/// </summary>
		public override void Get(int idBusDept)
		{
			string criteria = null;
			criteria = String.Format(@"
				idBusDept = {0} 
			", idBusDept);
			Get(criteria);
		}

		/// <summary>
		/// The criteria are appended as raw SQL after "where", so they must be a complete condition
		/// over _rtblBusDept columns. Null or empty criteria throw before any connection work is
		/// done.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblBusDept");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand getCmd = new SqlCommand(@"select top 1 * from [_rtblBusDept] where ", linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblBusDept record without criteria");
			getCmd.CommandText += criteria;

			if (linkConn == null)
				throw new EvolutionDatabaseException("Record (_rtblBusDept) cannot be retrieved: database connection has not been initialised.");
			// The shared connection is opened only when it is found closed, and it stays open
			// after the call.
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			// Joining the ambient transaction lets this read see rows written earlier in the same
			// transaction.
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;
			
			// With "top 1" and SingleRow, at most one row is read; when several rows match, the
			// server decides which one.
			SqlDataReader resDr = getCmd.ExecuteReader(CommandBehavior.SingleRow);
			// When no row is found, the reader is closed before the throw so it is not left open
			// on the shared connection. The message quotes the trimmed criteria.
			if (!resDr.HasRows) {
	            resDr.Close();
				throw new EvolutionDatabaseException("BusDept record with '{0}' was not found.", criteria.Trim());
			} else {
				try {
					resDr.Read();
					// readFields copies the current row's columns into the record. The finally
					// block closes the reader even if that copy throws.
					readFields(resDr);
				} finally {
					resDr.Close();
				}
			}
		}

		/// <summary>
		/// Shorthand for the three-argument GetID with no joins and no ordering; criteria becomes
		/// the where clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblBusDept");
			System.Data.SqlClient.SqlConnection linkConn = RecordWrapperBase.dbConn;

			// The table is aliased core, so joins and filters can qualify its columns as
			// core.column. Empty filters or order drop their clause, while null would throw on
			// .Length. Example: GetID("", "cBusDept = 'Sales'", "cBusDept") builds "select top 1
			// idBusDept from [_rtblBusDept] core  where cBusDept = 'Sales' order by cBusDept".
			System.Data.SqlClient.SqlCommand getCmd = new SqlCommand(@"select top 1 idBusDept from [_rtblBusDept] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (linkConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object objID = null;
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;
			objID = getCmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case becomes -1, so callers
			// test for -1 rather than 0.
			if (objID == null)
				return -1;
			return (int)objID;
		}

		/// <summary>
		/// Same as the three-argument List with no order by clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblBusDept");
			System.Data.SqlClient.SqlConnection linkConn = RecordWrapperBase.dbConn;

			// Uses the same core alias and optional where and order by clauses as GetID. Because
			// the select is "*", columns of any joined tables come back alongside those of
			// _rtblBusDept.
			System.Data.SqlClient.SqlCommand getCmd = new SqlCommand(@"select * from [_rtblBusDept] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), linkConn);
            getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			System.Data.SqlClient.SqlDataAdapter resDA = new SqlDataAdapter();
			System.Data.DataTable resDT = new System.Data.DataTable();
			resDA.SelectCommand = getCmd;
			
			if (DatabaseContext.DBTransaction != null)
				getCmd.Transaction = DatabaseContext.DBTransaction;			
			// This method never opens the connection itself. SqlDataAdapter.Fill opens a closed
			// connection for the fill and closes it again afterwards, and it leaves an already
			// open connection open.
			resDA.Fill(resDT);
			return resDT;
		}
		#region Database Methods
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblBusDept");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			
			SqlCommand insCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			// The column list, the values list and the parameters all come from walking
			// writableFields.FieldNames, so the nth column pairs with the nth @parameter only
			// while all three loops see the same order. firstFlag puts a comma before every name
			// except the first.
			strSQL.Append("insert into [_rtblBusDept] (\n");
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
			// scope_identity() runs in the same batch, so ExecuteScalar returns the identity value
			// generated by this insert rather than a row count.
			strSQL.Append(@"select scope_identity() ");
				
			insCmd.CommandText = strSQL.ToString();
			foreach (string fieldName in writableFields.FieldNames) {
				// A DateTime still equal to Defaults.NullDate is sent as DBNull, so unset dates
				// are stored as SQL NULL rather than as that value.
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
					insCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					insCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}					

			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record (_rtblBusDept) cannot be inserted: database connection has not been initialised.");
			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			if (DatabaseContext.DBTransaction != null)
				insCmd.Transaction = DatabaseContext.DBTransaction;
			insCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a decimal, hence Convert.ToInt32. Writing the new key into
			// rawFields lets this instance go on to Update or Delete the row it just inserted.
			rawFields[IDBUSDEPT] = Convert.ToInt32(insCmd.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblBusDept");
			// Only modified columns are written. After setting just cBusDept, the statement reads
			// "update [_rtblBusDept] set cBusDept = @cBusDept where idBusDept = @idBusDept",
			// whitespace aside.
			if (modifiedFields.Count == 0) //no fields have been modified so quietly return
				return;

			// This method takes its connection from DatabaseContext.DBConnection, while the other
			// methods here use RecordWrapperBase.dbConn.
			SqlConnection linkConn = DatabaseContext.DBConnection;
			SqlCommand upCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
			strSQL.Append("update [_rtblBusDept] set\n");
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
			strSQL.Append("idBusDept = @idBusDept\n");
			upCmd.CommandText = strSQL.ToString();
			foreach (string fieldName in modifiedFields.FieldNames) {
				if ((fields[fieldName] is DateTime) && ((DateTime)fields[fieldName] == Defaults.NullDate)) {
					upCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					upCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter is added after the loop and read from fields, so the row updated
			// is the one whose id the record holds now.
			upCmd.Parameters.AddWithValue("@idBusDept", fields[IDBUSDEPT]);
			if (DatabaseContext.DBTransaction != null)
				upCmd.Transaction = DatabaseContext.DBTransaction;
			upCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (linkConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be updated: database connection has not been initialised.");

			if (linkConn.State == ConnectionState.Closed)
				linkConn.Open();

			// With Defaults.OutputSqlToStream set, the command goes to Defaults.AddCommandToStream
			// instead of being run, and the zero-rows check is skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(upCmd);
			} else {
				// No affected rows means no row with this id was found, and that is raised as an
				// exception rather than ignored.
				if (upCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusDept");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand delCmd = new SqlCommand("", linkConn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
			// The where clause ANDs one equality per readOnlyFields entry. When idBusDept is the
			// only entry, the result is "delete from [_rtblBusDept] where idBusDept = @idBusDept".
			strSQL.Append("delete from [_rtblBusDept] where ");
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
		/// Deletes by key without loading a record first. The same stream-output and zero-rows
		/// rules as in Delete() apply.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idBusDept)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblBusDept");
			SqlConnection linkConn = RecordWrapperBase.dbConn;
			SqlCommand delCmd = new SqlCommand("", linkConn);

			delCmd.CommandText = @"delete from [_rtblBusDept] 
				where idBusDept = @idBusDept ";
			delCmd.Parameters.AddWithValue("@idBusDept", idBusDept);
			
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
		/// The key goes through readOnlyFields, the collection Delete() turns into its where
		/// clause.
		/// </summary>
		public Int32 idBusDept
		{
			get { return (Int32)readOnlyFields[IDBUSDEPT]; }
			set { readOnlyFields[IDBUSDEPT] = value; }
		}
		public String cBusDept
		{
			// Null is stored as empty text. A value longer than 50 characters throws before the
			// field changes, so the stored value never exceeds that length.
			set {
				if (value == null)
					fields[CBUSDEPT] = string.Empty;
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBusDept' in table '_rtblBusDept' accepts a maximum character length of 50.");
				else
					fields[CBUSDEPT] = value;
			}
			get  { return (String)fields[CBUSDEPT]; }
		}
		public Int32 _rtblBusDept_iBranchID
		{
			get { return (Int32)fields[_RTBLBUSDEPT_IBRANCHID]; }
			set { fields[_RTBLBUSDEPT_IBRANCHID] = value; }
		}
		public DateTime _rtblBusDept_dCreatedDate
		{
			// A DBNull read from the database comes back as Defaults.NullDate, the same value a
			// new record starts with.
			get { return (fields[_RTBLBUSDEPT_DCREATEDDATE] == DBNull.Value) ?  Defaults.NullDate : (DateTime)fields[_RTBLBUSDEPT_DCREATEDDATE]; }
		}
		public DateTime _rtblBusDept_dModifiedDate
		{
			get { return (fields[_RTBLBUSDEPT_DMODIFIEDDATE] == DBNull.Value) ?  Defaults.NullDate : (DateTime)fields[_RTBLBUSDEPT_DMODIFIEDDATE]; }
		}
		/// <summary>
		/// The created and modified branch and agent columns have getters only, so their values
		/// come solely from a loaded row and stay 0 on a new record.
		/// </summary>
		public Int32 _rtblBusDept_iCreatedBranchID
		{
			get { return (Int32)fields[_RTBLBUSDEPT_ICREATEDBRANCHID]; }
		}
		public Int32 _rtblBusDept_iModifiedBranchID
		{
			get { return (Int32)fields[_RTBLBUSDEPT_IMODIFIEDBRANCHID]; }
		}
		public Int32 _rtblBusDept_iCreatedAgentID
		{
			get { return (Int32)fields[_RTBLBUSDEPT_ICREATEDAGENTID]; }
		}
		public Int32 _rtblBusDept_iModifiedAgentID
		{
			get { return (Int32)fields[_RTBLBUSDEPT_IMODIFIEDAGENTID]; }
		}
		#endregion //Property Definitions
		#region Field Array Definitions
		
		/// <summary>
		/// These column names serve as field-manager keys and, prefixed with @, as SQL parameter
		/// names.
		/// </summary>
		public const string TABLENAME = "_rtblBusDept";
		public const string IDBUSDEPT = "idBusDept";
		public const string CBUSDEPT = "cBusDept";
		public const string _RTBLBUSDEPT_IBRANCHID = "_rtblBusDept_iBranchID";
		public const string _RTBLBUSDEPT_DCREATEDDATE = "_rtblBusDept_dCreatedDate";
		public const string _RTBLBUSDEPT_DMODIFIEDDATE = "_rtblBusDept_dModifiedDate";
		public const string _RTBLBUSDEPT_ICREATEDBRANCHID = "_rtblBusDept_iCreatedBranchID";
		public const string _RTBLBUSDEPT_IMODIFIEDBRANCHID = "_rtblBusDept_iModifiedBranchID";
		public const string _RTBLBUSDEPT_ICREATEDAGENTID = "_rtblBusDept_iCreatedAgentID";
		public const string _RTBLBUSDEPT_IMODIFIEDAGENTID = "_rtblBusDept_iModifiedAgentID";
		#endregion //Field Array Definitions

		/// <summary>
		/// MemberwiseClone copies only the fieldManager reference, so the manager is cloned
		/// separately; without that, field changes on the copy would reach the original.
		/// </summary>
		public override object Clone() {
			DBBusDept result = this.MemberwiseClone() as DBBusDept;
			result.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();	// Not cloned by MemberwiseClone
			result.mapFieldManager();													// Ensure all object references are fixed
			return result;
		}
	}
}
#pragma warning restore 1591
