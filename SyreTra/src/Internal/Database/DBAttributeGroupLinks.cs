/*
 * Maps one row of the _etblAttributeGroupLinks table to a typed object and runs the SQL that
 * reads, lists, inserts, updates and deletes such rows. The constructor declares every column with
 * a typed default in the inherited field manager. Get then fills those values from one row, and
 * the properties read and write them. Insert, Update and Delete build parameterized SQL from the
 * inherited field collections. Every command uses a shared connection, opens it if it is closed,
 * and joins DatabaseContext.DBTransaction when one is set, so several records can be written in
 * one transaction.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{


	/// <summary>
	/// Record wrapper whose column values live in collections inherited from RecordWrapperBase
	/// (fields, readOnlyFields, writableFields, modifiedFields, rawFields); ICacheable is satisfied
	/// through the overridden Clone.
	/// </summary>
	internal class DBAttributeGroupLinks : RecordWrapperBase, ICacheable
	{

			/// <summary>
			/// Table name handed to the base class in the constructor; the SQL text below repeats
			/// the same name inline.
			/// </summary>
			public const string TABLENAME = "_etblAttributeGroupLinks";
			

			public const string IDATTRIBUTEGROUPLINK = "idAttributeGroupLink";
			
			public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
			
			public const string IATTRIBUTETYPEID = "iAttributeTypeID";
			
			public const string IDEFAULTATTRIBUTEVALUEID = "iDefaultAttributeValueID";
			
			public const string IENTRYTYPE = "iEntryType";
			
			public const string BCOLUMNENTRY = "bColumnEntry";
			
			public const string BFORCEENTRY = "bForceEntry";
			
			public const string BTRACKBALANCES = "bTrackBalances";
			
			public const string BTRACKQTY = "bTrackQty";
			
			public const string BTRACKCOST = "bTrackCost";
			
			public const string BACTIVEGROUPTYPE = "bActiveGroupType";
			
			/// <summary>
			/// Branch column whose name is passed to the base class as branchIDFieldName in the
			/// constructor.
			/// </summary>
			public const string _ETBLATTRIBUTEGROUPLINKS_IBRANCHID = "_etblAttributeGroupLinks_iBranchID";
			
			/// <summary>
			/// The audit columns from here on are exposed only through get-only properties near the
			/// end of the class.
			/// </summary>
			public const string _ETBLATTRIBUTEGROUPLINKS_DCREATEDDATE = "_etblAttributeGroupLinks_dCreatedDate";
			
			public const string _ETBLATTRIBUTEGROUPLINKS_DMODIFIEDDATE = "_etblAttributeGroupLinks_dModifiedDate";
			
			public const string _ETBLATTRIBUTEGROUPLINKS_ICREATEDBRANCHID = "_etblAttributeGroupLinks_iCreatedBranchID";
			
			public const string _ETBLATTRIBUTEGROUPLINKS_IMODIFIEDBRANCHID = "_etblAttributeGroupLinks_iModifiedBranchID";
			
			public const string _ETBLATTRIBUTEGROUPLINKS_ICREATEDAGENTID = "_etblAttributeGroupLinks_iCreatedAgentID";
			
			public const string _ETBLATTRIBUTEGROUPLINKS_IMODIFIEDAGENTID = "_etblAttributeGroupLinks_iModifiedAgentID";
			
		public DBAttributeGroupLinks()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroupLinks");

			
			// Each declaration's default sets the boxed type the matching property casts to, for
			// example (int)0 for int getters, so a default of another type would make that
			// getter's unboxing cast throw.
			fieldManager.Declare(IDATTRIBUTEGROUPLINK, (int)0);
			
			fieldManager.Declare(IATTRIBUTEGROUPID, (int)0);
			
			fieldManager.Declare(IATTRIBUTETYPEID, (int)0);
			
			fieldManager.Declare(IDEFAULTATTRIBUTEVALUEID, (int)0);
			
			fieldManager.Declare(IENTRYTYPE, (int)0);
			
			fieldManager.Declare(BCOLUMNENTRY, (bool)false);
			
			fieldManager.Declare(BFORCEENTRY, (bool)false);
			
			fieldManager.Declare(BTRACKBALANCES, (bool)false);
			
			fieldManager.Declare(BTRACKQTY, (bool)false);
			
			fieldManager.Declare(BTRACKCOST, (bool)false);
			
			fieldManager.Declare(BACTIVEGROUPTYPE, (bool)false);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_IBRANCHID, (int)0);
			
			// Date columns start as Defaults.NullDate; Insert and Update send NullDate to the
			// database as DBNull.
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_DCREATEDDATE, (System.DateTime)Defaults.NullDate);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_DMODIFIEDDATE, (System.DateTime)Defaults.NullDate);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_ICREATEDBRANCHID, (int)0);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_IMODIFIEDBRANCHID, (int)0);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_ICREATEDAGENTID, (int)0);
			
			fieldManager.Declare(_ETBLATTRIBUTEGROUPLINKS_IMODIFIEDAGENTID, (int)0);
			

			
			// The key is declared a second time with a true flag; the key property and the
			// instance Delete() work through readOnlyFields rather than fields.
			fieldManager.Declare(IDATTRIBUTEGROUPLINK, (int)0, true);
			

			
			// These two assignments give the base class the table and branch column names it
			// needs.
			tableName = TABLENAME;
			
			branchIDFieldName = _ETBLATTRIBUTEGROUPLINKS_IBRANCHID;
			
		}
		
		/// <summary>
		/// Rejects 0 because 0 is the key's declared default, not a stored row; a missing row makes
		/// Get throw, so a returned record is always loaded.
		/// </summary>
		public static DBAttributeGroupLinks GetRecord(int idAttributeGroupLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroupLinks from PK");

			if (idAttributeGroupLink == 0)
				throw new EvolutionDatabaseException("Cannot instantiate AttributeGroupLinks with idAttributeGroupLink == 0");

			DBAttributeGroupLinks record = new DBAttributeGroupLinks();
			record.Get(idAttributeGroupLink);
			return record;
		}

		/// <summary>
		/// Formats the key into where-clause text; for 42 the criteria becomes
		/// "idAttributeGroupLink = 42" padded with whitespace and newlines, which Get(string)
		/// appends after "where".
		/// </summary>
		public override void  Get(int idAttributeGroupLink)
		{
			string criteria = null;
			criteria = string.Format(@"
				idAttributeGroupLink = {0} 
			", idAttributeGroupLink);
			Get(criteria);
		}
		
		/// <summary>
		/// Loads the first row matching criteria into this instance through readFields, or throws
		/// when nothing matches.
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command ends in "where " and criteria is appended as raw SQL, so callers must
			// pass a complete predicate string, not a value.
			SqlCommand dbCmd	= new SqlCommand("select top 1 * from [_etblAttributeGroupLinks] where ", dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblAttributeGroupLinks record without criteria");

			dbCmd.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblAttributeGroupLinks) cannot be retrieved: database connection has not been initialised.");

			// Opens the connection only when it is closed and leaves it open afterwards for later
			// commands.
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			// With "top 1" and SingleRow only one row is read; there is no order by, so when
			// several rows match, which one is returned is up to the server.
			SqlDataReader	dbReader	= dbCmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the shared connection is free for the next
			// command; the message shows the trimmed criteria.
			if (!dbReader.HasRows)
			{
				dbReader.Close();
				throw new EvolutionDatabaseException("AttributeGroupLinks record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even when readFields throws.
			try
			{
				dbReader.Read();
				this.readFields(dbReader);
			}
			finally
			{
				dbReader.Close();
			}
		}
		
		
		/// <summary>
		/// Shortcut with no joins or ordering; criteria becomes the where text.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The table is aliased "core" so joins and filters can qualify columns as core.column.
		/// Where and order by are added only for non-empty text, so all three arguments must be
		/// non-null strings. Example: ("", "iAttributeGroupID = 5", "idAttributeGroupLink desc")
		/// gives "select top 1 idAttributeGroupLink from [_etblAttributeGroupLinks] core  where
		/// iAttributeGroupID = 5 order by idAttributeGroupLink desc".
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd		= new SqlCommand("select top 1 idAttributeGroupLink from [_etblAttributeGroupLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result	= null;

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			result = dbCmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, and that is reported as -1 rather
			// than 0.
			if (result == null)
				return -1;

			return (int)result;
		}
		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Builds the same "core"-aliased query as GetID but selects every column and all matching
		/// rows. SqlDataAdapter.Fill opens a closed connection and closes it again, so no explicit
		/// Open is done here. When nothing matches, the result is an empty DataTable that still has
		/// its columns.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd		= new SqlCommand("select * from [_etblAttributeGroupLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter	= new SqlDataAdapter();
			DataTable list			= new DataTable();

			adapter.SelectCommand = dbCmd;

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;
			
			adapter.Fill(list);
			return list;

		}
		
		[DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand	dbCmd	= new SqlCommand("", dbConn);
			StringBuilder sql		= new StringBuilder();

			sql.Append("insert into [_etblAttributeGroupLinks] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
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
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity generated by this insert in the same scope, so
			// the insert and the key fetch are one round trip.
			sql.Append(")\nselect scope_identity() ");

			dbCmd.CommandText = sql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// NullDate is the in-memory marker for "no date" and is written as SQL NULL; every
				// other value is passed as it is.
				if (fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblAttributeGroupLinks) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a decimal, so Convert.ToInt32 is used where a direct
			// (int) unboxing cast would throw.
			rawFields[IDATTRIBUTEGROUPLINK] = Convert.ToInt32(dbCmd.ExecuteScalar());

		}

		/// <summary>
		/// Writes only the columns in modifiedFields and matches the row by key; with nothing
		/// modified it returns without touching the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeGroupLinks");

			if (this.modifiedFields.Count == 0)
				return;

			// Unlike the other methods, this one takes its connection from
			// DatabaseContext.DBConnection.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_etblAttributeGroupLinks] set\n");
			bool first = true;
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			// The key parameter is added separately below and its value comes from fields.
			sql.Append("where ");
			sql.Append("idAttributeGroupLink = @idAttributeGroupLink\n");
			dbCmd.CommandText = sql.ToString();

			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (fields[fieldName] is System.DateTime && (System.DateTime)fields[fieldName] == Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			dbCmd.Parameters.AddWithValue("@idAttributeGroupLink", this.fields[IDATTRIBUTEGROUPLINK]);
			

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// When OutputSqlToStream is set, the command goes to Defaults.AddCommandToStream and
			// is not executed, so the zero-rows check below does not apply.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCmd);
			else
			{
				// Zero affected rows means no row with this key exists now, and that is raised as
				// an exception instead of being ignored.
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

				}
			}
		}


		[DebuggerStepThrough]
		public void Delete()
		{

			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_etblAttributeGroupLinks] where ");
			bool first = true;
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName +"\n");
				first = false;
			}

			dbCmd.CommandText = sql.ToString();

			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				dbCmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCmd);
			else
			{
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

				}
			}
		}

		
		
		
		/// <summary>
		/// Deletes by key with a parameterized command and needs no loaded record. Outside stream
		/// mode it throws when no row had that key, for example when the row was already removed.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAttributeGroupLink)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroupLinks");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			dbCmd.CommandText = "delete from [_etblAttributeGroupLinks] \r\n\t\t\t\twhere idAttributeGroupLink = @idAttributeGroupLink ";
			dbCmd.Parameters.AddWithValue("@idAttributeGroupLink", idAttributeGroupLink);

			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbCmd);
			else
			{
				if (dbCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

				}
			}
		}
		
		
		/// <summary>
		/// Key accessor backed by readOnlyFields, the collection the instance Delete() uses for its
		/// where clause.
		/// </summary>
		public int idAttributeGroupLink
		{
			get
			{
				return (int)readOnlyFields[IDATTRIBUTEGROUPLINK];
			}
			set
			{
				readOnlyFields[IDATTRIBUTEGROUPLINK] = value;
			}
		}
		
		
		/// <summary>
		/// Like the other settable properties below, this one reads and writes through fields,
		/// where Insert and Update take their parameter values.
		/// </summary>
		public int iAttributeGroupID
		{
			get
			{
				return (int)(fields[IATTRIBUTEGROUPID]);
			}
			set
			{
				fields[IATTRIBUTEGROUPID] = value;
			}
		}
		
		public int iAttributeTypeID
		{
			get
			{
				return (int)(fields[IATTRIBUTETYPEID]);
			}
			set
			{
				fields[IATTRIBUTETYPEID] = value;
			}
		}
		
		public int iDefaultAttributeValueID
		{
			get
			{
				return (int)(fields[IDEFAULTATTRIBUTEVALUEID]);
			}
			set
			{
				fields[IDEFAULTATTRIBUTEVALUEID] = value;
			}
		}
		
		public int iEntryType
		{
			get
			{
				return (int)(fields[IENTRYTYPE]);
			}
			set
			{
				fields[IENTRYTYPE] = value;
			}
		}
		
		public bool bColumnEntry
		{
			get
			{
				return (bool)(fields[BCOLUMNENTRY]);
			}
			set
			{
				fields[BCOLUMNENTRY] = value;
			}
		}
		
		public bool bForceEntry
		{
			get
			{
				return (bool)(fields[BFORCEENTRY]);
			}
			set
			{
				fields[BFORCEENTRY] = value;
			}
		}
		
		public bool bTrackBalances
		{
			get
			{
				return (bool)(fields[BTRACKBALANCES]);
			}
			set
			{
				fields[BTRACKBALANCES] = value;
			}
		}
		
		public bool bTrackQty
		{
			get
			{
				return (bool)(fields[BTRACKQTY]);
			}
			set
			{
				fields[BTRACKQTY] = value;
			}
		}
		
		public bool bTrackCost
		{
			get
			{
				return (bool)(fields[BTRACKCOST]);
			}
			set
			{
				fields[BTRACKCOST] = value;
			}
		}
		
		public bool bActiveGroupType
		{
			get
			{
				return (bool)(fields[BACTIVEGROUPTYPE]);
			}
			set
			{
				fields[BACTIVEGROUPTYPE] = value;
			}
		}
		
		public int _etblAttributeGroupLinks_iBranchID
		{
			get
			{
				return (int)(fields[_ETBLATTRIBUTEGROUPLINKS_IBRANCHID]);
			}
			set
			{
				fields[_ETBLATTRIBUTEGROUPLINKS_IBRANCHID] = value;
			}
		}
		
		
		/// <summary>
		/// Maps a DBNull value back to Defaults.NullDate, the reverse of what Insert and Update do,
		/// so callers test for NullDate rather than DBNull.
		/// </summary>
		public System.DateTime _etblAttributeGroupLinks_dCreatedDate
		{
			get
			{
				if (fields[_ETBLATTRIBUTEGROUPLINKS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_ETBLATTRIBUTEGROUPLINKS_DCREATEDDATE];
			}
		}
		
		public System.DateTime _etblAttributeGroupLinks_dModifiedDate
		{
			get
			{
				if (fields[_ETBLATTRIBUTEGROUPLINKS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[_ETBLATTRIBUTEGROUPLINKS_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// The created and modified branch and agent columns have no setters, so they can only be
		/// read.
		/// </summary>
		public int _etblAttributeGroupLinks_iCreatedBranchID
		{
			get
			{
				return (int)(fields[_ETBLATTRIBUTEGROUPLINKS_ICREATEDBRANCHID]);
			}
		}
		
		public int _etblAttributeGroupLinks_iModifiedBranchID
		{
			get
			{
				return (int)(fields[_ETBLATTRIBUTEGROUPLINKS_IMODIFIEDBRANCHID]);
			}
		}
		
		public int _etblAttributeGroupLinks_iCreatedAgentID
		{
			get
			{
				return (int)(fields[_ETBLATTRIBUTEGROUPLINKS_ICREATEDAGENTID]);
			}
		}
		
		public int _etblAttributeGroupLinks_iModifiedAgentID
		{
			get
			{
				return (int)(fields[_ETBLATTRIBUTEGROUPLINKS_IMODIFIEDAGENTID]);
			}
		}
		
		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so it is replaced with its own clone
		/// to stop the copy and the original sharing values. mapFieldManager runs on the clone only
		/// after that replacement.
		/// </summary>
		public override object Clone()
		{
			DBAttributeGroupLinks clone = MemberwiseClone() as DBAttributeGroupLinks;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		
	}
}
