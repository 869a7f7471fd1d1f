using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SyreTra;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{    
    /// <summary>
    /// Automatically generated code for object Barcodes 
    /// (table: _etblBarcodes) 
    /// </summary>
    /// <history>
    /// This file was automatically generated and should not be edited manually.
    /// </history>
    internal class DBBarcodes : RecordWrapperBase, ICacheable
    {
        /// <summary> The name of the database table for DBBarcodes. </summary>
        public const string TABLENAME = "_etblBarcodes";  // database table name

        /// <summary> The name of the database column for idBarcode column. </summary>
        public const string IDBARCODE = "idBarcode";  // column name

        /// <summary> The name of the database column for Barcode column. </summary>
        public const string BARCODE = "Barcode";  // column name

        /// <summary> The name of the database column for StockID column. </summary>
        public const string STOCKID = "StockID";  // column name

        /// <summary> The name of the database column for WhseID column. </summary>
        public const string WHSEID = "WhseID";  // column name

        /// <summary> The name of the database column for UOMID column. </summary>
        public const string UOMID_ = "UOMID";  // column name

        /// <summary> The name of the database column for _etblBarcodes_iBranchID column. </summary>
        public const string _ETBLBARCODES_IBRANCHID = "_etblBarcodes_iBranchID";  // column name

        /// <summary> The name of the database column for _etblBarcodes_dCreatedDate column. </summary>
        public const string _ETBLBARCODES_DCREATEDDATE = "_etblBarcodes_dCreatedDate";  // column name

        /// <summary> The name of the database column for _etblBarcodes_dModifiedDate column. </summary>
        public const string _ETBLBARCODES_DMODIFIEDDATE = "_etblBarcodes_dModifiedDate";  // column name

        /// <summary> The name of the database column for _etblBarcodes_iCreatedBranchID column. </summary>
        public const string _ETBLBARCODES_ICREATEDBRANCHID = "_etblBarcodes_iCreatedBranchID";  // column name

        /// <summary> The name of the database column for _etblBarcodes_iModifiedBranchID column. </summary>
        public const string _ETBLBARCODES_IMODIFIEDBRANCHID = "_etblBarcodes_iModifiedBranchID";  // column name

        /// <summary> The name of the database column for _etblBarcodes_iCreatedAgentID column. </summary>
        public const string _ETBLBARCODES_ICREATEDAGENTID = "_etblBarcodes_iCreatedAgentID";  // column name

        /// <summary> The name of the database column for _etblBarcodes_iModifiedAgentID column. </summary>
        public const string _ETBLBARCODES_IMODIFIEDAGENTID = "_etblBarcodes_iModifiedAgentID";  // column name

        /// <summary>
        /// Instantiates a new 'DBBarcodes' wrapper instance.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        public DBBarcodes()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Barcodes");

            fieldManager.Declare(IDBARCODE, 0);
            fieldManager.Declare(BARCODE, string.Empty);
            fieldManager.Declare(STOCKID, 0);
            fieldManager.Declare(WHSEID, 0);
            fieldManager.Declare(UOMID_, 0);
            fieldManager.Declare(_ETBLBARCODES_IBRANCHID, 0);
            fieldManager.Declare(_ETBLBARCODES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLBARCODES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLBARCODES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLBARCODES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLBARCODES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLBARCODES_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(IDBARCODE, 0, true);

            tableName = TABLENAME;
            branchIDFieldName = _ETBLBARCODES_IBRANCHID;
        }

        /// <summary>
        /// Gets and populates a DBBarcodes instance from the database.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        public static DBBarcodes GetRecord(int idBarcode)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Barcodes from PK");

            if (idBarcode == 0)
                throw new EvolutionDatabaseException("Cannot instantiate Barcodes with idBarcode == 0");

            DBBarcodes instance = new DBBarcodes();
            instance.Get(idBarcode);

            return instance;
        }

        /// <summary>
        ///  Retrieves a DBBarcodes database record using the primary key as a filter.
        /// </summary>
        /// <returns>Populates this instance.</returns>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        public override void Get(int idBarcode)
        {
            string criteria = null;
            criteria = string.Format("\r\n\t\t\t\tidBarcode = {0} \r\n\t\t\t", idBarcode);

            Get(criteria);
        }

        /// <summary>
        /// Retrieves a DBBarcodes database record using criteria as a filter.
        /// </summary>
        /// <returns>Populates this instance.</returns>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        public override void Get(string criteria)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 * from [_etblBarcodes] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _etblBarcodes record without criteria");

            cmd.CommandText += criteria;

            if (conn == null) throw new EvolutionDatabaseException("Record (_etblBarcodes) cannot be retrieved: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

            if (!(reader.HasRows))
            {
                reader.Close();
                throw new EvolutionDatabaseException("Barcodes record with '{0}' was not found.", criteria.Trim());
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

        /// <summary>
        /// Gets the primary key of a record using criteria.
        /// </summary>
        /// <returns>The primary key of the first matching record, or -1 if none was found.</returns>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Gets the primary key of a record using criteria.
        /// </summary>
        /// <returns>The primary key of the first matching record, or -1 if none was found.</returns>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand(
                "select top 1 idBarcode from [_etblBarcodes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object result = null;
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            result = cmd.ExecuteScalar();

            if (result == null)
            {
                return -1;
            }
            else
            {
                return (int)result;
            }
        }

        /// <summary>
        /// Populate a DataTable with a filtered list of DBBarcodes.
        /// </summary>
        /// <possibleSideEffects>No side effects were detected in this method.</possibleSideEffects>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Populate a DataTable with a filtered list of DBBarcodes.
        /// </summary>
        /// <possibleSideEffects>No side effects were detected in this method.</possibleSideEffects>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("select * from [_etblBarcodes] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable tbl = new DataTable();
            adapter.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            adapter.Fill(tbl);

            return tbl;
        }

        /// <summary>
        /// Inserts a new Barcodes into the database.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public void Insert()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            System.Text.StringBuilder sql = new System.Text.StringBuilder();

            sql.Append("insert into [_etblBarcodes] (\n");
            bool flag = true;
            foreach (string field in writableFields.FieldNames)
            {
                if (flag)
                    sql.Append("\t ");
                else
                    sql.Append("\t,");
                sql.Append(field + "\n");
                flag = false;
            }
            sql.Append(")\nvalues (\n");
            flag = true;
            foreach (string field in writableFields.FieldNames)
            {
                if (flag)
                    sql.Append("\t @");
                else
                    sql.Append("\t,@");
                sql.Append(field + "\n");
                flag = false;
            }
            sql.Append(")\nselect scope_identity() ");

            cmd.CommandText = sql.ToString();

            foreach (string field in writableFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

            if (conn == null) throw new EvolutionDatabaseException("Record (_etblBarcodes) cannot be inserted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            rawFields[IDBARCODE] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Updates a DBBarcodes in the database.
        /// </summary>
        /// <possibleSideEffects>
        /// A side effect was detected in this method. 
        /// </possibleSideEffects>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public void Update()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBarcodes");

            if (modifiedFields.Count == 0)
                return;

            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", conn);

            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append("update [_etblBarcodes] set\n");

            bool flag = true;
            foreach (string field in modifiedFields.FieldNames)
            {
                if (flag)
                    sql.Append("\t ");
                else
                    sql.Append("\t,");
                sql.Append(field + " = @" + field + "\n");
                flag = false;
            }
            sql.Append("where ");

            sql.Append("idBarcode = @idBarcode\n");

            cmd.CommandText = sql.ToString();

            foreach (string field in modifiedFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
            cmd.Parameters.AddWithValue("@idBarcode", fields[IDBARCODE]);

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

        /// <summary>
        /// Deletes a DBBarcodes from the database.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public void Delete()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append("delete from [_etblBarcodes] where ");
            bool flag = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
                if (!flag)
                    sql.Append("\n\t and ");
                sql.Append(field + " = @" + field + "\n");
                flag = false;
            }
            cmd.CommandText = sql.ToString();

            foreach (string field in readOnlyFields.FieldNames)
            {
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

            if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

        /// <summary>
        /// Removes a Barcodes from the database.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        [DebuggerStepThrough]
        public static void Delete(int idBarcode)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBarcodes");

            SqlConnection conn = dbConn;
            SqlCommand cmd = new SqlCommand("", conn);
            cmd.CommandText = "delete from [_etblBarcodes] \r\n\t\t\t\twhere idBarcode = @idBarcode ";

            cmd.Parameters.AddWithValue("@idBarcode", idBarcode);

            if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction as SqlTransaction;
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
        }

        /// <summary>
        /// Gets or sets the idBarcode property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int idBarcode
        {
            get
            {
                return (int)readOnlyFields[IDBARCODE];
            }
            set
            {
                readOnlyFields[IDBARCODE] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Barcode property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public string Barcode
        {
            get
            {
                return (string)fields[BARCODE];
            }
            set
            {
                if (value == null) { fields[BARCODE] = string.Empty; return; };

                if (value.Length > 400) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Barcode' in table '_etblBarcodes' accepts a maximum character length of 400.");
                fields[BARCODE] = value;
            }
        }

        /// <summary>
        /// Gets or sets the StockID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int StockID
        {
            get
            {
                return (int)fields[STOCKID];
            }
            set
            {
                fields[STOCKID] = value;
            }
        }

        /// <summary>
        /// Gets or sets the WhseID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int WhseID
        {
            get
            {
                return (int)fields[WHSEID];
            }
            set
            {
                fields[WHSEID] = value;
            }
        }

        /// <summary>
        /// Gets or sets the UOMID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int UOMID
        {
            get
            {
                return (int)fields[UOMID_];
            }
            set
            {
                fields[UOMID_] = value;
            }
        }

        /// <summary>
        /// Gets or sets the _etblBarcodes_iBranchID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int _etblBarcodes_iBranchID
        {
            get
            {
                return (int)fields[_ETBLBARCODES_IBRANCHID];
            }
            set
            {
                fields[_ETBLBARCODES_IBRANCHID] = value;
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_dCreatedDate property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public DateTime _etblBarcodes_dCreatedDate
        {
            get
            {
                if (fields[_ETBLBARCODES_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_ETBLBARCODES_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_dModifiedDate property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public DateTime _etblBarcodes_dModifiedDate
        {
            get
            {
                if (fields[_ETBLBARCODES_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (DateTime)fields[_ETBLBARCODES_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_iCreatedBranchID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int _etblBarcodes_iCreatedBranchID
        {
            get
            {
                return (int)fields[_ETBLBARCODES_ICREATEDBRANCHID];
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_iModifiedBranchID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int _etblBarcodes_iModifiedBranchID
        {
            get
            {
                return (int)fields[_ETBLBARCODES_IMODIFIEDBRANCHID];
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_iCreatedAgentID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int _etblBarcodes_iCreatedAgentID
        {
            get
            {
                return (int)fields[_ETBLBARCODES_ICREATEDAGENTID];
            }
        }

        /// <summary>
        /// Gets the _etblBarcodes_iModifiedAgentID property.
        /// </summary>
        /// <history>
        /// This property was automatically generated and should not be edited manually.
        /// </history>
        public int _etblBarcodes_iModifiedAgentID
        {
            get
            {
                return (int)fields[_ETBLBARCODES_IMODIFIEDAGENTID];
            }
        }

        /// <summary>
        /// Returns a cloned instance of this record wrapper.
        /// </summary>
        /// <history>
        /// This method was automatically generated and should not be edited manually.
        /// </history>
        public override object Clone()
        {
            DBBarcodes clone = MemberwiseClone() as DBBarcodes;

            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            clone.mapFieldManager();

            return clone;
        }
    }
}
