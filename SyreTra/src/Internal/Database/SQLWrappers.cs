/*
 * Two record wrappers map SQL Server tables onto objects: each stores a row's columns in inherited
 * field collections, loads a row through GetRecord/Get, and saves it with Insert, Update and
 * Delete. Those three build parameterized SQL by walking the writable, modified or read-only field
 * name lists. Static GetID and List run queries assembled from caller-supplied join, filter and
 * order fragments. Most methods open a closed connection on demand and enlist in the
 * DatabaseContext transaction when one is set: DBStatistics uses the common connection and
 * transaction, DBInvImages the other pair. Update and both Delete forms either execute and throw
 * when no row was affected, or, when Defaults.OutputSqlToStream is set, hand the command to
 * Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using System.Data;

namespace SyreTra.Internal.Database
{
    #region DBStatistics

    // POCO for _etblStatistics
    internal class DBStatistics : RecordWrapperBase, ICacheable
    {
		#region Instance Constructor

		/// <summary>
		/// Spliced into every statement as "[" + TABLENAME + "]" and into the error messages, so
		/// the table name is fixed in one place.
		/// </summary>
		public const string TABLENAME = "_etblStatistics";

		/// <summary>
		/// Column names used as keys when fields are declared. The properties and SQL builders
		/// below repeat the same literals, so renaming a column means changing both.
		/// </summary>
		public const string IDSTATS = "idStats";
		public const string DDATETIMESTAMP = "dDateTimeStamp";
		public const string XCONTAINER = "xContainer";

		#endregion

        #region Constructor

        /// <summary>
        /// Declares every column with its default before any load: an Int64 zero key,
        /// Defaults.NullDate for the timestamp and null for the container. It then records the
        /// table name.
        /// </summary>
        public DBStatistics()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Statistics");

            fieldManager.Declare(IDSTATS, (object)(Int64)0);
            fieldManager.Declare(DDATETIMESTAMP, Defaults.NullDate);
            fieldManager.Declare(XCONTAINER, null);

            // idStats is declared a second time with a third argument of true. The idStats
            // property and the instance Delete reach this field through readOnlyFields rather than
            // fields.
            fieldManager.Declare(IDSTATS, (object)(Int64)0, true);

            tableName = TABLENAME;
        }

		#endregion

		#region Static Constructor

		/// <summary>
		/// An id of 0 is refused before any query runs. A nonzero id that matches no row fails
		/// later, inside Get, with a not-found exception.
		/// </summary>
		public static DBStatistics GetRecord(Int64 idStats)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Statistics from PK");

			if (idStats == 0) throw new EvolutionDatabaseException("Cannot instantiate Statistics with idStats == 0");

            DBStatistics o = new DBStatistics();
            o.Get(idStats);
			return o;
		}

		#endregion

		#region Get Values

		/// <summary>
		/// Turns the key into criteria text, for example 42 gives "idStats = 42" padded with
		/// newlines and tabs. Get(string) appends that text after "where".
		/// </summary>
		public override void Get(Int64 idStats)
		{
			string criteria = null;
			criteria = string.Format(@"
				idStats = {0} 
			", idStats);
			Get(criteria);
		}

		/// <summary>
		/// Loads the first row that matches criteria, which is appended verbatim after "select top
		/// 1 * from [...] where ". It must therefore be a complete SQL condition such as "idStats =
		/// 42". Null or empty criteria throws EvolutionException before the connection is touched.
		/// </summary>
		public override void Get(string criteria)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting " + TABLENAME);

			SqlConnection ThisConn = commConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", ThisConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve "+TABLENAME+" record without criteria");
			cmd.CommandText += criteria;

			if (ThisConn == null)
				throw new EvolutionDatabaseException("Record ("+TABLENAME+") cannot be retrieved: database connection has not been initialised.");

			// A connection is opened only when it is Closed, and this method never closes it, so
			// it stays open for later calls.
			if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction is set, so the ambient transaction is attached
			// whenever it exists.
			if (DatabaseContext.CommonDBTransaction != null)
				cmd.Transaction = DatabaseContext.CommonDBTransaction;

            // The using block disposes the reader even when the not-found exception below is
            // thrown.
            using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow))
            {
                // An empty result is reported with the trimmed criteria, so the message reads like
                // "... with 'idStats = 42' was not found."
                if (!reader.HasRows)
                {
                    reader.Close();
                    throw new EvolutionDatabaseException("Statistics record with '{0}' was not found.", criteria.Trim());
                }

                // Read must position the reader on the row before readFields copies its columns
                // into the field collections.
                reader.Read();
                readFields(reader);
            }
        }

		#endregion

		#region List Values

        [DebuggerStepThrough]
        public static Int64 GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        [DebuggerStepThrough]
        public static Int64 GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + TABLENAME);

            SqlConnection ThisConn = commConn;
            SqlCommand cmd = new SqlCommand("select top 1 idStats from [" + TABLENAME + "] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), ThisConn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object ret = null;
            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

            if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

            ret = cmd.ExecuteScalar();

            // ExecuteScalar returns null when no row matches, and that is mapped to -1. Callers
            // test for -1 rather than for an exception.
            if (ret == null)
            {
                return -1;
            }
            else
            {
                // Convert.ToInt64 accepts whichever integer type the column value arrives as.
                return System.Convert.ToInt64(ret);
            }
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + TABLENAME);

            SqlConnection ThisConn = commConn;
            SqlCommand cmd = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), ThisConn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ret = new DataTable();
            adapter.SelectCommand = cmd;

            if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

            // Unlike the other methods, List never opens the connection itself.
            // SqlDataAdapter.Fill opens a closed connection for the fill and closes it again, and
            // leaves an already open one open.
            adapter.Fill(ret);
            return ret;
        }

		#endregion

		#region IO Methods

        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + TABLENAME);

			SqlConnection ThisConn = commConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("insert into [" + TABLENAME + "] (" + Defaults.NewLine);
			bool flag = true;
            foreach (string field in writableFields.FieldNames)
            {
				if (flag) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + Defaults.NewLine);
				flag = false;
            }
			sql.Append(")" + Defaults.NewLine + "values (" + Defaults.NewLine);
			flag = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (flag) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(field + Defaults.NewLine);
				flag = false;
			}
			sql.Append(")" + Defaults.NewLine + "select scope_identity() "); // used instead of @@IDENTITY, because that can return incorrect ids when triggers are used

            cmd.CommandText = sql.ToString();
            // Each writable field becomes a parameter named after its column. A DateTime equal to
            // Defaults.NullDate is sent as DBNull, so the in-memory placeholder date is stored as
            // SQL NULL.
            foreach (string field in writableFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
			if (ThisConn == null)
				throw new EvolutionDatabaseException("Record ("+TABLENAME+") cannot be inserted: database connection has not been initialised.");

			if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

            if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

			// SQL Server returns scope_identity() as numeric, hence Convert.ToInt64. The new key
			// is written into rawFields under idStats. Insert always executes, whatever
			// Defaults.OutputSqlToStream says.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// update primary key
			rawFields["idStats"] = Convert.ToInt64(cmd.ExecuteScalar());
        }

        [DebuggerStepThrough]
        public void Update()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + TABLENAME);

			if (modifiedFields.Count == 0) return;

            // This connection comes from DatabaseContext.CommonDBConnection directly, while the
            // other methods of this class use commConn.
            SqlConnection ThisConn = DatabaseContext.CommonDBConnection;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("update [" + TABLENAME + "] set" + Defaults.NewLine);
			bool flag = true;
            foreach (string field in modifiedFields.FieldNames)
            {
				if (flag) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + " = @" + field + Defaults.NewLine);
                flag = false;
            }
			sql.Append("where ");
			sql.Append("idStats = @idStats" + Defaults.NewLine);

            cmd.CommandText = sql.ToString();
            // Applies the same NullDate-to-DBNull mapping as Insert, field by field.
            foreach (string field in modifiedFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

			cmd.Parameters.AddWithValue("@" + "idStats", fields["idStats"]);

			if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

            // With OutputSqlToStream set, the command is only passed to AddCommandToStream, and
            // the zero-rows check never runs. Otherwise an affected count of 0 means no row had
            // this key, and that becomes an exception.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection ThisConn = commConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("delete from [" + TABLENAME + "] where ");
			bool flag = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
				if (!flag) sql.Append(Defaults.NewLine + "\t and ");
				sql.Append(field + " = @" + field + Defaults.NewLine);
                flag = false;
            }

            cmd.CommandText = sql.ToString();
            foreach (string field in readOnlyFields.FieldNames)
            {
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough]
        public static void Delete(Int64 idStats)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection ThisConn = commConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            cmd.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idStats = @idStats ";
			cmd.Parameters.AddWithValue("@idStats", idStats);

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			if (DatabaseContext.CommonDBTransaction != null)
                cmd.Transaction = DatabaseContext.CommonDBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

		#endregion

		#region Properties

		/// <summary>
		/// Convert.ToInt64 copes with whichever integer type is stored, whether from readFields or
		/// from Insert's assignment.
		/// </summary>
		public Int64 idStats
		{
			get
			{
				return Convert.ToInt64(readOnlyFields["idStats"]);
			}
			set
			{
				readOnlyFields["idStats"] = value;
			}
		}

		/// <summary>
		/// A DBNull column reads back as Defaults.NullDate. Insert and Update turn NullDate back
		/// into DBNull, so the placeholder round-trips as SQL NULL.
		/// </summary>
		public DateTime dDateTimeStamp
		{
			get
			{
				if (fields["dDateTimeStamp"] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields["dDateTimeStamp"];
			}
			set
			{
				fields["dDateTimeStamp"] = value;
			}
		}

		/// <summary>
		/// Untyped, so whatever object is set here is passed unchanged to AddWithValue on save, and
		/// SqlClient infers the SQL type from it.
		/// </summary>
		public object xContainer
		{
			get
			{
				return fields["xContainer"];
			}
			set
			{
				fields["xContainer"] = value;
			}
		}
        #endregion

        #region ICacheable

        /// <summary>
        /// MemberwiseClone copies the fieldManager reference, so without replacing it the copy and
        /// the original would share field state. The copy gets its own cloned manager, and
        /// mapFieldManager is then called on the copy.
        /// </summary>
        public override object Clone()
        {
            DBStatistics ret = this.MemberwiseClone() as DBStatistics;
            ret.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            ret.mapFieldManager();
            return ret;
        }
        #endregion
    }

    #endregion

    #region DBInvImages
    // POCO for _etblInvImages
    internal class DBInvImages : RecordWrapperBase, ICacheable
    {
		#region Instance Constructor

		/// <summary>
		/// Used in every SQL statement and error message of this class.
		/// </summary>
		public const string TABLENAME = "_etblInvImages";

		public const string IDINVIMAGE = "idInvImage";
		public const string ISTOCKLINK = "iStockLink";
		public const string NINVIMAGE = "nInvImage";
		public const string CINVIMAGETYPE = "cInvImageType";
		public const string CINVIMAGEDESC = "cInvImageDesc";
		public const string BDISPLAYPROPORTION = "bDisplayProportion";
		public const string BDISPLAYSTRETCH = "bDisplayStretch";
		public const string IWIDTH = "iWidth";
		public const string IHEIGHT = "iHeight";
		public const string CACTUALTYPE = "cActualType";
		public const string FLONGTITUDE = "fLongtitude";
		public const string FLATITUDE = "fLatitude";
		public const string FSIZE = "fSize";
		public const string CTITLE = "cTitle";
		/// <summary>
		/// Branch and audit column names. Only the branch ID gets a setter below; the other six are
		/// exposed read-only.
		/// </summary>
		public const string _ETBLINVIMAGES_IBRANCHID = "_etblInvImages_iBranchID";
		public const string _ETBLINVIMAGES_DCREATEDDATE = "_etblInvImages_dCreatedDate";
		public const string _ETBLINVIMAGES_DMODIFIEDDATE = "_etblInvImages_dModifiedDate";
		public const string _ETBLINVIMAGES_ICREATEDBRANCHID = "_etblInvImages_iCreatedBranchID";
		public const string _ETBLINVIMAGES_IMODIFIEDBRANCHID = "_etblInvImages_iModifiedBranchID";
		public const string _ETBLINVIMAGES_ICREATEDAGENTID = "_etblInvImages_iCreatedAgentID";
		public const string _ETBLINVIMAGES_IMODIFIEDAGENTID = "_etblInvImages_iModifiedAgentID";

		#endregion

        #region Constructor
		/// <summary>
		/// Declares every column before any load: an empty byte array for the image, empty strings,
		/// false flags, zero numbers and Defaults.NullDate for both dates.
		/// </summary>
		public DBInvImages()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvImages");

            fieldManager.Declare(IDINVIMAGE, (object)(Int32)0);
            fieldManager.Declare(ISTOCKLINK, (object)(Int32)0);
            fieldManager.Declare(NINVIMAGE, new byte[0]);
            fieldManager.Declare(CINVIMAGETYPE, string.Empty);
            fieldManager.Declare(CINVIMAGEDESC, string.Empty);
            fieldManager.Declare(BDISPLAYPROPORTION, false);
            fieldManager.Declare(BDISPLAYSTRETCH, false);
            fieldManager.Declare(IWIDTH, (object)(Int32)0);
            fieldManager.Declare(IHEIGHT, (object)(Int32)0);
            fieldManager.Declare(CACTUALTYPE, string.Empty);
            fieldManager.Declare(FLONGTITUDE, (object)(Double)0);
            fieldManager.Declare(FLATITUDE, (object)(Double)0);
            fieldManager.Declare(FSIZE, (object)(Double)0);
            fieldManager.Declare(CTITLE, string.Empty);
            fieldManager.Declare(_ETBLINVIMAGES_IBRANCHID, (object)(Int32)0);
            fieldManager.Declare(_ETBLINVIMAGES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLINVIMAGES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLINVIMAGES_ICREATEDBRANCHID, (object)(Int32)0);
            fieldManager.Declare(_ETBLINVIMAGES_IMODIFIEDBRANCHID, (object)(Int32)0);
            fieldManager.Declare(_ETBLINVIMAGES_ICREATEDAGENTID, (object)(Int32)0);
            fieldManager.Declare(_ETBLINVIMAGES_IMODIFIEDAGENTID, (object)(Int32)0);

            // As in DBStatistics, the key is declared again with a third argument of true, and its
            // property and the instance Delete reach it through readOnlyFields.
            fieldManager.Declare(IDINVIMAGE, (object)(Int32)0, true);

            tableName = TABLENAME;
            // Stores the branch column name in branchIDFieldName, alongside tableName.
            branchIDFieldName = _ETBLINVIMAGES_IBRANCHID;
        }

		#endregion

		#region Static Constructor

		/// <summary>
		/// An id of 0 is refused before any query. Other ids that match no row fail inside Get.
		/// </summary>
		public static DBInvImages GetRecord(Int32 idInvImage)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvImages from PK");

			if (idInvImage == 0) throw new EvolutionDatabaseException("Cannot instantiate InvImages with idInvImage == 0");

            DBInvImages o = new DBInvImages();
            o.Get(idInvImage);
			return o;
		}

		#endregion

		#region Get Values

		/// <summary>
		/// For example 7 gives "idInvImage = 7" with whitespace padding, appended after "where" by
		/// Get(string).
		/// </summary>
		public override void Get(int idInvImage)
		{
			string criteria = null;
			criteria = string.Format(@"
				idInvImage = {0} 
			", idInvImage);
			Get(criteria);
		}

		/// <summary>
		/// Same flow as DBStatistics.Get but on dbConn and DatabaseContext.DBTransaction. Empty
		/// criteria throws before connecting, and no matching row throws with the trimmed criteria.
		/// </summary>
		public override void Get(string criteria)
		{
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting " + TABLENAME);

			SqlConnection ThisConn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", ThisConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve "+TABLENAME+" record without criteria");
			cmd.CommandText += criteria;

			if (ThisConn == null)
				throw new EvolutionDatabaseException("Record ("+TABLENAME+") cannot be retrieved: database connection has not been initialised.");

			if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

            using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow))
            {
                if (!reader.HasRows)
                {
                    reader.Close();
                    throw new EvolutionDatabaseException("InvImages record with '{0}' was not found.", criteria.Trim());
                }

                reader.Read();
                readFields(reader);
            }
        }

		#endregion

		#region List Values

        [DebuggerStepThrough]
        public static Int32 GetID(string criteria)
        {
            return GetID(string.Empty, criteria, string.Empty);
        }

        [DebuggerStepThrough]
        public static Int32 GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + TABLENAME);

            SqlConnection ThisConn = dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 idInvImage from [" + TABLENAME + "] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), ThisConn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object ret = null;
            if (ThisConn.State == System.Data.ConnectionState.Closed) ThisConn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            ret = cmd.ExecuteScalar();

            if (ret == null)
            {
                // No matching row makes ExecuteScalar return null, reported as -1.
                return -1;
            }
            else
            {
                // The value is unboxed directly, so it must arrive as a boxed Int32; any other
                // type throws InvalidCastException.
                return (Int32)ret;
            }
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            return List(joins, filters, string.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + TABLENAME);

            SqlConnection ThisConn = dbConn;
            SqlCommand cmd = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), ThisConn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ret = new DataTable();
            adapter.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            adapter.Fill(ret);
            return ret;
        }

		#endregion

		#region IO Methods

        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + TABLENAME);

			SqlConnection ThisConn = dbConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("insert into [" + TABLENAME + "] (" + Defaults.NewLine);
			bool flag = true;
            foreach (string field in writableFields.FieldNames)
            {
				if (flag) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + Defaults.NewLine);
				flag = false;
            }
			sql.Append(")" + Defaults.NewLine + "values (" + Defaults.NewLine);
			flag = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (flag) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(field + Defaults.NewLine);
				flag = false;
			}
			sql.Append(")" + Defaults.NewLine + "select scope_identity() "); // used instead of @@IDENTITY, because that can return incorrect ids when triggers are used

            cmd.CommandText = sql.ToString();
            foreach (string field in writableFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }
			if (ThisConn == null)
				throw new EvolutionDatabaseException("Record ("+TABLENAME+") cannot be inserted: database connection has not been initialised.");

			if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			// scope_identity() comes back as numeric and is converted to Int32, so an identity
			// value beyond Int32 range throws OverflowException before rawFields is set.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// update primary key
			rawFields["idInvImage"] = Convert.ToInt32(cmd.ExecuteScalar());
        }

        [DebuggerStepThrough]
        public void Update()
        {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + TABLENAME);

			if (modifiedFields.Count == 0) return;

            // Uses DatabaseContext.DBConnection directly, while the other methods of this class
            // use dbConn.
            SqlConnection ThisConn = DatabaseContext.DBConnection;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("update [" + TABLENAME + "] set" + Defaults.NewLine);
			bool flag = true;
            foreach (string field in modifiedFields.FieldNames)
            {
				if (flag) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(field + " = @" + field + Defaults.NewLine);
                flag = false;
            }
			sql.Append("where ");
			sql.Append("idInvImage = @idInvImage" + Defaults.NewLine);

            cmd.CommandText = sql.ToString();
            foreach (string field in modifiedFields.FieldNames)
            {
                if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + field, DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

			cmd.Parameters.AddWithValue("@" + "idInvImage", fields["idInvImage"]);

			if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

            // With OutputSqlToStream set, the command is queued rather than run, and no row-count
            // check happens.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

        [DebuggerStepThrough]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection ThisConn = dbConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            StringBuilder sql = new StringBuilder();
			sql.Append("delete from [" + TABLENAME + "] where ");
			bool flag = true;
            foreach (string field in readOnlyFields.FieldNames)
            {
				if (!flag) sql.Append(Defaults.NewLine + "\t and ");
				sql.Append(field + " = @" + field + Defaults.NewLine);
                flag = false;
            }

            cmd.CommandText = sql.ToString();
            foreach (string field in readOnlyFields.FieldNames)
            {
                cmd.Parameters.AddWithValue("@" + field, fields[field]);
            }

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

        [DebuggerStepThrough]
        public static void Delete(Int32 idInvImage)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);

            SqlConnection ThisConn = dbConn;
            SqlCommand cmd = new SqlCommand("", ThisConn);

            cmd.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idInvImage = @idInvImage ";
			cmd.Parameters.AddWithValue("@idInvImage", idInvImage);

            if (ThisConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (ThisConn.State == ConnectionState.Closed) ThisConn.Open();

			if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(cmd);
            else if (cmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

		#endregion

		#region Properties

		/// <summary>
		/// A direct unboxing cast, unlike the Convert used for DBStatistics.idStats, so the stored
		/// key must be an Int32.
		/// </summary>
		public Int32 idInvImage
{
			get
			{
				return (Int32)readOnlyFields["idInvImage"];
			}
			set
			{
				readOnlyFields["idInvImage"] = value;
			}
		}

		public Int32 iStockLink
{
			get
			{
				return (Int32)fields["iStockLink"];
			}
			set
			{
				fields["iStockLink"] = value;
			}
		}

		/// <summary>
		/// Raw image bytes; the default is an empty array rather than null.
		/// </summary>
		public Byte[] nInvImage
{
			get
			{
				return (Byte[])fields["nInvImage"];
			}
			set
			{
				fields["nInvImage"] = value;
			}
		}

		/// <summary>
		/// Null is stored as an empty string. A value longer than 10 characters throws before
		/// anything is stored, so 10 characters is accepted and 11 is rejected.
		/// </summary>
		public string cInvImageType
		{
			get
			{
				return (string)fields["cInvImageType"];
			}
			set
			{
				if (value == null)
				{
					fields["cInvImageType"] = string.Empty;
					return;
				}
				else if (value.Length > 10)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvImageType' in table '_etblInvImages' accepts a maximum character length of 10.");
				fields["cInvImageType"] = value;
			}
		}

		/// <summary>
		/// Null becomes an empty string, and more than 50 characters throws without changing the
		/// field.
		/// </summary>
		public string cInvImageDesc
		{
			get
			{
				return (string)fields["cInvImageDesc"];
			}
			set
			{
				if (value == null)
				{
					fields["cInvImageDesc"] = string.Empty;
					return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvImageDesc' in table '_etblInvImages' accepts a maximum character length of 50.");
				fields["cInvImageDesc"] = value;
			}
		}

		public Boolean bDisplayProportion
{
			get
			{
				return (Boolean)fields["bDisplayProportion"];
			}
			set
			{
				fields["bDisplayProportion"] = value;
			}
		}

		public Boolean bDisplayStretch
{
			get
			{
				return (Boolean)fields["bDisplayStretch"];
			}
			set
			{
				fields["bDisplayStretch"] = value;
			}
		}

		public Int32 iWidth
{
			get
			{
				return (Int32)fields["iWidth"];
			}
			set
			{
				fields["iWidth"] = value;
			}
		}

		public Int32 iHeight
{
			get
			{
				return (Int32)fields["iHeight"];
			}
			set
			{
				fields["iHeight"] = value;
			}
		}

		/// <summary>
		/// Null becomes an empty string, and more than 20 characters throws without changing the
		/// field.
		/// </summary>
		public string cActualType
		{
			get
			{
				return (string)fields["cActualType"];
			}
			set
			{
				if (value == null)
				{
					fields["cActualType"] = string.Empty;
					return;
				}
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cActualType' in table '_etblInvImages' accepts a maximum character length of 20.");
				fields["cActualType"] = value;
			}
		}

		public Double fLongtitude
{
			get
			{
				return (Double)fields["fLongtitude"];
			}
			set
			{
				fields["fLongtitude"] = value;
			}
		}

		public Double fLatitude
{
			get
			{
				return (Double)fields["fLatitude"];
			}
			set
			{
				fields["fLatitude"] = value;
			}
		}

		public Double fSize
{
			get
			{
				return (Double)fields["fSize"];
			}
			set
			{
				fields["fSize"] = value;
			}
		}

		/// <summary>
		/// Null becomes an empty string, and more than 50 characters throws without changing the
		/// field.
		/// </summary>
		public string cTitle
		{
			get
			{
				return (string)fields["cTitle"];
			}
			set
			{
				if (value == null)
				{
					fields["cTitle"] = string.Empty;
					return;
				}
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTitle' in table '_etblInvImages' accepts a maximum character length of 50.");
				fields["cTitle"] = value;
			}
		}

		/// <summary>
		/// The only branch/audit column with a setter; its name is also stored in branchIDFieldName
		/// by the constructor.
		/// </summary>
		public Int32 _etblInvImages_iBranchID
{
			get
			{
				return (Int32)fields["_etblInvImages_iBranchID"];
			}
			set
			{
				fields["_etblInvImages_iBranchID"] = value;
			}
		}

		/// <summary>
		/// Getter only here. A DBNull column reads as Defaults.NullDate, which Insert and Update
		/// would send back as SQL NULL.
		/// </summary>
		public DateTime _etblInvImages_dCreatedDate
		{
			get
			{
				if (fields["_etblInvImages_dCreatedDate"] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields["_etblInvImages_dCreatedDate"];
			}
		}

		/// <summary>
		/// Getter only. DBNull maps to Defaults.NullDate, as with the created date.
		/// </summary>
		public DateTime _etblInvImages_dModifiedDate
		{
			get
			{
				if (fields["_etblInvImages_dModifiedDate"] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields["_etblInvImages_dModifiedDate"];
			}
		}

		/// <summary>
		/// Getter only, with a direct cast, so the stored value must be an Int32.
		/// </summary>
		public Int32 _etblInvImages_iCreatedBranchID
{
			get
			{
				return (Int32)fields["_etblInvImages_iCreatedBranchID"];
			}
		}

		public Int32 _etblInvImages_iModifiedBranchID
{
			get
			{
				return (Int32)fields["_etblInvImages_iModifiedBranchID"];
			}
		}

		public Int32 _etblInvImages_iCreatedAgentID
{
			get
			{
				return (Int32)fields["_etblInvImages_iCreatedAgentID"];
			}
		}

		public Int32 _etblInvImages_iModifiedAgentID
{
			get
			{
				return (Int32)fields["_etblInvImages_iModifiedAgentID"];
			}
		}
		#endregion

        #region ICacheable

        /// <summary>
        /// Gives the copy its own cloned fieldManager and calls mapFieldManager on it, so the copy
        /// and the original stop sharing the field state that MemberwiseClone would otherwise
        /// share.
        /// </summary>
        public override object Clone()
        {
            DBInvImages ret = this.MemberwiseClone() as DBInvImages;
            ret.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            ret.mapFieldManager();
            return ret;
        }
        #endregion

    }

    #endregion

}
