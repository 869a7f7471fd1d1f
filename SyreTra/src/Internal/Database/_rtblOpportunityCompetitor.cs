using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database 
{
    /// <summary>
	/// This class wraps a record in the Database table '_rtblOpportunityCompetitor' - CRM Opportunities Competitors.
	/// </summary>
    internal class DBOpportunityCompetitor : 
        RecordWrapperBase, ICacheable
    {
        #region Table
        /// <summary>
        /// _rtblOpportunityCompetitor
        /// </summary>
        public const string TABLENAME = "_rtblOpportunityCompetitor";
        #endregion
        #region Field Names
        public const string IDOPPORTUNITYCOMPETITOR = "idOpportunityCompetitor";
        public const string IOPPORTUNITYID = "iOpportunityID";
        /// <summary>
        /// Link to the competitor used by the customer on this opportunity.
        /// Can link to a supplier of this opportunity's customer.
        /// </summary>
        public const string ICOMPETITORID = "iCompetitorID";
        public const string ICOMPETITORPRODUCTID = "iCompetitorProductID";
        /// <summary>
        /// Price paid by the customer per unit for this item (optional)
        /// </summary>
        public const string FPRICE = "fPrice";
        /// <summary>
        /// True if this competitor won the deal.
        /// </summary>
        public const string BWONDEAL = "bWonDeal";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_IBRANCHID = "_rtblOpportunityCompetitor_iBranchID";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE = "_rtblOpportunityCompetitor_dCreatedDate";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE = "_rtblOpportunityCompetitor_dModifiedDate";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID = "_rtblOpportunityCompetitor_iCreatedBranchID";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID = "_rtblOpportunityCompetitor_iModifiedBranchID";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID = "_rtblOpportunityCompetitor_iCreatedAgentID";
        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public const string _RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID = "_rtblOpportunityCompetitor_iModifiedAgentID";

        #endregion




        /// <summary>
        /// Constructs a new DBOpportunityCompetitor record wrapper. 
        /// </summary>
        public DBOpportunityCompetitor() 
        {
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Creating OpportunityCompetitor");

            fieldManager.Declare(IDOPPORTUNITYCOMPETITOR, 0);
            fieldManager.Declare(IOPPORTUNITYID, 0);
            fieldManager.Declare(ICOMPETITORID, 0);
            fieldManager.Declare(ICOMPETITORPRODUCTID, 0);
            fieldManager.Declare(FPRICE, 0.0);
            fieldManager.Declare(BWONDEAL, false);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID, 0);


            fieldManager.Declare(IDOPPORTUNITYCOMPETITOR, 0, true);
            tableName = TABLENAME;
            branchIDFieldName = _RTBLOPPORTUNITYCOMPETITOR_IBRANCHID;


        }

		/// <summary>
		/// Construct a new DBOpportunityCompetitor with Primary Key
		/// </summary>
        public static DBOpportunityCompetitor GetRecord(int idOpportunityCompetitor)
        {
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Creating OpportunityCompetitor from PK");

           
            // Exception if key == 0
            if (idOpportunityCompetitor == 0) 
                throw new EvolutionDatabaseException("Cannot instantiate OpportunityCompetitor with idOpportunityCompetitor == 0");

            // Create new instance of this class and return it
            DBOpportunityCompetitor newRecord = new DBOpportunityCompetitor();
            newRecord.Get(idOpportunityCompetitor);
            return newRecord;
        }
        
        /// <summary>
        /// Calls Get(string criteria) with idOpportunityCompetitor as the criteria.
        /// </summary>
        /// <param name="idOpportunityCompetitor"></param>
        public override void Get(int idOpportunityCompetitor)
        {
            string criteria = null;
            criteria = string.Format("\r\n\t\t\t\tidOpportunityCompetitor = {0} \r\n\t\t\t", idOpportunityCompetitor);

            Get(criteria);
        }

        /// <summary>
        /// Retrieves the first record from _rtblOpportunityCompetitor matching the given criteria
        /// </summary>
        /// <param name="criteria">WHERE criteria only including the filter detail and the WHERE clause</param>
		public override void Get(string criteria)
		{
		    Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Getting _rtblOpportunityCompetitor");

			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;
			

			SqlCommand cmd = 
				new SqlCommand(
					@"select top 1 * from [_rtblOpportunityCompetitor] where ",
					conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			
			// IMPORTANT: criteria MUST be specified
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblOpportunityCompetitor record without criteria");
			
			cmd.CommandText += criteria;


			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_rtblOpportunityCompetitor) cannot be retrieved: database connection has not been initialised.");
			
			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction; 

			// Execute command
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			

			// read fields from result
			if (reader.HasRows) 
			{
				try
				{
					reader.Read();
					readFields(reader);
				}
				finally
				{	// ensure that reader is always closed
					reader.Close();
				
				}
			}
			else 
			{   // thrown an error if no rows were found
                reader.Close();
				throw new EvolutionDatabaseException("OpportunityCompetitor record with '{0}' was not found.", criteria.Trim());
			}

		}

		
		/// <summary>
		/// Returns the PRIMARY KEY (ID) of a record
		/// </summary>
		/// <param name="criteria">The criteria to use to retrieve the primary key</param>
		/// <returns>The primary key</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the PRIMARY KEY (ID) of a record
		/// </summary>
		/// <param name="joins">The JOIN clauses relevant for this ID retrieval</param>
		/// <param name="filters">The WHERE clauses relevant for this ID retrieval</param>
		/// <param name="order">The ORDER BY clauses relevant for this ID retrieval - NOTE: if ORDER BY causes the primary ID to be NON DETERMINISTIC then it will cause an error</param>
		/// <returns>The primary key</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order) 
		{
		    Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Getting ID from _rtblOpportunityCompetitor");

			
			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;

			
			SqlCommand cmd = 
				new SqlCommand(
					"select top 1 idOpportunityCompetitor from [_rtblOpportunityCompetitor] core " + joins + 
					(filters.Length > 0? " where " + filters: string.Empty) +
					(order.Length > 0? " order by " + order : string.Empty), 
					conn);


			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			// return value
			object id = null;

			
			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction; 


			// Execute command, if no OpportunityCompetitor was found, return -1
			id = cmd.ExecuteScalar();
			if (id == null) 
			{
				return -1;
			}
			else 
			{
				return (int) id;
			}
		}


		/// <summary>
		/// Returns a datatable of _rtblOpportunityCompetitor matching the specified joins and filters
		/// </summary>
		/// <param name="joins">The JOIN clauses relevant for this ID retrieval</param>
		/// <param name="filters">The WHERE clauses relevant for this ID retrieval</param>
		/// <returns>A Data Table of found OpportunityCompetitor records</returns>
		[DebuggerStepThrough]
        public static DataTable List(string joins, string filters) 
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a datatable of _rtblOpportunityCompetitor matching the specified joins and filters
		/// </summary>
		/// <param name="joins">The JOIN clauses relevant for this ID retrieval</param>
		/// <param name="filters">The WHERE clauses relevant for this ID retrieval</param>
		/// <param name="order">The ORDER BY clauses relevant for this ID retrieval - NOTE: if ORDER BY causes the primary ID to be NON DETERMINISTIC then it will cause an error</param>
		/// <returns>A Data Table of found OpportunityCompetitor records</returns>
		[DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order) 
		{
		   Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Listing _rtblOpportunityCompetitor");


			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;

			
			SqlCommand cmd = 
                new SqlCommand(
					"select * from [_rtblOpportunityCompetitor] core " + joins + 
					(filters.Length > 0? " where " + filters: string.Empty) +
					(order.Length > 0? " order by " + order : string.Empty), 
					conn);

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;



			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();

			adapter.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction; 

			// Fill the data table
		    adapter.Fill(table);

		    return table;
		}
				
        /// <summary>
        /// Inserts record into _rtblOpportunityCompetitor
        /// </summary>
		[DebuggerStepThrough]
		public void Insert() 
		{
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Inserting into _rtblOpportunityCompetitor");

			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;

			
			// Sql Statement
			SqlCommand cmd = 
				new SqlCommand(
					@"",
					conn);


			// Query construction utilities
			StringBuilder sb = new StringBuilder();
			
			sb.Append("insert into [_rtblOpportunityCompetitor] (\n");
			bool firstField = true;
			foreach(string fieldname in writableFields.FieldNames) 
			{
				if (firstField) 
					sb.Append("\t ");
				else 
					sb.Append("\t,");

				sb.Append(fieldname + "\n");
				firstField = false;
			}
			sb.Append(")\nvalues (\n");
			firstField = true;
			foreach(string fieldname in writableFields.FieldNames) 
			{
				if (firstField) 
					sb.Append("\t @");
				else 
					sb.Append("\t,@");

				sb.Append(fieldname + "\n");
				firstField = false;
            }

            sb.Append(")\nselect scope_identity() ");

			cmd.CommandText = sb.ToString();

			
			// Parameters
			foreach(string fieldname in writableFields.FieldNames) 
			{
				if (fields[fieldname] is DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);
			}


			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record (_rtblOpportunityCompetitor) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = DatabaseContext.DBTransaction; 

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set the ID retrieved by the Command execution
			rawFields[IDOPPORTUNITYCOMPETITOR] = Convert.ToInt32(cmd.ExecuteScalar());

		}


        /// <summary>
        /// Updates the database record _rtblOpportunityCompetitor represented by this object.
        /// </summary>
        [DebuggerStepThrough]
        public void Update() 
        {
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Updating _rtblOpportunityCompetitor");

			
			// No need to update if there are not modified fields...
			if (modifiedFields.Count == 0) return; 

			
			// Connection must be assigned...
			SqlConnection conn = DatabaseContext.DBConnection;

			
			// Sql Command 
			SqlCommand cmd = 
				new SqlCommand(
					"",
					conn);


			// Query construction utilities
			StringBuilder sb = new StringBuilder();
			
			
			sb.Append("update [_rtblOpportunityCompetitor] set\n");
			bool firstField = true;
			foreach(string fieldname in modifiedFields.FieldNames) 
			{
				if (firstField) 
					sb.Append("\t ");
				else 
					sb.Append("\t,");

				sb.Append(fieldname + " = @" + fieldname + "\n");
				firstField = false;
			}
			
			
			sb.Append("where ");
			sb.Append("idOpportunityCompetitor = @idOpportunityCompetitor\n");
			
			
			cmd.CommandText = sb.ToString();

			
			// Parameters
			foreach(string fieldname in modifiedFields.FieldNames) 
			{
				if (fields[fieldname] is DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldname,  fields[fieldname] );
			}
			
			// Parameters for the Where clause
			cmd.Parameters.AddWithValue("@idOpportunityCompetitor", fields[IDOPPORTUNITYCOMPETITOR]);
			
							
			// If in the middle of a transaction, pass this transaction value to the transaction
			// the previous transaction value, if any is overwritten
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = 
					DatabaseContext.DBTransaction; 

			
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0) // Should throw an exception if no records are affected.
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes the database record _rtblOpportunityCompetitor represented by this object.
        /// </summary>
        [DebuggerStepThrough]
        public void Delete() 
        {
            Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Deleting from _rtblOpportunityCompetitor");

			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;

			
			// Sql Statement
			SqlCommand cmd = 
				new SqlCommand(
					"",
					conn);


			// Query construction utilities
			StringBuilder sb = new StringBuilder();
			
			sb.Append("delete from [_rtblOpportunityCompetitor] where ");
			
			bool firstField = true;
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sb.Append("\n\t and ");

				sb.Append(fieldname + " = @" + fieldname + "\n");
				firstField = false;
			}
	
			cmd.CommandText = sb.ToString();

			
			// Parameters
			foreach (string fieldname in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldname,  fields[fieldname] );
			}
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

			// If in the middle of a transaction, pass this transaction value to the transaction
			// the previous transaction value, if any is overwritten
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = 
					DatabaseContext.DBTransaction; 

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;




            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0) // Should throw an exception if no records are affected.
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

		/// <summary>
		/// Deletes the database record _rtblOpportunityCompetitor represented by the given primary key.
		/// </summary>
		/// <param name="idOpportunityCompetitor">The PK of the record to delete</param>
		[DebuggerStepThrough]
		public static void Delete(int idOpportunityCompetitor) 
		{
		    Trace.WriteLineIf(
                Defaults.TraceSwitch.TraceVerbose,
                "Deleting from _rtblOpportunityCompetitor");

			// Connection must be assigned...
			SqlConnection conn= 
				RecordWrapperBase.dbConn;

			
			// Sql Statement
			SqlCommand cmd = 
				new SqlCommand(
					"",
					conn);

			cmd.CommandText = "delete from [_rtblOpportunityCompetitor] \r\n\t\t\t\twhere idOpportunityCompetitor = @idOpportunityCompetitor ";
	
			cmd.Parameters.AddWithValue("@idOpportunityCompetitor",  idOpportunityCompetitor);
			
			
			if (conn == null) 
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed) 
				conn.Open(); 

			// If in the middle of a transaction, pass this transaction value to the transaction
			// the previous transaction value, if any is overwritten
			if (DatabaseContext.DBTransaction != null) 
				cmd.Transaction = 
					DatabaseContext.DBTransaction; 

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;


            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0) // Should throw an exception if no records are affected.
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        public int idOpportunityCompetitor
        {
            get
            {
                return (int)readOnlyFields[IDOPPORTUNITYCOMPETITOR];
            }
            set
            {
                this.readOnlyFields[IDOPPORTUNITYCOMPETITOR] = value;
            }
        }

        public int iOpportunityID
        {
            get
            {
                return (int)fields[IOPPORTUNITYID];
            }
            set
            {
                this.fields[IOPPORTUNITYID] = value;
            }
        }

        /// <summary>
        /// Link to the competitor used by the customer on this opportunity.
        /// Can link to a supplier of this opportunity's customer.
        /// </summary>
        public int iCompetitorID
        {
            get
            {
                return (int)fields[ICOMPETITORID];
            }
            set
            {
                this.fields[ICOMPETITORID] = value;
            }
        }

        public int iCompetitorProductID
        {
            get
            {
                return (int)fields[ICOMPETITORPRODUCTID];
            }
            set
            {
                this.fields[ICOMPETITORPRODUCTID] = value;
            }
        }

        /// <summary>
        /// Price paid by the customer per unit for this item (optional)
        /// </summary>
        public double fPrice
        {
            get
            {
                return (double)fields[FPRICE];
            }
            set
            {
                this.fields[FPRICE] = value;
            }
        }

        /// <summary>
        /// True if this competitor won the deal.
        /// </summary>
        public bool bWonDeal
        {
            get
            {
                return (bool)fields[BWONDEAL];
            }
            set
            {
                this.fields[BWONDEAL] = value;
            }
        }


        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public int _rtblOpportunityCompetitor_iBranchID
        {
            get
            {
                return (int)fields[_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID];
            }
            set
            {
                this.fields[_RTBLOPPORTUNITYCOMPETITOR_IBRANCHID] = value;
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public DateTime _rtblOpportunityCompetitor_dCreatedDate
        {
            get
            {
                if (fields[_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE] == 
                    DBNull.Value) 
                    return Defaults.NullDate;
                else 
                    return (DateTime)fields[_RTBLOPPORTUNITYCOMPETITOR_DCREATEDDATE];
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public DateTime _rtblOpportunityCompetitor_dModifiedDate
        {
            get
            {
                if (fields[_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE] == 
                    DBNull.Value) 
                    return Defaults.NullDate;
                else 
                    return (DateTime)fields[_RTBLOPPORTUNITYCOMPETITOR_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public int _rtblOpportunityCompetitor_iCreatedBranchID
        {
            get
            {
                return (int)fields[_RTBLOPPORTUNITYCOMPETITOR_ICREATEDBRANCHID];
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public int _rtblOpportunityCompetitor_iModifiedBranchID
        {
            get
            {
                return (int)fields[_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDBRANCHID];
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public int _rtblOpportunityCompetitor_iCreatedAgentID
        {
            get
            {
                return (int)fields[_RTBLOPPORTUNITYCOMPETITOR_ICREATEDAGENTID];
            }
        }

        /// <summary>
        /// NOT PUBLISHED
        /// </summary>
        public int _rtblOpportunityCompetitor_iModifiedAgentID
        {
            get
            {
                return (int)fields[_RTBLOPPORTUNITYCOMPETITOR_IMODIFIEDAGENTID];
            }
        }



		/// <summary>
		/// Clone this record (create a deep copy of this record).
		/// </summary>
		/// <returns>A deep copy of this object.</returns>
		public override object Clone()
		{
			DBOpportunityCompetitor toReturn = MemberwiseClone() as DBOpportunityCompetitor;
			toReturn.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			toReturn.mapFieldManager();
			return toReturn;
		}

	}
}
