using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Class DBLotTrackingQty: A mapping of the _etblLotTrackingQty table.
    /// </summary>
    internal class DBLotTrackingQty : RecordWrapperBase, ICacheable
    {
		public const string TABLENAME = "_etblLotTrackingQty";   
		public const string IDLOTTRACKINGQTY = "idLotTrackingQty";   
		public const string ILOTTRACKINGID = "iLotTrackingID";   
		public const string IWAREHOUSEID = "iWarehouseID";   
		public const string FQTYONHAND = "fQtyOnHand";   
		public const string FQTYPURCHASED = "fQtyPurchased";   
		public const string FQTYSOLD = "fQtySold";   
		public const string FQTYADJUSTOUT = "fQtyAdjustOut";   
		public const string FQTYADJUSTIN = "fQtyAdjustIn";   
		public const string FQTYTOSUPPLIER = "fQtyToSupplier";   
		public const string FQTYFROMCLIENT = "fQtyFromClient";   
		public const string FQTYFROMWAREHOUSE = "fQtyFromWarehouse";   
		public const string FQTYTOWAREHOUSE = "fQtyToWarehouse";   
		public const string FQTYRESERVED = "fQtyReserved";   
		public const string FQTYJCWIP = "fQtyJCWIP";   
		public const string FQTYMFWIP = "fQtyMFWIP";   
		public const string _ETBLLOTTRACKINGQTY_IBRANCHID = "_etblLotTrackingQty_iBranchID";   
		public const string _ETBLLOTTRACKINGQTY_DCREATEDDATE = "_etblLotTrackingQty_dCreatedDate";   
		public const string _ETBLLOTTRACKINGQTY_DMODIFIEDDATE = "_etblLotTrackingQty_dModifiedDate";   
		public const string _ETBLLOTTRACKINGQTY_ICREATEDBRANCHID = "_etblLotTrackingQty_iCreatedBranchID";   
		public const string _ETBLLOTTRACKINGQTY_IMODIFIEDBRANCHID = "_etblLotTrackingQty_iModifiedBranchID";   
		public const string _ETBLLOTTRACKINGQTY_ICREATEDAGENTID = "_etblLotTrackingQty_iCreatedAgentID";   
		public const string _ETBLLOTTRACKINGQTY_IMODIFIEDAGENTID = "_etblLotTrackingQty_iModifiedAgentID";   
		public const string IBINLOCATIONID = "iBinLocationID";   
	    #region Constructors and Destructors
        /// <summary>
        /// Constructor for LotTrackingQty. 
        /// </summary>
        public DBLotTrackingQty() : base()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingQty");
           	fieldManager.Declare(IDLOTTRACKINGQTY, 0);
           	fieldManager.Declare(ILOTTRACKINGID, 0);
           	fieldManager.Declare(IWAREHOUSEID, 0);
           	fieldManager.Declare(FQTYONHAND, 0.0);
           	fieldManager.Declare(FQTYPURCHASED, 0.0);
           	fieldManager.Declare(FQTYSOLD, 0.0);
           	fieldManager.Declare(FQTYADJUSTOUT, 0.0);
           	fieldManager.Declare(FQTYADJUSTIN, 0.0);
           	fieldManager.Declare(FQTYTOSUPPLIER, 0.0);
           	fieldManager.Declare(FQTYFROMCLIENT, 0.0);
           	fieldManager.Declare(FQTYFROMWAREHOUSE, 0.0);
           	fieldManager.Declare(FQTYTOWAREHOUSE, 0.0);
           	fieldManager.Declare(FQTYRESERVED, 0.0);
           	fieldManager.Declare(FQTYJCWIP, 0.0);
           	fieldManager.Declare(FQTYMFWIP, 0.0);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_IBRANCHID, 0);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_DCREATEDDATE, Defaults.NullDate);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_DMODIFIEDDATE, Defaults.NullDate);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_ICREATEDBRANCHID, 0);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_IMODIFIEDBRANCHID, 0);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_ICREATEDAGENTID, 0);
           	fieldManager.Declare(_ETBLLOTTRACKINGQTY_IMODIFIEDAGENTID, 0);
           	fieldManager.Declare(IBINLOCATIONID, 0);
           		
        	fieldManager.Declare(IDLOTTRACKINGQTY, 0, true); // Identity column
        
			tableName = TABLENAME;
			branchIDFieldName = _ETBLLOTTRACKINGQTY_IBRANCHID;
        }
        
        /// <summary>
        /// Factory method that creates and initialises an instance of DBLotTrackingQty from the database.
        /// </summary>
        /// <param name="idLotTrackingQty">LotTrackingQty ID (PK)</param>
        /// <returns>An initialised instance of LotTrackingQty</returns>
        public static DBLotTrackingQty GetRecord(int idLotTrackingQty)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingQty from PK");
            if (idLotTrackingQty == 0)
                throw new EvolutionDatabaseException("Cannot instantiate LotTrackingQty with idLotTrackingQty == 0");
            DBLotTrackingQty temp = new DBLotTrackingQty();
            temp.Get(idLotTrackingQty);
            return temp;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves a DBLotTrackingQty from database
        /// </summary>
        /// <param name="idLotTrackingQty">idLotTrackingQty</param>
        public override void Get(int idLotTrackingQty)
        {
            string criteria = null;
		    criteria = String.Format
			(@"
				idLotTrackingQty = {0} 
			", idLotTrackingQty);
            Get(criteria);
        }

        /// <summary>
        /// Retrieves a DBLotTrackingQty from database
        /// </summary>
        /// <param name="criteria">
        /// string to be appended to the sql statement's where clause, e.g. "iname = 'my co' and icompanyid = 70";
        /// </param>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblLotTrackingQty");
            SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand
				("select top 1 * from " +
				"[_etblLotTrackingQty]" +
				" where ", cn);
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblLotTrackingQty record without criteria");
            
            cm.CommandText = cm.CommandText + criteria;
            if (cn == null)
                throw new EvolutionDatabaseException("Record (_etblLotTrackingQty) cannot be retrieved: database connection has not been initialised.");
            if (cn.State ==  ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            SqlDataReader dr = cm.ExecuteReader(CommandBehavior.SingleRow);
            if (!dr.HasRows)
            {
                dr.Close();
                throw new EvolutionDatabaseException
    		        ("LotTrackingQty record with '{0}' was not found.", criteria.Trim());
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
        #endregion

        #region Static Methods

        /// <summary>
        /// Returns the record id of the first row retrieved from the supplied query 
        /// </summary>
        /// <param name="criteria">
        /// criteria to be appended to the sql statement's where clause, e.g. "iname = 'my co' and icompanyid = 70"
        /// </param>
        /// <returns>id of first matched row</returns>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(String.Empty, criteria, String.Empty);
        }

        /// <summary>
        /// Returns the record id of the first row retrieved from the supplied query 
        /// </summary>
        /// <param name="joins">Tables that will need jointed together in order to execute the query</param>
        /// <param name="filters">Criteria to be added helping to narrow down the results</param>
        /// <param name="order">The order of the data</param>
        /// <returns>id of first matched row</returns>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblLotTrackingQty");
            SqlConnection cn = RecordWrapperBase.dbConn;

            SqlCommand cm = new SqlCommand
                ("select top 1 idLotTrackingQty from [_etblLotTrackingQty] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), cn);
           cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (cn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            object ret = null;
            if (cn.State == ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            ret = cm.ExecuteScalar();
            if (ret == null)
            {
                return -1;
            }

            return (int) ret;
        }

        /// <summary>
        /// Retrieves a list of LotTrackingQty from database
        /// </summary>
        /// <param name="joins">Joins to be applied</param>
        /// <param name="filters">Filters to be applied</param>
        /// <returns>Result of the SELECT in a DataTable object</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, String.Empty);
        }

        /// <summary>
        /// Retrieves a list of LotTrackingQty from database
        /// </summary>
        /// <param name="joins">Joins to be applied</param>
        /// <param name="filters">Filters to be applied</param>
        /// <param name="order">The order of the data</param>
        /// <returns>Result of the SELECT in a DataTable object</returns>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblLotTrackingQty");
            SqlConnection cn = RecordWrapperBase.dbConn;
			SqlCommand cm = new SqlCommand
			    ("select * from [_etblLotTrackingQty] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : String.Empty), cn);
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            da.SelectCommand = cm;
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            da.Fill(dt);
            return dt;
        }
		#endregion

        #region Public Methods

        /// <summary>
        /// Insert a new DBLotTrackingQty in database
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblLotTrackingQty");
            SqlConnection cn = RecordWrapperBase.dbConn;
            SqlCommand cm = new SqlCommand(String.Empty, cn);
            StringBuilder sqlCommand = new StringBuilder();
               
            sqlCommand.Append("insert into " +
					  "[_etblLotTrackingQty] (\n");

            bool first = true;
            foreach (string fd in writableFields.FieldNames)
            {
                if (first)
                    sqlCommand.Append("	 ");
                else
                    sqlCommand.Append("	,");
                sqlCommand.Append(fd + "\n");
                first = false;
            }

            sqlCommand.Append(")\nvalues (\n");
            first = true;
            foreach (string fd in writableFields.FieldNames)
            {
                if (first)
                    sqlCommand.Append("	 @");
                else
                    sqlCommand.Append("	,@");
                sqlCommand.Append(fd + "\n");
                first = false;
            }

            sqlCommand.Append(")\nselect scope_identity() ");
            cm.CommandText = sqlCommand.ToString();
            foreach (string fd in writableFields.FieldNames)
            {
				// Don't save anything in the database for NullDate
                if (fields[fd] is DateTime && (DateTime)fields[fd] == Defaults.NullDate)  
				    cm.Parameters.AddWithValue("@" + fd, System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@" + fd, fields[fd]);
            }
            if (cn == null)
                throw new EvolutionDatabaseException("Record (_etblLotTrackingQty) cannot be inserted: database connection has not been initialised.");
            if (cn.State == ConnectionState.Closed) cn.Open();
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            rawFields[IDLOTTRACKINGQTY] = Convert.ToInt32(cm.ExecuteScalar()); // return the code of the last inserted record 
        }

        /// <summary>
        /// Update a DBLotTrackingQty in database
        /// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblLotTrackingQty");
            if (modifiedFields.Count == 0)
                return;
            SqlConnection cn = DatabaseContext.DBConnection;
            SqlCommand cm = new SqlCommand(String.Empty, cn);
            StringBuilder sqlCommand = new StringBuilder();

            sqlCommand.Append("update " +
					  "[_etblLotTrackingQty] set\n");
            
            bool first = true;
            foreach (string fd in modifiedFields.FieldNames)
            {
                if (first)
                    sqlCommand.Append("	 ");
                else
                    sqlCommand.Append("	,");
                sqlCommand.Append(fd + " = @" + fd + "\n");
                first = false;
            }

            sqlCommand.Append("where ");
            sqlCommand.Append("idLotTrackingQty = @idLotTrackingQty\n");
            cm.CommandText = sqlCommand.ToString();
            foreach (string fd in modifiedFields.FieldNames)
            {
				// Don't save anything in the database for NullDate
                if (fields[fd] is DateTime && (DateTime)fields[fd] == Defaults.NullDate)  
				    cm.Parameters.AddWithValue("@" + fd, System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@" + fd, fields[fd]);
            }
            cm.Parameters.AddWithValue("@idLotTrackingQty", fields[IDLOTTRACKINGQTY]);
            if (DatabaseContext.DBTransaction != null) cm.Transaction = DatabaseContext.DBTransaction;
            cm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (cn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (cn.State == ConnectionState.Closed) cn.Open();
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cm);
            else if (cm.ExecuteNonQuery() == 0) 
	            throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
        } 

        /// <summary>
        /// Get the value of  idLotTrackingQty
        /// </summary>
        public int idLotTrackingQty
        {
            get { return (int) readOnlyFields[IDLOTTRACKINGQTY]; }
            set { readOnlyFields[IDLOTTRACKINGQTY] = value; }
        }
	
        /// <summary>
        /// Get the value of iLotTrackingID
        /// </summary>
        public int iLotTrackingID
        {
            get { return (int) fields[ILOTTRACKINGID]; }
            set { fields[ILOTTRACKINGID] = value; }
        }
	
        /// <summary>
        /// Get the value of iWarehouseID
        /// </summary>
        public int iWarehouseID
        {
            get { return (int) fields[IWAREHOUSEID]; }
            set { fields[IWAREHOUSEID] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyOnHand
        /// </summary>
        public double fQtyOnHand
        {
            get { return (double) fields[FQTYONHAND]; }
            set { fields[FQTYONHAND] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyPurchased
        /// </summary>
        public double fQtyPurchased
        {
            get { return (double) fields[FQTYPURCHASED]; }
            set { fields[FQTYPURCHASED] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtySold
        /// </summary>
        public double fQtySold
        {
            get { return (double) fields[FQTYSOLD]; }
            set { fields[FQTYSOLD] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyAdjustOut
        /// </summary>
        public double fQtyAdjustOut
        {
            get { return (double) fields[FQTYADJUSTOUT]; }
            set { fields[FQTYADJUSTOUT] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyAdjustIn
        /// </summary>
        public double fQtyAdjustIn
        {
            get { return (double) fields[FQTYADJUSTIN]; }
            set { fields[FQTYADJUSTIN] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyToSupplier
        /// </summary>
        public double fQtyToSupplier
        {
            get { return (double) fields[FQTYTOSUPPLIER]; }
            set { fields[FQTYTOSUPPLIER] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyFromClient
        /// </summary>
        public double fQtyFromClient
        {
            get { return (double) fields[FQTYFROMCLIENT]; }
            set { fields[FQTYFROMCLIENT] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyFromWarehouse
        /// </summary>
        public double fQtyFromWarehouse
        {
            get { return (double) fields[FQTYFROMWAREHOUSE]; }
            set { fields[FQTYFROMWAREHOUSE] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyToWarehouse
        /// </summary>
        public double fQtyToWarehouse
        {
            get { return (double) fields[FQTYTOWAREHOUSE]; }
            set { fields[FQTYTOWAREHOUSE] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyReserved
        /// </summary>
        public double fQtyReserved
        {
            get { return (double) fields[FQTYRESERVED]; }
            set { fields[FQTYRESERVED] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyJCWIP
        /// </summary>
        public double fQtyJCWIP
        {
            get { return (double) fields[FQTYJCWIP]; }
            set { fields[FQTYJCWIP] = value; }
        }
	
        /// <summary>
        /// Get the value of fQtyMFWIP
        /// </summary>
        public double fQtyMFWIP
        {
            get { return (double) fields[FQTYMFWIP]; }
            set { fields[FQTYMFWIP] = value; }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_iBranchID
        /// </summary>
        public int _etblLotTrackingQty_iBranchID
        {
            get { return (int) fields[_ETBLLOTTRACKINGQTY_IBRANCHID]; }
            set { fields[_ETBLLOTTRACKINGQTY_IBRANCHID] = value; }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_dCreatedDate
        /// </summary>
        public DateTime _etblLotTrackingQty_dCreatedDate
        {
            get 
            {
                if (fields[_ETBLLOTTRACKINGQTY_DCREATEDDATE] == System.DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime) fields[_ETBLLOTTRACKINGQTY_DCREATEDDATE]; 
            }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_dModifiedDate
        /// </summary>
        public DateTime _etblLotTrackingQty_dModifiedDate
        {
            get 
            {
                if (fields[_ETBLLOTTRACKINGQTY_DMODIFIEDDATE] == System.DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime) fields[_ETBLLOTTRACKINGQTY_DMODIFIEDDATE]; 
            }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_iCreatedBranchID
        /// </summary>
        public int _etblLotTrackingQty_iCreatedBranchID
        {
            get { return (int) fields[_ETBLLOTTRACKINGQTY_ICREATEDBRANCHID]; }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_iModifiedBranchID
        /// </summary>
        public int _etblLotTrackingQty_iModifiedBranchID
        {
            get { return (int) fields[_ETBLLOTTRACKINGQTY_IMODIFIEDBRANCHID]; }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_iCreatedAgentID
        /// </summary>
        public int _etblLotTrackingQty_iCreatedAgentID
        {
            get { return (int) fields[_ETBLLOTTRACKINGQTY_ICREATEDAGENTID]; }
        }
	
        /// <summary>
        /// Get the value of _etblLotTrackingQty_iModifiedAgentID
        /// </summary>
        public int _etblLotTrackingQty_iModifiedAgentID
        {
            get { return (int) fields[_ETBLLOTTRACKINGQTY_IMODIFIEDAGENTID]; }
        }
	
        /// <summary>
        /// Get the value of iBinLocationID
        /// </summary>
        public int iBinLocationID
        {
            get { return (int) fields[IBINLOCATIONID]; }
            set { fields[IBINLOCATIONID] = value; }
        }
	
        /// <summary>
        /// Make a copy of the _etblLotTrackingQty object.
        /// </summary>
        /// <returns>A memeberwise clone of the object</returns>
        public override object Clone()
        {
            DBLotTrackingQty clone = this.MemberwiseClone() as DBLotTrackingQty;
            clone.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
        }
        
	#endregion
    }
}
