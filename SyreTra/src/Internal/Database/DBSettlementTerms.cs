using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// A database record wrapper for the <c>_etblSettlementTerms</c> table.
	/// </summary>
	internal class DBSettlementTerms : RecordWrapperBase, ICacheable
	{
		#region Helper constants
		/// <summary>
		/// The table name.
		/// </summary>
		public const string TABLENAME = "_etblSettlementTerms";
		/// <summary>
		/// The <c>idSettlementTerms</c> database field name.
		/// </summary>
		public const string IDSETTLEMENTTERMS = "idSettlementTerms";
		/// <summary>
		/// The <c>cSettlementCode</c> database field name.
		/// </summary>
		public const string CSETTLEMENTCODE = "cSettlementCode";
		/// <summary>
		/// The <c>cSettlementDescription</c> database field name.
		/// </summary>
		public const string CSETTLEMENTDESCRIPTION = "cSettlementDescription";
		/// <summary>
		/// The <c>iPaymentMethod</c> database field name.
		/// </summary>
		public const string IPAYMENTMETHOD = "iPaymentMethod";
		/// <summary>
		/// The <c>iSettlementDays</c> database field name.
		/// </summary>
		public const string ISETTLEMENTDAYS = "iSettlementDays";
		/// <summary>
		/// The <c>fSettlementDisc</c> database field name.
		/// </summary>
		public const string FSETTLEMENTDISC = "fSettlementDisc";
		/// <summary>
		/// The <c>cInvMessage</c> database field name.
		/// </summary>
		public const string CINVMESSAGE = "cInvMessage";
		/// <summary>
		/// The <c>_etblSettlementTerms_iBranchID</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_IBRANCHID = "_etblSettlementTerms_iBranchID";
		/// <summary>
		/// The <c>_etblSettlementTerms_dCreatedDate</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_DCREATEDDATE = "_etblSettlementTerms_dCreatedDate";
		/// <summary>
		/// The <c>_etblSettlementTerms_dModifiedDate</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_DMODIFIEDDATE = "_etblSettlementTerms_dModifiedDate";
		/// <summary>
		/// The <c>_etblSettlementTerms_iCreatedBranchID</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_ICREATEDBRANCHID = "_etblSettlementTerms_iCreatedBranchID";
		/// <summary>
		/// The <c>_etblSettlementTerms_iModifiedBranchID</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID = "_etblSettlementTerms_iModifiedBranchID";
		/// <summary>
		/// The <c>_etblSettlementTerms_iCreatedAgentID</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_ICREATEDAGENTID = "_etblSettlementTerms_iCreatedAgentID";
		/// <summary>
		/// The <c>_etblSettlementTerms_iModifiedAgentID</c> database field name.
		/// </summary>
		public const string _ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID = "_etblSettlementTerms_iModifiedAgentID";
        #endregion Helper constants
		#region Constructors
        /// <summary>
        /// Constructs a <c>DBSettlementTerms</c> instance.
        /// </summary>
		public DBSettlementTerms() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SettlementTerms");
			
			// Setup default values
			fieldManager.Declare(IDSETTLEMENTTERMS,0);
			fieldManager.Declare(CSETTLEMENTCODE,string.Empty);
			fieldManager.Declare(CSETTLEMENTDESCRIPTION,string.Empty);
			fieldManager.Declare(IPAYMENTMETHOD,0);
			fieldManager.Declare(ISETTLEMENTDAYS,0);
			fieldManager.Declare(FSETTLEMENTDISC,0.0);
			fieldManager.Declare(CINVMESSAGE,string.Empty);
			fieldManager.Declare(_ETBLSETTLEMENTTERMS_IBRANCHID,0);
            fieldManager.Declare(_ETBLSETTLEMENTTERMS_DCREATEDDATE,Defaults.NullDate);
            fieldManager.Declare(_ETBLSETTLEMENTTERMS_DMODIFIEDDATE,Defaults.NullDate);
			fieldManager.Declare(_ETBLSETTLEMENTTERMS_ICREATEDBRANCHID,0);
			fieldManager.Declare(_ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID,0);
			fieldManager.Declare(_ETBLSETTLEMENTTERMS_ICREATEDAGENTID,0);
			fieldManager.Declare(_ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID,0);
			
			// Initialize Primary key
			fieldManager.Declare(IDSETTLEMENTTERMS,0,true);
			
			// Initialize fields
			this.tableName = TABLENAME;
			this.branchIDFieldName = _ETBLSETTLEMENTTERMS_IBRANCHID;
		}
		/// <summary>
		/// Constructs a <c>DBSettlementTerms</c> instance and sets initial property values.
		/// </summary>
		/// <param name="idSettlementTerms">The value to set the <c>idSettlementTerms</c> field.</param>
		public static DBSettlementTerms GetRecord(int idSettlementTerms)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SettlementTerms from PK");
            if (idSettlementTerms == 0)
                throw new EvolutionDatabaseException("Cannot instantiate SettlementTerms with idSettlementTerms == 0");
			DBSettlementTerms settlementterms = new DBSettlementTerms();
			settlementterms.Get(idSettlementTerms);
			return settlementterms;
		}

        /// <summary>
        /// Retrieves a record from the database.
        /// </summary>
        /// <param name="idSettlementTerms"></param>
        public override void Get(int idSettlementTerms)
        {
            string criteria = null;
            // Use the primary key
            criteria = String.Format(@"
				idSettlementTerms = {0} 
			", idSettlementTerms);
            Get(criteria);
        }
        /// <summary>
		/// Retrieves a record from the data store and populates this instance's fields.
		/// </summary>
		/// <param name="criteria">The where criteria to retrieve the record.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblSettlementTerms"); 

			SqlConnection cn = RecordWrapperBase.dbConn;

			SqlCommand cm = new SqlCommand("select top 1 * from [_etblSettlementTerms] where ",cn);
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if(String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblSettlementTerms record without criteria");
		 
			// Specify where clause
			cm.CommandText+= criteria;
			
			if(cn == null) throw new EvolutionDatabaseException("Record (_etblSettlementTerms) cannot be retrieved: database connection has not been initialised.");
            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            SqlDataReader reader = cm.ExecuteReader(CommandBehavior.SingleRow);

			if(!reader.HasRows) {
			    reader.Close();
			    throw new EvolutionDatabaseException("SettlementTerms record with '{0}' was not found.",criteria.Trim());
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
		#endregion Constructors
		#region Public methods
		/// <summary>
		/// Retrieves the primary key field of a record based on filter criteria.
		/// </summary>
		/// <param name="criteria">The filter criteria where the primary key is to be retrieved.</param>
		/// <returns>The value of <see cref="idSettlementTerms">idSettlementTerms</see> property or -1 if no record is found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
		    return GetID(string.Empty, criteria, string.Empty);
		}
        /// <summary>
		/// Retrieves the primary key field of a record based on filter criteria.
		/// </summary>
		/// <param name="joins">The joins to be used by the 'from' clause of the query.</param>
		/// <param name="filters">The filter conditions (where expressions).</param>
		/// <returns>The value of <see cref="idSettlementTerms">idSettlementTerms</see> property or -1 if no record is found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
		    Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblSettlementTerms");

            SqlConnection cn = RecordWrapperBase.dbConn;

            String sqlWhere = filters.Length > 0 ? " where " + filters : string.Empty;
            String sqlOrder = order.Length > 0 ? " order by " + order : string.Empty;

            SqlCommand cm = new SqlCommand("select top 1 " + IDSETTLEMENTTERMS + " from [_etblSettlementTerms] core " + joins + sqlWhere + sqlOrder, cn);
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (cn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object val = null;
            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            val = cm.ExecuteScalar();
			if (val == null) {
				return -1;
			} else {
				return (int)val;
			}
		}

        /// <summary>
        /// Lists settlementterms from the datastore that match the specified conditions.
        /// </summary>
        /// <param name="joins">The joins to be used by the 'from' clause of the query.</param>
        /// <param name="filters">The filter conditions (used in the where clause).</param>
        /// <returns>A <c>DataTable</c>.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Lists settlementterms from the datastore that match the specified conditions.
        /// </summary>
        /// <param name="joins">The joins to be used by the 'from' clause of the query.</param>
        /// <param name="filters">The filter conditions (used in the where clause).</param>
        /// <param name="order">The sequence in which to add the 'order by' clause.</param>
        /// <returns>A <c>DataTable</c>.</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblSettlementTerms");

            SqlConnection cn = RecordWrapperBase.dbConn;

            String sqlWhere = filters.Length > 0 ? " where " + filters : string.Empty;
            String sqlOrder = order.Length > 0 ? " order by " + order : string.Empty;

            // Prepare the select command
            SqlCommand cm = new SqlCommand("select * from [_etblSettlementTerms] core " + joins + sqlWhere + sqlOrder, cn);
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            da.SelectCommand = cm;
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            da.Fill(dt);

            return dt;
        }
        
		/// <summary>
		/// Insert a new record into the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _etblSettlementTerms"); 		
			
			// Prepare the insert command
			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand("",cn);
			StringBuilder cmInsertText = new StringBuilder();

			cmInsertText.Append("insert into [_etblSettlementTerms] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) {	
				if(first)
                    cmInsertText.Append("\t ");
				else
                    cmInsertText.Append("\t,");
				
                cmInsertText.Append(field + "\n");
				first = false;
			}
			
			cmInsertText.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) {	
				if(first)
                    cmInsertText.Append("\t @");
				else
                    cmInsertText.Append("\t,@");
				
                cmInsertText.Append(field + "\n");
				first = false;
			}
            cmInsertText.Append(")\n"); 
            cmInsertText.Append("select scope_identity() ");
			
			cm.CommandText = cmInsertText.ToString();
			
			// Add the fields!
			foreach (string field in writableFields.FieldNames) {
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate) {					
                    cm.Parameters.AddWithValue("@" + field, DBNull.Value);
				} else {
                    cm.Parameters.AddWithValue("@" + field, fields[field]);
				}				
			}

			if(cn == null) throw new EvolutionDatabaseException("Record (_etblSettlementTerms) cannot be inserted: database connection has not been initialised.");

            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            rawFields[IDSETTLEMENTTERMS] = Convert.ToInt32(cm.ExecuteScalar());
		}
		/// <summary>
		/// Update record in the database.
		/// </summary>		
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _etblSettlementTerms");

            if (modifiedFields.Count == 0) return;

			SqlConnection cn = DatabaseContext.DBConnection;
			SqlCommand cm = new SqlCommand("",cn);
			StringBuilder cmUpdateText = new StringBuilder();
			
			cmUpdateText.Append("update [_etblSettlementTerms] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) {	
				if(first)
                    cmUpdateText.Append("\t ");
				else
                    cmUpdateText.Append("\t,");
				
                cmUpdateText.Append(field + " = @" + field + "\n");
				first = false;
			}

			// Specify where clause
			cmUpdateText.Append("where ");
			cmUpdateText.Append("idSettlementTerms = @idSettlementTerms\n");

			cm.CommandText = cmUpdateText.ToString();
			
			// Add the fields!
			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate) {					
                    cm.Parameters.AddWithValue("@" + field, DBNull.Value);
				} else {
                    cm.Parameters.AddWithValue("@" + field, fields[field]);
				}				
			}
			// Add our where clause!
			cm.Parameters.AddWithValue("@idSettlementTerms", fields[IDSETTLEMENTTERMS]);
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (cn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cm);
            else
            if (cm.ExecuteNonQuery() == 0) {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
		/// <summary>
		/// Deletes a record from the data store.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblSettlementTerms");

			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand("",cn);
			StringBuilder cmDeleteText = new StringBuilder();
			
			cmDeleteText.Append("delete from [_etblSettlementTerms] where ");
            bool first = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
                if (!first)
                    cmDeleteText.Append("\n\t and ");
                
                cmDeleteText.Append(field + " = @" + field + "\n");
                first = false;
			}
			cm.CommandText = cmDeleteText.ToString();
			
			// Add the fields!
			foreach (string field in readOnlyFields.FieldNames) {				
                cm.Parameters.AddWithValue("@" + field, fields[field]);
			}
			
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cm);
            else
                if (cm.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
		}

		/// <summary>
		/// Deletes a record from the data store based on a primary key field.
		/// </summary>
		/// <param name="idSettlementTerms">The value used to delete from the database.</param>
		[DebuggerStepThrough]
		public static void Delete(int idSettlementTerms)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _etblSettlementTerms");

			SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand("",cn);
			
			cm.CommandText = @"delete from [_etblSettlementTerms] 
				where idSettlementTerms = @idSettlementTerms ";
			
            cm.Parameters.AddWithValue("@idSettlementTerms", idSettlementTerms);
			
			if(cn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (cn.State == System.Data.ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cm);
            else
                if (cm.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
		}
        #endregion Public methods
        #region Public properties
		/// <summary>
		/// Provides access to the <c>idSettlementTerms</c> field of the record.
		/// </summary>
		public int idSettlementTerms
		{
			get
			{
				return (int)readOnlyFields[IDSETTLEMENTTERMS];
			}
			set
			{
				readOnlyFields[IDSETTLEMENTTERMS] = value;
			}
		}
		/// <summary>
		/// Provides access to the <c>cSettlementCode</c> field of the record.
		/// </summary>
		public string cSettlementCode
        {
			get
			{
				return (string)fields[CSETTLEMENTCODE];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                } else if (value.Length > 20) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSettlementCode' in table '_etblSettlementTerms' accepts a maximum character length of 20.");
				
                fields[CSETTLEMENTCODE] = value; 

			}
		}
		/// <summary>
		/// Provides access to the <c>cSettlementDescription</c> field of the record.
		/// </summary>
		public string cSettlementDescription
        {
			get
			{
				return (string)fields[CSETTLEMENTDESCRIPTION];
			}
			set
			{
                if (value == null)
                {
                    value = string.Empty;
                } else if (value.Length > 100) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSettlementDescription' in table '_etblSettlementTerms' accepts a maximum character length of 100.");
				
                fields[CSETTLEMENTDESCRIPTION] = value; 

			}
		}
		/// <summary>
		/// Provides access to the <c>iPaymentMethod</c> field of the record.
		/// </summary>
		public int iPaymentMethod
		{
			get
			{
				return (int)fields[IPAYMENTMETHOD];
			}
			set
			{
				fields[IPAYMENTMETHOD] = value;
			}
		}
        /// <summary>
        /// Provides access to the <c>iSettlementDays</c> field of the record.
        /// </summary>
        public int iSettlementDays
        {
            get
            {
                return (int)fields[ISETTLEMENTDAYS];
            }
            set
            {
                fields[ISETTLEMENTDAYS] = value;
            }
        }
        /// <summary>
        /// Provides access to the <c>fSettlementDisc</c> field of the record.
        /// </summary>
        public double fSettlementDisc
        {
            get
            {
                return (double)fields[FSETTLEMENTDISC];
            }
            set
            {
                fields[FSETTLEMENTDISC] = value;
            }
        }
        /// <summary>
        /// Provides access to the <c>cInvMessage</c> field of the record.
        /// </summary>
        public string cInvMessage
        {
            get
            {
                return (string)fields[CINVMESSAGE];
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                else if (value.Length > 255)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvMessage' in table '_etblSettlementTerms' accepts a maximum character length of 255.");

                fields[CINVMESSAGE] = value;

            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_iBranchID</c> field of the record.
        /// </summary>
        public int _etblSettlementTerms_iBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IBRANCHID];
            }
            set
            {
                fields[_ETBLSETTLEMENTTERMS_IBRANCHID] = value;
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_dCreatedDate</c> field of the record.
        /// </summary>
        public DateTime _etblSettlementTerms_dCreatedDate
        {
            get
            {
                if (fields[_ETBLSETTLEMENTTERMS_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_ETBLSETTLEMENTTERMS_DCREATEDDATE];
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_dModifiedDate</c> field of the record.
        /// </summary>
        public DateTime _etblSettlementTerms_dModifiedDate
        {
            get
            {
                if (fields[_ETBLSETTLEMENTTERMS_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_ETBLSETTLEMENTTERMS_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_iCreatedBranchID</c> field of the record.
        /// </summary>
        public int _etblSettlementTerms_iCreatedBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_ICREATEDBRANCHID];
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_iModifiedBranchID</c> field of the record.
        /// </summary>
        public int _etblSettlementTerms_iModifiedBranchID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IMODIFIEDBRANCHID];
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_iCreatedAgentID</c> field of the record.
        /// </summary>
        public int _etblSettlementTerms_iCreatedAgentID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_ICREATEDAGENTID];
            }
        }
        /// <summary>
        /// Provides access to the <c>_etblSettlementTerms_iModifiedAgentID</c> field of the record.
        /// </summary>
        public int _etblSettlementTerms_iModifiedAgentID
        {
            get
            {
                return (int)fields[_ETBLSETTLEMENTTERMS_IMODIFIEDAGENTID];
            }
        }
        #endregion Public properties
        public override Object Clone()
        {
            DBSettlementTerms o = MemberwiseClone() as DBSettlementTerms;
            o.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            o.mapFieldManager();
            return o;
        }
    }
}
