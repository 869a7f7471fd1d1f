namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// Class used to manage a SyreTra 'PckTbl' record.
    /// </summary>
    internal class DBPckTbl : RecordWrapperBase, ICacheable
    {
        // Table name constant
        public const string TABLENAME = "PckTbl";

        // field name constants (mapped from the corresponding record)
        public const string IDPCKTBL = "idPckTbl";
        public const string CODE = "Code";
        public const string PACKSIZE = "PackSize";
        public const string DESCRIPTION = "Description";
        public const string PCKTBL_IBRANCHID = "PckTbl_iBranchID";
        public const string PCKTBL_DCREATEDDATE = "PckTbl_dCreatedDate";
        public const string PCKTBL_DMODIFIEDDATE = "PckTbl_dModifiedDate";
        public const string PCKTBL_ICREATEDBRANCHID = "PckTbl_iCreatedBranchID";
        public const string PCKTBL_IMODIFIEDBRANCHID = "PckTbl_iModifiedBranchID";
        public const string PCKTBL_ICREATEDAGENTID = "PckTbl_iCreatedAgentID";
        public const string PCKTBL_IMODIFIEDAGENTID = "PckTbl_iModifiedAgentID";

        /// <summary>
        /// Default Contructor.
        /// </summary>
        public DBPckTbl() : base()
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Creating PckTbl");

            // Define and initialise the fields.
            this.fieldManager.Declare(IDPCKTBL, 0);
            this.fieldManager.Declare(CODE, string.Empty);
            this.fieldManager.Declare(PACKSIZE, 0.00);
            this.fieldManager.Declare(DESCRIPTION, string.Empty);
            this.fieldManager.Declare(PCKTBL_IBRANCHID, 0);
            this.fieldManager.Declare(PCKTBL_DCREATEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(PCKTBL_DMODIFIEDDATE, Defaults.NullDate);
            this.fieldManager.Declare(PCKTBL_ICREATEDBRANCHID, 0);
            this.fieldManager.Declare(PCKTBL_IMODIFIEDBRANCHID, 0);
            this.fieldManager.Declare(PCKTBL_ICREATEDAGENTID, 0);
            this.fieldManager.Declare(PCKTBL_IMODIFIEDAGENTID, 0);

            // USER: manage any primary key fields.
            this.fieldManager.Declare(IDPCKTBL, 0, true);

            tableName = TABLENAME;
            branchIDFieldName = PCKTBL_IBRANCHID;
        }

        /// <summary>
        /// Used for retrieving a single record from a primary key id. 
        /// </summary>
        public static DBPckTbl GetRecord(int idPckTbl)
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Creating PckTbl from PK");

            // USER: enter primary key fields.
            if (idPckTbl == 0)
                throw new EvolutionDatabaseException("Cannot instantiate PckTbl with idPckTbl == 0");
            DBPckTbl ds = new DBPckTbl();
            ds.Get(idPckTbl);
            return ds;
        }

        /// <summary>
        /// Gets a 'PckTbl' record from the database. 
        /// </summary>
        /// <param name="idPckTbl">The 'idPckTbl' value of the record to return.</param>
        public override void Get(int idPckTbl)
        {
            string filter = null;

            // Get the entire primary key.
            filter = string.Format("\r\n\t\t\t\tidPckTbl = {0} \r\n\t\t\t", idPckTbl);

            Get(filter);
        }

        /// <summary>
        /// Gets a 'PckTbl' record from the database. 
        /// </summary>
        /// <param name="criteria">A standard SQL select criteria to use to select the record.
        /// <para><b>Note</b>: Query qualifiers like 'top 1', 'distinct'&#160;etc are not allowed in the criteria.</para></param>
        public override void Get(string criteria)
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Getting PckTbl");

            SqlConnection connection = dbConn;
            SqlCommand command = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve " + TABLENAME + " record without criteria");
            command.CommandText += criteria;

            if (connection == null)
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);

            if (!reader.HasRows)
            {
                reader.Close();
                throw new EvolutionDatabaseException("PckTbl record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                reader.Read();
                this.readFields(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Gets the ID of the 'idPckTbl' field of a record. 
        /// </summary>
        /// <param name="criteria">A string that provides the selection criteria (ie, it will be appended using ' where xxx to the SQL select statement.)</param>
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Gets the ID of the 'idPckTbl' field of a record.
        /// </summary>
        /// <param name="joins">An optional INNER JOIN style string. This string mustn't include a trailing space character.</param>
        /// <param name="filters">A string of the filters that select the record/s required (ie the contents of an SQL statement's WHERE clause).</param>
        /// <param name="order">An optional comma-seperated list of fields and ordering terms that is used to sort/order the returned records.</param>
        /// <returns>The 'idPckTbl' value of the specified record/s, or -1 if none was found.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Getting ID from PckTbl");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand("select top 1 idPckTbl from [" + TABLENAME + "] core " + joins
                  + (filters.Length > 0 ? " where " + filters : string.Empty)
                  + (order.Length > 0 ? " order by " + order : string.Empty),
                  connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (connection == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object recID = null;
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            recID = command.ExecuteScalar();

            if (recID == null)
            {
                return -1;
            }
            return (int)recID;
        }

        /// <summary>
        /// Lists matching records in a table of contents.
        /// </summary>
        /// <param name="joins">An optional INNER JOIN style string. This string mustn't include a trailing space character.</param>
        /// <param name="filters">A string of the filters that select the record/s required (ie the contents of an SQL statement's WHERE clause).</param>
        /// <returns>The matching records.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Lists matching records in a table of contents.
        /// </summary>
        /// <param name="joins">An optional INNER JOIN style string. This string mustn't include a trailing space character.</param>
        /// <param name="filters">A string of the filters that select the record/s required (ie the contents of an SQL statement's WHERE clause).</param>
        /// <param name="order">An optional comma separated list of fields and ordering terms that is used to sort/order the returned records.</param>
        /// <returns>The matching records.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Listing PckTbl");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand("select * from [" + TABLENAME + "] core " + joins
                + (filters.Length > 0 ? " where " + filters : string.Empty)
                + (order.Length > 0 ? " order by " + order : string.Empty), 
                connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable table = new DataTable();
            adapter.SelectCommand = command;

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            adapter.Fill(table);

            return table;
        }

        /// <summary>
        /// Writes the 'PckTbl' record into the database. 
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Insert()
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Inserting into PckTbl");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, connection);
            StringBuilder text = new StringBuilder();

            text.Append("insert into [" + TABLENAME + "] (\n");

            bool first = true;
            foreach (string fld in this.writableFields.FieldNames)
            {
                if (first) text.Append("\t ");
                else text.Append("\t,");
                text.Append(fld + "\n");
                first = false;
            }

            text.Append(")\nvalues (\n");

            first = true;
            foreach (string fld in this.writableFields.FieldNames)
            {
                if (first) text.Append("\t @");
                else text.Append("\t,@");
                text.Append(fld + "\n");
                first = false;
            }
            text.Append(")\nselect scope_identity() ");

            command.CommandText = text.ToString();
            foreach (string fld in this.writableFields.FieldNames)
            {
                if (this.fields[fld] is DateTime && ((DateTime)this.fields[fld]) == Defaults.NullDate)
                    command.Parameters.AddWithValue("@" + fld, System.DBNull.Value);
                else
                    command.Parameters.AddWithValue("@" + fld, this.fields[fld]);
            }

            if (connection == null)
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            this.rawFields[IDPCKTBL] = Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Updates the fields of this record in a database. 
        /// </summary>
        /// <remarks>This method derives a list of changed fields, and uses this list to perfom a selective update of fields.</remarks>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Update()
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Updating PckTbl");

            if (this.modifiedFields.Count == 0) return;
            // shortcut - no changes, no update.

            SqlConnection connection = DatabaseContext.DBConnection;
            SqlCommand command = new SqlCommand(string.Empty, connection);

            StringBuilder text = new StringBuilder();

            text.Append("update [" + TABLENAME + "] set\n");

            bool first = true;
            foreach (string fld in this.modifiedFields.FieldNames)
            {
                if (first) text.Append("\t ");
                else text.Append("\t,");
                text.Append(fld + " = @" + fld + "\n");
                first = false;
            }

            text.Append("where ");
            text.Append("idPckTbl = @idPckTbl\n");

            command.CommandText = text.ToString();
            foreach (string fld in this.modifiedFields.FieldNames)
            {
                if (this.fields[fld] is DateTime && ((DateTime)this.fields[fld]) == Defaults.NullDate)
                    command.Parameters.AddWithValue("@" + fld, System.DBNull.Value);
                else
                    command.Parameters.AddWithValue("@" + fld, this.fields[fld]);
            }
            // USER: add key fields
            command.Parameters.AddWithValue("@idPckTbl", this.fields[IDPCKTBL]);

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (connection == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(command);
            else if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes the cached version of this record from the database. 
        /// </summary>
        /// <remarks>The record is deleted based on its primary key.</remarks>
        [System.Diagnostics.DebuggerStepThrough()]
        public void Delete()
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Deleting from PckTbl");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, connection);

            StringBuilder text = new StringBuilder();

            text.Append("delete from [" + TABLENAME + "] where ");
            bool first = true;
            foreach (string fld in this.readOnlyFields.FieldNames)
            {
                if (!first) text.Append("\n\t and ");
                text.Append(fld + " = @" + fld + "\n");
                first = false;
            }

            command.CommandText = text.ToString();
            foreach (string fld in this.readOnlyFields.FieldNames)
                command.Parameters.AddWithValue("@" + fld, this.fields[fld]);

            if (connection == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(command);
            else if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes a record with a specified Primary Key. 
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Delete(int idPckTbl)
        {
            if (Defaults.TraceSwitch.TraceVerbose)
                Trace.WriteLine("Deleting from PckTbl");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand command = new SqlCommand(string.Empty, connection);

            command.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idPckTbl = @idPckTbl ";
            command.Parameters.AddWithValue("@idPckTbl", idPckTbl);

            if (connection == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            // Attach to any transaction.
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;

            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(command);
            else if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        // Properties.
        public int idPckTbl
        {
            get
            {
                return (int)this.readOnlyFields[IDPCKTBL];
            }
            set
            {
                this.readOnlyFields[IDPCKTBL] = value;
            }
        }

        // No documentation exists for this field.
        public string Code
        {
            get
            {
                return (string)this.fields[CODE];
            }
            set
            {
                if (value == null)
                {
                    this.fields[CODE] = string.Empty;
                    return;
                }
                if (value.Length > 5)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'PckTbl' accepts a maximum character length of 5."); this.fields[CODE] = value;
            }
        }

        public double PackSize
        {
            get
            {
                return (double)this.fields[PACKSIZE];
            }
            set
            {
                this.fields[PACKSIZE] = value;
            }
        }

        // No documentation exists for this field.
        public string Description
        {
            get
            {
                return (string)this.fields[DESCRIPTION];
            }
            set
            {
                if (value == null)
                {
                    this.fields[DESCRIPTION] = string.Empty;
                    return;
                }
                if (value.Length > 30)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'PckTbl' accepts a maximum character length of 30."); this.fields[DESCRIPTION] = value;
            }
        }

        public int PckTbl_iBranchID
        {
            get
            {
                return (int)this.fields[PCKTBL_IBRANCHID];
            }
            set
            {
                this.fields[PCKTBL_IBRANCHID] = value;
            }
        }

        public System.DateTime PckTbl_dCreatedDate
        {
            get
            {
                // DateTime fields may contain a DBNull value
                if (this.fields[PCKTBL_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)this.fields[PCKTBL_DCREATEDDATE];
            }
        }

        public System.DateTime PckTbl_dModifiedDate
        {
            get
            {
                // DateTime fields may contain a DBNull value
                if (this.fields[PCKTBL_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)this.fields[PCKTBL_DMODIFIEDDATE];
            }
        }

        public int PckTbl_iCreatedBranchID
        {
            get
            {
                return (int)this.fields[PCKTBL_ICREATEDBRANCHID];
            }
        }

        public int PckTbl_iModifiedBranchID
        {
            get
            {
                return (int)this.fields[PCKTBL_IMODIFIEDBRANCHID];
            }
        }

        public int PckTbl_iCreatedAgentID
        {
            get
            {
                return (int)this.fields[PCKTBL_ICREATEDAGENTID];
            }
        }

        public int PckTbl_iModifiedAgentID
        {
            get
            {
                return (int)this.fields[PCKTBL_IMODIFIEDAGENTID];
            }
        }

        #region ICacheable Members

        /// <summary>
        /// An ICloneable implementation.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        public override object Clone()
        {
            DBPckTbl clone = this.MemberwiseClone() as DBPckTbl;

            // Collection members do not get cloned with a mWemberwiseClone. Also mapping of field mamager needs to happen in clone too.
            clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            clone.mapFieldManager();

            return clone;
        }
        #endregion
    }
}
