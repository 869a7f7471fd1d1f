/*
 * Maps one row of the _etblAccPrev table onto a record object whose column values live in field
 * collections inherited from RecordWrapperBase, and runs the SQL that reads, lists, inserts,
 * updates and deletes those rows. The constructor declares every column with a typed default.
 * GetRecord or Get then loads a row through a single-row query and readFields. Callers change
 * values through the typed properties, then call Insert, Update or Delete, which build
 * parameterised SQL from the inherited collections. Every command sets
 * DatabaseContext.DefaultCommandTimeout and enlists in DatabaseContext.DBTransaction when one is
 * set.
 */
namespace SyreTra.Internal.Database
{
    #region Namespaces

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;
    using SyreTra;

    #endregion

    /// <summary>
    /// Each instance stands for one row, and ICacheable is met by the Clone override at the end of
    /// the class.
    /// </summary>
    internal class DBAccPrev : RecordWrapperBase, ICacheable
    {
        #region Constants

        /// <summary>
        /// The column names double as keys into the inherited field collections and, prefixed with
        /// @, as SQL parameter names in Insert, Update and Delete.
        /// </summary>
        public const string TABLENAME = "_etblAccPrev";
        public const string IDACCPREV = "idAccPrev";
        public const string IACCPREVACCOUNTID = "iAccPrevAccountID";
        public const string IACCPREVPROJECTID = "iAccPrevProjectID";
        public const string IACCPREVPERIODID = "iAccPrevPeriodID";
        public const string IACCPREVTXBRANCHID = "iAccPrevTxBranchID";
        public const string FBFDEBIT = "fBFDebit";
        public const string FBFCREDIT = "fBFCredit";
        public const string FBFFOREIGNDEBIT = "fBFForeignDebit";
        public const string FBFFOREIGNCREDIT = "fBFForeignCredit";
        public const string IACCPREVACCOUNTTYPE = "iAccPrevAccountType";
        public const string IACCPREVCURRENCYID = "iAccPrevCurrencyID";
        public const string XATTRIBUTE = "xAttribute";
        /// <summary>
        /// The constructor also hands this column to the base class as branchIDFieldName.
        /// </summary>
        public const string _ETBLACCPREV_IBRANCHID = "_etblAccPrev_iBranchID";
        /// <summary>
        /// The created and modified dates and the audit ids below are exposed through getters only.
        /// </summary>
        public const string _ETBLACCPREV_DCREATEDDATE = "_etblAccPrev_dCreatedDate";
        public const string _ETBLACCPREV_DMODIFIEDDATE = "_etblAccPrev_dModifiedDate";
        public const string _ETBLACCPREV_ICREATEDBRANCHID = "_etblAccPrev_iCreatedBranchID";
        public const string _ETBLACCPREV_IMODIFIEDBRANCHID = "_etblAccPrev_iModifiedBranchID";
        public const string _ETBLACCPREV_ICREATEDAGENTID = "_etblAccPrev_iCreatedAgentID";
        public const string _ETBLACCPREV_IMODIFIEDAGENTID = "_etblAccPrev_iModifiedAgentID";

        #endregion

        #region Constructor

        /// <summary>
        /// Each default's type matters because the property getters unbox with casts: doubles are
        /// declared as 0D, since a boxed int 0 would fail the (double) cast with
        /// InvalidCastException.
        /// </summary>
        public DBAccPrev()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccPrev");
            fieldManager.Declare(IDACCPREV, 0);
            fieldManager.Declare(IACCPREVACCOUNTID, 0);
            fieldManager.Declare(IACCPREVPROJECTID, 0);
            fieldManager.Declare(IACCPREVPERIODID, 0);
            fieldManager.Declare(IACCPREVTXBRANCHID, 0);
            fieldManager.Declare(FBFDEBIT, 0D);
            fieldManager.Declare(FBFCREDIT, 0D);
            fieldManager.Declare(FBFFOREIGNDEBIT, 0D);
            fieldManager.Declare(FBFFOREIGNCREDIT, 0D);
            fieldManager.Declare(IACCPREVACCOUNTTYPE, 0);
            fieldManager.Declare(IACCPREVCURRENCYID, 0);
            fieldManager.Declare(XATTRIBUTE, null);
            fieldManager.Declare(_ETBLACCPREV_IBRANCHID, 0);
            // Defaults.NullDate marks an empty date in memory; Insert and Update send it as
            // DBNull, and the date getters return it for DBNull.
            fieldManager.Declare(_ETBLACCPREV_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLACCPREV_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLACCPREV_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLACCPREV_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLACCPREV_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLACCPREV_IMODIFIEDAGENTID, 0);
            // IDACCPREV is declared a second time with a third argument of true; the idAccPrev
            // property and Delete then work with it through readOnlyFields rather than fields.
            fieldManager.Declare(IDACCPREV, 0, true);
            tableName = TABLENAME;
            branchIDFieldName = _ETBLACCPREV_IBRANCHID;
        }

        #endregion

        /// <summary>
        /// Rejects 0 before touching the database, since 0 is the declared default for idAccPrev.
        /// Any other id without a row makes Get throw EvolutionDatabaseException, so a returned
        /// record has always been loaded from a row.
        /// </summary>
        public static DBAccPrev GetRecord(int idAccPrev)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AccPrev from PK");
            if (idAccPrev == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate AccPrev with idAccPrev == 0");
            }
            DBAccPrev record = new DBAccPrev();
            record.Get(idAccPrev);
            return record;
        }

        #region Wrappers for public interface of RecordWrapperBase

        /// <summary>
        /// Wraps the id in a criteria string and delegates to Get(string). For id 42 the text is
        /// idAccPrev = 42 surrounded by the literal's line breaks and tabs, which Get(string) trims
        /// only for its not-found message.
        /// </summary>
        public override void Get(int idAccPrev)
        {
            string criteria = null;
            criteria = string.Format(
                @"
				idAccPrev = {0} 
			", idAccPrev);
            Get(criteria);
        }

        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            // The where keyword is already part of the text, so criteria must be a bare condition
            // such as idAccPrev = 42. top 1 together with CommandBehavior.SingleRow keeps only the
            // first match when several rows satisfy it.
            SqlCommand command = new SqlCommand("select top 1 * from [_etblAccPrev] where ", connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Criteria
            if (string.IsNullOrEmpty(criteria) == true)
            {
                // A null or empty criteria throws here, before the connection is checked or
                // opened.
                throw new EvolutionException("Cannot retrieve _etblAccPrev record without criteria");
            }
            command.CommandText += criteria;
            // Open the connection and get the data
            if (connection == null)
            {
                throw new EvolutionDatabaseException(
                    "Record (_etblAccPrev) cannot be retrieved: database connection has not been initialised.");
            }
            // A closed connection is opened here and this method does not close it again, so later
            // commands on it find it open.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            // The ambient transaction must be attached when one is open, because SqlClient rejects
            // a command on a connection with a pending local transaction unless the command
            // carries that transaction.
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
            // With no row, the reader is closed before throwing so that the connection can run its
            // next command.
            if (!reader.HasRows)
            {
                reader.Close();
                throw new EvolutionDatabaseException(
                    "AccPrev record with '{0}' was not found.", criteria.Trim());
            }
            // The finally block closes the reader even when readFields throws, because a
            // connection holds only one open reader at a time unless multiple active result sets
            // are enabled.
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


        [DebuggerStepThrough()]
        public static int GetID(string criteria)
        {
            // Runs with no joins and no ordering, so criteria becomes the whole where clause.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// Builds select top 1 idAccPrev from [_etblAccPrev] core and appends joins as given,
        /// adding where and order by only when filters and order are non-empty. The core alias lets
        /// filters name columns as core.column. For example, empty joins, filters
        /// core.iAccPrevPeriodID = 3 and order core.idAccPrev desc return the highest id in that
        /// period. filters and order must not be null, because their Length is read.
        /// </summary>
        [DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            SqlCommand command = new SqlCommand("select top 1 idAccPrev from [_etblAccPrev] core " + joins +
                (filters.Length > 0 ? " where " + filters : string.Empty) +
                (order.Length > 0 ? " order by " + order : string.Empty),
                connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (connection == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }
            object count = null;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            // ExecuteScalar returns null when no row matches, which becomes -1 below; a matched id
            // is unboxed directly to int.
            count = command.ExecuteScalar();
            if (count == null)
            {
                return -1;
            }
            return (int)count;
        }
        /// <summary>
        /// Delegates with an empty order, so rows come back in whatever order the server returns
        /// them.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Uses the same aliased select as GetID but returns all columns in a DataTable. When joins
        /// are given, select * also brings in the joined tables' columns.
        /// </summary>
        [DebuggerStepThrough()]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            SqlCommand command = new SqlCommand("select * from [_etblAccPrev] core " + joins +
                (filters.Length > 0 ? " where " + filters : string.Empty) +
                (order.Length > 0 ? " order by " + order : string.Empty),
				connection);
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable table = new DataTable();
            adapter.SelectCommand = command;
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so this method does not open it first.
            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Inserts the record and stores the generated identity as idAccPrev. Unlike Update and
        /// Delete, it has no OutputSqlToStream branch, so it always executes.
        /// </summary>
        [DebuggerStepThrough()]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            SqlCommand command = new SqlCommand("", connection);
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into [_etblAccPrev] (\n");
            bool first = true;
            // The column list and the value list walk writableFields.FieldNames in the same order,
            // so each @key lines up with its column. With two fields A and B the text reads insert
            // into [_etblAccPrev] ( A ,B ) values ( @A ,@B ) followed by select scope_identity().
            foreach (string key in writableFields.FieldNames)
            {
                if (first) { sql.Append("\t "); }
                else { sql.Append("\t,"); }
                sql.Append(key + "\n");
                first = false;
            }
            sql.Append(")\nvalues (\n");
            first = true;
            foreach (string key in writableFields.FieldNames)
            {
                if (first) { sql.Append("\t @"); }
                else { sql.Append("\t,@"); }
                sql.Append(key + "\n");
                first = false;
            }
            // scope_identity() returns the identity generated by this insert in this scope, so
            // inserts made by triggers into other tables do not change it.
            sql.Append(")\nselect scope_identity() ");
            command.CommandText = sql.ToString();
            foreach (string key in writableFields.FieldNames)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so the column stores
                // NULL rather than that date.
                if ((fields[key] is DateTime) && ((DateTime)fields[key] == Defaults.NullDate))
                {
                    command.Parameters.AddWithValue("@" + key, System.DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + key, fields[key]);
                }
            }
            if (connection == null)
            {
                throw new EvolutionDatabaseException(
                    "Record (_etblAccPrev) cannot be inserted: database connection has not been initialised.");
            }
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a decimal, so Convert.ToInt32 is needed here, because
            // a plain (int) unbox would throw.
            rawFields[IDACCPREV] = Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Writes only the columns listed in modifiedFields, keyed on idAccPrev.
        /// </summary>
        [DebuggerStepThrough()]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAccPrev");
            // With nothing modified, no SQL is built or sent, so calling Update on an unchanged
            // record does nothing.
            if (modifiedFields.Count == 0)
            {
                return;
            }
            // This method takes its connection from DatabaseContext.DBConnection rather than
            // dbConn.
            SqlConnection connection = (SqlConnection)DatabaseContext.DBConnection;
            SqlCommand command = new SqlCommand("", connection);
            StringBuilder sql = new StringBuilder();
            sql.Append("update [_etblAccPrev] set\n");
            bool first = true;
            // For a single modified field fBFDebit, the text becomes update [_etblAccPrev] set
            // fBFDebit = @fBFDebit where idAccPrev = @idAccPrev.
            foreach (string key in modifiedFields.FieldNames)
            {
                if (first) { sql.Append("\t "); }
                else { sql.Append("\t,"); }
                sql.Append(key + " = @" + key + "\n");
                first = false;
            }
            sql.Append("where ");
            sql.Append("idAccPrev = @idAccPrev\n");
            command.CommandText = sql.ToString();
            foreach (string key in modifiedFields.FieldNames)
            {
                if ((fields[key] is DateTime) && ((DateTime)fields[key] == Defaults.NullDate))
                {
                    command.Parameters.AddWithValue("@" + key, System.DBNull.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@" + key, fields[key]);
                }
            }
            command.Parameters.AddWithValue("@idAccPrev", fields[IDACCPREV]);
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (connection == null)
            {
                throw new EvolutionDatabaseException(
                    "Record cannot be updated: database connection has not been initialised.");
            }
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            // When Defaults.OutputSqlToStream is set, the finished command is handed to
            // Defaults.AddCommandToStream and the method returns without executing it, which also
            // skips the affected-row check below.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
                return;
            }
            // Zero affected rows means no row has this idAccPrev, and that case throws rather than
            // passing silently.
            if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes the row that matches every field in readOnlyFields, with the conditions joined
        /// by and.
        /// </summary>
        [DebuggerStepThrough()]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            SqlCommand command = new SqlCommand("", connection);
            StringBuilder sql = new StringBuilder();
            sql.Append("delete from [_etblAccPrev] where ");
            bool first = true;
            // With only idAccPrev in readOnlyFields, the text is delete from [_etblAccPrev] where
            // idAccPrev = @idAccPrev.
            foreach (string key in readOnlyFields.FieldNames)
            {
                if (!first) { sql.Append("\n\t and "); }
                sql.Append(key + " = @" + key + "\n");
                first = false;
            }
            command.CommandText = sql.ToString();
            foreach (string key in readOnlyFields.FieldNames)
            {
                command.Parameters.AddWithValue("@" + key, fields[key]);
            }
            if (connection == null)
            {
                throw new EvolutionDatabaseException(
                    "Record cannot be deleted: database connection has not been initialised.");
            }
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // As in Update, stream output replaces execution and skips the row-count check.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
                return;
            }
            if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        /// <summary>
        /// Deletes by id without loading a record first. An id with no row throws from the
        /// row-count check unless stream output is on.
        /// </summary>
        [DebuggerStepThrough()]
        public static void Delete(int idAccPrev)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAccPrev");
            SqlConnection connection = (SqlConnection)dbConn;
            SqlCommand command = new SqlCommand("", connection);
            command.CommandText =
                @"delete from [_etblAccPrev] 
				where idAccPrev = @idAccPrev ";
            command.Parameters.AddWithValue("@idAccPrev", idAccPrev);
            if (connection == null)
            {
                throw new EvolutionDatabaseException(
                    "Record cannot be deleted: database connection has not been initialised.");
            }
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                command.Transaction = DatabaseContext.DBTransaction;
            }
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(command);
                return;
            }
            if (command.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        #endregion

        #region Public Properties & Indexers

        /// <summary>
        /// The key is read and written through readOnlyFields, the same collection Delete builds
        /// its where clause from.
        /// </summary>
        public int idAccPrev
        {
            get
            {
                return ((int)(readOnlyFields[IDACCPREV]));
            }
            set
            {
                readOnlyFields[IDACCPREV] = value;
            }
        }

        /// <summary>
        /// iAccPrevAccountID
        /// </summary>
        public int iAccPrevAccountID
        {
            // Each getter unboxes with a cast that matches the type declared in the constructor,
            // so a value of another type stored under this key would make the getter throw
            // InvalidCastException.
            get { return ((int)(fields[IACCPREVACCOUNTID])); }
            set { fields[IACCPREVACCOUNTID] = value; }
        }

        /// <summary>
        /// iAccPrevProjectID
        /// </summary>
        public int iAccPrevProjectID
        {
            get { return ((int)(fields[IACCPREVPROJECTID])); }
            set { fields[IACCPREVPROJECTID] = value; }
        }

        /// <summary>
        /// iAccPrevPeriodID
        /// </summary>
        public int iAccPrevPeriodID
        {
            get { return ((int)(fields[IACCPREVPERIODID])); }
            set { fields[IACCPREVPERIODID] = value; }
        }

        /// <summary>
        /// iAccPrevTxBranchID
        /// </summary>
        public int iAccPrevTxBranchID
        {
            get { return ((int)(fields[IACCPREVTXBRANCHID])); }
            set { fields[IACCPREVTXBRANCHID] = value; }
        }

        /// <summary>
        /// fBFDebit
        /// </summary>
        public double fBFDebit
        {
            get { return ((double)(fields[FBFDEBIT])); }
            set { fields[FBFDEBIT] = value; }
        }

        /// <summary>
        /// fBFCredit
        /// </summary>
        public double fBFCredit
        {
            get { return ((double)(fields[FBFCREDIT])); }
            set { fields[FBFCREDIT] = value; }
        }

        /// <summary>
        /// fBFForeignDebit
        /// </summary>
        public double fBFForeignDebit
        {
            get { return ((double)(fields[FBFFOREIGNDEBIT])); }
            set { fields[FBFFOREIGNDEBIT] = value; }
        }

        /// <summary>
        /// fBFForeignCredit
        /// </summary>
        public double fBFForeignCredit
        {
            get { return ((double)(fields[FBFFOREIGNCREDIT])); }
            set { fields[FBFFOREIGNCREDIT] = value; }
        }

        /// <summary>
        /// iAccPrevAccountType
        /// </summary>
        public int iAccPrevAccountType
        {
            get { return ((int)(fields[IACCPREVACCOUNTTYPE])); }
            set { fields[IACCPREVACCOUNTTYPE] = value; }
        }

        /// <summary>
        /// iAccPrevCurrencyID
        /// </summary>
        public int iAccPrevCurrencyID
        {
            get { return ((int)(fields[IACCPREVCURRENCYID])); }
            set { fields[IACCPREVCURRENCYID] = value; }
        }

        /// <summary>
        /// xAttribute
        /// </summary>
        public object xAttribute
        {
            // Returned without a cast, so the null default declared in the constructor never
            // throws here.
            get { return fields[XATTRIBUTE]; }
            set { fields[XATTRIBUTE] = value; }
        }

        /// <summary>
        /// This is the column passed to the base class as branchIDFieldName in the constructor.
        /// </summary>
        public int _etblAccPrev_iBranchID
        {
            get { return ((int)(fields[_ETBLACCPREV_IBRANCHID])); }
            set { fields[_ETBLACCPREV_IBRANCHID] = value; }
        }

        public DateTime _etblAccPrev_dCreatedDate
        {
            get
            {
                // A stored DBNull is returned as Defaults.NullDate, the same value Insert and
                // Update turn into DBNull, so callers compare against NullDate rather than DBNull.
                if (fields[_ETBLACCPREV_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return ((DateTime)(fields[_ETBLACCPREV_DCREATEDDATE]));
            }
        }

        public DateTime _etblAccPrev_dModifiedDate
        {
            get
            {
                if (fields[_ETBLACCPREV_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                return ((DateTime)(fields[_ETBLACCPREV_DMODIFIEDDATE]));
            }
        }

        /// <summary>
        /// The created and modified branch and agent ids have no setters, so this class exposes no
        /// way to assign them.
        /// </summary>
        public int _etblAccPrev_iCreatedBranchID
        {
            get { return ((int)(fields[_ETBLACCPREV_ICREATEDBRANCHID])); }
        }

        public int _etblAccPrev_iModifiedBranchID
        {
            get { return ((int)(fields[_ETBLACCPREV_IMODIFIEDBRANCHID])); }
        }

        public int _etblAccPrev_iCreatedAgentID
        {
            get { return ((int)(fields[_ETBLACCPREV_ICREATEDAGENTID])); }
        }

        public int _etblAccPrev_iModifiedAgentID
        {
            get { return ((int)(fields[_ETBLACCPREV_IMODIFIEDAGENTID])); }
        }
        #endregion

        #region Implementation of ICacheable

        /// <summary>
        /// MemberwiseClone copies references, so without the separate fieldManager clone the copy
        /// would share this record's field manager. mapFieldManager is then called on the clone,
        /// after its fieldManager has been replaced.
        /// </summary>
        public override object Clone()
        {
            DBAccPrev clone = base.MemberwiseClone() as DBAccPrev;
            clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
        }

        #endregion
    }
}
