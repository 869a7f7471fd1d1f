/*
 * Maps one row of the _etblAttributeGroups table onto an object and runs its reads and writes
 * through hand-built ADO.NET commands. The constructor declares each column with a default in the
 * inherited field manager. Get(int) turns a key into a where-clause for Get(string), which loads
 * one row through readFields, and GetRecord wraps that pair for callers. Insert, Update and the
 * instance Delete build SQL from the writable, modified and read-only field sets, while the static
 * GetID, List and Delete(int) work from caller-supplied SQL fragments or a key. Every command
 * joins DatabaseContext.DBTransaction when one is set, and all but List open the shared connection
 * themselves if it is closed.
 */
#region Using Directives
using System;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Text; 
#endregion

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database aware class.
	/// </summary>
	internal class DBAttributeGroups : RecordWrapperBase, ICacheable
	{
		/************************** Constants ***************************/
		#region Constants
		/// <summary>
		/// Constant used for the names of the columns in the [_etblAttributeGroups] table
		/// </summary>
		public const string TABLENAME = "_etblAttributeGroups";
		public const string IDATTRIBUTEGROUP = "idAttributeGroup";
		public const string CGROUPCODE = "cGroupCode";
		public const string CGROUPDESCRIPTION = "cGroupDescription";
		public const string IMODULETYPE = "iModuleType";
		public const string _ETBLATTRIBUTEGROUPS_IBRANCHID = "_etblAttributeGroups_iBranchID";
		public const string _ETBLATTRIBUTEGROUPS_DCREATEDDATE = "_etblAttributeGroups_dCreatedDate";
		public const string _ETBLATTRIBUTEGROUPS_DMODIFIEDDATE = "_etblAttributeGroups_dModifiedDate";
		public const string _ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID = "_etblAttributeGroups_iCreatedBranchID";
		public const string _ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID = "_etblAttributeGroups_iModifiedBranchID";
		public const string _ETBLATTRIBUTEGROUPS_ICREATEDAGENTID = "_etblAttributeGroups_iCreatedAgentID";
		public const string _ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID = "_etblAttributeGroups_iModifiedAgentID";
		#endregion

		public DBAttributeGroups() : base()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroups");

			// Defaults mark a fresh, unsaved record: ints start at 0, strings at empty and dates
			// at Defaults.NullDate, which Insert and Update later write as DBNull.
			fieldManager.Declare(IDATTRIBUTEGROUP, (int)0);
			fieldManager.Declare(CGROUPCODE, string.Empty);
			fieldManager.Declare(CGROUPDESCRIPTION, string.Empty);
			fieldManager.Declare(IMODULETYPE, (int)0);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_IBRANCHID, (int)0);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID, (int)0);

			// The key column is declared a second time with the extra true argument, after all
			// plain declarations; the key is later read through readOnlyFields, which is also what
			// the instance Delete() matches on.
			fieldManager.Declare(IDATTRIBUTEGROUP, (int)0, true);

			// Both names are handed to the base class; nothing else in this class reads them.
			tableName = TABLENAME;

			branchIDFieldName = _ETBLATTRIBUTEGROUPS_IBRANCHID;
		}

		/// <summary>
		/// Factory method that gets a record
		/// </summary>
		/// <returns>A Get'ed object</returns>
		public static DBAttributeGroups GetRecord(int idAttributeGroup)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroups from PK");

			// Zero is the default of an unsaved record, so it is rejected before any SQL runs; a
			// nonzero key with no row still fails later, inside Get(string).
			if(idAttributeGroup == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate AttributeGroups with idAttributeGroup == 0");
			}

			DBAttributeGroups objAttributeGroups = new DBAttributeGroups();
			objAttributeGroups.Get(idAttributeGroup);
			return objAttributeGroups;
		}

		#region PK Loader
		public override void Get(int idAttributeGroup)
		{
			string criteria = null;
			// The key is formatted straight into a predicate, e.g. 5 gives "idAttributeGroup = 5"
			// wrapped in newlines and tabs, which Get(string) appends to its select.
			criteria = String.Format(@"
				idAttributeGroup = {0} 
			", idAttributeGroup);
			Get(criteria);
		}
		#endregion
		/// <summary>
		/// Retrieve the record
		/// </summary>
		/// <remarks>
		/// Throws EvolutionDatabaseException when the record is not found.
		/// </remarks>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			// Criteria is appended verbatim after "where ", so callers must pass a complete SQL
			// predicate that may use the table's column names directly.
			SqlCommand sqlcmd = new SqlCommand(@"select top 1 * from [_etblAttributeGroups] where ", sqlconn);
			sqlcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave a bare "where", so it is rejected before the
			// connection is checked or opened.
			if ( (criteria == null) || (criteria.Length == 0) )
			{
				throw new EvolutionException("Cannot retrieve _etblAttributeGroups record without criteria");
			}
			sqlcmd.CommandText += criteria;

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeGroups) cannot be retrieved: database connection has not been initialised.");
			}
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			// Joining the ambient transaction keeps the read consistent with uncommitted writes
			// made in the same transaction.
			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow together with "top 1" means at most the first match is read; any further
			// matches are ignored rather than reported.
			SqlDataReader sqlread = sqlcmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the shared connection is free for the next
			// command.
			if ( sqlread.HasRows == false ) 
			{
				sqlread.Close();
				// Trim strips the surrounding newlines and tabs that Get(int) adds, so the message
				// reads e.g. "with 'idAttributeGroup = 5'".
				throw new EvolutionDatabaseException("AttributeGroups record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
				try
				{
					sqlread.Read();
					// readFields copies the current row into this object's fields; the finally
					// closes the reader even when that copy throws.
					readFields(sqlread);				}
				finally
				{
					sqlread.Close();
				}
			}
		}

		/// <summary>
		/// Construct a SQL query to select records from the table
		/// </summary>
		/// <returns>int</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order, so only a where-clause is added, and only when
			// criteria is non-empty.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Create and execute a SQL command returning the ID of the first matching record
		/// </summary>
		/// <returns>The ID of the record, or -1 when none is found</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns as core.x;
			// filters and order must not be null because their Length is read, and empty ones drop
			// the where or order by clause.
			SqlCommand sqlcmd = new SqlCommand(@"select top 1 idAttributeGroup from [_etblAttributeGroups] core "  + joins  + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty ) , sqlconn);
			sqlcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object val = null;
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns null when no row matches, which becomes -1; a key of 0 is
			// never returned for a missing row.
			val = sqlcmd.ExecuteScalar();

			if(val == null)
			{
				return -1;
			}
			else
			{
				// Unboxing requires the scalar to be a boxed int, which holds for the int key
				// column.
				return (int)val;
			}

		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Passes an empty order, so rows come back in whatever order the server chooses.
			return DBAttributeGroups.List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			// Same "core" alias and clause rules as GetID, but selecting every column of every
			// matching row; the table is empty when nothing matches.
			SqlCommand sqlcmd = new SqlCommand(@"select * from [_etblAttributeGroups] core "  + joins +  (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty ) , sqlconn);
			sqlcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sqlda = new SqlDataAdapter();
			DataTable dt = new DataTable();
			sqlda.SelectCommand = sqlcmd;

			// No null check or Open here: SqlDataAdapter.Fill opens a closed connection for the
			// call and closes it again, leaving an already open one as it was.
			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			sqlda.Fill(dt);

			return dt;

		}


		#region Insert
		/// <summary>
		/// Create and execute a SQL command that performs an INSERT
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			SqlCommand sqlcmd = new SqlCommand(@"", sqlconn);
			
			
			StringBuilder cmd = new StringBuilder();

			// Columns and values come from two separate passes over writableFields, so both loops
			// must walk the same names in the same order; only the separator differs.
			cmd.Append("insert into [_etblAttributeGroups] (\n");
			bool first = true;
			foreach(string fieldname in writableFields.FieldNames)
			{
				
				if(first) 
				{
					cmd.Append("\t ");

				}
				else
				{
					cmd.Append("\t,");
				}
				cmd.Append(fieldname + "\n");
				
				first = false;
			}
		    // With two writable fields cGroupCode and cGroupDescription the text becomes "insert
		    // ... (\n\t cGroupCode\n\t,cGroupDescription\n)\nvalues (\n\t
		    // @cGroupCode\n\t,@cGroupDescription\n)".
		    cmd.Append(")\nvalues (\n");

			first = true;
			foreach(string fieldname in writableFields.FieldNames)
			{
				if(first) 
				{
					cmd.Append("\t @");

				}
				else
				{
					cmd.Append("\t,@");
				}
				cmd.Append(fieldname + "\n");
				
				first = false;
			}
			// The trailing select returns the identity generated by this insert in this scope, not
			// one from triggers or other sessions.
			cmd.Append(")\nselect scope_identity() ");
			

			sqlcmd.CommandText = cmd.ToString();

			foreach(string fieldname in writableFields.FieldNames)
			{
				// Dates still equal to Defaults.NullDate are sent as DBNull, so an unset date is
				// stored as NULL rather than as that sentinel value.
				if((fields[fieldname] is System.DateTime) && ((DateTime)fields[fieldname]) == Defaults.NullDate)
					sqlcmd.Parameters.AddWithValue("@" + fieldname, System.DBNull.Value);
				else
					sqlcmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record (_etblAttributeGroups) cannot be inserted: database connection has not been initialised.");
			}
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			sqlcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, hence Convert.ToInt32 rather than a cast;
			// the new key is stored in rawFields on this object.
			rawFields[IDATTRIBUTEGROUP] = Convert.ToInt32(sqlcmd.ExecuteScalar());

		}
		#endregion
		#region Update
		/// <summary>
		/// Create and execute a SQL command that performs an UPDATE
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeGroups");
			
			// With nothing modified no SQL is issued at all, so calling Update on an unchanged
			// record is a no-op and never raises the not-found error.
			if(modifiedFields.Count == 0)
			{
				return;
			}

			// Uses DatabaseContext.DBConnection directly, where the other methods go through
			// dbConn.
			SqlConnection sqlconn = DatabaseContext.DBConnection;
			SqlCommand sqlcmd = new SqlCommand(String.Empty, sqlconn);

			StringBuilder cmd = new StringBuilder();
			
			cmd.Append("update [_etblAttributeGroups] set\n");
			bool first = true;
			
			foreach(string fieldname in modifiedFields.FieldNames)
			{
				
				if(first) 
				{
					cmd.Append("\t " );

				}
				else
				{
					cmd.Append("\t,");
				}
				// Only changed columns are set, e.g. "\t cGroupCode = @cGroupCode\n\t,iModuleType
				// = @iModuleType\n".
				cmd.Append(fieldname + " = @" + fieldname + "\n");
				
				first = false;
			}

			cmd.Append(@"where ");
			cmd.Append("idAttributeGroup = @idAttributeGroup\n");
		    
			sqlcmd.CommandText = cmd.ToString();

			foreach(string fieldname in modifiedFields.FieldNames)
			{
				if((fields[fieldname] is System.DateTime) && ((DateTime)fields[fieldname]) == Defaults.NullDate)
					sqlcmd.Parameters.AddWithValue("@" + fieldname, System.DBNull.Value);
				else
					sqlcmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}
			// The key parameter is added after the loop because the where-clause always targets
			// the current idAttributeGroup.
			sqlcmd.Parameters.AddWithValue("@idAttributeGroup", fields[IDATTRIBUTEGROUP]);

			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			sqlcmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			// When SQL is redirected to the stream the command is recorded instead of run, so the
			// zero-rows check below is skipped.
			if ( SyreTra.Defaults.OutputSqlToStream )
			{
				SyreTra.Defaults.AddCommandToStream(sqlcmd);
			}
			else
			{
				// Zero affected rows means no row still has this key, which is reported as an
				// error rather than ignored.
				if(sqlcmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}
		#endregion
		#region Delete
		/// <summary>
		/// Create and execute a SQL command that performs a DELETE
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			SqlCommand sqlcmd = new SqlCommand(@"", sqlconn);

			StringBuilder cmd = new StringBuilder();

			cmd.Append(@"delete from [_etblAttributeGroups] where ");
			
			bool first = true;
			// The where-clause ANDs one equality per read-only field: with one key it is
			// "idAttributeGroup = @idAttributeGroup", with two a second line "\t and x = @x" is
			// added.
			foreach(string fieldname in readOnlyFields.FieldNames)
			{
				if(!first) 
				{
					cmd.Append("\n" + "\t and ");
				}
				cmd.Append(fieldname + " = @" + fieldname + "\n");
				
				first = false;
			}
			
			sqlcmd.CommandText = cmd.ToString();

			foreach(string fieldname in readOnlyFields.FieldNames) 
			{
				// Unlike Insert and Update, values are passed as-is, with no Defaults.NullDate to
				// DBNull mapping.
				sqlcmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			sqlcmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if ( SyreTra.Defaults.OutputSqlToStream )
			{
				SyreTra.Defaults.AddCommandToStream(sqlcmd);
			}
			else
			{
				// A delete that removes nothing raises the same error as Update, so deleting twice
				// fails the second time.
				if(sqlcmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}


		/// <summary>
		/// Delete function
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAttributeGroup)
		{
			Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroups");

			SqlConnection sqlconn = dbConn;
			SqlCommand sqlcmd = new SqlCommand(@"", sqlconn);

			// Deletes by key alone without loading the record first, but follows the same
			// connection, transaction, stream and zero-rows rules as the instance Delete.
			sqlcmd.CommandText = "delete from [_etblAttributeGroups] \r\n\t\t\t\twhere idAttributeGroup = @idAttributeGroup ";
			sqlcmd.Parameters.AddWithValue("@idAttributeGroup", idAttributeGroup);

			if ( sqlconn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if ( sqlconn.State == ConnectionState.Closed )
			{
				sqlconn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				sqlcmd.Transaction = DatabaseContext.DBTransaction;
			}

			sqlcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( SyreTra.Defaults.OutputSqlToStream )
			{
				SyreTra.Defaults.AddCommandToStream(sqlcmd);
			}
			else
			{
				if(sqlcmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}
		#endregion


		#region Wrapper Properties
		/// <summary>
		///  Read only
		///  Database type: int
		/// </summary>
		public int idAttributeGroup
		{
			// Reads and writes readOnlyFields rather than fields, unlike every other property
			// here.
			get { return (int)readOnlyFields[IDATTRIBUTEGROUP]; }
			set { readOnlyFields[IDATTRIBUTEGROUP]=value; }

		}

		/// <summary>
		///  Database type: varchar(50)
		/// </summary>
		public string cGroupCode
		{
			get { return (string)fields[CGROUPCODE];}
			set 
			{ 
				// Null is stored as an empty string, so the getter never returns null; a value
				// over 50 characters throws and leaves the old value in place.
				if(value == null) 
				{
					fields[CGROUPCODE] = string.Empty; 
				}
				else if(value.Length > 50) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CGROUPCODE + "' in table '_etblAttributeGroups' accepts a maximum character length of 50.");
				}
				else 
				{
					fields[CGROUPCODE]= value;
				}
			}
		}
		/// <summary>
		///  Database type: varchar(100)
		/// </summary>
		public string cGroupDescription
		{
			get { return (string)fields[CGROUPDESCRIPTION];}
			set 
			{ 
				// Same rules as cGroupCode, with a 100-character limit.
				if(value == null) 
				{
					fields[CGROUPDESCRIPTION] = string.Empty; 
				}
				else if(value.Length > 100) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field '" + CGROUPDESCRIPTION + "' in table '_etblAttributeGroups' accepts a maximum character length of 100.");
				}
				else 
				{
					fields[CGROUPDESCRIPTION]= value;
				}
			}
		}
		/// <summary>
		///  Database type: int
		/// </summary>
		public int iModuleType
		{
			get { return (int)fields[IMODULETYPE];}
			set { fields[IMODULETYPE]=value;}
		}
		public int _etblAttributeGroups_iBranchID
		{
			get { return (int)fields[_ETBLATTRIBUTEGROUPS_IBRANCHID];}
			set { fields[_ETBLATTRIBUTEGROUPS_IBRANCHID]=value;}
		}
		public DateTime _etblAttributeGroups_dCreatedDate
		{
			get 
			{ 
				// No setter: a database NULL read back is shown as Defaults.NullDate, the same
				// sentinel the constructor uses.
				if(fields[_ETBLATTRIBUTEGROUPS_DCREATEDDATE]==System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLATTRIBUTEGROUPS_DCREATEDDATE];
			}
		}
		public DateTime _etblAttributeGroups_dModifiedDate
		{
			get 
			{ 
				if(fields[_ETBLATTRIBUTEGROUPS_DMODIFIEDDATE]==System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLATTRIBUTEGROUPS_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// These audit ids have getters only, so they change only when a row is read through
		/// readFields.
		/// </summary>
		public int _etblAttributeGroups_iCreatedBranchID
		{
			get { return (int)fields[_ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID];}
		}
		public int _etblAttributeGroups_iModifiedBranchID
		{
			get { return (int)fields[_ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID];}
		}
		public int _etblAttributeGroups_iCreatedAgentID
		{
			get { return (int)fields[_ETBLATTRIBUTEGROUPS_ICREATEDAGENTID];}
		}
		public int _etblAttributeGroups_iModifiedAgentID
		{
			get { return (int)fields[_ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID];}
		}
		#endregion

		public override object Clone()
		{
			// MemberwiseClone alone would leave the copy sharing this object's field manager, so
			// edits to one would show in the other; the manager is cloned and mapFieldManager is
			// then called on the copy.
			DBAttributeGroups obj = MemberwiseClone() as DBAttributeGroups;
			obj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			obj.mapFieldManager();
			return obj;
		}

	}

}
