namespace SyreTra.Internal.Database
{
			using System;
			using System.Data;
			using System.Data.SqlClient;
			using System.Diagnostics;
			using System.Text;

			internal class DBAttributeValueTypeLinks : SyreTra.Internal.Database.RecordWrapperBase, SyreTra.Internal.Classes.ICacheable
	{
					#region Constants
		public const string TABLENAME = "_etblAttributeValueTypeLinks";

		public const string IDATTRIBUTEVALUETYPELINK = "idAttributeValueTypeLink";
		public const string IATTRIBUTETYPELINKID = "iAttributeTypeLinkID";
		public const string IATTRIBUTEVALUELINKID = "iAttributeValueLinkID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID = "_etblAttributeValueTypeLinks_iBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE = "_etblAttributeValueTypeLinks_dCreatedDate";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE = "_etblAttributeValueTypeLinks_dModifiedDate";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID = "_etblAttributeValueTypeLinks_iCreatedBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID = "_etblAttributeValueTypeLinks_iModifiedBranchID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID = "_etblAttributeValueTypeLinks_iCreatedAgentID";
		public const string _ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID = "_etblAttributeValueTypeLinks_iModifiedAgentID";


					#endregion

					#region Constructors
		public DBAttributeValueTypeLinks()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValueTypeLinks");

			// Mark which internal fields are needed in this wrapper.
			// The non-read-only fields are being assigned values here just so that
			//  the schema checker knows what type they are.
			fieldManager.Declare(IDATTRIBUTEVALUETYPELINK, 0);
			fieldManager.Declare(IATTRIBUTETYPELINKID, 0);
			fieldManager.Declare(IATTRIBUTEVALUELINKID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID, 0);

			// By default, we assume a new object, with no unique fields assigned yet.
			//  If we forget to assign one later when doing an update then the 'read-only'
			//  criteria below won't be set and we'll attempt to do a full update which
			//  will throw an error because mandatory values don't exist.
			fieldManager.Declare(IDATTRIBUTEVALUETYPELINK, 0, true);
			
			// Initialise the class to point to this table.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID;
		}

		/// <summary>
		/// Creates a new instance of this class and populates it from the database based
		///  on its uniquely identifying field.
		/// </summary>
		public static DBAttributeValueTypeLinks GetRecord(int idAttributeValueTypeLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValueTypeLinks from PK");

			if (idAttributeValueTypeLink == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate AttributeValueTypeLinks with idAttributeValueTypeLink == 0");
			}

			DBAttributeValueTypeLinks wrapObj = new DBAttributeValueTypeLinks();
			wrapObj.Get(idAttributeValueTypeLink);
			return wrapObj;
		}
			#endregion

					#region Get by primary key
				/// <summary>Fills the object with values from the database.</summary>
		/// <param name="idAttributeValueTypeLink">Unique id</param>
		public override void Get(int idAttributeValueTypeLink)
		{
			string criteria = null;

			criteria = $@"
				idAttributeValueTypeLink = {idAttributeValueTypeLink} 
			";

			Get(criteria);
		}
					#endregion

					#region Get by criteria
		/// <summary>
		/// Retrieves a record from the table to fill the class, as long as
		///  the record matches the specified 'where' arguments.
		/// </summary>
		/// <param name="criteria">An SQL where clause without the word 'where': eg "clientid=34"</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeValueTypeLinks");

			// Prepare a connection and command through which to retrieve the data.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblAttributeValueTypeLinks] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Make sure we got an argument (else this is just a constructor).
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblAttributeValueTypeLinks record without criteria");
			}

			// Add the filter criteria to the select statement.
			cmd.CommandText += criteria;

			// Open the connection and execute the query.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeValueTypeLinks) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// See if any data was retrieved from the record.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("AttributeValueTypeLinks record with '{0}' was not found.", criteria.Trim());
			}

			// Populate this class from the data returned from the reader.
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				// Ensure that, no matter what happens, the reader is closed.
				reader.Close();
			}
		}
		#endregion

					#region GetID Methods

			/// <summary>
			/// Retrieves the unique field of a record based on specified criteria
			/// </summary>
			/// <param name="criteria">An SQL where clause, for example: EmployerID=34</param>
			/// <returns>Returns an integer associated with the corresponding record</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the ID of the first record that matches the 'filter' using the supplied 'joins'.
		/// </summary>
		/// <param name="joins">Table joins required to create the whole table.</param>
		/// <param name="filters">Filter criteria limiting which records to retrieve (in the where clause without the word 'where').</param>
		/// <param name="order">SQL for how the records should be ordered (in the order by clause without the words 'order by').</param>
		/// <returns>ID of the record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeValueTypeLinks");

			// Prepare a connection and command through which to select the record.
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idAttributeValueTypeLink from [_etblAttributeValueTypeLinks] core " +
				joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Open the connection and execute the query.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			// Scalar
			object val = null;

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			val = cmd.ExecuteScalar();

			if (val == null)
			{
				// No rows found.
				return -1;
			}
			else
			{
				return (int)val;
			}
		}
		#endregion

					#region List methods
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Gets all records that match the 'filter' using the supplied 'joins'.
		/// </summary>
		/// <param name="joins">Table joins required to create the whole table.</param>
		/// <param name="filters">Filter criteria limiting which records to retrieve (in the where clause without the word 'where').</param>
		/// <param name="order">SQL for how the records should be ordered (in the order by clause without the words 'order by').</param>
		/// <returns>A set containing the list of requested records.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeValueTypeLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_etblAttributeValueTypeLinks] core " +
				joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty),
                conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter ra = new SqlDataAdapter();
			DataTable dt = new DataTable();

			ra.SelectCommand = cmd;
			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			ra.Fill(dt);

			return dt;
		}
		#endregion

					#region Insert Method
		/// <summary>
		/// Saves a newly created instance out to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeValueTypeLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Build the entire insert command.
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [_etblAttributeValueTypeLinks] (\n");
			// Add all the fieldnames
			bool first = true;
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(fieldname + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			// Add all the variables
			first = true;
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(fieldname + "\n");
				first = false;
			}
			sb.Append(")\nselect scope_identity() ");

			cmd.CommandText = sb.ToString();

			// Put the data into the command.
			foreach (string fieldname in writableFields.FieldNames)
			{
				if (fields[fieldname] is System.DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
				{
					// Catches problem if model date hasn't been initialised and is defaulting to 1-1-0001
					// Pass in Dbnull.
					cmd.Parameters.AddWithValue("@" + fieldname, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
				}
			}

			// Open the connection and execute the query.  The result will
			//  be the new ID of the row which can then be recorded by this class.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeValueTypeLinks) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDATTRIBUTEVALUETYPELINK] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

					#region Update Method
		/// <summary>
		/// Update the supplied record.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeValueTypeLinks");

			// Nothing to do if no data has to be saved.
			if (modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			// Build the SQL for the update command.
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblAttributeValueTypeLinks] set\n");
			bool first = true;
			foreach (string fieldname in modifiedFields.FieldNames)
			{
				if (first)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(fieldname + " = @" + fieldname + "\n");

				first = false;
			}
			sb.Append("where ");

			// Use the unique field for updating.
			sb.Append("idAttributeValueTypeLink = @idAttributeValueTypeLink\n");
			cmd.CommandText = sb.ToString();

			// Fill the query with values.
			foreach (string fieldname in modifiedFields.FieldNames)
			{
				if (fields[fieldname] is System.DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
				{
					// Catches problem if model date hasn't been initialised and is defaulting to 1-1-0001
					// Pass in Dbnull.
					cmd.Parameters.AddWithValue("@" + fieldname, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
				}
			}
			cmd.Parameters.AddWithValue("@idAttributeValueTypeLink", fields[IDATTRIBUTEVALUETYPELINK]);

			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Open the connection and execute the query.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			int count = cmd.ExecuteNonQuery();

			if (count == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

					#region Delete Method

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValueTypeLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Build the SQL for the delete command.
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_etblAttributeValueTypeLinks] where ");
			bool first = true;
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sb.Append("\n\t and ");
				}
				sb.Append(fieldname + " = @" + fieldname + "\n");

				first = false;
			}
			cmd.CommandText = sb.ToString();

			// Fill the query with values.
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}

			// Open the connection and execute the query.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Delete one particular item from the database using its unique identifier to
		///  perform the deletion.
		/// </summary>
		/// <param name="idAttributeValueTypeLink">Unique identifer in the database: "idAttributeValueTypeLink".</param>
		[DebuggerStepThrough]
		public static void Delete(int idAttributeValueTypeLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValueTypeLinks");

			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = @"delete from [_etblAttributeValueTypeLinks] 
				where idAttributeValueTypeLink = @idAttributeValueTypeLink ";
			cmd.Parameters.AddWithValue("@idAttributeValueTypeLink", idAttributeValueTypeLink);

			// Open the connection and execute the query.
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			// Grab the transaction object and add it to the command if it exists
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

					#region Properties

		/// <summary>Unique id idAttribute...</summary>
		public int idAttributeValueTypeLink
		{
			get
			{
				return (int)readOnlyFields[IDATTRIBUTEVALUETYPELINK];
			}
			set
			{
				readOnlyFields[IDATTRIBUTEVALUETYPELINK] = value;
			}
		}

		public int iAttributeTypeLinkID
		{
			get
			{
				return (int)fields[IATTRIBUTETYPELINKID];
			}
			set
			{
				fields[IATTRIBUTETYPELINKID] = value;
			}
		}

		public int iAttributeValueLinkID
		{
			get
			{
				return (int)fields[IATTRIBUTEVALUELINKID];
			}
			set
			{
				fields[IATTRIBUTEVALUELINKID] = value;
			}
		}

		/// <summary>Partition id</summary>
		public int _etblAttributeValueTypeLinks_iBranchID
		{
			get
			{
				return (int)fields[_ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID];
			}
			set
			{
				fields[_ETBLATTRIBUTEVALUETYPELINKS_IBRANCHID] = value;
			}
		}

		/// <summary>Date that the record was created</summary>
		public DateTime _etblAttributeValueTypeLinks_dCreatedDate
		{
			get
			{
				if (fields[_ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_ETBLATTRIBUTEVALUETYPELINKS_DCREATEDDATE];
				}
			}
		}

		/// <summary>Date that the record was last modified</summary>
		public DateTime _etblAttributeValueTypeLinks_dModifiedDate
		{
			get
			{
				if (fields[_ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				else
				{
					return (DateTime)fields[_ETBLATTRIBUTEVALUETYPELINKS_DMODIFIEDDATE];
				}
			}
		}

		/// <summary>Partition that the record was created by...</summary>
		public int _etblAttributeValueTypeLinks_iCreatedBranchID
		{
			get
			{
				return (int)fields[_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDBRANCHID];
			}
		}

		/// <summary>Partition that the record was last modified by...</summary>
		public int _etblAttributeValueTypeLinks_iModifiedBranchID
		{
			get
			{
				return (int)fields[_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>User that the record was created by...</summary>
		public int _etblAttributeValueTypeLinks_iCreatedAgentID
		{
			get
			{
				return (int)fields[_ETBLATTRIBUTEVALUETYPELINKS_ICREATEDAGENTID];
			}
		}

		/// <summary>User that the record was last modified by...</summary>
		public int _etblAttributeValueTypeLinks_iModifiedAgentID
		{
			get
			{
				return (int)fields[_ETBLATTRIBUTEVALUETYPELINKS_IMODIFIEDAGENTID];
			}
		}


					#endregion
		
			#region Clone Method

		/// <summary>Deep-copies this instance into a new clone.</summary>
		public override object Clone()
		{
			DBAttributeValueTypeLinks tmp = (this.MemberwiseClone() as DBAttributeValueTypeLinks);
			// Construct a deep copy of the field-tracker
			tmp.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			tmp.mapFieldManager();

			return tmp;
		}
		#endregion
	}
}
