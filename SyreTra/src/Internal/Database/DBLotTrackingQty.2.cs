/*
 * Maps one row of the _etblLotTrackingQty table onto an in-memory record whose values live in
 * field collections supplied by the base class. The constructor declares each column with a
 * default. Callers then load a row through GetRecord or Get, read and set values through the typed
 * properties, and write back with Insert, which stores the new identity in the key, or Update,
 * which sends only the modified fields. GetID and List run ad-hoc queries with the table aliased
 * as core and with caller-supplied join, filter and order text. Each command enlists in
 * DatabaseContext.DBTransaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
    internal class DBLotTrackingQty : RecordWrapperBase, ICacheable
    {
        #region Class Constants

        /// <summary>
        /// The bracketed table name used in every SQL statement below; Get, GetID, List, Insert and
        /// Update spell it out literally instead of reading this constant, so a rename must touch
        /// each of them.
        /// </summary>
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
        /// <summary>
        /// The created and modified dates are declared with Defaults.NullDate rather than a real
        /// date; Insert and Update turn that value into a database NULL, and the date getters turn
        /// a NULL back into it.
        /// </summary>
        public const string _ETBLLOTTRACKINGQTY_DCREATEDDATE = "_etblLotTrackingQty_dCreatedDate";
        public const string _ETBLLOTTRACKINGQTY_DMODIFIEDDATE = "_etblLotTrackingQty_dModifiedDate";
        public const string _ETBLLOTTRACKINGQTY_ICREATEDBRANCHID = "_etblLotTrackingQty_iCreatedBranchID";
        public const string _ETBLLOTTRACKINGQTY_IMODIFIEDBRANCHID = "_etblLotTrackingQty_iModifiedBranchID";
        public const string _ETBLLOTTRACKINGQTY_ICREATEDAGENTID = "_etblLotTrackingQty_iCreatedAgentID";
        public const string _ETBLLOTTRACKINGQTY_IMODIFIEDAGENTID = "_etblLotTrackingQty_iModifiedAgentID";
        public const string IBINLOCATIONID = "iBinLocationID";

        #endregion

        #region Construction

        public DBLotTrackingQty()
        {
            // Each column is declared with a default of the type its property casts to, int 0 or
            // double 0.0, so a fresh record can be read through any getter without an invalid
            // cast.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingQty");

            //-----------------------------------------
            // Declare all the fields for this record
            //-----------------------------------------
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
            // The key is declared a second time with a third argument of true; its property reads
            // and writes it through readOnlyFields, and Insert sets it through rawFields rather
            // than the fields collection the other properties use.
            fieldManager.Declare(IDLOTTRACKINGQTY, 0, true);

            //----------------------------
            // Set any meta-data fields
            //----------------------------
            tableName = TABLENAME;
            // Names the branch column for the base class, which uses branchIDFieldName rather than
            // this class.
            branchIDFieldName = _ETBLLOTTRACKINGQTY_IBRANCHID;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds a new record and loads it by primary key in one call, so the caller gets either a
        /// populated record or an exception, never an empty one.
        /// </summary>
        public static DBLotTrackingQty GetRecord(int idLotTrackingQty)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating LotTrackingQty from PK");

            // Zero is the key's declared default, so it is refused before any query is sent;
            // Get(int) itself has no such check.
            if (idLotTrackingQty == 0)
                throw new EvolutionDatabaseException("Cannot instantiate LotTrackingQty with idLotTrackingQty == 0");

            DBLotTrackingQty record = new DBLotTrackingQty();
            record.Get(idLotTrackingQty);
            return record;
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// Turns the key into a filter and delegates to Get(string); for example, 42 becomes the
        /// criteria text idLotTrackingQty = 42, padded with the line breaks of the verbatim string.
        /// </summary>
        public override void Get(int idLotTrackingQty)
        {
            string criteria = null;
            criteria = string.Format(@"
				idLotTrackingQty = {0} 
			", idLotTrackingQty);
            Get(criteria);
        }

        /// <summary>
        /// Loads the first row matching a raw SQL filter into this record's fields, replacing the
        /// values that were there.
        /// </summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblLotTrackingQty");

            SqlConnection conn = RecordWrapperBase.dbConn;
            // The command text ends in where, so the criteria appended below is required; without
            // it the statement would not parse, which is why empty criteria is rejected before the
            // query runs.
            SqlCommand cmd = new SqlCommand("select top 1 * from [_etblLotTrackingQty] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _etblLotTrackingQty record without criteria");

            cmd.CommandText += criteria;
            if (conn == null)
                throw new EvolutionDatabaseException("Record (_etblLotTrackingQty) cannot be retrieved: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            // SingleRow together with top 1 means that when several rows match, only the first one
            // the server returns is read.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
            // The reader is closed before throwing because the try/finally below only covers the
            // read path; a miss reports the trimmed criteria in its message.
            if (!reader.HasRows)
            {
                reader.Close();
                throw new EvolutionDatabaseException("LotTrackingQty record with '{0}' was not found.", criteria.Trim());
            }
            try
            {
                reader.Read();
                // readFields copies the current row's columns into the field collections; the
                // reader is closed in finally even if that copy throws.
                readFields(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Shorthand for a filter with no joins and no ordering.
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblLotTrackingQty");

            SqlConnection conn = RecordWrapperBase.dbConn;
            // Empty filters or order text drop the where or order by clause entirely; for example,
            // filters iWarehouseID = 3 with empty joins and order gives select top 1
            // idLotTrackingQty from [_etblLotTrackingQty] core  where iWarehouseID = 3. Filters
            // and joins may refer to the table as core.
            SqlCommand cmd = new SqlCommand("select top 1 idLotTrackingQty from [_etblLotTrackingQty] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            object result = null;
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            result = cmd.ExecuteScalar();
            // ExecuteScalar returns null when the query yields no rows, and that case is mapped to
            // -1.
            if (result == null)
                return -1;
            return (int)result;
        }

        /// <summary>
        /// Shorthand for List with no ordering.
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblLotTrackingQty");

            SqlConnection conn = RecordWrapperBase.dbConn;
            // Built the same way as GetID's query, with the same core alias and optional where and
            // order by clauses, but without top 1.
            SqlCommand cmd = new SqlCommand("select * from [_etblLotTrackingQty] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            adapter.SelectCommand = cmd;
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;
            // The method itself neither checks nor opens the connection; SqlDataAdapter.Fill opens
            // a closed connection for the call and closes it afterwards.
            adapter.Fill(dataTable);
            return dataTable;
        }

        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblLotTrackingQty");

            SqlConnection conn = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", conn);

            //----------------------------------------------------
            // Build Insert SQL statement with in-line parameters
            //----------------------------------------------------
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into [_etblLotTrackingQty] (\n");
            bool firstTime = true;
            // Columns and parameter names are written in two separate passes over
            // writableFields.FieldNames, so both lists come out in the same order; for fields a
            // and b the statement reads insert into [...] ( a ,b ) values ( @a ,@b ).
            foreach (string writableField in writableFields.FieldNames)
            {
                if (firstTime)
                    sb.Append("\t ");
                else
                    sb.Append("\t,");
                sb.Append(writableField + "\n");
                firstTime = false;
            }

            sb.Append(")\nvalues (\n");
            firstTime = true;
            foreach (string writableField in writableFields.FieldNames)
            {
                if (firstTime)
                    sb.Append("\t @");
                else
                    sb.Append("\t,@");
                sb.Append(writableField + "\n");
                firstTime = false;
            }

            // scope_identity() returns the identity produced by this insert in the current scope,
            // which lets a single ExecuteScalar both insert the row and fetch its new key.
            sb.Append(")\nselect scope_identity() ");
            cmd.CommandText = sb.ToString();

            //-----------------------------
            // Add parameters to statement
            //-----------------------------
            foreach (string writableField in writableFields.FieldNames)
            {
                // we set nulldates as dbnull values
                if (fields[writableField] is DateTime && (DateTime)fields[writableField] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + writableField, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + writableField, fields[writableField]);
            }

            //--------------------------
            // Execute insert statement
            //--------------------------
            if (conn == null)
                throw new EvolutionDatabaseException("Record (_etblLotTrackingQty) cannot be inserted: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // If there is a transaction, use that instead
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a numeric value rather than an int, hence
            // Convert.ToInt32 instead of a cast.
            rawFields[IDLOTTRACKINGQTY] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblLotTrackingQty");

            // only update if modified fields exist
            if (modifiedFields.Count == 0)
                return;

            // The connection comes from DatabaseContext.DBConnection, while the other methods here
            // use RecordWrapperBase.dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", conn);

            //----------------------------------------------------
            // Build Update SQL statement with in-line parameters
            //----------------------------------------------------
            StringBuilder sb = new StringBuilder();
            sb.Append("update [_etblLotTrackingQty] set\n");
            bool firstTime = true;
            foreach (string modifiedField in modifiedFields.FieldNames)
            {
                if (firstTime)
                    sb.Append("\t ");
                else
                    sb.Append("\t,");
                // Each modified field becomes one column = @column assignment; with fQtyOnHand and
                // fQtySold changed, the statement reads set fQtyOnHand = @fQtyOnHand ,fQtySold =
                // @fQtySold where idLotTrackingQty = @idLotTrackingQty.
                sb.Append(modifiedField + " = @" + modifiedField + "\n");
                firstTime = false;
            }

            sb.Append("where ");

            // With primary key
            sb.Append("idLotTrackingQty = @idLotTrackingQty\n");

            cmd.CommandText = sb.ToString();

            //-----------------------------
            // Add parameters to statement
            //-----------------------------
            foreach (string modifiedField in modifiedFields.FieldNames)
            {
                // The same NullDate-to-NULL rule as Insert, so a cleared date is written as NULL.
                if (fields[modifiedField] is DateTime && (DateTime)fields[modifiedField] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + modifiedField, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + modifiedField, fields[modifiedField]);
            }

            // Add primary key to parameter list
            // -> here it is just idLotTrackingQty
            cmd.Parameters.AddWithValue("@idLotTrackingQty", fields[IDLOTTRACKINGQTY]);

            // If there is a transaction, use that instead
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            //-----------------------
            // Execute update record
            //-----------------------
            if (conn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // When OutputSqlToStream is set, the command is handed to Defaults.AddCommandToStream
            // and not run here, so the affected-row check below is skipped.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else
                if (cmd.ExecuteNonQuery() == 0)
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
        }

        #endregion

        #region Field Properties

        /// <summary>
        /// The primary key, read and written through readOnlyFields; Insert sets it after the row
        /// is created.
        /// </summary>
        public int idLotTrackingQty
        {
            get { return (int)readOnlyFields[IDLOTTRACKINGQTY]; }
            set { readOnlyFields[IDLOTTRACKINGQTY] = value; }
        }
        public int iLotTrackingID
        {
            get { return (int)fields[ILOTTRACKINGID]; }
            set { fields[ILOTTRACKINGID] = value; }
        }
        public int iWarehouseID
        {
            get { return (int)fields[IWAREHOUSEID]; }
            set { fields[IWAREHOUSEID] = value; }
        }
        public double fQtyOnHand
        {
            get { return (double)fields[FQTYONHAND]; }
            set { fields[FQTYONHAND] = value; }
        }
        public double fQtyPurchased
        {
            get { return (double)fields[FQTYPURCHASED]; }
            set { fields[FQTYPURCHASED] = value; }
        }
        public double fQtySold
        {
            get { return (double)fields[FQTYSOLD]; }
            set { fields[FQTYSOLD] = value; }
        }
        public double fQtyAdjustOut
        {
            get { return (double)fields[FQTYADJUSTOUT]; }
            set { fields[FQTYADJUSTOUT] = value; }
        }
        public double fQtyAdjustIn
        {
            get { return (double)fields[FQTYADJUSTIN]; }
            set { fields[FQTYADJUSTIN] = value; }
        }
        public double fQtyToSupplier
        {
            get { return (double)fields[FQTYTOSUPPLIER]; }
            set { fields[FQTYTOSUPPLIER] = value; }
        }
        public double fQtyFromClient
        {
            get { return (double)fields[FQTYFROMCLIENT]; }
            set { fields[FQTYFROMCLIENT] = value; }
        }
        public double fQtyFromWarehouse
        {
            get { return (double)fields[FQTYFROMWAREHOUSE]; }
            set { fields[FQTYFROMWAREHOUSE] = value; }
        }
        public double fQtyToWarehouse
        {
            get { return (double)fields[FQTYTOWAREHOUSE]; }
            set { fields[FQTYTOWAREHOUSE] = value; }
        }
        public double fQtyReserved
        {
            get { return (double)fields[FQTYRESERVED]; }
            set { fields[FQTYRESERVED] = value; }
        }
        public double fQtyJCWIP
        {
            get { return (double)fields[FQTYJCWIP]; }
            set { fields[FQTYJCWIP] = value; }
        }
        public double fQtyMFWIP
        {
            get { return (double)fields[FQTYMFWIP]; }
            set { fields[FQTYMFWIP] = value; }
        }
        public int _etblLotTrackingQty_iBranchID
        {
            get { return (int)fields[_ETBLLOTTRACKINGQTY_IBRANCHID]; }
            set { fields[_ETBLLOTTRACKINGQTY_IBRANCHID] = value; }
        }
        public DateTime _etblLotTrackingQty_dCreatedDate
        {
            // Columns loaded as DBNull are returned as Defaults.NullDate, so callers compare with
            // that value instead of handling DBNull.
            get { if (fields[_ETBLLOTTRACKINGQTY_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTTRACKINGQTY_DCREATEDDATE]; }
        }
        public DateTime _etblLotTrackingQty_dModifiedDate
        {
            get { if (fields[_ETBLLOTTRACKINGQTY_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_ETBLLOTTRACKINGQTY_DMODIFIEDDATE]; }
        }
        /// <summary>
        /// The created and modified branch and agent columns have getters only, so code outside the
        /// base class cannot change them.
        /// </summary>
        public int _etblLotTrackingQty_iCreatedBranchID
        {
            get { return (int)fields[_ETBLLOTTRACKINGQTY_ICREATEDBRANCHID]; }
        }
        public int _etblLotTrackingQty_iModifiedBranchID
        {
            get { return (int)fields[_ETBLLOTTRACKINGQTY_IMODIFIEDBRANCHID]; }
        }
        public int _etblLotTrackingQty_iCreatedAgentID
        {
            get { return (int)fields[_ETBLLOTTRACKINGQTY_ICREATEDAGENTID]; }
        }
        public int _etblLotTrackingQty_iModifiedAgentID
        {
            get { return (int)fields[_ETBLLOTTRACKINGQTY_IMODIFIEDAGENTID]; }
        }
        public int iBinLocationID
        {
            get { return (int)fields[IBINLOCATIONID]; }
            set { fields[IBINLOCATIONID] = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns>Returns a clone of this object</returns>
        public override object Clone()
        {
            // MemberwiseClone copies only references, so the clone would otherwise share the
            // original's field collections, and a change made through one record would show in the
            // other.
            DBLotTrackingQty clone = MemberwiseClone() as DBLotTrackingQty;

            // The above creates a shallow copy, so we need to clone the underlying objects
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();

            // Point all the object references back to the fieldmanager collections
            clone.mapFieldManager();

            // After mapFieldManager the clone's fields are independent, so it can be changed
            // without touching the original.
            return clone;
        }

        #endregion
    }
}
