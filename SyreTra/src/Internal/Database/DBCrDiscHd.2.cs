/*
 * Maps rows of the CrDiscHd table to a record object and runs SQL against it over the shared
 * connection held in RecordWrapperBase.dbConn. The constructor declares each column with a default
 * value and the primary key in the inherited fieldManager. Get, Insert, Update and Delete then
 * read or write through the fields, writableFields, modifiedFields and readOnlyFields collections.
 * The static GetRecord, GetID, List and Delete(int) helpers query by key or by caller-supplied SQL
 * fragments. Every command takes DatabaseContext.DefaultCommandTimeout and joins
 * DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// DB wrapper class for table CrDiscHd.
	/// </summary>
	internal class DBCrDiscHd : RecordWrapperBase, ICacheable
	{
		#region Constants
		public const string TABLENAME = "CrDiscHd";
		public const string IDCRDISCHD = "idCrDiscHd";
		public const string PLACE = "Place";
		public const string POSITION = "Position";
		public const string DESCRIPTION = "Description";
		public const string CRDISCHD_IBRANCHID = "CrDiscHd_iBranchID";
		public const string CRDISCHD_DCREATEDDATE = "CrDiscHd_dCreatedDate";
		public const string CRDISCHD_DMODIFIEDDATE = "CrDiscHd_dModifiedDate";
		public const string CRDISCHD_ICREATEDBRANCHID = "CrDiscHd_iCreatedBranchID";
		public const string CRDISCHD_IMODIFIEDBRANCHID = "CrDiscHd_iModifiedBranchID";
		public const string CRDISCHD_ICREATEDAGENTID = "CrDiscHd_iCreatedAgentID";
		public const string CRDISCHD_IMODIFIEDAGENTID = "CrDiscHd_iModifiedAgentID";
		#endregion

		#region Constructor
		public DBCrDiscHd()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscHd");
			// Initialise field declarations
			this.fieldManager.Declare(IDCRDISCHD, 0);
			this.fieldManager.Declare(PLACE, string.Empty);
			this.fieldManager.Declare(POSITION, 0);
			this.fieldManager.Declare(DESCRIPTION, string.Empty);
			this.fieldManager.Declare(CRDISCHD_IBRANCHID, 0);
			this.fieldManager.Declare(CRDISCHD_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(CRDISCHD_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(CRDISCHD_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(CRDISCHD_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(CRDISCHD_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(CRDISCHD_IMODIFIEDAGENTID, 0);
				// Set Primary Key
			this.fieldManager.Declare(IDCRDISCHD, 0, true);

			// Records CrDiscHd_iBranchID as this table's branch column name in the inherited
			// branchIDFieldName field.
			this.tableName = TABLENAME;
			branchIDFieldName = CRDISCHD_IBRANCHID;
		}
		#endregion
		
		#region Static Methods

		#region Get
		/// <summary>
		/// Populate DBCrDiscHd by matching table's Primary Key.
		/// </summary>
		/// <param name="idCrDiscHd"></param>
		/// <returns></returns>
		public static DBCrDiscHd GetRecord(int idCrDiscHd)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscHd from PK");
			// 0 is the default key of an unsaved record, so it is refused here before any query
			// runs.
			if (idCrDiscHd == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CrDiscHd with idCrDiscHd == 0");
			DBCrDiscHd obj = new DBCrDiscHd();
			obj.Get(idCrDiscHd);

			return obj;
		}

		/// <summary>
		/// Populates DBCrDiscHd using the given primary key.
		/// </summary>
		/// <param name="idCrDiscHd"></param>
		public override void Get(int idCrDiscHd)
		{
			string criteria = null;
			// Builds a where-clause such as "idCrDiscHd = 42" from the integer key and hands it to
			// Get(string), which appends it after "where".
			criteria = $@"
				idCrDiscHd = {idCrDiscHd} 
			";
			Get(criteria);
		}

		/// <summary>
		/// Populates DBCrDiscHd using the given where-clause.
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The where keyword is already in place, so criteria must be a bare condition without
			// "where"; the text is appended unchanged, not parameterised.
			SqlCommand command = new SqlCommand("select top 1 * from ["+TABLENAME+"] where ", dbConn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve CrDiscHd record without criteria");
			
			command.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (CrDiscHd) cannot be retrieved: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is given that transaction, so every method here copies it over
			// when present.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// SingleRow together with "top 1" means only the first match is read when several rows
			// meet the criteria.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				// The reader is closed before throwing so the shared connection is not left busy
				// with an open reader.
				reader.Close();
				throw new EvolutionDatabaseException("CrDiscHd record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				// readFields copies the current row's columns into this instance, replacing the
				// values set by the constructor.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		#endregion
		
		#region GetID
		/// <summary>
		/// Returns the Primary Key of the first record found meeting the given where-clause.
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough ()]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order so the query has only a where-clause, or none if
			// criteria is empty.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the Primary Key of the first record found meeting the given where-clause.
		/// </summary>
		/// <param name="joins">Clause specifying joins</param>
		/// <param name="filters">Clause specifying filtering of records to be selected</param>
		/// <param name="order">Clause specifying sort order</param>
		/// <returns></returns>
		[DebuggerStepThrough ()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The alias core lets joins and filters refer to this table's columns. With filters
			// "Place = 'A'" and order "Position" the text becomes "select top 1 idCrDiscHd from
			// [CrDiscHd] core where Place = 'A' order by Position". Both filters and order must be
			// non-null, because .Length is read on them; pass string.Empty to leave a clause out.
			SqlCommand command = 
				new SqlCommand("select top 1 "+IDCRDISCHD+" from ["+TABLENAME+"] core " +
				joins + (filters.Length > 0? " where " + filters: string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object rtn = null;

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			rtn = command.ExecuteScalar();

			// ExecuteScalar yields null when no row matches, so -1 means not found.
			if (rtn == null)
				return -1;
			return (int)rtn;
		}
		#endregion
		
		#region List
		/// <summary>
		/// Returns a DataTable with columns [idCrDiscHd] and [<see cref="Description" />]
		/// </summary>
		/// <param name="joins">Clause specifying joins</param>
		/// <param name="filters">Clause specifying filtering of records to be selected</param>
		/// <returns></returns>
		[DebuggerStepThrough ()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable with columns [idCrDiscHd] and [<see cref="Description" />]
		/// </summary>
		/// <param name="joins">Clause specifying joins</param>
		/// <param name="filters">Clause specifying filtering of records to be selected</param>
		/// <param name="order">Clause specifying sort order</param>
		/// <returns></returns>
		[DebuggerStepThrough ()]
		public static DataTable List(string joins, string filters, string order) 
		{			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Selects every column of core plus any columns brought in by joins; joins, filters
			// and order follow the same rules as in GetID.
			SqlCommand command = 
				new SqlCommand("select * from ["+TABLENAME+"] core " +
				joins + (filters.Length > 0? " where " + filters: string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable rtn = new DataTable();
			adapter.SelectCommand = command;

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection for the fill and closes it again, so
			// this method does not open the connection itself.
			adapter.Fill(rtn);
			
			return rtn;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts the DBCrDiscHd into the database.
		/// </summary>
		[DebuggerStepThrough ()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, dbConn);
			StringBuilder sql = new StringBuilder();
			// Column list and value list are built from the same writableFields in the same order.
			// With writable fields Place and Position the text reads "insert into [CrDiscHd] (
			// Place ,Position ) values ( @Place ,@Position ) select scope_identity()".
			sql.Append("insert into ["+TABLENAME+"] (\n");
			bool first = true;
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (first) 
					sql.Append("\t ");
				else 
					sql.Append("\t,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (first) 
					sql.Append("\t @");
				else 
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity returns the identity generated by this insert in the current scope,
			// which ExecuteScalar below reads back.
			sql.Append(")\nselect scope_identity() ");
			command.CommandText = sql.ToString();
			foreach (string fieldName in this.writableFields.FieldNames) 
			{
				// A DateTime equal to Defaults.NullDate is written as DBNull so the column stores
				// NULL and not that sentinel date.
				if (this.fields[fieldName] is DateTime && (DateTime)this.fields[fieldName] == Defaults.NullDate) 
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (CrDiscHd) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a SQL numeric, which arrives as a decimal, so
			// Convert.ToInt32 is used instead of a cast. The new key is stored through rawFields.
			rawFields[IDCRDISCHD] = Convert.ToInt32(command.ExecuteScalar());
		}
		#endregion
		
		#region Update
		/// <summary>
		/// Updates the current DBCrDiscHd in the database.
		/// </summary>
		[DebuggerStepThrough ()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CrDiscHd");
			// Nothing has changed, so no statement is built and no connection is touched.
			if (this.modifiedFields.Count == 0)
				return;

			// Update reads its connection from DatabaseContext.DBConnection, while the other
			// methods here use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update ["+TABLENAME+"] set\n");
			bool first = true;
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (first) 
					sql.Append("\t ");
				else 
					sql.Append("\t,");
				// Only modified columns appear in the set list, each bound to a parameter of the
				// same name, e.g. "set Place = @Place ,Position = @Position where idCrDiscHd =
				// @idCrDiscHd".
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idCrDiscHd = @"+IDCRDISCHD+"\n");
			command.CommandText = sql.ToString();
			foreach (string fieldName in this.modifiedFields.FieldNames) 
			{
				if (this.fields[fieldName] is DateTime && (DateTime)this.fields[fieldName] == Defaults.NullDate) 
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			// The key parameter is added after the loop; the where-clause needs it even when the
			// key itself is not among the modified fields.
			command.Parameters.AddWithValue("@"+IDCRDISCHD, this.fields[IDCRDISCHD]);

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is passed to
			// Defaults.AddCommandToStream and not executed here, so the zero-rows check below is
			// skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{
				int affectedRows = command.ExecuteNonQuery();
				
				// Zero affected rows means no row still has this key, and the caller is told
				// rather than left believing the save worked.
				if (affectedRows == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes the current DBCrDiscHd from the database.
		/// </summary>
		[DebuggerStepThrough ()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from ["+TABLENAME+"] where ");
			bool first = true;
			// One equality test per readOnlyFields entry, joined with "and". With the key as the
			// only entry the text is "delete from [CrDiscHd] where idCrDiscHd = @idCrDiscHd".
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (!first) 
					sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			command.CommandText = sql.ToString();
			foreach (string fieldName in this.readOnlyFields.FieldNames) 
				command.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{
				// As in Update, zero affected rows raises an exception, so deleting a row that is
				// already gone fails loudly.
				int affectedRows = command.ExecuteNonQuery();
				
				if (affectedRows == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the CrDiscHd record with the given primary key from the database.
		/// </summary>
		/// <param name="idCrDiscHd"></param>
		[DebuggerStepThrough ()]
		public static void Delete(int idCrDiscHd)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscHd");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand command = new SqlCommand(string.Empty, dbConn);
			// The key is sent as the parameter @idCrDiscHd, so unlike Get(int) the value is not
			// written into the SQL text.
			command.CommandText = @"delete from ["+TABLENAME+@"] 
				where "+IDCRDISCHD+" = @idCrDiscHd ";
			command.Parameters.AddWithValue("@idCrDiscHd",idCrDiscHd);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
			}
			else
			{
				int affectedRows = command.ExecuteNonQuery();
				
				if (affectedRows == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#endregion

		#region Properties
		/// <summary>
		/// idCrDiscHd.
		/// </summary>
		public int idCrDiscHd
		{
			// The key is kept in readOnlyFields and not in fields; Delete builds its where-clause
			// from that same collection.
			get {return (int)readOnlyFields[IDCRDISCHD];}
			set {readOnlyFields[IDCRDISCHD] = value;}
		}
		public string Place
		{
			get {return (string)fields[PLACE];}
			set {
				// A null is stored as an empty string. Anything longer than 1 character is
				// rejected before it reaches fields, matching the column width named in the
				// message.
				if (value == null) value = string.Empty;
				else if (value.Length > 1) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Place' in table 'CrDiscHd' accepts a maximum character length of 1.");
				fields[PLACE] = value;
			}
		}
		public int Position
		{
			get {return (int)fields[POSITION];}
			set {fields[POSITION] = value;}
		}
		public string Description
		{
			get {return (string)fields[DESCRIPTION];}
			set {
				// Same handling as Place with a limit of 30 characters: null becomes empty, and
				// longer text throws.
				if (value == null) value = string.Empty;
				else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'CrDiscHd' accepts a maximum character length of 30.");
				fields[DESCRIPTION] = value;
			}
		}
		public int CrDiscHd_iBranchID
		{
			get {return (int)fields[CRDISCHD_IBRANCHID];}
			set {fields[CRDISCHD_IBRANCHID] = value;}
		}
		public DateTime CrDiscHd_dCreatedDate
		{
			// A DBNull read from the database is returned as Defaults.NullDate, the same sentinel
			// Insert and Update turn back into NULL. These audit columns have getters only.
			get {if (fields[CRDISCHD_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[CRDISCHD_DCREATEDDATE];}
		}
		public DateTime CrDiscHd_dModifiedDate
		{
			get {if (fields[CRDISCHD_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; return (DateTime)fields[CRDISCHD_DMODIFIEDDATE];}
		}
		public int CrDiscHd_iCreatedBranchID
		{
			get {return (int)fields[CRDISCHD_ICREATEDBRANCHID];}
		}
		public int CrDiscHd_iModifiedBranchID
		{
			get {return (int)fields[CRDISCHD_IMODIFIEDBRANCHID];}
		}
		public int CrDiscHd_iCreatedAgentID
		{
			get {return (int)fields[CRDISCHD_ICREATEDAGENTID];}
		}
		public int CrDiscHd_iModifiedAgentID
		{
			get {return (int)fields[CRDISCHD_IMODIFIEDAGENTID];}
		}
		#endregion

		#region Util Methods
		public override Object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so without replacing it the copy
			// would share this instance's fieldManager object.
			DBCrDiscHd obj = this.MemberwiseClone() as DBCrDiscHd;
			obj.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			// Called on the copy after its fieldManager has been swapped for the cloned one.
			obj.mapFieldManager();
			
			return obj; 
		}
		#endregion
	}
}
