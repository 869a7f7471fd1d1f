/*
 * Maps one row of the _etblBranch table to an in-memory record and runs its SQL. A factory or Get
 * call selects a single row by criteria and hands it to readFields, property setters write into
 * the field collections, and Insert, Update and Delete build parameterised statements from the
 * field-name lists. Static GetID and List query the table without loading a record, returning one
 * id or a DataTable. Every command enlists in DatabaseContext.DBTransaction when one is set. Date
 * fields holding Defaults.NullDate are sent as SQL NULL by Insert and Update, and NULL dates read
 * back as Defaults.NullDate.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Text;
	#region XML Serialisation object
	using System.Xml.Serialization;
	#endregion
	#region LINQ Namespaces
	#endregion

	#region DevTools
	using SyreTra;
	#endregion

	internal class DBBranch : RecordWrapperBase, ICacheable
	{

		#region Constructor
		public DBBranch() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Branch");
			
			// Declare writeable fields
			fieldManager.Declare(IDBRANCH, 0);
			fieldManager.Declare(CBRANCHCODE, string.Empty);
			fieldManager.Declare(CBRANCHDESCRIPTION, string.Empty);
			fieldManager.Declare(BBRANCHACTIVE, false);
			fieldManager.Declare(BSYNCENABLED, false);
			// Dates start at Defaults.NullDate, which Insert and Update send to the database as
			// NULL rather than as a real date.
			fieldManager.Declare(DLASTEXPORT, Defaults.NullDate);
			fieldManager.Declare(DLASTIMPORT, Defaults.NullDate);
			fieldManager.Declare(ILASTIMPORTSEQ, 0);
			fieldManager.Declare(ILASTEXPORTSEQ, 0);
			fieldManager.Declare(ILASTEXPORTCHANGESETID, 0);
			fieldManager.Declare(BISDCBRANCH, false);
			fieldManager.Declare(IDCWAREHOUSEID, 0);

			// Declare read-only fields
			fieldManager.Declare(_ETBLBRANCH_IBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBRANCH_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBRANCH_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBRANCH_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLBRANCH_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDBRANCH, 0, true);

			// These base-class fields are set after the declarations, naming the table and the
			// branch id column for this record type.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLBRANCH_IBRANCHID;

		} 
		#endregion

		#region Database table constants
		public const string TABLENAME = "_etblBranch"; 
		public const string IDBRANCH = "idBranch"; 
		public const string CBRANCHCODE = "cBranchCode"; 
		public const string CBRANCHDESCRIPTION = "cBranchDescription"; 
		public const string BBRANCHACTIVE = "bBranchActive"; 
		public const string BSYNCENABLED = "bSyncEnabled"; 
		public const string DLASTEXPORT = "dLastExport"; 
		public const string DLASTIMPORT = "dLastImport"; 
		public const string ILASTIMPORTSEQ = "iLastImportSeq"; 
		public const string ILASTEXPORTSEQ = "iLastExportSeq"; 
		public const string ILASTEXPORTCHANGESETID = "iLastExportChangeSetID"; 
		public const string BISDCBRANCH = "bIsDCBranch"; 
		public const string IDCWAREHOUSEID = "iDCWarehouseID"; 
		public const string _ETBLBRANCH_IBRANCHID = "_etblBranch_iBranchID"; 
		public const string _ETBLBRANCH_DCREATEDDATE = "_etblBranch_dCreatedDate"; 
		public const string _ETBLBRANCH_DMODIFIEDDATE = "_etblBranch_dModifiedDate"; 
		public const string _ETBLBRANCH_ICREATEDBRANCHID = "_etblBranch_iCreatedBranchID"; 
		public const string _ETBLBRANCH_IMODIFIEDBRANCHID = "_etblBranch_iModifiedBranchID"; 
		public const string _ETBLBRANCH_ICREATEDAGENTID = "_etblBranch_iCreatedAgentID"; 
		public const string _ETBLBRANCH_IMODIFIEDAGENTID = "_etblBranch_iModifiedAgentID"; 
		#endregion

		#region Retrieval

		#region Define GetRecord method
		#region GetRecord factory method
		/// <summary>
		/// Rejects 0 before touching the database, then creates a fresh record and loads it with
		/// Get; a missing row surfaces as the exception thrown by Get(string).
		/// </summary>
		public static DBBranch GetRecord(int idBranch)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Branch from PK");
			if (idBranch == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate Branch with idBranch == 0");
			}
			DBBranch Branch = new DBBranch();
			Branch.Get(idBranch);
			return Branch;
		}
		#endregion
		#region Get method
		#region By Single PK
		public override void Get(int idBranch) { 

			string criteria = null;
			// For idBranch 42 the criteria is "idBranch = 42" wrapped in whitespace, which
			// Get(string) appends after "where "; the surrounding newlines and tabs are harmless
			// in SQL and are trimmed only for the not-found message.
			criteria = string.Format(@"
				idBranch = {0} 
			", idBranch);

			Get(criteria);

		} 
		#endregion
		#region By Criteria
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"select top 1 * from [_etblBranch] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Checked before the connection is used, so a null or empty criteria never reaches the
			// server; without it the command text would end in a bare "where".
			if (string.IsNullOrEmpty(criteria)) {
				throw new EvolutionException("Cannot retrieve _etblBranch record without criteria");
			}
			command.CommandText += criteria;
			
			#region Get
			#region Execute SQL query
			if (connection == null) {
				throw new EvolutionDatabaseException("Record (_etblBranch) cannot be retrieved: database connection has not been initialised.");
			}
			// An already-open connection is left as it is, and this method does not close it
			// afterwards.
			if (connection.State == ConnectionState.Closed) connection.Open();

			// Required because SqlClient rejects a command on a connection with an active
			// transaction unless its Transaction property is set to that transaction.
			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 

			// SingleRow lets the provider stop after the first row, matching the "top 1" in the
			// query.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			// Check that the record has been found
			if (!reader.HasRows) { 
				// The reader is closed before throwing because an open reader blocks further
				// commands on the same connection when MARS is not enabled.
				reader.Close();
				throw new EvolutionDatabaseException("Branch record with '{0}' was not found.", criteria.Trim());
			}
			#endregion
			#region Read the fields
			// Read moves onto the one row HasRows promised; the finally block closes the reader
			// even when readFields throws.
			try {
				reader.Read();
				readFields(reader);
			}
			finally {
				reader.Close();
			}
			#endregion				
			#endregion
		} 
		#endregion
		#endregion
		#endregion

		#region Define List method
		#region Define GetID method
		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"select top 1 idBranch from [_etblBranch] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? (" order by " + order) : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			#region List
			#region Execute SQL command
			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object val = null;
			if (connection.State == ConnectionState.Closed) connection.Open();

			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 

			val = command.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1; otherwise
			// the boxed int idBranch is unboxed.
			if (val == null) return -1;
			return (int)val;
			#endregion				
			#endregion
		}
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"select * from [_etblBranch] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? (" order by " + order) : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			#region List
			#region Create SqlDataAdapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			#endregion
			#region Create DataTable
			DataTable data = new DataTable();
			#endregion
			#region Execute SQL command
			dataAdapter.SelectCommand = command;
			if (DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			}
			// SqlDataAdapter.Fill opens a closed connection for the call and closes it again, so
			// no explicit Open is needed here; a connection that is already open stays open.
			dataAdapter.Fill(data);
			#endregion

			return data;
			#endregion
		} 
		#endregion
		#endregion
		#endregion

		#region Misc
		#region Property for IDBRANCH
		/// <summary>
		/// Insert stores the newly generated identity through rawFields[IDBRANCH], not through this
		/// setter.
		/// </summary>
		public int idBranch {
			get { return (int) readOnlyFields[IDBRANCH]; }
			set { readOnlyFields[IDBRANCH] = value; }
		}
		#endregion
		#region Property for CBRANCHCODE
		public string cBranchCode {
			get { return (string) fields[CBRANCHCODE]; }
			// null is stored as an empty string. A value longer than the 20-character column is
			// rejected here rather than left to the database, so a 21-character code throws and
			// the field keeps its old value.
			set {
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBranchCode' in table '_etblBranch' accepts a maximum character length of 20.");

				}
				fields[CBRANCHCODE] = value; 
			}
		}
		#endregion
		#region Property for CBRANCHDESCRIPTION
		public string cBranchDescription {
			get { return (string) fields[CBRANCHDESCRIPTION]; }
			// Same rule as cBranchCode with a 50-character limit: null becomes empty and 51
			// characters or more throws.
			set {
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBranchDescription' in table '_etblBranch' accepts a maximum character length of 50.");

				}
				fields[CBRANCHDESCRIPTION] = value; 
			}
		}
		#endregion
		#region Property for BBRANCHACTIVE
		public bool bBranchActive {
			get { return (bool) fields[BBRANCHACTIVE]; }
			set { fields[BBRANCHACTIVE] = value; }
		}
		#endregion
		#region Property for BSYNCENABLED
		public bool bSyncEnabled {
			get { return (bool) fields[BSYNCENABLED]; }
			set { fields[BSYNCENABLED] = value; }
		}
		#endregion
		#region Property for DLASTEXPORT
		public DateTime dLastExport {
			// A NULL column surfaces as Defaults.NullDate, and storing NullDate back makes Insert
			// and Update send NULL, so NULL survives a read and write round trip.
			get { if (fields[DLASTEXPORT] == DBNull.Value) 
				{ return Defaults.NullDate; } 
				else { return (DateTime) fields[DLASTEXPORT]; } }
			set { fields[DLASTEXPORT] = value; }
		}
		#endregion
		#region Property for DLASTIMPORT
		public DateTime dLastImport {
			get { if (fields[DLASTIMPORT] == DBNull.Value) 
				{ return Defaults.NullDate; } 
				else { return (DateTime) fields[DLASTIMPORT]; } }
			set { fields[DLASTIMPORT] = value; }
		}
		#endregion
		#region Property for ILASTIMPORTSEQ
		public int iLastImportSeq {
			get { return (int) fields[ILASTIMPORTSEQ]; }
			set { fields[ILASTIMPORTSEQ] = value; }
		}
		#endregion
		#region Property for ILASTEXPORTSEQ
		public int iLastExportSeq {
			get { return (int) fields[ILASTEXPORTSEQ]; }
			set { fields[ILASTEXPORTSEQ] = value; }
		}
		#endregion
		#region Property for ILASTEXPORTCHANGESETID
		public int iLastExportChangeSetID {
			get { return (int) fields[ILASTEXPORTCHANGESETID]; }
			set { fields[ILASTEXPORTCHANGESETID] = value; }
		}
		#endregion
		#region Property for BISDCBRANCH
		public bool bIsDCBranch {
			get { return (bool) fields[BISDCBRANCH]; }
			set { fields[BISDCBRANCH] = value; }
		}
		#endregion
		#region Property for IDCWAREHOUSEID
		public int iDCWarehouseID {
			get { return (int) fields[IDCWAREHOUSEID]; }
			set { fields[IDCWAREHOUSEID] = value; }
		}
		#endregion
		#region Property for _ETBLBRANCH_IBRANCHID
		public int _etblBranch_iBranchID {
			get { return (int) fields[_ETBLBRANCH_IBRANCHID]; }
			set { fields[_ETBLBRANCH_IBRANCHID] = value; }
		}
		#endregion
		#region Property for _ETBLBRANCH_DCREATEDDATE
		/// <summary>
		/// No setter: this class offers no way to change the creation and modification stamps,
		/// which are only read.
		/// </summary>
		public DateTime _etblBranch_dCreatedDate {
			get { if (fields[_ETBLBRANCH_DCREATEDDATE] == DBNull.Value) 
				{ return Defaults.NullDate; } 
				else { return (DateTime) fields[_ETBLBRANCH_DCREATEDDATE]; } }
		}
		#endregion
		#region Property for _ETBLBRANCH_DMODIFIEDDATE
		public DateTime _etblBranch_dModifiedDate {
			get { if (fields[_ETBLBRANCH_DMODIFIEDDATE] == DBNull.Value) 
				{ return Defaults.NullDate; } 
				else { return (DateTime) fields[_ETBLBRANCH_DMODIFIEDDATE]; } }
		}
		#endregion
		#region Property for _ETBLBRANCH_ICREATEDBRANCHID
		public int _etblBranch_iCreatedBranchID {
			get { return (int) fields[_ETBLBRANCH_ICREATEDBRANCHID]; }
		}
		#endregion
		#region Property for _ETBLBRANCH_IMODIFIEDBRANCHID
		public int _etblBranch_iModifiedBranchID {
			get { return (int) fields[_ETBLBRANCH_IMODIFIEDBRANCHID]; }
		}
		#endregion
		#region Property for _ETBLBRANCH_ICREATEDAGENTID
		public int _etblBranch_iCreatedAgentID {
			get { return (int) fields[_ETBLBRANCH_ICREATEDAGENTID]; }
		}
		#endregion
		#region Property for _ETBLBRANCH_IMODIFIEDAGENTID
		public int _etblBranch_iModifiedAgentID {
			get { return (int) fields[_ETBLBRANCH_IMODIFIEDAGENTID]; }
		}
		#endregion
		#region 'Dynamic' properties
		#endregion

		#region Clone methods
		/// <summary>
		/// MemberwiseClone copies references only, so the field manager is cloned separately to
		/// keep edits on the clone away from this record; mapFieldManager runs only after the
		/// copied manager is assigned to the clone.
		/// </summary>
		public override object Clone () {
			DBBranch clone = MemberwiseClone() as DBBranch;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
		#endregion

		#region Insertion/Updating/Deletion Statements

		#region Inserting
		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			#region Create SQL statement
			// The column list and the values list come from the same writableFields enumeration,
			// so the nth column pairs with the nth @parameter; both loops must keep that order.
			strSQL.Append("insert into [_etblBranch] (\n");
			
			// firstTime puts a space instead of a comma before the first name, giving "\t
			// cBranchCode" followed by "\t,cBranchDescription" and so on.
			bool firstTime = true;
			foreach (string fieldName in base.writableFields.FieldNames) {
				if (firstTime) {
					strSQL.Append("\t ");
				}
				else {
					strSQL.Append("\t,");
				}
				
				strSQL.Append(fieldName + "\n");

				firstTime = false;
			}
			strSQL.Append(")\nvalues (\n");
			
			firstTime = true;
			foreach (string fieldName in base.writableFields.FieldNames) {
				if (firstTime) {
					strSQL.Append("\t @");
				}
				else {
					strSQL.Append("\t,@");
				}
			
				strSQL.Append(fieldName + "\n");

				firstTime = false;
			}
			strSQL.Append(")\n");
			// scope_identity returns the identity generated by this insert in the current scope,
			// so rows inserted by triggers into other tables do not change the value read back.
			strSQL.Append("select scope_identity() ");
			
			command.CommandText = strSQL.ToString();
			#endregion
			#region Identify fields
			foreach (string fieldName in writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate becomes DBNull so the column is stored as
				// NULL; all other values, dates included, are passed unchanged.
				if (fields[fieldName] is DateTime && (DateTime)(fields[fieldName]) == Defaults.NullDate) {
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			#endregion
			
			#region Execute SQL command
			if (connection == null) {
				throw new EvolutionDatabaseException("Record (_etblBranch) cannot be inserted: database connection has not been initialised.");
			}
			if (connection.State == ConnectionState.Closed) connection.Open();

			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity is typed numeric, so ExecuteScalar yields a decimal; Convert.ToInt32
			// converts it where a direct (int) cast would throw.
			rawFields[IDBRANCH] = Convert.ToInt32(command.ExecuteScalar());
			#endregion

		} 
		#endregion

		#region Updating
		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBranch");
			
			// With nothing modified no statement is built, since an empty set list would be
			// invalid SQL.
			if (modifiedFields.Count == 0) { return; }
			
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			#region Create SQL command
			strSQL.Append("update [_etblBranch] set\n");
			

			bool firstTime = true;
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (firstTime) {
					strSQL.Append("\t ");
				}
				else {
					strSQL.Append("\t,");
				}
				
				// Only modified columns are set; changing just cBranchCode yields "update
				// [_etblBranch] set\n\t cBranchCode = @cBranchCode\nwhere idBranch = @idBranch".
				strSQL.Append(fieldName + " = @" + fieldName + "\n");

				firstTime = false;
			}
			strSQL.Append("where ");
			strSQL.Append("idBranch = @idBranch\n");
			
			command.CommandText = strSQL.ToString();
			#endregion
			#region Identify fields
			foreach (string fieldName in modifiedFields.FieldNames) {
				// Same NullDate to NULL mapping as Insert, applied only to the modified fields.
				if (fields[fieldName] is DateTime && (DateTime)(fields[fieldName]) == Defaults.NullDate) {
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else {
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			command.Parameters.AddWithValue("@idBranch", fields[IDBRANCH]);
			#endregion
			
			#region Execute SQL command
			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (connection.State == ConnectionState.Closed) connection.Open();

			// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
			// instead of being executed, so the affected-rows check does not run.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				// Zero affected rows means no row matched the key, and this raises an exception
				// instead of passing silently.
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			#endregion

		} 
		#endregion

		#region Deleting
		[DebuggerStepThrough()]
		public void Delete() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			#region Create SQL command
			// The where clause ANDs an equality test for every name in readOnlyFields, each bound
			// from fields, so the row is deleted only if all those columns still hold the values
			// this record has.
			strSQL.Append("delete from [_etblBranch] where ");
			
			bool firstTime = true;
			foreach (string fieldName in readOnlyFields.FieldNames) {
				// The separator goes before every name except the first, so the clause never
				// starts with "and".
				if (!firstTime) {
					strSQL.Append("\n\t and ");
				}

				strSQL.Append(fieldName + " = @" + fieldName + "\n");

				firstTime = false;
			}
			
			command.CommandText = strSQL.ToString();
			#endregion
			#region Identify fields
			foreach (string fieldName in readOnlyFields.FieldNames) {
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			#endregion
			#region Execute SQL command
			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (connection.State == ConnectionState.Closed) connection.Open();

			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				// As in Update, zero affected rows throws, which here also covers a row whose
				// compared columns changed since it was read.
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			#endregion

		} 
		#endregion

		#region Deleting (Static method)
		[DebuggerStepThrough()]
		public static void Delete(int idBranch) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBranch");
			
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand("", connection);
			#region Create SQL command
			command.CommandText = @"delete from [_etblBranch] 
				where idBranch = @idBranch ";
			#endregion
			#region Identify fields
			command.Parameters.AddWithValue("@idBranch", idBranch);
			#endregion
			#region Execute SQL command
			if (connection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (connection.State == ConnectionState.Closed) connection.Open();

			if(DatabaseContext.DBTransaction != null) {
				command.Transaction = DatabaseContext.DBTransaction;
			} 
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(command);
			} else {
				if (command.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			#endregion
		} 
		#endregion

		#endregion

	}
}
