/*
 * Maps one row of the lot tracking table to a record object and moves it between that object and
 * SQL Server. The constructor declares every column with a default in the field manager. Get
 * builds a "select top 1" from caller-supplied criteria text and fills the fields through
 * readFields. GetID and List build select statements from raw joins, filters and order text.
 * Insert writes every writable field and stores the returned identity, while Update sends only
 * modified fields keyed by the primary key. All commands use the default command timeout and
 * enlist in DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Wrapper for the _etblLotTracking table.
	/// </summary>
	internal class DBLotTracking: RecordWrapperBase, ICacheable {
		/// <summary>
		/// These names serve both as field manager keys and as SQL column and parameter names,
		/// since Insert and Update emit each key as a column and as "@" plus the key, so each must
		/// match its column exactly.
		/// </summary>
		public const string TABLENAME = "_etblLotTracking";
		public const string IDLOTTRACKING = "idLotTracking";
		public const string CLOTDESCRIPTION = "cLotDescription";
		public const string ISTOCKID = "iStockID";
		public const string ILOTSTATUSID = "iLotStatusID";
		public const string DEXPIRYDATE = "dExpiryDate";
		public const string BISACTIVE = "bIsActive";
		public const string DLASTGRVDATE = "dLastGRVDate";
		public const string _ETBLLOTTRACKING_IBRANCHID = "_etblLotTracking_iBranchID";
		public const string _ETBLLOTTRACKING_DCREATEDDATE = "_etblLotTracking_dCreatedDate";
		public const string _ETBLLOTTRACKING_DMODIFIEDDATE = "_etblLotTracking_dModifiedDate";
		public const string _ETBLLOTTRACKING_ICREATEDBRANCHID = "_etblLotTracking_iCreatedBranchID";
		public const string _ETBLLOTTRACKING_IMODIFIEDBRANCHID = "_etblLotTracking_iModifiedBranchID";
		public const string _ETBLLOTTRACKING_ICREATEDAGENTID = "_etblLotTracking_iCreatedAgentID";
		public const string _ETBLLOTTRACKING_IMODIFIEDAGENTID = "_etblLotTracking_iModifiedAgentID";

		public DBLotTracking() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTracking");

			// Set the field defaults
			fieldManager.Declare(IDLOTTRACKING, 0); // Primary key: Auto increment field in db
			fieldManager.Declare(CLOTDESCRIPTION, string.Empty);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(ILOTSTATUSID, 0);
			// Date fields default to Defaults.NullDate rather than null. Insert and Update turn
			// that value into DBNull, and the getters turn DBNull back into it.
			fieldManager.Declare(DEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(BISACTIVE, false);
			fieldManager.Declare(DLASTGRVDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTTRACKING_IBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKING_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTTRACKING_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLLOTTRACKING_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKING_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLLOTTRACKING_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLLOTTRACKING_IMODIFIEDAGENTID, 0);

			// Identify the primary key: Used in Update function.
			fieldManager.Declare(IDLOTTRACKING, 0, true);
			// Identify the table name and the branch id name: Used in Merge
			tableName = TABLENAME;
			branchIDFieldName = _ETBLLOTTRACKING_IBRANCHID;
		}
		
		/// <summary>
		/// Rejects 0 because 0 is the key a new, unsaved record carries. Otherwise it loads through
		/// Get(int), which throws when no row matches, so the caller gets either a loaded record or
		/// an exception.
		/// </summary>
		public static DBLotTracking GetRecord(int idLotTracking) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTracking from PK");
			if (idLotTracking == 0) throw new EvolutionDatabaseException("Cannot instantiate LotTracking with idLotTracking == 0");
			DBLotTracking record = new DBLotTracking();
			record.Get(idLotTracking);
			return record;
		}

		public override void Get(int idLotTracking) {
			// Primary key: Assumes we don't have composite primary keys.  If we do, then
			// we should reference the fieldnames explicitly in the SQL command.
			string criteria = null;
			// The id is formatted straight into the where text, so 42 becomes "idLotTracking = 42"
			// with surrounding whitespace, which the string overload appends after "where ".
			criteria = string.Format(@"
				idLotTracking = {0} 
			", idLotTracking);
			this.Get(criteria);
		}
		
		/// <summary>
		/// The criteria text is appended unchanged after "where ", and there is no order by clause,
		/// so when several rows match, "top 1" takes whichever row the server returns first.
		/// </summary>
		public override void Get(string criteria) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblLotTracking");

			// Build SQL
			SqlCommand getCmd = new SqlCommand("select top 1 * from [_etblLotTracking] where ", dbConn);
			getCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throws before any query is run, because the command would
			// otherwise end in a bare "where".
			if(string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblLotTracking record without criteria");
			getCmd.CommandText += criteria;

			// Load LotTracking
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblLotTracking) cannot be retrieved: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction != null) getCmd.Transaction = DatabaseContext.DBTransaction;
			// HasRows is tested before Read, so a missing row throws with the trimmed criteria
			// instead of calling readFields on an empty reader. The reader is closed on both
			// paths, which frees the connection for the next command.
			SqlDataReader reader = getCmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("LotTracking record with '{0}' was not found.", criteria.Trim());
			} else {
				try {
					reader.Read();
					readFields(reader);
				}
				finally {
					reader.Close();
				}
			}
		}

		[DebuggerStepThrough()]
		public static int GetID(string criteria) {
			// Shorthand with no joins and no ordering. The criteria text becomes the where clause.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblLotTracking");

			// Build SQL
			SqlCommand getIDCmd = new SqlCommand("select top 1 idLotTracking from [_etblLotTracking] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			getIDCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Load given
			if (dbConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object id = null;
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction != null) getIDCmd.Transaction = DatabaseContext.DBTransaction;
			id = getIDCmd.ExecuteScalar();
			// ExecuteScalar yields null when the query returns no row, so -1 means not found.
			// Callers must test for -1, not 0.
			if (id == null) {
				return -1;
			} else {
				return (int)id;
			}
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters) { return List(joins, filters, string.Empty); }

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblLotTracking");

			// Build SQL
			SqlCommand listCmd = new SqlCommand("select * from [_etblLotTracking] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			listCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Load List
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable listOfID = new DataTable();
			adapter.SelectCommand = listCmd;
			if (DatabaseContext.DBTransaction != null) listCmd.Transaction = DatabaseContext.DBTransaction;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
			// which is why no explicit Open comes before it.
			adapter.Fill(listOfID);
			return listOfID;
		}
		
		[DebuggerStepThrough()]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblLotTracking");

			// Build SQL
			SqlCommand insertCmd = new SqlCommand("", dbConn);
			// The column list and the values list walk the same writableFields.FieldNames
			// sequence, so positions line up. The first entry gets a space and later ones a
			// leading comma, giving "( cLotDescription ,iStockID ) values ( @cLotDescription
			// ,@iStockID )".
			StringBuilder insertSQL = new StringBuilder();
			insertSQL.Append("insert into [_etblLotTracking] (\n");
			bool setterComma = true;
			foreach (string key in writableFields.FieldNames) {
				if (setterComma) insertSQL.Append("\t "); else insertSQL.Append("\t,");
				insertSQL.Append(key + "\n");
				setterComma = false;
			}
			insertSQL.Append(")\nvalues (\n");
			setterComma = true;
			foreach (string key in writableFields.FieldNames) {
				if (setterComma) insertSQL.Append("\t @"); else insertSQL.Append("\t,@");
				insertSQL.Append(key + "\n");
				setterComma = false;
			}
			insertSQL.Append(")\nselect scope_identity() ");
			insertCmd.CommandText = insertSQL.ToString();
			foreach (string key in writableFields.FieldNames) {
				// A date equal to Defaults.NullDate is sent as DBNull, so the column is stored as
				// SQL NULL rather than as that sentinel date.
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					insertCmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				else insertCmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// Execute SQL
			if (dbConn == null) throw new EvolutionDatabaseException("Record (_etblLotTracking) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed) dbConn.Open();
			if (DatabaseContext.DBTransaction != null) insertCmd.Transaction = DatabaseContext.DBTransaction;

			insertCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a numeric value that ADO.NET reads as decimal, so
			// Convert.ToInt32 is used rather than a direct cast. The new key is then kept on the
			// record.
			rawFields[IDLOTTRACKING] = Convert.ToInt32(insertCmd.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblLotTracking");
			// Returns early when nothing changed, which also avoids building an update with an
			// empty set list.
			if (modifiedFields.Count == 0) return;

			// Build SQL
			SqlConnection updateConn = DatabaseContext.DBConnection;
			SqlCommand updateCmd = new SqlCommand("", updateConn);
			StringBuilder updateSQL = new StringBuilder();
			updateSQL.Append("update [_etblLotTracking] set\n");
			bool setterComma = true;
			// Only modified fields appear. Changing just iLotStatusID gives "update
			// [_etblLotTracking] set iLotStatusID = @iLotStatusID where idLotTracking =
			// @idLotTracking".
			foreach (string key in modifiedFields.FieldNames) {
				if (setterComma) updateSQL.Append("\t "); else updateSQL.Append("\t,");
				updateSQL.Append(key + " = @" + key + "\n");
				setterComma = false;
			}
			updateSQL.Append("where ");
			updateSQL.Append("idLotTracking = @idLotTracking\n");
			updateCmd.CommandText = updateSQL.ToString();
			foreach (string key in modifiedFields.FieldNames) {
				if (fields[key] is DateTime && (DateTime)fields[key] == Defaults.NullDate)
					updateCmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				else updateCmd.Parameters.AddWithValue("@" + key, fields[key]);
			}
			updateCmd.Parameters.AddWithValue("@idLotTracking", fields[IDLOTTRACKING]);
			if (DatabaseContext.DBTransaction != null) updateCmd.Transaction = DatabaseContext.DBTransaction;
			// Execute SQL
			updateCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (updateConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (updateConn.State == ConnectionState.Closed) updateConn.Open();
			// When OutputSqlToStream is set, the command is passed to Defaults.AddCommandToStream
			// instead of being run, so the zero-rows check is skipped. Otherwise, zero affected
			// rows means no row had this key, and it throws.
			if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(updateCmd);
			else if (updateCmd.ExecuteNonQuery() == 0) {
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Primary key (auto-inc). Internal use only. CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int idLotTracking {
			// The key is read and written through readOnlyFields, not the writable fields used by
			// the other properties.
			get { return (int)readOnlyFields[IDLOTTRACKING]; }
			set { readOnlyFields[IDLOTTRACKING] = value; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES. Max 50 characters.
		/// </summary>
		public string cLotDescription {
			get { return (string)fields[CLOTDESCRIPTION]; }
			// Null is stored as an empty string. A value over 50 characters, such as one of 51,
			// throws and leaves the previous value in place.
			set {
				if (value == null) {
					fields[CLOTDESCRIPTION] = string.Empty;
					return;
				} else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotDescription' in table '_etblLotTracking' accepts a maximum character length of 50.");
				fields[CLOTDESCRIPTION] = value;
			}
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int iStockID {
			get { return (int)fields[ISTOCKID]; }
			set { fields[ISTOCKID] = value; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int iLotStatusID {
			get { return (int)fields[ILOTSTATUSID]; }
			set { fields[ILOTSTATUSID] = value; }
		}
		public DateTime dExpiryDate {
			// A DBNull read from the database is returned as Defaults.NullDate. The setter stores
			// any date as given, and Insert or Update later sends NullDate as NULL.
			get { if (fields[DEXPIRYDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DEXPIRYDATE]; }
			set { fields[DEXPIRYDATE] = value; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public bool bIsActive {
			get { return (bool)fields[BISACTIVE]; }
			set { fields[BISACTIVE] = value; }
		}
		public DateTime dLastGRVDate {
			get { if (fields[DLASTGRVDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DLASTGRVDATE]; }
			set { fields[DLASTGRVDATE] = value; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int _etblLotTracking_iBranchID {
			get { return (int)fields[_ETBLLOTTRACKING_IBRANCHID]; }
			set { fields[_ETBLLOTTRACKING_IBRANCHID] = value; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public DateTime _etblLotTracking_dCreatedDate {
			// The audit columns have getters only, so their values come only from what readFields
			// loaded.
			get { if (fields[_ETBLLOTTRACKING_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTTRACKING_DCREATEDDATE]; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public DateTime _etblLotTracking_dModifiedDate {
			get { if (fields[_ETBLLOTTRACKING_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTTRACKING_DMODIFIEDDATE]; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int _etblLotTracking_iCreatedBranchID {
			get { return (int)fields[_ETBLLOTTRACKING_ICREATEDBRANCHID]; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int _etblLotTracking_iModifiedBranchID {
			get { return (int)fields[_ETBLLOTTRACKING_IMODIFIEDBRANCHID]; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int _etblLotTracking_iCreatedAgentID {
			get { return (int)fields[_ETBLLOTTRACKING_ICREATEDAGENTID]; }
		}
		/// <summary>
		/// CANNOT ACCEPT NULL VALUES.
		/// </summary>
		public int _etblLotTracking_iModifiedAgentID {
			get { return (int)fields[_ETBLLOTTRACKING_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// MemberwiseClone copies only the reference to fieldManager, so the clone is given its own
		/// copy and mapFieldManager is called on it. Without the copy, both objects would share one
		/// field store.
		/// </summary>
		public override object Clone() {
			DBLotTracking newClone = MemberwiseClone() as DBLotTracking;
			newClone.fieldManager = (FieldCollectionManager)(fieldManager.Clone());
			newClone.mapFieldManager();
			return newClone;
		}
	}
}
