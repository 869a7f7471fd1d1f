/*
 * Holds one row of the _etblStockCategories table in memory and moves it to and from SQL Server
 * through ADO.NET commands built as text. Field values live in the base class's named collections
 * (fields, rawFields, readOnlyFields, writableFields, modifiedFields). The constructor must run
 * before any load or property access, because it declares each field and its default. Reads either
 * fill an instance by criteria or return a key or a DataTable without one; Insert, Update and
 * Delete write an instance back, and a static Delete removes a row by key alone. Every command
 * opens the connection if it is closed and joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
namespace SyreTra.Internal.Database {
	/// <summary>
	/// The _etblStockCategories table database wrapper class. 
	/// </summary>
	/// <remarks>This class allows in-memory representation and manipulation of a _etblStockCategories record from the database.</remarks>
	internal class DBItemCategory : RecordWrapperBase, ICacheable {
		/// <summary>
		/// String representing the table name.
		/// </summary>
		public const String TABLENAME = "_etblStockCategories";
		/// <summary>
		/// Column names, used both as keys into the field collections and as SQL column and
		/// parameter names, so each must match the table's column exactly.
		/// </summary>
		public const String IDSTOCKCATEGORIES = "idStockCategories";
		public const String CCATEGORYNAME = "cCategoryName";
		public const String CCATEGORYDESCRIPTION = "cCategoryDescription";
		public const String _ETBLSTOCKCATEGORIES_IBRANCHID = "_etblStockCategories_iBranchID";
		public const String _ETBLSTOCKCATEGORIES_DCREATEDDATE = "_etblStockCategories_dCreatedDate";
		public const String _ETBLSTOCKCATEGORIES_DMODIFIEDDATE = "_etblStockCategories_dModifiedDate";
		public const String _ETBLSTOCKCATEGORIES_ICREATEDBRANCHID = "_etblStockCategories_iCreatedBranchID";
		public const String _ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID = "_etblStockCategories_iModifiedBranchID";
		public const String _ETBLSTOCKCATEGORIES_ICREATEDAGENTID = "_etblStockCategories_iCreatedAgentID";
		public const String _ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID = "_etblStockCategories_iModifiedAgentID";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DBItemCategory() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ItemCategory"); // trace it
			// Each field gets a typed default: 0 for integers, String.Empty for text and
			// Defaults.NullDate for dates, which Insert and Update send as SQL NULL.
			fieldManager.Declare(IDSTOCKCATEGORIES, 0); 
			fieldManager.Declare(CCATEGORYNAME, String.Empty); 
			fieldManager.Declare(CCATEGORYDESCRIPTION, String.Empty); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IBRANCHID, 0); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_ICREATEDBRANCHID, 0); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID, 0); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_ICREATEDAGENTID, 0); 
			fieldManager.Declare(_ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID, 0); 
			// The key is declared a second time with an extra true flag; the idStockCategories
			// property and Delete both look the key up in readOnlyFields rather than fields.
			fieldManager.Declare(IDSTOCKCATEGORIES, 0, true); 
			// Table and branch field names are handed to the base class here, once all fields are
			// declared.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKCATEGORIES_IBRANCHID; 
		}

		/// <summary>
		/// Retrieves the ItemCategory database record.
		/// </summary>
		/// <param name="idStockCategories">Unique identifier value.</param>
		public static DBItemCategory GetRecord(int idStockCategories) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ItemCategory from PK"); // trace it
			// Zero is refused before any query runs, so no lookup for idStockCategories = 0 is
			// ever sent.
			if (idStockCategories == 0) { throw new EvolutionDatabaseException("Cannot instantiate ItemCategory with idStockCategories == 0"); } // out of bounds
			DBItemCategory newItem = new DBItemCategory();
			// Get throws when no row matches, so a returned object always holds loaded values.
			newItem.Get(idStockCategories);
			return newItem;
		}

		/// <summary>
		/// Retrieves an ItemCategory from the database.
		/// </summary>
		/// <param name="idStockCategories">Unique identifier value.</param>
		public override void Get(int idStockCategories) {
			string criteria = null;
			// The integer is written straight into the WHERE text; for 42 the criteria is
			// "idStockCategories = 42" wrapped in whitespace and newlines, which needs no quoting
			// because it is a number.
			criteria = String.Format(@"
				idStockCategories = {0} 
			", idStockCategories);
			Get(criteria);
		}

		/// <summary>
		/// Retrieves an ItemCategory from the database.
		/// </summary>
		/// <param name="criteria">SQL WHERE clause.</param>
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command text ends in "where " so the criteria can be appended as is; criteria
			// and connection are checked before anything executes.
			SqlCommand dbCmd = new SqlCommand("select top 1 * from [_etblStockCategories] where ", dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (String.IsNullOrEmpty(criteria)) { throw new EvolutionException("Cannot retrieve _etblStockCategories record without criteria"); } // out of bounds
			dbCmd.CommandText += criteria;
			if (dbConn == null) { throw new EvolutionDatabaseException("Record (_etblStockCategories) cannot be retrieved: database connection has not been initialised."); } // possible coding error
			// The connection is opened only when closed and is left open after the read, for later
			// commands to reuse.
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			// "top 1" with SingleRow loads just one row; when the criteria matches several,
			// whichever the server returns first is used, since no order is given.
			SqlDataReader dbReader = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing so the shared connection is free for the next
			// command; the message carries the trimmed criteria.
			if (dbReader.HasRows == false) {
				dbReader.Close();
				throw new EvolutionDatabaseException("ItemCategory record with '{0}' was not found.", criteria.Trim());
			}
			try {
				// Read moves onto the single row, and readFields copies its columns into the field
				// collections.
				dbReader.Read();
				readFields(dbReader);
			} finally {
				dbReader.Close();
			}
		}

		/// <summary>
		/// Retrieves an ItemCategory unique identifier from the database.
		/// </summary>
		/// <param name="criteria">SQL WHERE clause.</param>
		[DebuggerStepThrough()] 
		public static int GetID(string criteria) {
			// The criteria becomes the filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves an ItemCategory unique identifier from the database.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">Filter specification.</param>
		/// <param name="order">Order specification.</param>
		[DebuggerStepThrough()] 
		public static int GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns; where and
			// order by are added only for non-empty text, e.g. filters "cCategoryName = 'A'" gives
			// "... core  where cCategoryName = 'A'". Filters and order must not be null because
			// their Length is read.
			SqlCommand dbCmd = new SqlCommand("select top 1 idStockCategories from [_etblStockCategories] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."); } // possible coding error
			object newID = null;
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			newID = dbCmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which turns into -1 rather than an
			// exception.
			return (newID != null ? (int)newID : -1);
		}
		
		/// <summary>
		/// Returns filtered ItemCategory records in a DataTable.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">Filter specification.</param>
		[DebuggerStepThrough()] 
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns filtered ItemCategory records.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">Filter specification.</param>
		/// <param name="order">Order specification.</param>
		[DebuggerStepThrough()] 
		public static DataTable List(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Built like GetID's query but with every column and no row limit, so all matching
			// rows, plus any joined tables' columns, come back.
			SqlCommand dbCmd = new SqlCommand("select * from [_etblStockCategories] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Unlike the other methods there is no null check or explicit open;
			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable table = new DataTable();
			dbAdapter.SelectCommand = dbCmd;
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			dbAdapter.Fill(table);
			return table;
		}

		/// <summary>
		/// Inserts a ItemCategory database record.
		/// </summary>
		[DebuggerStepThrough()] 
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder cmdText = new StringBuilder();
			// The column list and the values list both walk writableFields in the same order, so
			// the nth column pairs with the nth parameter.
			cmdText.Append("insert into [_etblStockCategories] (\n");
			bool first = true;
			foreach (string name in writableFields.FieldNames) {
				// The first entry is prefixed with a tab and space and the rest with a tab and
				// comma, e.g. "\t cCategoryName\n\t,cCategoryDescription\n".
				if (first) { cmdText.Append("\t ");} else { cmdText.Append("\t,"); }
				cmdText.Append(name + "\n");
				first = false;
			}
			cmdText.Append(")\nvalues (\n");
			first = true;
			foreach (string name in writableFields.FieldNames) {
				if (first) { cmdText.Append("\t @"); } else { cmdText.Append("\t,@"); }
				cmdText.Append(name + "\n");
				first = false;
			}
			// scope_identity returns the identity value made by this insert, which ExecuteScalar
			// then reads.
			cmdText.Append(")\nselect scope_identity() ");
			dbCmd.CommandText = cmdText.ToString();
			foreach (string name in writableFields.FieldNames) {
				// The NullDate sentinel becomes DBNull so unset dates are stored as SQL NULL;
				// every other value is passed unchanged.
				if ((fields[name] is System.DateTime) && ((DateTime)fields[name] == Defaults.NullDate)) {
					dbCmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				} else {
					dbCmd.Parameters.AddWithValue("@" + name, fields[name]);
				}
			}
			if (dbConn == null) { throw new EvolutionDatabaseException("Record (_etblStockCategories) cannot be inserted: database connection has not been initialised."); } // possible coding error
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				// scope_identity comes back as a decimal, so Convert.ToInt32 is needed; storing it
				// in the key makes this object refer to the new row for later Update or Delete
				// calls.
				rawFields[IDSTOCKCATEGORIES] = Convert.ToInt32(dbCmd.ExecuteScalar());
		}

		/// <summary>
		/// Updates a ItemCategory database record.
		/// </summary>
		[DebuggerStepThrough()] 
		public void Update() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockCategories"); // trace it
			// With nothing modified no SQL is built or sent at all.
			if (this.modifiedFields.Count == 0) { return; }
			// This method takes its connection from DatabaseContext.DBConnection rather than
			// RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("update [_etblStockCategories] set\n");
			bool first = true;
			foreach (string name in modifiedFields.FieldNames) {
				if (first) { cmdText.Append("\t ");} else { cmdText.Append("\t,"); }
				// Only changed columns are set; if just cCategoryName changed the text is "update
				// [_etblStockCategories] set\n\t cCategoryName = @cCategoryName\nwhere
				// idStockCategories = @idStockCategories\n".
				cmdText.Append(name + " = @" + name + "\n");
				first = false;
			}
			cmdText.Append("where ");
			cmdText.Append("idStockCategories = @idStockCategories\n");
			dbCmd.CommandText = cmdText.ToString();
			foreach (string name in modifiedFields.FieldNames) {
				if ((fields[name] is System.DateTime) && ((DateTime)fields[name] == Defaults.NullDate)) {
					dbCmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				} else {
					dbCmd.Parameters.AddWithValue("@" + name, fields[name]);
				}
			}
			// The key parameter is added after the loop because the WHERE clause always needs it,
			// whichever fields changed.
			dbCmd.Parameters.AddWithValue("@idStockCategories", fields[IDSTOCKCATEGORIES]);
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."); } // possible coding error
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			// When SQL goes to the stream the command is only recorded and not run, so no
			// row-count check happens; otherwise zero affected rows means the row is gone and
			// throws.
			if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbCmd); return; }
			else if (dbCmd.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
		}

		/// <summary>
		/// Deletes a ItemCategory database record.
		/// </summary>
		[DebuggerStepThrough()] 
		public void Delete() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder cmdText = new StringBuilder();
			cmdText.Append("delete from [_etblStockCategories] where ");
			bool first = true;
			// The WHERE clause matches every field in readOnlyFields, joined by "and"; with only
			// the key it reads "idStockCategories = @idStockCategories".
			foreach (string name in readOnlyFields.FieldNames) {
				if (!first) { cmdText.Append("\n\t and "); }
				cmdText.Append(name + " = @" + name + "\n");
				first = false;
			}
			dbCmd.CommandText = cmdText.ToString();
			foreach (string name in readOnlyFields.FieldNames) {
				// Parameter values come from fields, using the names listed in readOnlyFields.
				dbCmd.Parameters.AddWithValue("@" + name, fields[name]);
			}
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); } // possible coding error
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbCmd); return; }
			else if (dbCmd.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
		}

		/// <summary>
		/// Deletes a ItemCategory database record given a idStockCategories.
		/// </summary>
		[DebuggerStepThrough()] 
		public static void Delete(int idStockCategories) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockCategories"); // trace it
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			// The key goes in as a parameter, so rows can be removed without first loading an
			// instance.
			dbCmd.CommandText = @"delete from [_etblStockCategories] 
				where idStockCategories = @idStockCategories ";
			dbCmd.Parameters.AddWithValue("@idStockCategories", idStockCategories);
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); } // possible coding error
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			if (DatabaseContext.DBTransaction != null) { dbCmd.Transaction = DatabaseContext.DBTransaction; }
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming skips execution; otherwise a delete that touches no row
			// throws.
			if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbCmd); return; }
			else if (dbCmd.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
		}
		#region Properties

		/// <summary>
		/// Get/Set idStockCategories field.
		/// </summary>
		public int idStockCategories {
			// The key is unboxed from readOnlyFields, unlike the other properties, which read
			// fields.
			get { return (int)readOnlyFields[IDSTOCKCATEGORIES]; }
			set { readOnlyFields[IDSTOCKCATEGORIES] = value; }
		}

		/// <summary>
		/// Get/Set cCategoryName field.
		/// </summary>
		public string cCategoryName {
			get { return (string)fields[CCATEGORYNAME]; }
			set {
				// Null is stored as an empty string, so the getter never returns null; text over
				// 30 characters throws before the stored value changes, e.g. 31 characters keeps
				// the old name.
				if (value == null) { fields[CCATEGORYNAME] = String.Empty; return; }
				else if (value.Length > 30) {
				 throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCategoryName' in table '_etblStockCategories' accepts a maximum character length of 30."); 
				}
				fields[CCATEGORYNAME] = value;
			}
		}

		/// <summary>
		/// Get/Set cCategoryDescription field.
		/// </summary>
		public string cCategoryDescription {
			get { return (string)fields[CCATEGORYDESCRIPTION]; }
			set {
				// The same rules apply with a 100-character limit: null becomes empty and longer
				// text throws without changing the field.
				if (value == null) { fields[CCATEGORYDESCRIPTION] = String.Empty; return; }
				else if (value.Length > 100) {
				 throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCategoryDescription' in table '_etblStockCategories' accepts a maximum character length of 100."); 
				}
				fields[CCATEGORYDESCRIPTION] = value;
			}
		}

		/// <summary>
		/// Get/Set _etblStockCategories_iBranchID field.
		/// </summary>
		public int _etblStockCategories_iBranchID {
			get { return (int)fields[_ETBLSTOCKCATEGORIES_IBRANCHID]; }
			// Stored without any range check; Insert and Update send whatever integer is held.
			set { fields[_ETBLSTOCKCATEGORIES_IBRANCHID] = value; }
		}

		/// <summary>
		/// Get _etblStockCategories_dCreatedDate field.
		/// </summary>
		public DateTime _etblStockCategories_dCreatedDate {
			// A DBNull read from the database comes back as Defaults.NullDate; the date properties
			// have no setters, so their values come only from loading.
			get { return (fields[_ETBLSTOCKCATEGORIES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLSTOCKCATEGORIES_DCREATEDDATE]); }
		}

		/// <summary>
		/// Get _etblStockCategories_dModifiedDate field.
		/// </summary>
		public DateTime _etblStockCategories_dModifiedDate {
			get { return (fields[_ETBLSTOCKCATEGORIES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[_ETBLSTOCKCATEGORIES_DMODIFIEDDATE]); }
		}

		/// <summary>
		/// Get _etblStockCategories_iCreatedBranchID field.
		/// </summary>
		public int _etblStockCategories_iCreatedBranchID {
			// Read-only properties return the loaded value, or 0 on an instance that was never
			// loaded.
			get { return (int)fields[_ETBLSTOCKCATEGORIES_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// Get _etblStockCategories_iModifiedBranchID field.
		/// </summary>
		public int _etblStockCategories_iModifiedBranchID {
			get { return (int)fields[_ETBLSTOCKCATEGORIES_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// Get _etblStockCategories_iCreatedAgentID field.
		/// </summary>
		public int _etblStockCategories_iCreatedAgentID {
			get { return (int)fields[_ETBLSTOCKCATEGORIES_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// Get _etblStockCategories_iModifiedAgentID field.
		/// </summary>
		public int _etblStockCategories_iModifiedAgentID {
			get { return (int)fields[_ETBLSTOCKCATEGORIES_IMODIFIEDAGENTID]; }
		}

		#endregion // Properties
		#region IDeepCloneable Members

		/// <summary>
		/// Returns a deep clone of the current object.
		/// </summary>
		public override object Clone() {
			// MemberwiseClone copies fields by reference, so the field manager is replaced with
			// its own clone to keep edits on the copy from reaching the original.
			DBItemCategory clonedRecord = this.MemberwiseClone() as DBItemCategory;
			clonedRecord.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs after the manager is replaced, so whatever it sets up is built
			// from the clone's own manager.
			clonedRecord.mapFieldManager();
			return clonedRecord;
		}

		#endregion // IDeepCloneable Members
	}
}
