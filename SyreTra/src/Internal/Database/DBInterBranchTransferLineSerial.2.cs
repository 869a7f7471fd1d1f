/*
 * Maps rows of the _etblWhseIBTLineSN table onto an in-memory record whose column values live in
 * field collections inherited from RecordWrapperBase. The constructor declares each column with a
 * default value and names the table and branch column. Get loads one row by key or by a
 * where-clause fragment, Insert writes the writable fields and reads back the new identity, Update
 * writes only the modified fields keyed on IDWhseIBTLineSN, and Delete removes the row. Static
 * GetID and List query the table without needing an instance. Every command joins
 * DatabaseContext.DBTransaction when one is set, and Update and both Delete methods pass the
 * command to Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream is
 * on.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;

	internal class DBInterBranchTransferLineSerial: RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// These names serve both as keys in the field manager and as SQL column and parameter
		/// names in Insert, Update and Delete, so each must match its table column exactly.
		/// </summary>
		public const string TABLENAME = "_etblWhseIBTLineSN";
		public const string IDWHSEIBTLINESN = "IDWhseIBTLineSN";
		public const string IWHSEIBTID = "iWhseIBTID";
		public const string ISNGROUPID = "iSNGroupID";
		public const string ISERIALMFID = "iSerialMFID";
		public const string _ETBLWHSEIBTLINESN_IBRANCHID = "_etblWhseIBTLineSN_iBranchID";
		public const string _ETBLWHSEIBTLINESN_DCREATEDDATE = "_etblWhseIBTLineSN_dCreatedDate";
		public const string _ETBLWHSEIBTLINESN_DMODIFIEDDATE = "_etblWhseIBTLineSN_dModifiedDate";
		public const string _ETBLWHSEIBTLINESN_ICREATEDBRANCHID = "_etblWhseIBTLineSN_iCreatedBranchID";
		public const string _ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID = "_etblWhseIBTLineSN_iModifiedBranchID";
		public const string _ETBLWHSEIBTLINESN_ICREATEDAGENTID = "_etblWhseIBTLineSN_iCreatedAgentID";
		public const string _ETBLWHSEIBTLINESN_IMODIFIEDAGENTID = "_etblWhseIBTLineSN_iModifiedAgentID";

		/// <summary>
		/// Every column is declared with a zero or Defaults.NullDate default, so a new record reads
		/// 0 or NullDate until it is set or loaded. The key column is declared a second time with a
		/// third argument of true, and the key property and Delete then work through readOnlyFields
		/// rather than fields.
		/// </summary>
		public DBInterBranchTransferLineSerial()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLineSerial");
			fieldManager.Declare(IDWHSEIBTLINESN, 0L);
			fieldManager.Declare(IWHSEIBTID, (int)0);
			fieldManager.Declare(ISNGROUPID, (int)0);
			fieldManager.Declare(ISERIALMFID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_ETBLWHSEIBTLINESN_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(IDWHSEIBTLINESN, 0L, true);
			tableName = TABLENAME;
			branchIDFieldName = _ETBLWHSEIBTLINESN_IBRANCHID;
		}

		/// <summary>
		/// Zero is rejected before any query because a new record's key defaults to 0L. A non-zero
		/// key that matches no row makes Get throw, so this either returns a loaded record or
		/// throws.
		/// </summary>
		public static DBInterBranchTransferLineSerial GetRecord(long iDWhseIBTLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InterBranchTransferLineSerial from PK");

			if (iDWhseIBTLineSN == 0L) {
				throw new EvolutionDatabaseException("Cannot instantiate InterBranchTransferLineSerial with iDWhseIBTLineSN == 0");
			}

			DBInterBranchTransferLineSerial record = new DBInterBranchTransferLineSerial();
			record.Get(iDWhseIBTLineSN);
			return record;
		}

		/// <summary>
		/// The key is formatted straight into the criteria text, so key 42 gives "IDWhseIBTLineSN =
		/// 42" padded with whitespace, which Get(string) appends after its where.
		/// </summary>
		public override void Get(long iDWhseIBTLineSN)
		{
			string criteria = null;

			criteria = string.Format(@"
				IDWhseIBTLineSN = {0} 
			", iDWhseIBTLineSN);

			Get(criteria);
		}

		/// <summary>
		/// criteria must be a non-empty SQL boolean expression and is appended verbatim after
		/// "where". Only one row is read (top 1 plus SingleRow) with no order by, so when several
		/// rows match, which one loads is left to the server.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblWhseIBTLineSN");

			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("select top 1 * from [_etblWhseIBTLineSN] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (criteria == null || criteria.Length == 0) {
				throw new EvolutionException("Cannot retrieve _etblWhseIBTLineSN record without criteria");
			}
			
			// Construct the SQL command with criteria
			command.CommandText += criteria;

			if (connection == null) {
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLineSN) cannot be retrieved: database connection has not been initialised.");
			}

			// An open connection is reused as it is; only a closed one is opened here, and none of
			// these methods close it afterwards.
			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}

			// ADO.NET rejects a command on a connection with a pending local transaction unless
			// the command is enlisted in it, so every method repeats this step before executing.
			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader dataReader = command.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is free for the next command;
			// the message carries the trimmed criteria.
			if (dataReader.HasRows == false) {
				dataReader.Close();
				throw new EvolutionDatabaseException("InterBranchTransferLineSerial record with '{0}' was not found.", criteria.Trim());
			}
			
			// readFields maps the current row into the field collections; finally closes the
			// reader even when that mapping throws.
			try{
				dataReader.Read();
				readFields(dataReader);
			} finally {
				dataReader.Close();
			}
		}

		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblWhseIBTLineSN");

			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("select top 1 IDWhseIBTLineSN from [_etblWhseIBTLineSN] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) + (order.Length > 0 ? (" order by " + order) : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			
			object id = null;
			
			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			id = command.ExecuteScalar();

			// ExecuteScalar yields null when no row matches, which is returned as -1, so callers
			// must test for -1 rather than 0.
			if (id == null) {
				return -1L;
			} else {
				return Convert.ToInt64(id);
			}
		}
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblWhseIBTLineSN");

			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("select * from [_etblWhseIBTLineSN] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) + (order.Length > 0 ? (" order by " + order) : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			dataAdapter.SelectCommand = command;

			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			dataAdapter.Fill(dataTable);
			return dataTable;
		}
		
		[DebuggerStepThrough]	
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblWhseIBTLineSN");
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder sbField = new StringBuilder();

			// Column and parameter lists come from the same writableFields enumeration, so their
			// order matches; the first entry gets a leading space and later ones a comma. With
			// fields a and b the text is "insert into [_etblWhseIBTLineSN] ( a ,b ) values ( @a
			// ,@b ) select scope_identity()".
			sbField.Append("insert into [_etblWhseIBTLineSN] (\n");

			bool firstPass = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstPass) {
					sbField.Append("\t ");
				} else {
					sbField.Append("\t,");
				}
				sbField.Append(fieldName + "\n");

				firstPass = false;
			}

			sbField.Append(")\nvalues (\n");
			firstPass = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (firstPass) {
					sbField.Append("\t @");
				} else {
					sbField.Append("\t,@");
				}
				sbField.Append(fieldName + "\n");

				firstPass = false;
			}

			sbField.Append(")\n");
			// scope_identity returns the identity generated by this insert in the same scope,
			// which ExecuteScalar reads back as the new key.
			sbField.Append("select scope_identity() ");
			command.CommandText = sbField.ToString();

			foreach (string fieldName in writableFields.FieldNames) {
				// Defaults.NullDate stands for "no date" in memory and is written as SQL NULL; the
				// date getters map DBNull back to NullDate.
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate){
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			if (connection == null) {
				throw new EvolutionDatabaseException("Record (_etblWhseIBTLineSN) cannot be inserted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}
			
			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, hence the conversion to long before storing
			// it under the key column.
			rawFields[IDWHSEIBTLINESN] = Convert.ToInt64(command.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblWhseIBTLineSN");
			// With nothing modified no SQL is built or sent, so Update on an unchanged record does
			// nothing.
			if (modifiedFields.Count == 0) {
				return;
			}
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder sbField = new StringBuilder();

			sbField.Append("update [_etblWhseIBTLineSN] set\n");

			bool firstPass = true;
			// Only modified columns appear in the set list; if just iSNGroupID changed, the text
			// is "update [_etblWhseIBTLineSN] set iSNGroupID = @iSNGroupID where IDWhseIBTLineSN =
			// @IDWhseIBTLineSN".
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (firstPass) {
					sbField.Append("\t ");
				} else {
					sbField.Append("\t,");
				}
				sbField.Append(fieldName + " = @" + fieldName + "\n");

				firstPass = false;
			}
			
			sbField.Append("where ");
			sbField.Append("IDWhseIBTLineSN = @IDWhseIBTLineSN\n");
			command.CommandText = sbField.ToString();
			
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate){
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			// The key parameter is added separately from fields, so the row targeted is the one
			// whose key this record currently holds.
			command.Parameters.AddWithValue("@IDWhseIBTLineSN", fields[IDWHSEIBTLINESN]);

			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}
			
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}

			// When output is streamed the command is queued and not executed, so the zero-rows
			// check below is skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
				return;
			} else {
				// Zero affected rows means no row with this key exists any more, and this is
				// raised as an error rather than ignored.
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLineSN");
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);
			StringBuilder sbField = new StringBuilder();

			sbField.Append("delete from [_etblWhseIBTLineSN] where ");

			bool firstPass = true;
			// The where clause ANDs one equality per readOnlyFields column; with just the key
			// present it reads "IDWhseIBTLineSN = @IDWhseIBTLineSN".
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (firstPass == false) {
					sbField.Append("\n\t and ");
				}
				sbField.Append(fieldName + " = @" + fieldName + "\n");

				firstPass = false;
			}

			command.CommandText = sbField.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames) {
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
				return;
			} else {
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		[DebuggerStepThrough]
		public static void Delete(long iDWhseIBTLineSN)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblWhseIBTLineSN");
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, connection);

			command.CommandText = @"delete from [_etblWhseIBTLineSN] 
				where IDWhseIBTLineSN = @IDWhseIBTLineSN ";

			command.Parameters.AddWithValue("@IDWhseIBTLineSN", iDWhseIBTLineSN);

			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (connection.State == ConnectionState.Closed){
				connection.Open();
			}

			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
				return;
			} else {
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Unlike the other columns, the key is read and written through readOnlyFields;
		/// Convert.ToInt64 accepts any numeric type stored there.
		/// </summary>
		public long IDWhseIBTLineSN
		{
			get
			{
				return Convert.ToInt64(readOnlyFields[IDWHSEIBTLINESN]);
			}
			set
			{
				readOnlyFields[IDWHSEIBTLINESN] = value;
			}
		}

		/// <summary>
		/// Writable int columns unbox fields directly, so a value of any other stored type makes
		/// the getter throw InvalidCastException.
		/// </summary>
		public int iWhseIBTID
		{
			get
			{
				return (int)fields[IWHSEIBTID];
			}
			set
			{
				fields[IWHSEIBTID] = value;
			}
		}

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

		/// <summary>
		/// DBNull from the database reads as Defaults.NullDate. This and the remaining audit dates
		/// and created or modified branch and agent IDs have getters only.
		/// </summary>
		public DateTime _etblWhseIBTLineSN_dCreatedDate
		{
			get
			{
				if (fields[_ETBLWHSEIBTLINESN_DCREATEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLWHSEIBTLINESN_DCREATEDDATE];
				}
			}
		}

		public DateTime _etblWhseIBTLineSN_dModifiedDate
		{
			get
			{
				if (fields[_ETBLWHSEIBTLINESN_DMODIFIEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				} else {
					return (DateTime)fields[_ETBLWHSEIBTLINESN_DMODIFIEDDATE];
				}
			}
		}

		public int _etblWhseIBTLineSN_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_ICREATEDBRANCHID];
			}
		}

		public int _etblWhseIBTLineSN_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_IMODIFIEDBRANCHID];
			}
		}

		public int _etblWhseIBTLineSN_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_ICREATEDAGENTID];
			}
		}

		public int _etblWhseIBTLineSN_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLWHSEIBTLINESN_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// MemberwiseClone copies references, so without cloning fieldManager both objects would
		/// share one manager instance; mapFieldManager is then called on the copy after its manager
		/// has been replaced.
		/// </summary>
		public override object Clone()
		{
			DBInterBranchTransferLineSerial clone = MemberwiseClone() as DBInterBranchTransferLineSerial;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
