using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class is responsible for handling database CRUD (Create/Read/Update/Delete) actions.
	///  
	/// All "static" methods perform SQL queries, which will usually mean that the 
	/// Database Connection is left open after execution. For this
	/// reason it is recommended that any batch processing code calls
	/// <code>RecordWrapperBase.dbConn.Close();</code> @ iteration intervals
	/// to conserve resources and prevent connections being left open.
	/// 
	/// Any other methods besides these will be either state dependent (e.g. working
	/// on the current RecordWrapper record), or preform SQL commands that will not
	/// close the database connection unless it was opened during execution.
	///</summary>
	internal class DBDocLinks : RecordWrapperBase, ICacheable
	{

		#region Table and field constants
	
		public const string TABLENAME = "_rtblDocLinks";
		
		public const string IDDOCLINKS = "idDocLinks";
		public const string IDOCSTOREID = "iDocStoreID";
		public const string ILINKSOURCE = "iLinkSource";
		public const string ILINKID = "iLinkID";
		public const string _RTBLDOCLINKS_IBRANCHID = "_rtblDocLinks_iBranchID";
		public const string _RTBLDOCLINKS_DCREATEDDATE = "_rtblDocLinks_dCreatedDate";
		public const string _RTBLDOCLINKS_DMODIFIEDDATE = "_rtblDocLinks_dModifiedDate";
		public const string _RTBLDOCLINKS_ICREATEDBRANCHID = "_rtblDocLinks_iCreatedBranchID";
		public const string _RTBLDOCLINKS_IMODIFIEDBRANCHID = "_rtblDocLinks_iModifiedBranchID";
		public const string _RTBLDOCLINKS_ICREATEDAGENTID = "_rtblDocLinks_iCreatedAgentID";
		public const string _RTBLDOCLINKS_IMODIFIEDAGENTID = "_rtblDocLinks_iModifiedAgentID";
		#endregion


		#region Constructors

		/// <summary>
		///  Empty indexer constructor.
		/// </summary>
		public DBDocLinks() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocLinks");

			// Field Declarations (field, def value, num data types)
			fieldManager.Declare(IDDOCLINKS, 0);
			fieldManager.Declare(IDOCSTOREID, 0);
			fieldManager.Declare(ILINKSOURCE, 0);
			fieldManager.Declare(ILINKID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_IBRANCHID, 0);
			// Dates start as NullDate, not DateTime.MinValue, so an unset date is inserted as
			// NULL.
			fieldManager.Declare(_RTBLDOCLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLDOCLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLDOCLINKS_IMODIFIEDAGENTID, 0);

			// Primary key
			fieldManager.Declare(IDDOCLINKS, 0, true);

			// Attributes
			tableName = DBDocLinks.TABLENAME;
			// This names the column that holds the branch for this table.
			branchIDFieldName = _RTBLDOCLINKS_IBRANCHID;
		}
		#endregion


		#region Static CRUD Methods

		#region Get role methods

		/// <summary>
		/// Retrieve a record using its primary key value.
		/// </summary>
		/// <param name="idDocLinks">primary key value</param>
		/// <returns>a record wrapper instance</returns>
		static public DBDocLinks GetRecord(int idDocLinks)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DocLinks from PK");
			// A zero id is rejected before any connection is opened or query built.
			if(idDocLinks == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate DocLinks with idDocLinks == 0");
			}
			DBDocLinks wrapperInstance = new DBDocLinks();
			wrapperInstance.Get(idDocLinks);
			return wrapperInstance;
		}

		// Instance version
		/// <summary>
		/// Retrieve using primary key.
		/// </summary>
		/// <param name="idDocLinks">primary key value</param>
		override public void Get(int idDocLinks)
		{
			string criteria = null;
			criteria = string.Format(@"
				idDocLinks = {0} 
			", idDocLinks);
			this.Get(criteria);
		}

		/// <summary>
		/// Retrieve DocLinks record using a where clause.
		/// </summary>
		/// <param name="criteria">A where clause (e.g. [Name] = 'Peter')</param>
		/// <remarks>Only the first row found using the criteria is accessed.</remarks>
		override public void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("select top 1 * from [_rtblDocLinks] where ", myConnection);
			// The timeout is set before execution so every call uses the shared default rather
			// than the provider's own.
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(string.IsNullOrEmpty(criteria)) 
			{
				throw new EvolutionException("Cannot retrieve _rtblDocLinks record without criteria");
			}
			// The criteria text is appended unchanged after "where ", so it must be a complete SQL
			// condition on the unaliased table.
			myCommand.CommandText += criteria;
	

			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record (_rtblDocLinks) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened only if closed. It is left open afterwards, as the class
			// summary describes.
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}

			// When a shared transaction is open on this connection, SqlClient requires each
			// command to be enlisted in it, or execution fails.
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow lets the provider stop after one row. The HasRows check comes before the
			// try, so the reader is closed on the not-found path as well as after reading.
			SqlDataReader reader = myCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);	
			if (!reader.HasRows) 
			{
				reader.Close();
				// Not finding a row is an error here, unlike GetID, which returns -1.
				throw new EvolutionDatabaseException("DocLinks record with '{0}' was not found.", criteria.Trim());
			}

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

		#endregion

		#region GetID methods

		
		/// <summary>
		/// Retrieve first primary key id for the given WHERE clause (criteria only).
		/// </summary>
		/// <param name="criteria">WHERE clause</param>
		/// <returns>an integer</returns>
		/// <remarks>Returns -1 if the record is not found.</remarks>
		[DebuggerStepThrough]
		static public int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieve first primary key id for the given joins and WHERE clause.
		/// </summary>
		/// <param name="joins">table joins. Table name alias is "core". Use table name as join alias; join can be left, right or inner.</param>
		/// <param name="filters">unqualified WHERE clause</param>
		/// /// <param name="order">field/s to order by.</param>
		/// <returns>an integer</returns>
		/// <remarks>Returns -1 if the record is not found.</remarks>
		[DebuggerStepThrough]
		static public int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			// The table is aliased "core", so joins and qualified filters must use that alias.
			SqlCommand myCommand = new SqlCommand(@"select top 1 idDocLinks from [_rtblDocLinks] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), 
				myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			Object result = null;
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			} 
			result = myCommand.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which becomes -1. Any found id is
			// positive.
			if(result == null) {
				return -1;
			}
			// This is a direct unbox, so it only works while idDocLinks comes back as an int
			// column.
			return (int)result;
		}
		#endregion

		#region List methods

		/// <summary>
		/// Provides a list of fields for records in the [_rtblDocLinks] table.
		/// </summary>
		/// <param name="joins">List of table joins. Table name alias is "core".</param>
		/// <param name="filters">Unqualified WHERE clause</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		static public DataTable List(string joins, string filters)  
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Provides a list of fields for records in the [_rtblDocLinks] table.
		/// </summary>
		/// <param name="joins">List of table joins. Table name alias is "core".</param>
		/// <param name="filters">Unqualified WHERE clause.</param>
		/// <param name="order">Order by fields. Unqualified.</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		static public DataTable List(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand(@"select * from [_rtblDocLinks] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable docLinks = new DataTable();
			adapter.SelectCommand = myCommand;
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			} 
			// Fill opens a closed connection itself and closes it again afterwards, so List needs
			// no explicit Open.
			adapter.Fill(docLinks);
			return docLinks;
		}

	
		#endregion

		#region Insert methods
		/// <summary>
		/// Insert DocLinks record from current wrapper instance
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);

			StringBuilder sqlInsert = new StringBuilder();

			sqlInsert.Append(@"insert into [_rtblDocLinks] (
");
			bool first = true;
			// The column list and the values list walk the same writableFields in the same order,
			// so the nth column always pairs with the nth parameter.
			foreach (string field in writableFields.FieldNames) {
				// The separator goes before each name, so only the first field gets no leading
				// comma.
				if(first) {
					sqlInsert.Append(@"	 "); 
				}
				else
				{
					sqlInsert.Append(@"	,"); 
				}
				sqlInsert.Append(field + "\n"); 
				first = false;
			}
			sqlInsert.Append(@")
values (
");
			first = true;
			foreach (string field in writableFields.FieldNames) {
				if(first) {
					sqlInsert.Append(@"	 @"); 
				}
				else
				{
					sqlInsert.Append(@"	,@"); 
				}
				sqlInsert.Append(field + "\n"); 
				first = false;
			}
			// scope_identity() returns the identity generated by this insert's scope, so a trigger
			// that inserts elsewhere does not change the id returned.
			sqlInsert.Append(")\nselect scope_identity() ");

			myCommand.CommandText = sqlInsert.ToString();

			foreach (string field in writableFields.FieldNames) {
				// Defaults.NullDate stands for "no date" in memory and is written as DBNull. The
				// date getters below turn DBNull back into NullDate, so a null date survives a
				// round trip.
				if (fields[field] is DateTime && (DateTime) fields[field] == Defaults.NullDate) {
					myCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else {
					myCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record (_rtblDocLinks) cannot be inserted: database connection has not been initialised.");
			}
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			} 
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// ExecuteScalar returns scope_identity() as a decimal, so it is converted rather than
			// cast to int. The new key is stored so later Update and Delete calls on this instance
			// target the inserted row.
			rawFields[IDDOCLINKS] = Convert.ToInt32(myCommand.ExecuteScalar());
		}
		#endregion

		#region Update methods
		/// <summary>
		/// Update DocLinks record using current wrapper instance.
		/// </summary>
		[DebuggerStepThrough]
		public void Update() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblDocLinks");
			// With no changes, the method returns before any connection or command is touched.
			if (modifiedFields.Count == 0) {
				// Nothing changed, so no SQL update will be executed.
				return;
			}

			SqlConnection myConnection = DatabaseContext.DBConnection;
			SqlCommand myCommand = new SqlCommand("", myConnection);

			StringBuilder sqlUpdate = new StringBuilder();

			sqlUpdate.Append(@"update [_rtblDocLinks] set
");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) {
				if(first) {
					sqlUpdate.Append(@"	 "); 
				}
				else
				{
					sqlUpdate.Append(@"	,"); 
				}
				// Only modified columns are set, so fields read from the database but left
				// unchanged are never rewritten.
				sqlUpdate.Append(field + " = @" + field + "\n"); 
				first = false;
			}
			sqlUpdate.Append("where ");
			sqlUpdate.Append("idDocLinks = @idDocLinks\n");

			myCommand.CommandText = sqlUpdate.ToString();

			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && (DateTime) fields[field] == Defaults.NullDate) {
					myCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else {
					myCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			// The key parameter is added after the modified fields. It is named separately from
			// them because the where clause always uses @idDocLinks.
			myCommand.Parameters.AddWithValue("@idDocLinks", fields[IDDOCLINKS]);

			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}

			// When SQL is output to the stream, the command is collected instead of run, so the
			// row-count check below does not apply.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				// Zero affected rows means no row with this id exists any more, and this is raised
				// as an error rather than ignored.
				if (myCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Delete methods

		/// <summary>
		/// Delete the current record from the table using a unique filter.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);

			StringBuilder sqlDelete = new StringBuilder();
			sqlDelete.Append(@"delete from [_rtblDocLinks] where ");
			bool first = true;
			// Every readOnlyFields name is joined with "and". With idDocLinks as the only entry
			// this gives "idDocLinks = @idDocLinks".
			foreach (string field in readOnlyFields.FieldNames) {
				// The "and" goes before each condition after the first, so no trailing "and" is
				// left.
				if(!first) {
					sqlDelete.Append("\n	 and "); 
				}
				sqlDelete.Append(field + " = @" + field + "\n"); 
				first = false;
			}
			myCommand.CommandText = sqlDelete.ToString();

			foreach (string field in readOnlyFields.FieldNames) {
				myCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}


			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		/// <summary>
		/// Delete doclinks with the given primary key value.
		/// </summary>
		/// <param name="idDocLinks">Primary key id to delete record for</param>
		[DebuggerStepThrough]
		static public void Delete(int idDocLinks) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblDocLinks");
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);
			myCommand.CommandText = @"delete from [_rtblDocLinks] 
				where idDocLinks = @idDocLinks ";
			// The id is passed as a parameter. A zero or unknown id deletes nothing and so raises
			// the no-records error below.
			myCommand.Parameters.AddWithValue("@idDocLinks", idDocLinks);

			if (myConnection == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConnection.State == System.Data.ConnectionState.Closed) {
				myConnection.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				myCommand.Transaction = DatabaseContext.DBTransaction;
			} 
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
	
	#endregion
	#endregion


		#region Record properties
		
		/// <summary>
		/// Record ID.
		/// </summary>
		public int idDocLinks {
			get {
				// This value is stored in readOnlyFields, and the instance Delete builds its
				// filter from those fields.
				return (int) readOnlyFields[IDDOCLINKS];
			}
			set {
				readOnlyFields[IDDOCLINKS] = value;
			}
		}
		/// <summary>
		/// DocStore ID: points to a document in the doc store.
		/// </summary>
		public int iDocStoreID {
			get {
				return (int) fields[IDOCSTOREID];
			}
			set {
				fields[IDOCSTOREID] = value;
			}
		}
		/// <summary>
		/// Doc Link source: code specific to Evolution to point to source table and field for document.
		/// </summary>
		public int iLinkSource {
			get {
				return (int) fields[ILINKSOURCE];
			}
			set {
				fields[ILINKSOURCE] = value;
			}
		}
		/// <summary>
		/// Points to the record the document refers to in the internal tables: GLTrans, CashTBank, and so on
		/// depending on iLinkSource value.
		/// </summary>
		public int iLinkID {
			get {
				return (int) fields[ILINKID];
			}
			set {
				fields[ILINKID] = value;
			}
		}
		/// <summary>
		/// Branch where this record is found. Use for replication filter.
		/// </summary>
		public int _rtblDocLinks_iBranchID {
			get {
				return (int) fields[_RTBLDOCLINKS_IBRANCHID];
			}
			set {
				fields[_RTBLDOCLINKS_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Date record was created.
		/// </summary>
		public DateTime _rtblDocLinks_dCreatedDate {
			get { 
				// A NULL column reads back as NullDate, matching how Insert and Update write
				// NullDate as NULL.
				if (fields[_RTBLDOCLINKS_DCREATEDDATE] == DBNull.Value) { 
					return Defaults.NullDate; 
				}
				return (DateTime) fields[_RTBLDOCLINKS_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Date record was modified.
		/// </summary>
		public DateTime _rtblDocLinks_dModifiedDate {
			get { 
				if (fields[_RTBLDOCLINKS_DMODIFIEDDATE] == DBNull.Value) { 
					return Defaults.NullDate; 
				}
				return (DateTime) fields[_RTBLDOCLINKS_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Branch where record was created (for multi-sites).
		/// </summary>
		public int _rtblDocLinks_iCreatedBranchID {
			get { 
				return (int) fields[_RTBLDOCLINKS_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Branch where record was modified (for multi-sites).
		/// </summary>
		public int _rtblDocLinks_iModifiedBranchID {
			get { 
				return (int) fields[_RTBLDOCLINKS_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Id of Agent that created the record.
		/// </summary>
		public int _rtblDocLinks_iCreatedAgentID {
			get { 
				return (int) fields[_RTBLDOCLINKS_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Id of Agent that last modified the record.
		/// </summary>
		public int _rtblDocLinks_iModifiedAgentID {
			get { 
				return (int) fields[_RTBLDOCLINKS_IMODIFIEDAGENTID];
			}
		}
		#endregion


		#region Clone

		override public object Clone()
		{
			// MemberwiseClone copies references only, so without the next step the clone would
			// share the field manager and edits to one record would change the other.
			DBDocLinks newInstance = this.MemberwiseClone() as DBDocLinks;
			newInstance.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			// After the field manager is replaced, the field collections are mapped again so they
			// point into the clone's own copy.
			newInstance.mapFieldManager();

			return newInstance;
		}
		#endregion
	}
}
