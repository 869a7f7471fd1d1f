using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SyreTra;
using SyreTra.Common;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wrapper for database table <b>_etblAttributeValues</b>.
	/// </summary>
	/// <remarks>
	/// Class is marked <c>internal</c>.
	/// </remarks>
	internal class DBAttributeValues : RecordWrapperBase, ICacheable
	{
		/* Database table name */
		public const	string	TABLENAME									= "_etblAttributeValues";
		/* Database field names */
		public const	string	IDATTRIBUTEVALUE									= "idAttributeValue";
		public const	string	CATTRIBUTECODE										= "cAttributeCode";
		public const	string	CATTRIBUTEVALUE										= "cAttributeValue";
		public const	string  _ETBLATTRIBUTEVALUES_IBRANCHID				= "_etblAttributeValues_iBranchID";
		public const	string  _ETBLATTRIBUTEVALUES_DCREATEDDATE			= "_etblAttributeValues_dCreatedDate";
		public const	string  _ETBLATTRIBUTEVALUES_DMODIFIEDDATE			= "_etblAttributeValues_dModifiedDate";
		public const	string  _ETBLATTRIBUTEVALUES_ICREATEDBRANCHID			= "_etblAttributeValues_iCreatedBranchID";
		public const	string  _ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID		= "_etblAttributeValues_iModifiedBranchID";
		public const	string  _ETBLATTRIBUTEVALUES_ICREATEDAGENTID			= "_etblAttributeValues_iCreatedAgentID";
		public const	string  _ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID		= "_etblAttributeValues_iModifiedAgentID";

		#region Constructors

		/// <summary>
		/// Creates a new instance of class <c>DBAttributeValues</c>.
		/// </summary>
		public DBAttributeValues()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValues");

			/* Expand field manager to accomodate schema */
			fieldManager.Declare(IDATTRIBUTEVALUE, 0);
			fieldManager.Declare(CATTRIBUTECODE, string.Empty);
			fieldManager.Declare(CATTRIBUTEVALUE, string.Empty);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID, 0);

			/* Set field storage arrays and manage read-only fields */
			fieldManager.Declare(IDATTRIBUTEVALUE, 0, true);

			/* Set table name */
			tableName = TABLENAME;
			branchIDFieldName = _ETBLATTRIBUTEVALUES_IBRANCHID;
		}

        #endregion

        #region Static methods

        //// Gets a typed object backed by the table. 
        //// This method creates and returns a filled DBAttributeValues object.
        public static DBAttributeValues GetRecord(int idAttributeValue)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeValues from PK");
            if (idAttributeValue == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate AttributeValues with idAttributeValue == 0");
            }
            DBAttributeValues theDBAttributeValues = new DBAttributeValues();
            theDBAttributeValues.Get(idAttributeValue);
            return theDBAttributeValues;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Gets details for the database record indicated by the supplied primary key.
        /// </summary>
        /// <param name="idAttributeValue">The value of the primary key with which to retrieve the record.</param>
        public override void Get(int idAttributeValue)
        {
            string criteria = null;
            criteria =
                string.Format("\r\n\t\t\t\tidAttributeValue = {0} \r\n\t\t\t", idAttributeValue);

            Get(criteria);
        }

        //// Retrieves a record from a table, based on select criteria
        //// This method does not lock the row, so it is not recommended for
        //// records that will be subsequently updated. It is best used for
        //// displaying lists, etc.
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;
            SqlCommand cmdSelect = new SqlCommand("select top 1 * from [_etblAttributeValues] where ", myConnection);
            cmdSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            /* Criteria are required */
            if (criteria == null || criteria == string.Empty)
            {
                throw (new EvolutionException("Cannot retrieve _etblAttributeValues record without criteria"));
            }

            /* Continue with select */
            cmdSelect.CommandText += criteria;

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record (_etblAttributeValues) cannot be retrieved: database connection has not been initialised.");
            }
            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
            {
                myConnection.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                cmdSelect.Transaction = DatabaseContext.DBTransaction;

            SqlDataReader sqlDataReader = cmdSelect.ExecuteReader(CommandBehavior.SingleRow);
            if (!(sqlDataReader.HasRows))
            {
                sqlDataReader.Close();
                throw new EvolutionDatabaseException("AttributeValues record with '{0}' was not found.", criteria.Trim());
            }
            try
            {
                sqlDataReader.Read();
                readFields(sqlDataReader);
            }
            finally
            {
                sqlDataReader.Close();
            }
        }


        //// Retrieves primary key from a table, based on select criteria
        //// This method does not lock the row, so it is not recommended for
        //// records that will be subsequently updated. It is best used for
        //// displaying lists, etc.
        [DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        [DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;
            SqlCommand cmd = new SqlCommand(

                "select top 1 idAttributeValue" +
                " from [_etblAttributeValues] core " +
                joins +
                ((filters.Length > 0) ? " where " + filters : string.Empty) +
                ((order.Length > 0) ? " order by " + order : string.Empty)
                , myConnection);

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            object retVal = null;

            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
                myConnection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            retVal = cmd.ExecuteScalar();

            if (retVal == null)
                return -1;

            return ((int)retVal);
        }


        [DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        //// Retrieves a series of records based on a criteria, in the form of a DataTable
        //// This method does not lock the row, so it is not recommended for
        //// records that will be subsequently updated. It is best used for
        //// displaying lists, etc.
        [DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;

            SqlCommand cmdSelect = new SqlCommand(

                "select * from [_etblAttributeValues] core " +
                    joins +
                    ((filters.Length > 0) ? " where " + filters : string.Empty) +
                    ((order.Length > 0) ? " order by " + order : string.Empty),


            myConnection);

            cmdSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter adapter = new SqlDataAdapter();
            System.Data.DataTable ret = new System.Data.DataTable();
            adapter.SelectCommand = cmdSelect;

            if (DatabaseContext.DBTransaction != null)
                cmdSelect.Transaction = DatabaseContext.DBTransaction;

            adapter.Fill(ret);

            return ret;
        }


        /// <summary>
        /// Saves a newly created database record.
        /// </summary>
        [DebuggerStepThrough()]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;
            SqlCommand cmdInsert = new SqlCommand("", myConnection);

            /* Compose SQL query */
            StringBuilder insertSQL = new StringBuilder();
            insertSQL.Append("insert into [_etblAttributeValues] (\n");

            //// Writable field list
            bool first = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first)
                    insertSQL.Append("\t ");
                else
                    insertSQL.Append("\t,");
                insertSQL.Append(fieldName + "\n");
                first = false;
            }

            insertSQL.Append(")\nvalues (\n");
            //// Parameters
            first = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (first)
                    insertSQL.Append("\t @");
                else
                    insertSQL.Append("\t,@");
                insertSQL.Append(fieldName + "\n");
                first = false;
            }
            insertSQL.Append(")\nselect scope_identity() ");

            /* Add the SQL and Connection to the Command */
            cmdInsert.CommandText = insertSQL.ToString();

            /* Create parameters */
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    cmdInsert.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    cmdInsert.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record (_etblAttributeValues) cannot be inserted: database connection has not been initialised.");
            }

            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
                myConnection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmdInsert.Transaction = DatabaseContext.DBTransaction;

            cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            rawFields[IDATTRIBUTEVALUE] = System.Convert.ToInt32(cmdInsert.ExecuteScalar());
        }


        /// <summary>
        /// Saves modifications to a database record.
        /// </summary>
        [DebuggerStepThrough()]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeValues");

            /* Do nothing if no fields have been modified */
            if (modifiedFields.Count == 0)
            {
                return;
            }

            System.Data.SqlClient.SqlConnection myConnection = DatabaseContext.DBConnection;
            SqlCommand cmdUpdate = new SqlCommand("", myConnection);

            /* Compose SQL statement */
            StringBuilder updateSQL = new StringBuilder();
            updateSQL.Append("update [_etblAttributeValues] set\n");

            //// Assign parameters to fields
            bool first = true;
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (first)
                    updateSQL.Append("\t ");
                else
                    updateSQL.Append("\t,");
                updateSQL.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }

            updateSQL.Append(@"where ");

            //// Identify record
            updateSQL.Append("idAttributeValue = @idAttributeValue" + "\n");

            /* Add the SQL and Connection to the Command */
            cmdUpdate.CommandText = updateSQL.ToString();

            /* Create parameters */
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    cmdUpdate.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    cmdUpdate.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }

            /* Parameters for where clause*/
            cmdUpdate.Parameters.AddWithValue("@idAttributeValue", fields[IDATTRIBUTEVALUE]);

            if (DatabaseContext.DBTransaction != null)
                cmdUpdate.Transaction = DatabaseContext.DBTransaction;

            cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
                myConnection.Open();

            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmdUpdate);
            }
            else
            {
                if (cmdUpdate.ExecuteNonQuery() == 0)
                {
                    throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
                }
            }
        }


        /// <summary>
        /// Deletes the current database record.
        /// </summary>
        [DebuggerStepThrough()]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;
            SqlCommand cmdDelete = new SqlCommand("", myConnection);

            /* Compose SQL statement */
            StringBuilder deleteSQL = new StringBuilder();
            deleteSQL.Append("delete from [_etblAttributeValues] where ");

            bool first = true;
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!first)
                    deleteSQL.Append("\n\t and ");
                deleteSQL.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }

            /* Add the SQL and Connection to the Command */
            cmdDelete.CommandText = deleteSQL.ToString();

            /* Assign parameters to fields */
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                cmdDelete.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
                myConnection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmdDelete.Transaction = DatabaseContext.DBTransaction;

            cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmdDelete);
            }
            else
            {
                if (cmdDelete.ExecuteNonQuery() == 0)
                {
                    throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
                }
            }
        }
        
        /// <summary>
        /// Deletes a row from the database.
        /// </summary>
        [DebuggerStepThrough()]
        public static void Delete(int idAttributeValue)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeValues");
            System.Data.SqlClient.SqlConnection myConnection = dbConn;
            SqlCommand cmdDelete = new SqlCommand("", myConnection);
            cmdDelete.CommandText = "delete from [_etblAttributeValues] " +
                "\r\n\t\t\t\twhere idAttributeValue = @idAttributeValue ";

            cmdDelete.Parameters.AddWithValue("@idAttributeValue", idAttributeValue);

            /* Open connection */
            if (myConnection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            /* Conditional open of connection for thread safety */
            if (myConnection.State == ConnectionState.Closed)
                myConnection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmdDelete.Transaction = DatabaseContext.DBTransaction;

            cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(cmdDelete);
            }
            else
            {
                if (cmdDelete.ExecuteNonQuery() == 0)
                {
                    throw (new EvolutionDatabaseException("No records affected! The original record has probably been removed."));
                }
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the <c>idAttributeValue</c> value of the current record.
        /// </summary>
        /// <remarks>
		/// This database field is read-only.
        /// </remarks>
        public int idAttributeValue
        {
            get { return (int)readOnlyFields[IDATTRIBUTEVALUE]; }
            set { readOnlyFields[IDATTRIBUTEVALUE] = value; }
        }
        /// <summary>
        /// Gets or sets the <c>cAttributeCode</c> value of the current record.
        /// </summary>
        public  string cAttributeCode
        {
            get { return (string)fields[CATTRIBUTECODE]; }
            set
            {
                if (value == null)
                {
                    fields[CATTRIBUTECODE] = string.Empty;
                    return;
                }
                if (value.Length > 20)
                {
                    throw (new EvolutionDatabaseException("Property value could not be set. Database field '" + "cAttributeCode" + "' in table '" + "_etblAttributeValues" + "' accepts a maximum character length of " + 20 + "."));
                }
                fields[CATTRIBUTECODE] = value;
            }
        }
        /// <summary>
        /// Gets or sets the <c>cAttributeValue</c> value of the current record.
        /// </summary>
        public  string cAttributeValue
        {
            get { return (string)fields[CATTRIBUTEVALUE]; }
            set
            {
                if (value == null)
                {
                    fields[CATTRIBUTEVALUE] = string.Empty;
                    return;
                }
                if (value.Length > 500)
                {
                    throw (new EvolutionDatabaseException("Property value could not be set. Database field '" + "cAttributeValue" + "' in table '" + "_etblAttributeValues" + "' accepts a maximum character length of " + 500 + "."));
                }
                fields[CATTRIBUTEVALUE] = value;
            }
        }
        /// <summary>
        /// Gets or sets the <c>_etblAttributeValues_iBranchID</c> value of the current record.
        /// </summary>
        public int _etblAttributeValues_iBranchID
        {
            get { return (int)fields[_ETBLATTRIBUTEVALUES_IBRANCHID]; }
            set { fields[_ETBLATTRIBUTEVALUES_IBRANCHID] = value; }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_dCreatedDate</c> value of the current record.
        /// </summary>
        public DateTime _etblAttributeValues_dCreatedDate
        {
            get
            {
                if ((fields[_ETBLATTRIBUTEVALUES_DCREATEDDATE] == DBNull.Value))
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_ETBLATTRIBUTEVALUES_DCREATEDDATE];
            }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_dModifiedDate</c> value of the current record.
        /// </summary>
        public DateTime _etblAttributeValues_dModifiedDate
        {
            get
            {
                if ((fields[_ETBLATTRIBUTEVALUES_DMODIFIEDDATE] == DBNull.Value))
                {
                    return Defaults.NullDate;
                }
                return (DateTime)fields[_ETBLATTRIBUTEVALUES_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_iCreatedBranchID</c> value of the current record.
        /// </summary>
        public int _etblAttributeValues_iCreatedBranchID
        {
            get { return (int)fields[_ETBLATTRIBUTEVALUES_ICREATEDBRANCHID]; }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_iModifiedBranchID</c> value of the current record.
        /// </summary>
        public int _etblAttributeValues_iModifiedBranchID
        {
            get { return (int)fields[_ETBLATTRIBUTEVALUES_IMODIFIEDBRANCHID]; }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_iCreatedAgentID</c> value of the current record.
        /// </summary>
        public int _etblAttributeValues_iCreatedAgentID
        {
            get { return (int)fields[_ETBLATTRIBUTEVALUES_ICREATEDAGENTID]; }
        }
        /// <summary>
        /// Gets the <c>_etblAttributeValues_iModifiedAgentID</c> value of the current record.
        /// </summary>
        public int _etblAttributeValues_iModifiedAgentID
        {
            get { return (int)fields[_ETBLATTRIBUTEVALUES_IMODIFIEDAGENTID]; }
        }
        #endregion

        public override object Clone()
        {
            DBAttributeValues cloned = this.MemberwiseClone() as DBAttributeValues;
            cloned.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            cloned.mapFieldManager();
            return cloned;
        }
    }
}
