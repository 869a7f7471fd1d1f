namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Text;
    using System.Diagnostics;
    using System.Data.SqlClient;


    /// <summary>
    /// Represents the Pastel _btblCMEventAttendees record.
    /// </summary>
    internal class DBCMEventAttendees: RecordWrapperBase, ICacheable
    {
        /// <summary>
        /// Database name of the table used by the CMEventAttendees class.
        /// </summary>
        public const string TABLENAME = "_btblCMEventAttendees";
        /// <summary>
        /// Database name of the iEventID field.
        /// </summary>
        public const string IEVENTID = "iEventID";
        /// <summary>
        /// Database name of the iAttendeeID field.
        /// </summary>
        public const string IATTENDEEID = "iAttendeeID";
        /// <summary>
        /// Database name of the cAttendeeType field.
        /// </summary>
        public const string CATTENDEETYPE = "cAttendeeType";
        /// <summary>
        /// Database name of the cAttendeeName field.
        /// </summary>
        public const string CATTENDEENAME = "cAttendeeName";
        /// <summary>
        /// Database name of the iResponse field.
        /// </summary>
        public const string IRESPONSE = "iResponse";
        /// <summary>
        /// Database name of the cComment field.
        /// </summary>
        public const string CCOMMENT = "cComment";
        /// <summary>
        /// Database name of the dSnoozeTime field.
        /// </summary>
        public const string DSNOOZETIME = "dSnoozeTime";
        /// <summary>
        /// Database name of the bAlarmSet field.
        /// </summary>
        public const string BALARMSET = "bAlarmSet";
        /// <summary>
        /// Database name of the iAlarmAdvance field.
        /// </summary>
        public const string IALARMADVANCE = "iAlarmAdvance";
        /// <summary>
        /// Database name of the iAlarmAdvanceType field.
        /// </summary>
        public const string IALARMADVANCETYPE = "iAlarmAdvanceType";
        /// <summary>
        /// Database name of the cAlarmWavPath field.
        /// </summary>
        public const string CALARMWAVPATH = "cAlarmWavPath";
        /// <summary>
        /// Database name of the cAttendeeEmail field.
        /// </summary>
        public const string CATTENDEEEMAIL = "cAttendeeEmail";
        /// <summary>
        /// Database name of the idCMEventAttendees field.
        /// </summary>
        public const string IDCMEVENTATTENDEES = "idCMEventAttendees";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_iBranchID field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_IBRANCHID = "_btblCMEventAttendees_iBranchID";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_dCreatedDate field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_DCREATEDDATE = "_btblCMEventAttendees_dCreatedDate";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_dModifiedDate field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_DMODIFIEDDATE = "_btblCMEventAttendees_dModifiedDate";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_iCreatedBranchID field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_ICREATEDBRANCHID = "_btblCMEventAttendees_iCreatedBranchID";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_iModifiedBranchID field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID = "_btblCMEventAttendees_iModifiedBranchID";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_iCreatedAgentID field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_ICREATEDAGENTID = "_btblCMEventAttendees_iCreatedAgentID";
        /// <summary>
        /// Database name of the _btblCMEventAttendees_iModifiedAgentID field.
        /// </summary>
        public const string _BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID = "_btblCMEventAttendees_iModifiedAgentID";
        /// <summary>
        /// Creates a new instance of the DBCMEventAttendees class.
        /// </summary>
        public DBCMEventAttendees()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Creating CMEventAttendees");

            fieldManager.Declare(IEVENTID, 0);
            fieldManager.Declare(IATTENDEEID, 0);
            fieldManager.Declare(CATTENDEETYPE, string.Empty);
            fieldManager.Declare(CATTENDEENAME, string.Empty);
            fieldManager.Declare(IRESPONSE, 0);
            fieldManager.Declare(CCOMMENT, string.Empty);
            fieldManager.Declare(DSNOOZETIME, Defaults.NullDate);
            fieldManager.Declare(BALARMSET, false);
            fieldManager.Declare(IALARMADVANCE, 0);
            fieldManager.Declare(IALARMADVANCETYPE, 0);
            fieldManager.Declare(CALARMWAVPATH, string.Empty);
            fieldManager.Declare(CATTENDEEEMAIL, string.Empty);
            fieldManager.Declare(IDCMEVENTATTENDEES, 0);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_IBRANCHID, 0);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID, 0);

            fieldManager.Declare(IDCMEVENTATTENDEES, 0, true);

            tableName = TABLENAME;
            branchIDFieldName = _BTBLCMEVENTATTENDEES_IBRANCHID;
        }

        /// <summary>
        /// Returns a new instance of the DBCMEventAttendees class, populated with data matching the specified criteria.
        /// </summary>
        /// <param name="idCMEventAttendees">The primary key value used to find the match.</param>
        /// <returns>A DBCMEventAttendees object.</returns>
        public static DBCMEventAttendees GetRecord(int idCMEventAttendees)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CMEventAttendees from PK");
            if (idCMEventAttendees == (int)0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate CMEventAttendees with idCMEventAttendees == 0");
            }

            DBCMEventAttendees r = new DBCMEventAttendees();
            r.Get(idCMEventAttendees);

            return r;
        }

        /// <summary>
        /// Populates the DBCMEventAttendees object with data from the database with the specified criteria.
        /// </summary>
        /// <param name="idCMEventAttendees">An integer value.</param>
        public override void Get(int idCMEventAttendees)
        {
            string crit = null;
            crit = string.Format(@"
				idCMEventAttendees = {0} 
			", idCMEventAttendees);
            Get(crit);
        }

        /// <summary>
        /// Populates the DBCMEventAttendees object with data from the database with the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria that the record to be retrieved must match.</param>
        /// <remarks>CAUTION! The DBCMEventAttendees class ALREADY contains the "select ... from _btblCMEventAttendees where ..." text.</remarks>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Getting _btblCMEventAttendees");
            SqlConnection c = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand(@"select top 1 * from [_btblCMEventAttendees] where ", c);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (string.IsNullOrEmpty(criteria))
            {
                throw new EvolutionException("Cannot retrieve _btblCMEventAttendees record without criteria");
            }
            cmd.CommandText += criteria;
            if (c == null)
            {
                throw new EvolutionDatabaseException("Record (_btblCMEventAttendees) cannot be retrieved: database connection has not been initialised.");
            }

            if (c.State == ConnectionState.Closed)
            {
                c.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
            if (!dr.HasRows)
            {
                dr.Close();
                throw new EvolutionDatabaseException("CMEventAttendees record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                dr.Read();
                readFields(dr);
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Returns the primary key of the _btblCMEventAttendees record that matches the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria that the record to be retrieved must match.</param>
        /// <returns>An integer containing the ID if successful, -1 otherwise.</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }
        /// <summary>
        /// Returns the primary key of the _btblCMEventAttendees record from the table using the specified criteria, joins, filters and ordering.
        /// </summary>
        /// <param name="joins">Table or unior joins.</param>
        /// <param name="filters">Filtering/criteria.</param>
        /// <param name="order">Ordering of returned data.</param>
        /// <returns>An integer containing the ID if successful, -1 otherwise.</returns>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCMEventAttendees");
            SqlConnection c = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand(@"select top 1 idCMEventAttendees from [_btblCMEventAttendees] core " + joins
                 + (filters.Length > 0 ? " where " + filters : string.Empty)
                 + (order.Length > 0 ? " order by " + order : string.Empty), c);

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (c == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object result = null;
            if (c.State == ConnectionState.Closed)
            {
                c.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            result = cmd.ExecuteScalar();
            if (result == null)
            {
                return -1;
            }

            return (int)result;
        }


        /// <summary>
        /// Returns a System.Data.DataTable object containing a list of idcmeventattendees field values.
        /// </summary>
        /// <param name="joins">Joins</param>
        /// <param name="filters">Filtering</param>
        /// <returns>A System.Data.DataTable object.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }
        /// <summary>
        /// Returns a System.Data.DataTable object containing a list of idcmeventattendees field values.
        /// </summary>
        /// <param name="joins">Joins</param>
        /// <param name="filters">Filtering</param>
        /// <param name="order">Ordering</param>
        /// <returns>A System.Data.DataTable object.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Listing _btblCMEventAttendees");
            SqlConnection c = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand(@"select * from [_btblCMEventAttendees] core " + joins
                 + (filters.Length > 0 ? " where " + filters : string.Empty)
                 + (order.Length > 0 ? " order by " + order : string.Empty), c);

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter ad = new SqlDataAdapter();
            DataTable dt = new DataTable();
            ad.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            ad.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Inserts a new record into the database with the values from the DBCMEventAttendees instance.
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCMEventAttendees");
            SqlConnection c = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", c);
            StringBuilder sb = new StringBuilder();

            sb.Append("insert into [_btblCMEventAttendees] (\n");

            bool first = true;
            foreach (string key in writableFields.FieldNames)
            {
                if (first)
                {
                    sb.Append("\t ");
                }
                else
                {
                    sb.Append("\t,");
                }

                sb.Append(key + "\n");
                first = false;
            }

            sb.Append(")\nvalues (\n");

            first = true;
            foreach (string key in writableFields.FieldNames)
            {
                if (first)
                {
                    sb.Append("\t @");
                }
                else
                {
                    sb.Append("\t,@");
                }

                sb.Append(key + "\n");
                first = false;
            }
            sb.Append(")\nselect scope_identity() ");
            cmd.CommandText = sb.ToString();

            foreach (string key in writableFields.FieldNames)
            {
                if (fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate)
                {
                    cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + key, fields[key]);
                }
            }
            if (c == null)
            {
                throw new EvolutionDatabaseException("Record (_btblCMEventAttendees) cannot be inserted: database connection has not been initialised.");
            }
            if (c.State == ConnectionState.Closed)
            {
                c.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            rawFields[IDCMEVENTATTENDEES] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Updates an existing record in the database with the modified values from the DBCMEventAttendees instance.
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(SyreTra.Internal.Database.Defaults.TraceSwitch.TraceVerbose, "Updating _btblCMEventAttendees");
            if (modifiedFields.Count == 0)
            {
                return;
            }

            SqlConnection c = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", c);
            StringBuilder sb = new StringBuilder();
            sb.Append("update [_btblCMEventAttendees] set\n");
            bool first = true;
            foreach (string key in modifiedFields.FieldNames)
            {
                if (first)
                {
                    sb.Append("\t ");
                }
                else
                {
                    sb.Append("\t,");
                }

                sb.Append(key + " = @" + key + "\n");
                first = false;
            }
            sb.Append("where ");
            sb.Append("idCMEventAttendees = @idCMEventAttendees\n");
            cmd.CommandText = sb.ToString();

            foreach (string key in modifiedFields.FieldNames)
            {
                if (fields[key] is DateTime && ((DateTime)fields[key]) == Defaults.NullDate)
                {
                    cmd.Parameters.AddWithValue("@" + key, DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@" + key, fields[key]);
                }
            }

            cmd.Parameters.AddWithValue("@idCMEventAttendees", fields[IDCMEVENTATTENDEES]);

            if (DatabaseContext.DBTransaction != null)
            {
                cmd.Transaction = DatabaseContext.DBTransaction;
            }
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (c == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if (c.State == ConnectionState.Closed)
            {
                c.Open();
            }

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
        /// Gets or sets the value of the iEventID field.
        /// </summary>
        public int iEventID
        {
            set
            {
                fields[IEVENTID] = value;
            }
            get
            {
                return (int)fields[IEVENTID];
            }
        }

        /// <summary>
        /// Gets or sets the value of the iAttendeeID field.
        /// </summary>
        public int iAttendeeID
        {
            set
            {
                fields[IATTENDEEID] = value;
            }
            get
            {
                return (int)fields[IATTENDEEID];
            }
        }

        /// <summary>
        /// Gets or sets the value of the cAttendeeType field.
        /// </summary>
        public string cAttendeeType
        {
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 1)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeType' in table '_btblCMEventAttendees' accepts a maximum character length of 1.");
                }
                fields[CATTENDEETYPE] = value;
            }
            get
            {
                return (string)fields[CATTENDEETYPE];
            }
        }

        /// <summary>
        /// Gets or sets the value of the cAttendeeName field.
        /// </summary>
        public string cAttendeeName
        {
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 255)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeName' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
                }
                fields[CATTENDEENAME] = value;
            }
            get
            {
                return (string)fields[CATTENDEENAME];
            }
        }

        /// <summary>
        /// Gets or sets the value of the iResponse field.
        /// </summary>
        public int iResponse
        {
            set
            {
                fields[IRESPONSE] = value;
            }
            get
            {
                return (int)fields[IRESPONSE];
            }
        }

        /// <summary>
        /// Gets or sets the value of the cComment field.
        /// </summary>
        public string cComment
        {
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 255)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cComment' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
                }
                fields[CCOMMENT] = value;
            }
            get
            {
                return (string)fields[CCOMMENT];
            }
        }

        /// <summary>
        /// Gets or sets the value of the dSnoozeTime field.
        /// </summary>
        public DateTime dSnoozeTime
        {
            set
            {
                fields[DSNOOZETIME] = value;
            }
            get
            {
                if (fields[DSNOOZETIME] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }

                return (DateTime)fields[DSNOOZETIME];
            }
        }

        /// <summary>
        /// Gets or sets the value of the bAlarmSet field.
        /// </summary>
        public bool bAlarmSet
        {
            set
            {
                fields[BALARMSET] = value;
            }
            get
            {
                return (bool)fields[BALARMSET];
            }
        }

        /// <summary>
        /// Gets or sets the value of the iAlarmAdvance field.
        /// </summary>
        public int iAlarmAdvance
        {
            set
            {
                fields[IALARMADVANCE] = value;
            }
            get
            {
                return (int)fields[IALARMADVANCE];
            }
        }

        /// <summary>
        /// Gets or sets the value of the iAlarmAdvanceType field.
        /// </summary>
        public int iAlarmAdvanceType
        {
            set
            {
                fields[IALARMADVANCETYPE] = value;
            }
            get
            {
                return (int)fields[IALARMADVANCETYPE];
            }
        }

        /// <summary>
        /// Gets or sets the value of the cAlarmWavPath field.
        /// </summary>
        public string cAlarmWavPath
        {
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 255)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAlarmWavPath' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
                }
                fields[CALARMWAVPATH] = value;
            }
            get
            {
                return (string)fields[CALARMWAVPATH];
            }
        }

        /// <summary>
        /// Gets or sets the value of the cAttendeeEmail field.
        /// </summary>
        public string cAttendeeEmail
        {
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 255)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAttendeeEmail' in table '_btblCMEventAttendees' accepts a maximum character length of 255.");
                }
                fields[CATTENDEEEMAIL] = value;
            }
            get
            {
                return (string)fields[CATTENDEEEMAIL];
            }
        }

        /// <summary>
        /// Gets or sets the value of the idCMEventAttendees field.
        /// </summary>
        public int idCMEventAttendees
        {
            set
            {
                readOnlyFields[IDCMEVENTATTENDEES] = value;
            }
            get
            {
                return (int)readOnlyFields[IDCMEVENTATTENDEES];
            }
        }

        /// <summary>
        /// Gets or sets the value of the _btblCMEventAttendees_iBranchID field.
        /// </summary>
        public int _btblCMEventAttendees_iBranchID
        {
            set
            {
                fields[_BTBLCMEVENTATTENDEES_IBRANCHID] = value;
            }
            get
            {
                return (int)fields[_BTBLCMEVENTATTENDEES_IBRANCHID];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_dCreatedDate field.
        /// </summary>
        public DateTime _btblCMEventAttendees_dCreatedDate
        {
            get
            {
                if (fields[_BTBLCMEVENTATTENDEES_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }

                return (DateTime)fields[_BTBLCMEVENTATTENDEES_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_dModifiedDate field.
        /// </summary>
        public DateTime _btblCMEventAttendees_dModifiedDate
        {
            get
            {
                if (fields[_BTBLCMEVENTATTENDEES_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }

                return (DateTime)fields[_BTBLCMEVENTATTENDEES_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_iCreatedBranchID field.
        /// </summary>
        public int _btblCMEventAttendees_iCreatedBranchID
        {
            get
            {
                return (int)fields[_BTBLCMEVENTATTENDEES_ICREATEDBRANCHID];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_iModifiedBranchID field.
        /// </summary>
        public int _btblCMEventAttendees_iModifiedBranchID
        {
            get
            {
                return (int)fields[_BTBLCMEVENTATTENDEES_IMODIFIEDBRANCHID];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_iCreatedAgentID field.
        /// </summary>
        public int _btblCMEventAttendees_iCreatedAgentID
        {
            get
            {
                return (int)fields[_BTBLCMEVENTATTENDEES_ICREATEDAGENTID];
            }
        }

        /// <summary>
        /// Gets the value of the _btblCMEventAttendees_iModifiedAgentID field.
        /// </summary>
        public int _btblCMEventAttendees_iModifiedAgentID
        {
            get
            {
                return (int)fields[_BTBLCMEVENTATTENDEES_IMODIFIEDAGENTID];
            }
        }

        /// <summary>
        /// Returns a copy of the DBCMEventAttendees object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public override object Clone()
        {
            DBCMEventAttendees cloned = MemberwiseClone() as DBCMEventAttendees;
            cloned.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            cloned.mapFieldManager();

            return cloned;
        }
    }
}
