namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;

				
	///<summary>
	///Wraps a record in the '_btblNotes' database table.
	///</summary>
	internal class DBNotes : RecordWrapperBase, ICacheable
	{
		
		/// <summary>Name of the database table the class wraps.</summary>
		public const string TABLENAME = "_btblNotes";

		/// <summary>Name of the database table column holding the data for the <see cref="idNotes"/> property.</summary>
		public const string IDNOTES = "idNotes";

		/// <summary>Name of the database table column holding the data for the <see cref="cNOTETBLTableName"/> property.</summary>
		public const string CNOTETBLTABLENAME = "cNOTETBLTableName";

		/// <summary>Name of the database table column holding the data for the <see cref="cNOTETBLTableID"/> property.</summary>
		public const string CNOTETBLTABLEID = "cNOTETBLTableID";

		/// <summary>Name of the database table column holding the data for the <see cref="dNOTETBLCreated"/> property.</summary>
		public const string DNOTETBLCREATED = "dNOTETBLCreated";

		/// <summary>Name of the database table column holding the data for the <see cref="dNOTETBLModified"/> property.</summary>
		public const string DNOTETBLMODIFIED = "dNOTETBLModified";

		/// <summary>Name of the database table column holding the data for the <see cref="iNOTETBLAgentID"/> property.</summary>
		public const string INOTETBLAGENTID = "iNOTETBLAgentID";

		/// <summary>Name of the database table column holding the data for the <see cref="nNOTETBLText"/> property.</summary>
		public const string NNOTETBLTEXT = "nNOTETBLText";

		/// <summary>Name of the database table column holding the data for the <see cref="cNOTETBLTableKeyField"/> property.</summary>
		public const string CNOTETBLTABLEKEYFIELD = "cNOTETBLTableKeyField";
		
		/// <summary>Name of the '_btblNotes_iBranchID' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_IBRANCHID = "_btblNotes_iBranchID";
		/// <summary>Name of the '_btblNotes_dCreatedDate' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_DCREATEDDATE = "_btblNotes_dCreatedDate";
		/// <summary>Name of the '_btblNotes_dModifiedDate' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_DMODIFIEDDATE = "_btblNotes_dModifiedDate";
		/// <summary>Name of the '_btblNotes_iCreatedBranchID' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_ICREATEDBRANCHID = "_btblNotes_iCreatedBranchID";
		/// <summary>Name of the '_btblNotes_iModifiedBranchID' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_IMODIFIEDBRANCHID = "_btblNotes_iModifiedBranchID";
		/// <summary>Name of the '_btblNotes_iCreatedAgentID' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_ICREATEDAGENTID = "_btblNotes_iCreatedAgentID";
		/// <summary>Name of the '_btblNotes_iModifiedAgentID' column in the '_btblNotes' database table.</summary>
		public const string _BTBLNOTES_IMODIFIEDAGENTID = "_btblNotes_iModifiedAgentID";
		#region Constructors

		/// <summary>Creates a new empty instance of the <see cref="DBNotes"/> class.</summary>
		public DBNotes()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose , "Creating Notes");
			
			#region Initialise defaults

			fieldManager.Declare (IDNOTES, 0);
			fieldManager.Declare (CNOTETBLTABLENAME, string.Empty);
			fieldManager.Declare (CNOTETBLTABLEID, string.Empty);
			fieldManager.Declare (DNOTETBLCREATED, Defaults.NullDate);
			fieldManager.Declare (DNOTETBLMODIFIED, Defaults.NullDate);
			fieldManager.Declare (INOTETBLAGENTID, 0);
			fieldManager.Declare (NNOTETBLTEXT, string.Empty);
			fieldManager.Declare (CNOTETBLTABLEKEYFIELD, string.Empty);
			fieldManager.Declare (_BTBLNOTES_IBRANCHID, 0);
			fieldManager.Declare (_BTBLNOTES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare (_BTBLNOTES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare (_BTBLNOTES_ICREATEDBRANCHID, 0);
			fieldManager.Declare (_BTBLNOTES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare (_BTBLNOTES_ICREATEDAGENTID, 0);
			fieldManager.Declare (_BTBLNOTES_IMODIFIEDAGENTID, 0);


			fieldManager.Declare (IDNOTES, 0, true); // Primary Key

			#endregion
			// Set Details about database table
			tableName = TABLENAME;
			branchIDFieldName = _BTBLNOTES_IBRANCHID;
		}
		
		/// <summary>
		/// Returns an instance of the <see cref="DBNotes"/> class 
		/// that wraps a particular record in the database.
		/// </summary>
		/// <param name="idNotes">Value to match the primary key the in 'idNotes' field.</param>
		/// <returns></returns>
		/// <remarks>
		/// A requested record is unavailable, the method will throw an exception.
		/// The most likely reason why a record cannot be reached is that it has
		/// been deleted by another user.
		/// </remarks>
		public static DBNotes GetRecord(int idNotes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose , "Creating Notes from PK");
			
			if (idNotes == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Notes with idNotes == 0");
				
			DBNotes res = new DBNotes();
			
			res.Get(idNotes);
			
			return res;
		}
		#endregion
		#region Get Methods

		/// <summary>
		/// Gets the record from the database matching the 
		/// primary key defining this instance of the <see cref="DBNotes"/> class.
		/// </summary>
		/// <param name="idNotes">Value to match the primary key the in 'idNotes' field.</param>	
		/// <exception cref="EvolutionDatabaseException">Raised if no record is found.</exception>
		public override void Get(int idNotes)
		{
			string criteria = null;
			
			criteria = String.Format(@"
				idNotes = {0} 
			", idNotes);
			
			this.Get(criteria);
		}
		
		/// <summary>
		/// Gets the record from the database matching the specified criteria.
		/// </summary>
		/// <param name="criteria">A string containing the search criteria to be used to find a record.</param>	
		/// <exception cref="EvolutionDatabaseException">Raised if no record is found.</exception>
		/// <exception cref="EvolutionException">Raised if criteria is an empty string.</exception>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblNotes");

			const string queryStart = "select top 1 * from [_btblNotes] where ";

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand(queryStart, sqlCon);
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
			    throw new EvolutionException("Cannot retrieve _btblNotes record without criteria");
			com.CommandText += criteria;
			
			// Setup the connection
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record (_btblNotes) cannot be retrieved: database connection has not been initialised.");
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;
			
			// Fill instance variables with data
			SqlDataReader myReader = com.ExecuteReader(CommandBehavior.SingleRow);
			if (!myReader.HasRows)
			{
				myReader.Close();
				throw new EvolutionDatabaseException("Notes record with '{0}' was not found.", criteria.Trim());
			}
			try 
			{
				myReader.Read();
				readFields(myReader);
			}
			finally
			{
				myReader.Close();
			}
			
		}
		
		/// <summary>
		/// Gets the idNotes based on a criteria.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="EvolutionDatabaseException"></exception>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblNotes");

			const string queryStart = "select top 1 idNotes from [_btblNotes] core ";

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand(
				queryStart + joins + (filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), sqlCon);
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Setup the connection
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object val = null;
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;

			val  = com.ExecuteScalar();
			if (val == null)
			{
				return -1;
			}
			else
			{
				return (int) val;
			}
		}
		
		/// <summary>
		/// Gets the DataTable of all NotesRecords
		/// </summary>
		/// <returns>DataTable</returns>
		/// <exception cref="EvolutionDatabaseException"></exception>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Gets a list of records from the database matching the specified filters.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Thrown if database connection cannot be made or query refuses to be executed.</exception>
		/// <param name="joins">Extra join clauses such like "inner join tblADB on tblADB.idADB = tblADT.fk_idADB" </param>
		/// <param name="filters">Filtering criteria such as "fk_idADB = 0"</param>
		/// <param name="order">Ordering clause such as "cADBName" </param>
		/// <returns>List of Notes records matching all criteria.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblNotes");

			const string queryStart = "select * from [_btblNotes] core ";

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand(
				queryStart + joins + (filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), sqlCon);
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Create Data Adapter and Data Table
			SqlDataAdapter ada = new SqlDataAdapter();
			DataTable dt = new DataTable();
			ada.SelectCommand = com;
			// Setup the connection
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;

			// Get data from database
			ada.Fill(dt);
			
			return dt;
		}
		#endregion
		#region Insert Methods

		/// <summary>
		/// Inserts a new record into the database based on the contents of this instance.
		/// The new idNotes is assigned to this instance.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblNotes");

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand("", sqlCon);

			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_btblNotes] (\n");			
			bool firstOne = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstOne) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + "\n");
				firstOne = false;
			}
			sql.Append(")\nvalues (\n");
			firstOne = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstOne) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				firstOne = false;
			}
			sql.Append(")\nselect scope_identity() ");

			com.CommandText = sql.ToString();
			
			foreach (string name in writableFields.FieldNames)
			{
				// Magic code to translate null DateTime to database null
				if ((fields[name] is DateTime) && (DateTime)fields[name] == Defaults.NullDate)
					com.Parameters.AddWithValue("@" + name, System.DBNull.Value);
				else
					com.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			// Setup the connection
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record (_btblNotes) cannot be inserted: database connection has not been initialised.");
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Execute Query and save the Primary Key generated
			rawFields[IDNOTES] = Convert.ToInt32(com.ExecuteScalar());
		}
		#endregion
		#region Update Methods

		/// <summary>
		/// Updates the database to match the contents of this instance.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblNotes");

			if (modifiedFields.Count == 0) return;
			// Build Sql Command
			SqlConnection sqlCon = DatabaseContext.DBConnection;
			SqlCommand com = new SqlCommand("", sqlCon);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [_btblNotes] set\n");
			bool firstOne = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (firstOne) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				firstOne = false;
			}

			sql.Append("where ");
			sql.Append("idNotes = @idNotes\n");

			com.CommandText = sql.ToString();

			foreach (string name in modifiedFields.FieldNames)
			{
				// Magic code to translate null DateTime to database null
				if ((fields[name] is DateTime) && (DateTime)fields[name] == Defaults.NullDate)
					com.Parameters.AddWithValue("@" + name, System.DBNull.Value);
				else
					com.Parameters.AddWithValue("@" + name, fields[name]);
			}
			com.Parameters.AddWithValue("@idNotes", fields[IDNOTES]);

			// Setup the connection
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(com);
			else if (com.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		#region Delete Methods

		/// <summary>
		/// Deletes the record in the database that matches the contents of this instance.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblNotes");

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand("", sqlCon);

			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_btblNotes] where ");
			bool firstOne = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstOne) sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				firstOne = false;
			}
			com.CommandText = sql.ToString();
			foreach (string name in readOnlyFields.FieldNames)
			{
				com.Parameters.AddWithValue("@" + name, fields[name]);
			}
			
			// Setup the connection
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(com);
			else if (com.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Deletes any record matching the specified argument(s).
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idNotes)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblNotes");

			// Build Sql Command
			SqlConnection sqlCon = dbConn;
			SqlCommand com = new SqlCommand("", sqlCon);

			com.CommandText = @"delete from [_btblNotes] 
				where idNotes = @idNotes ";
			com.Parameters.AddWithValue("@idNotes", idNotes);
			// Setup the connection
			if (sqlCon == null)
			    throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (sqlCon.State == ConnectionState.Closed) sqlCon.Open();
			if (DatabaseContext.DBTransaction != null) com.Transaction = DatabaseContext.DBTransaction;
			com.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(com);
			else if (com.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion
			
	#region Custom Properties
				
		/// <summary> 
		/// Gets or sets the idNotes property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'idNotes' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public int idNotes
		{
			get 
			{
				return (int) readOnlyFields[IDNOTES];
			}
			set
			{
				readOnlyFields[IDNOTES] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the cNOTETBLTableName property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'cNOTETBLTableName' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public string cNOTETBLTableName
		{
			get 
			{
				return (string) fields[CNOTETBLTABLENAME];
			}
			set
			{
				if (value == null)
				{
					fields[CNOTETBLTABLENAME] = string.Empty;
					return;
				}
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableName' in table '_btblNotes' accepts a maximum character length of 30.");
				fields[CNOTETBLTABLENAME] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the cNOTETBLTableID property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'cNOTETBLTableID' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public string cNOTETBLTableID
		{
			get 
			{
				return (string) fields[CNOTETBLTABLEID];
			}
			set
			{
				if (value == null)
				{
					fields[CNOTETBLTABLEID] = string.Empty;
					return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableID' in table '_btblNotes' accepts a maximum character length of 50.");
				fields[CNOTETBLTABLEID] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the dNOTETBLCreated property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'dNOTETBLCreated' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public DateTime dNOTETBLCreated
		{
			get 
			{
				if (fields[DNOTETBLCREATED] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[DNOTETBLCREATED];
			}
			set
			{
				fields[DNOTETBLCREATED] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the dNOTETBLModified property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'dNOTETBLModified' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public DateTime dNOTETBLModified
		{
			get 
			{
				if (fields[DNOTETBLMODIFIED] == System.DBNull.Value) return Defaults.NullDate;
				else return (DateTime) fields[DNOTETBLMODIFIED];
			}
			set
			{
				fields[DNOTETBLMODIFIED] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the iNOTETBLAgentID property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'iNOTETBLAgentID' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public int iNOTETBLAgentID
		{
			get 
			{
				return (int) fields[INOTETBLAGENTID];
			}
			set
			{
				fields[INOTETBLAGENTID] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the nNOTETBLText property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'nNOTETBLText' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public string nNOTETBLText
		{
			get 
			{
				return (string) fields[NNOTETBLTEXT];
			}
			set
			{
				if (value == null)
				{
					fields[NNOTETBLTEXT] = string.Empty;
					return;
				}
				else if (value.Length > 2147483647)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'nNOTETBLText' in table '_btblNotes' accepts a maximum character length of 2147483647.");
				fields[NNOTETBLTEXT] = value;
			}
		}
		/// <summary> 
		/// Gets or sets the cNOTETBLTableKeyField property.
		/// </summary>
		/// <remarks>
		/// Property maps to the 'cNOTETBLTableKeyField' field in the  database,
		/// within the '_btblNotes' table.
		/// </remarks>
		public string cNOTETBLTableKeyField
		{
			get 
			{
				return (string) fields[CNOTETBLTABLEKEYFIELD];
			}
			set
			{
				if (value == null)
				{
					fields[CNOTETBLTABLEKEYFIELD] = string.Empty;
					return;
				}
				else if (value.Length > 64)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNOTETBLTableKeyField' in table '_btblNotes' accepts a maximum character length of 64.");
				fields[CNOTETBLTABLEKEYFIELD] = value;
			}
		}
			
		/// <summary> 
		/// Gets or sets the '_btblNotes_iBranchID' field in the '_btblNotes' database table.
		/// </summary>
		public int _btblNotes_iBranchID
		{
			get 
			{
				return (int) fields[_BTBLNOTES_IBRANCHID];
			}
			set
			{
				fields[_BTBLNOTES_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_dCreatedDate' field in the '_btblNotes' database table.
		/// </summary>
		public DateTime _btblNotes_dCreatedDate
		{
			get 
			{
				if (fields[_BTBLNOTES_DCREATEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_BTBLNOTES_DCREATEDDATE];
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_dModifiedDate' field in the '_btblNotes' database table.
		/// </summary>
		public DateTime _btblNotes_dModifiedDate
		{
			get 
			{
				if (fields[_BTBLNOTES_DMODIFIEDDATE] == System.DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[_BTBLNOTES_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_iCreatedBranchID' field in the '_btblNotes' database table.
		/// </summary>
		public int _btblNotes_iCreatedBranchID
		{
			get 
			{
				return (int) fields[_BTBLNOTES_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_iModifiedBranchID' field in the '_btblNotes' database table.
		/// </summary>
		public int _btblNotes_iModifiedBranchID
		{
			get 
			{
				return (int) fields[_BTBLNOTES_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_iCreatedAgentID' field in the '_btblNotes' database table.
		/// </summary>
		public int _btblNotes_iCreatedAgentID
		{
			get 
			{
				return (int) fields[_BTBLNOTES_ICREATEDAGENTID];
			}
		}
		/// <summary>
		/// Gets the '_btblNotes_iModifiedAgentID' field in the '_btblNotes' database table.
		/// </summary>
		public int _btblNotes_iModifiedAgentID
		{
			get 
			{
				return (int) fields[_BTBLNOTES_IMODIFIEDAGENTID];
			}
		}
		#endregion

		/// <summary>Returns a copy of this instance of DBNotes.</summary>
		override public object Clone()
		{
			DBNotes copy = MemberwiseClone() as DBNotes;
			copy.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			copy.mapFieldManager();
			return copy;
		}
	}
}
