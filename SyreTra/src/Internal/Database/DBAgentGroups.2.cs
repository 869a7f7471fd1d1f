/*
 * Wraps one row of the _rtblAgentGroups table as a record object. The constructor declares every
 * column with a typed default in the field manager inherited from RecordWrapperBase, and typed
 * properties read and write those values. Get loads a single row through readFields, Insert writes
 * the writable fields and stores the new identity as the key, and Update writes only the modified
 * fields back by key. The static GetID and List run queries built from caller-supplied join,
 * filter and order text without creating a record. Each query uses RecordWrapperBase.dbConn, or
 * DatabaseContext.DBConnection in Update, and joins DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text; 
using System.Diagnostics;
using SyreTra.Databasing; 

namespace SyreTra.Internal.Database
{		

	/// <summary>
	/// This is the lowest level wrapper around the Evolution database table _rtblAgentGroups
	/// </summary>
	internal class DBAgentGroups : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name used by the base class through tableName; the SQL text in this class spells
		/// the table name out rather than reading this constant.
		/// </summary>
		public const string TABLENAME = "_rtblAgentGroups";

		/// <summary>
		/// Each column name serves as the field manager key, as the SQL column name and, with an @
		/// prefix, as the parameter name in Insert and Update, so it must match the database column
		/// exactly.
		/// </summary>
		public const string IDAGENTGROUPS = "idAgentGroups";
		public const string BSYSGROUP = "bSysGroup";
		public const string CGROUPNAME = "cGroupName";
		public const string CDESCRIPTION = "cDescription";
		public const string CCOMMENTS = "cComments";
		public const string BCANASSIGN = "bCanAssign";
		public const string IASSIGNRULE = "iAssignRule";
		public const string IASSIGNAGENT = "iAssignAgent";
		public const string BUSEDEFAULTTREE = "bUseDefaultTree";
		public const string BCBGRPALLVISIBLE = "bCBGrpAllVisible";
		public const string BCBGRPNONEVISIBLE = "bCBGrpNoneVisible";
		public const string BJRGRPALLVISIBLE = "bJRGrpAllVisible";
		public const string BJRGRPNONEVISIBLE = "bJRGrpNoneVisible";
		public const string BCBGRPAGENTVISIBLE = "bCBGrpAgentVisible";
		public const string BJRGRPAGENTVISIBLE = "bJRGrpAgentVisible";
		public const string IPOAUTHTYPE = "iPOAuthType";
		public const string IPOINCIDENTTYPEID = "iPOIncidentTypeID";
		public const string BPOEXCLUSIVE = "bPOExclusive";
		public const string FPOLIMIT = "fPOLimit";
		public const string BPOUSEDEFAULTS = "bPOUseDefaults";
		public const string IDPOSMENUSETUP = "idPOSMenuSetup";
		public const string _RTBLAGENTGROUPS_IBRANCHID = "_rtblAgentGroups_iBranchID";
		public const string _RTBLAGENTGROUPS_DCREATEDDATE = "_rtblAgentGroups_dCreatedDate";
		public const string _RTBLAGENTGROUPS_DMODIFIEDDATE = "_rtblAgentGroups_dModifiedDate";
		public const string _RTBLAGENTGROUPS_ICREATEDBRANCHID = "_rtblAgentGroups_iCreatedBranchID";
		public const string _RTBLAGENTGROUPS_IMODIFIEDBRANCHID = "_rtblAgentGroups_iModifiedBranchID";
		public const string _RTBLAGENTGROUPS_ICREATEDAGENTID = "_rtblAgentGroups_iCreatedAgentID";
		public const string _RTBLAGENTGROUPS_IMODIFIEDAGENTID = "_rtblAgentGroups_iModifiedAgentID";
		public const string CACCESSPROCESSFLOWIDLST = "cAccessProcessFlowIDLst";
		public const string CACCESSPROCESSFLOWCHKLSTIND = "cAccessProcessFlowChkLstInd";

        /// <summary>
        /// Declares every column before any value is read or set. The property getters unbox with
        /// exact casts, so each default's type must match its property. For example, FPOLIMIT is
        /// declared as 0.0 so that the double cast in fPOLimit succeeds; a default of 0 would box
        /// an int and make that getter throw InvalidCastException.
        /// </summary>
        public DBAgentGroups()
            : base()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroups");

            fieldManager.Declare(IDAGENTGROUPS, 0);

            fieldManager.Declare(BSYSGROUP, false);

            fieldManager.Declare(CGROUPNAME, string.Empty);

            fieldManager.Declare(CDESCRIPTION, string.Empty);

            fieldManager.Declare(CCOMMENTS, string.Empty);

            fieldManager.Declare(BCANASSIGN, false);

            fieldManager.Declare(IASSIGNRULE, 0);

            fieldManager.Declare(IASSIGNAGENT, 0);

            fieldManager.Declare(BUSEDEFAULTTREE, false);

            fieldManager.Declare(BCBGRPALLVISIBLE, false);

            fieldManager.Declare(BCBGRPNONEVISIBLE, false);

            fieldManager.Declare(BJRGRPALLVISIBLE, false);

            fieldManager.Declare(BJRGRPNONEVISIBLE, false);

            fieldManager.Declare(BCBGRPAGENTVISIBLE, false);

            fieldManager.Declare(BJRGRPAGENTVISIBLE, false);

            fieldManager.Declare(IPOAUTHTYPE, 0);

            fieldManager.Declare(IPOINCIDENTTYPEID, 0);

            fieldManager.Declare(BPOEXCLUSIVE, false);

            fieldManager.Declare(FPOLIMIT, 0.0);

            fieldManager.Declare(BPOUSEDEFAULTS, false);

            fieldManager.Declare(IDPOSMENUSETUP, 0);

            fieldManager.Declare(_RTBLAGENTGROUPS_IBRANCHID, 0);

            // Date columns start at Defaults.NullDate, which Insert and Update send to the
            // database as NULL.
            fieldManager.Declare(_RTBLAGENTGROUPS_DCREATEDDATE, Defaults.NullDate);

            fieldManager.Declare(_RTBLAGENTGROUPS_DMODIFIEDDATE, Defaults.NullDate);

            fieldManager.Declare(_RTBLAGENTGROUPS_ICREATEDBRANCHID, 0);

            fieldManager.Declare(_RTBLAGENTGROUPS_IMODIFIEDBRANCHID, 0);

            fieldManager.Declare(_RTBLAGENTGROUPS_ICREATEDAGENTID, 0);

            fieldManager.Declare(_RTBLAGENTGROUPS_IMODIFIEDAGENTID, 0);

            fieldManager.Declare(CACCESSPROCESSFLOWIDLST, string.Empty);

            fieldManager.Declare(CACCESSPROCESSFLOWCHKLSTIND, string.Empty);
            
            // Declares the key again with a third argument of true; the idAgentGroups property
            // reads this key from readOnlyFields rather than fields, so this declaration and that
            // property must stay in step.
            fieldManager.Declare(IDAGENTGROUPS, 0, true);

            // These two assignments tell the base class which table and which branch column this
            // record belongs to.
            tableName = TABLENAME;
            branchIDFieldName = _RTBLAGENTGROUPS_IBRANCHID;
        }

        
        /// <summary>
        /// Loads an existing row by key and returns a new populated record. Zero is rejected here.
        /// Any other value, including the -1 that GetID returns when nothing matches, is passed on
        /// to Get, which throws a not-found exception when no row has that key.
        /// </summary>
        public static DBAgentGroups GetRecord(int idAgentGroups)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroups from PK");
            if(idAgentGroups == 0)
            {
                throw new Exceptions.EvolutionDatabaseException("Cannot instantiate AgentGroups with idAgentGroups == 0");
            }
            DBAgentGroups dbAgentGroups = new DBAgentGroups();
            dbAgentGroups.Get(idAgentGroups);
            return dbAgentGroups;
        }
        
        /// <summary>
        /// Turns the key into the text idAgentGroups = N and delegates to Get(string), so loading
        /// by key and loading by criteria follow the same path.
        /// </summary>
        public override void Get(int idAgentGroups)
        {
            string filter = null;

            filter = string.Format(@"
				idAgentGroups = {0} 
			", idAgentGroups);

            Get(filter);
        }
		
        /// <summary>
        /// The criteria text is appended directly after "where ", so it must be a complete SQL
        /// condition on _rtblAgentGroups columns. Only the first row returned is loaded.
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgentGroups");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dataCommand = new SqlCommand("select top 1 * from [_rtblAgentGroups] where ", dbConn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Empty or null criteria is rejected before the connection is checked, since the
            // command text would otherwise end with a bare where.
            if(string.IsNullOrEmpty(criteria))
            {
                throw new Exceptions.EvolutionException("Cannot retrieve _rtblAgentGroups record without criteria");
            }
		    dataCommand.CommandText += criteria;

            if (dbConn == null)
            {
                throw new Exceptions.EvolutionDatabaseException("Record (_rtblAgentGroups) cannot be retrieved: database connection has not been initialised.");
            }

            if (dbConn.State == System.Data.ConnectionState.Closed)
            {
                dbConn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                dataCommand.Transaction = DatabaseContext.DBTransaction;
            }

            // SingleRow lets the provider stop after the first row, which matches the top 1 in the
            // query.
            SqlDataReader dataReader = dataCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);

            // When no row matches, the reader is closed before throwing; an open reader would keep
            // the shared connection busy for later commands. The trimmed criteria is included in
            // the message to show which lookup failed.
            if(!dataReader.HasRows)
            {
                dataReader.Close();
                throw new Exceptions.EvolutionDatabaseException("AgentGroups record with '{0}' was not found.", criteria.Trim());
            }
            // readFields copies the current row's columns into the field manager. The finally
            // block closes the reader even if that copy throws.
            try
            {
                dataReader.Read();
                readFields(dataReader);
            }
            finally
            {
                dataReader.Close();
            }
        } // Get

		
        /// <summary>
        /// Convenience overload for a plain filter with no joins or ordering; it returns the first
        /// matching key, or -1 when nothing matches.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// The table is aliased as core, so joins and filters can qualify its columns, for example
        /// core.cGroupName. Filters and order must not be null, because their Length is read; pass
        /// string.Empty to leave out the where or order by clause. With filters "bSysGroup = 1" and
        /// an empty order, the text is "select top 1 idAgentGroups from [_rtblAgentGroups] core
        /// where bSysGroup = 1".
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgentGroups");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dataCommand = new SqlCommand("select top 1 idAgentGroups from [_rtblAgentGroups] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


            if (dbConn == null)
            {
                throw new Exceptions.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object id= null;

            if (dbConn.State == System.Data.ConnectionState.Closed)
            {
                dbConn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                dataCommand.Transaction = DatabaseContext.DBTransaction;
            }
            // ExecuteScalar returns null when the query yields no row, and that case becomes -1.
            // Otherwise the first column of the first row is cast directly to int.
            id = dataCommand.ExecuteScalar();
            if(id == null)
            {
                return -1;
            }
            return (int)id;
        }

        /// <summary>
        /// Overload without ordering; it passes string.Empty as the order so that no order by
        /// clause is added.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }
        
        /// <summary>
        /// Returns every column of every matching row as a DataTable, built with the same core
        /// alias and optional where and order by clauses as GetID. Joined tables contribute rows
        /// but not columns, because the query selects core's columns only.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgentGroups");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dataCommand = new SqlCommand("select * from [_rtblAgentGroups] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            dataAdapter.SelectCommand = dataCommand;

            if (DatabaseContext.DBTransaction != null)
            {
                dataCommand.Transaction = DatabaseContext.DBTransaction;
            }

            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so this method does not open the connection explicitly.
            dataAdapter.Fill(dataTable);
            return dataTable;
        
        }
        
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgentGroups");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dataCommand = new SqlCommand(string.Empty, dbConn);
            StringBuilder commandBuilder = new StringBuilder();

            commandBuilder.Append(
                @"insert into [_rtblAgentGroups] (
" );
				bool first = true;
                // The column list and the parameter list are built from two passes over the same
                // writableFields.FieldNames, so each value lines up with its column only because
                // both loops visit the names in the same order.
                foreach (string key in writableFields.FieldNames)
				{
					if(first)
					{
						commandBuilder.Append(@"	 ");
					}
					else
					{
						commandBuilder.Append(@"	,");
					}
					commandBuilder.Append(key + @"
");
					first = false;
                }
                commandBuilder.Append(
					@")
values (
"
                    );

				first = true;
				foreach (string key in writableFields.FieldNames)
				{
					if(first)
					{
						commandBuilder.Append(@"	 @");
					}
					else
					{
						commandBuilder.Append(@"	,@");
					}
					commandBuilder.Append(key + @"
");
					first = false;
				}
                commandBuilder.Append(
                    @")
select scope_identity() ");

            dataCommand.CommandText = commandBuilder.ToString();

            // A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset date is stored
            // as NULL rather than as that sentinel date.
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] ==
                    Defaults.NullDate)
                {
                    dataCommand.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                }
                else
                {
                    dataCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            if (dbConn == null)
            {
                throw new Exceptions.EvolutionDatabaseException("Record (_rtblAgentGroups) cannot be inserted: database connection has not been initialised.");
            }

            if (dbConn.State == System.Data.ConnectionState.Closed)
            {
                dbConn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                dataCommand.Transaction = DatabaseContext.DBTransaction;
            }
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // scope_identity returns a decimal, so Convert.ToInt32 is used instead of a cast. The
            // key is written to rawFields, not through the idAgentGroups property.
            rawFields[IDAGENTGROUPS] = Convert.ToInt32(dataCommand.ExecuteScalar());
        }
        
        /// <summary>
        /// Writes back only the fields marked as modified, matching the row on idAgentGroups. When
        /// nothing is modified it returns before building a command or touching the connection.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgentGroups");

            if (modifiedFields.Count == 0)
            {
                return;
            }

            // Unlike the other methods, this one takes its connection from
            // DatabaseContext.DBConnection instead of RecordWrapperBase.dbConn.
            SqlConnection dbConn = DatabaseContext.DBConnection;
            SqlCommand dataCommand = new SqlCommand(string.Empty, dbConn);

            StringBuilder commandBuilder = new StringBuilder();

            commandBuilder.Append(
                @"update [_rtblAgentGroups] set
"
                );

			bool first = true;
			// Each modified field becomes a column = @column pair, separated by commas. For
			// modified fields a and b, the text is "update [_rtblAgentGroups] set a = @a ,b = @b
			// where idAgentGroups = @idAgentGroups".
			foreach (string key in modifiedFields.FieldNames)
			{
				if(first)
				{
					commandBuilder.Append(@"	 ");
				}
				else
				{
					commandBuilder.Append(@"	,");
				}
				commandBuilder.Append(key + @" = @" + key + @"
");
				first = false;
            }
            commandBuilder.Append("where ");

		    commandBuilder.Append(@"idAgentGroups = @idAgentGroups
"
            );
			
            dataCommand.CommandText = commandBuilder.ToString();

            
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] ==
                    Defaults.NullDate)
                {
                    dataCommand.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                }
                else
                {
                    dataCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            // The key parameter is filled from fields[IDAGENTGROUPS] and is added after the
            // modified-field parameters.
            dataCommand.Parameters.AddWithValue("@idAgentGroups", fields[IDAGENTGROUPS]);

            if (DatabaseContext.DBTransaction != null)
            {
                dataCommand.Transaction = DatabaseContext.DBTransaction;
            }
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (dbConn == null)
            {
                throw new Exceptions.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if (dbConn.State == System.Data.ConnectionState.Closed)
            {
                dbConn.Open();
            }

            // When Defaults.OutputSqlToStream is set, the command is handed to
            // Defaults.AddCommandToStream instead of being executed, so the affected-row check
            // below does not run.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(dataCommand);
            }
            else
            {
                // Zero affected rows means no row has this key, and the exception reports that the
                // record was not updated.
                if (dataCommand.ExecuteNonQuery() == 0)
                {
                    throw new Exceptions.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
        }
		
        /// <summary>
        /// The key lives in readOnlyFields, which Update does not use for its SET list; the setter
        /// changes only the in-memory value.
        /// </summary>
        public int idAgentGroups
        {
            get { return (int)readOnlyFields[IDAGENTGROUPS]; }
			set
			{
			   readOnlyFields[IDAGENTGROUPS] = value;
			}
		}

        public bool bSysGroup
        {
            get { return (bool)fields[BSYSGROUP]; }
			set
			{
			   fields[BSYSGROUP] = value;
			}
		}

        /// <summary>
        /// Null is stored as an empty string, and a value longer than the column's 30 characters
        /// throws before the field is changed. For example, a 31-character name is rejected, while
        /// a 30-character name is stored.
        /// </summary>
        public string cGroupName
        {
            get { return (string)fields[CGROUPNAME]; }
			set
			{
				if (value == null)
				{
					fields[CGROUPNAME] = string.Empty;
					return;
				}
				else if(value.Length > 30)
				{
					throw new Exceptions.EvolutionDatabaseException("Property value could not be set. Database field 'cGroupName' in table '_rtblAgentGroups' accepts a maximum character length of 30.");
				}
				fields[CGROUPNAME] = value;
			}
		}

        /// <summary>
        /// Same rule as cGroupName, with a 50-character limit.
        /// </summary>
        public string cDescription
        {
            get { return (string)fields[CDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				else if(value.Length > 50)
				{
					throw new Exceptions.EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_rtblAgentGroups' accepts a maximum character length of 50.");
				}
				fields[CDESCRIPTION] = value;
			}
		}

        /// <summary>
        /// Same rule as cGroupName, with a 1024-character limit.
        /// </summary>
        public string cComments
        {
            get { return (string)fields[CCOMMENTS]; }
			set
			{
				if (value == null)
				{
					fields[CCOMMENTS] = string.Empty;
					return;
				}
				else if(value.Length > 1024)
				{
					throw new Exceptions.EvolutionDatabaseException("Property value could not be set. Database field 'cComments' in table '_rtblAgentGroups' accepts a maximum character length of 1024.");
				}
				fields[CCOMMENTS] = value;
			}
		}

        public bool bCanAssign
        {
            get { return (bool)fields[BCANASSIGN]; }
			set
			{
			   fields[BCANASSIGN] = value;
			}
		}

        public int iAssignRule
        {
            get { return (int)fields[IASSIGNRULE]; }
			set
			{
			   fields[IASSIGNRULE] = value;
			}
		}

        public int iAssignAgent
        {
            get { return (int)fields[IASSIGNAGENT]; }
			set
			{
			   fields[IASSIGNAGENT] = value;
			}
		}

        public bool bUseDefaultTree
        {
            get { return (bool)fields[BUSEDEFAULTTREE]; }
			set
			{
			   fields[BUSEDEFAULTTREE] = value;
			}
		}

        public bool bCBGrpAllVisible
        {
            get { return (bool)fields[BCBGRPALLVISIBLE]; }
			set
			{
			   fields[BCBGRPALLVISIBLE] = value;
			}
		}

        public bool bCBGrpNoneVisible
        {
            get { return (bool)fields[BCBGRPNONEVISIBLE]; }
			set
			{
			   fields[BCBGRPNONEVISIBLE] = value;
			}
		}

        public bool bJRGrpAllVisible
        {
            get { return (bool)fields[BJRGRPALLVISIBLE]; }
			set
			{
			   fields[BJRGRPALLVISIBLE] = value;
			}
		}

        public bool bJRGrpNoneVisible
        {
            get { return (bool)fields[BJRGRPNONEVISIBLE]; }
			set
			{
			   fields[BJRGRPNONEVISIBLE] = value;
			}
		}

        public bool bCBGrpAgentVisible
        {
            get { return (bool)fields[BCBGRPAGENTVISIBLE]; }
			set
			{
			   fields[BCBGRPAGENTVISIBLE] = value;
			}
		}

        public bool bJRGrpAgentVisible
        {
            get { return (bool)fields[BJRGRPAGENTVISIBLE]; }
			set
			{
			   fields[BJRGRPAGENTVISIBLE] = value;
			}
		}

        public int iPOAuthType
        {
            get { return (int)fields[IPOAUTHTYPE]; }
			set
			{
			   fields[IPOAUTHTYPE] = value;
			}
		}

        public int iPOIncidentTypeID
        {
            get { return (int)fields[IPOINCIDENTTYPEID]; }
			set
			{
			   fields[IPOINCIDENTTYPEID] = value;
			}
		}

        public bool bPOExclusive
        {
            get { return (bool)fields[BPOEXCLUSIVE]; }
			set
			{
			   fields[BPOEXCLUSIVE] = value;
			}
		}

        /// <summary>
        /// The value is held as a double, matching the 0.0 default declared in the constructor.
        /// </summary>
        public double fPOLimit
        {
            get { return (double)fields[FPOLIMIT]; }
			set
			{
			   fields[FPOLIMIT] = value;
			}
		}

        public bool bPOUseDefaults
        {
            get { return (bool)fields[BPOUSEDEFAULTS]; }
			set
			{
			   fields[BPOUSEDEFAULTS] = value;
			}
		}

        public int idPOSMenuSetup
        {
            get { return (int)fields[IDPOSMENUSETUP]; }
			set
			{
			   fields[IDPOSMENUSETUP] = value;
			}
		}

        /// <summary>
        /// This is the column named to the base class as branchIDFieldName in the constructor.
        /// </summary>
        public int _rtblAgentGroups_iBranchID
        {
            get { return (int)fields[_RTBLAGENTGROUPS_IBRANCHID]; }
            set
            {
                fields[_RTBLAGENTGROUPS_IBRANCHID] = value;
			}
		}

        /// <summary>
        /// Read-only. A NULL read from the database is reported as Defaults.NullDate, which mirrors
        /// how Insert and Update send that date as NULL.
        /// </summary>
        public DateTime _rtblAgentGroups_dCreatedDate
        {
            get 
            { 
                if(fields[_RTBLAGENTGROUPS_DCREATEDDATE] == System.DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_RTBLAGENTGROUPS_DCREATEDDATE];
            }
			
		}

        public DateTime _rtblAgentGroups_dModifiedDate
        {
            get 
            { 
                if(fields[_RTBLAGENTGROUPS_DMODIFIEDDATE] == System.DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_RTBLAGENTGROUPS_DMODIFIEDDATE];
            }
		}

        /// <summary>
        /// This audit column and the three after it are read-only; their values come only from the
        /// loaded row or the constructor's default of 0.
        /// </summary>
        public int _rtblAgentGroups_iCreatedBranchID
        {
            get { return (int)fields[_RTBLAGENTGROUPS_ICREATEDBRANCHID]; }
			
		}

        public int _rtblAgentGroups_iModifiedBranchID
        {
            get { return (int)fields[_RTBLAGENTGROUPS_IMODIFIEDBRANCHID]; }
			
		}

        public int _rtblAgentGroups_iCreatedAgentID
        {
            get { return (int)fields[_RTBLAGENTGROUPS_ICREATEDAGENTID]; }
			
		}

        public int _rtblAgentGroups_iModifiedAgentID
        {
            get { return (int)fields[_RTBLAGENTGROUPS_IMODIFIEDAGENTID]; }
			
		}

        /// <summary>
        /// Same rule as cGroupName, with a 1024-character limit.
        /// </summary>
        public string cAccessProcessFlowIDLst
        {
            get { return (string)fields[CACCESSPROCESSFLOWIDLST]; }
			set
			{
				if (value == null)
				{
					fields[CACCESSPROCESSFLOWIDLST] = string.Empty;
					return;
				}
				else if(value.Length > 1024)
				{
					throw new Exceptions.EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowIDLst' in table '_rtblAgentGroups' accepts a maximum character length of 1024.");
				}
				fields[CACCESSPROCESSFLOWIDLST] = value;
			}
		}

        /// <summary>
        /// The column holds at most one character: null becomes an empty string, and any value of
        /// two or more characters throws.
        /// </summary>
        public string cAccessProcessFlowChkLstInd
        {
            get { return (string)fields[CACCESSPROCESSFLOWCHKLSTIND]; }
			set
			{
				if (value == null)
				{
					fields[CACCESSPROCESSFLOWCHKLSTIND] = string.Empty;
					return;
				}
				else if(value.Length > 1)
				{
					throw new Exceptions.EvolutionDatabaseException("Property value could not be set. Database field 'cAccessProcessFlowChkLstInd' in table '_rtblAgentGroups' accepts a maximum character length of 1.");
				}
				fields[CACCESSPROCESSFLOWCHKLSTIND] = value;
			}
		}


        /// <summary>
        /// MemberwiseClone copies the field manager reference as it is, so the copy gets its own
        /// cloned manager, and mapFieldManager is then called on the copy. Without these two steps
        /// the copy would share the original's field manager object.
        /// </summary>
        public override object Clone()
        {
            DBAgentGroups newEntity = MemberwiseClone() as DBAgentGroups;

            //deep copy...
            newEntity.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            newEntity.mapFieldManager();
            return newEntity;
        }
	
	} // AgentGroups (DBAgentGroups)
}// namespace SyreTra.Internal.Database
