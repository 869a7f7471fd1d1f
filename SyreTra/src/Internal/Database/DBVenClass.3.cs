/*
 * Maps one row of the VenClass table onto an object and moves it to and from SQL Server. The
 * constructor declares every column with a default value and marks the key. Get loads a single row
 * by key or by a raw criteria string, while the static GetID and List run queries that return a
 * value or a DataTable without filling an instance. Insert, Update and the two Delete methods
 * write changes back, opening the shared connection if it is closed and joining
 * DatabaseContext.DBTransaction when one is set. Update and both deletes hand the command to
 * Defaults.AddCommandToStream instead of running it while Defaults.OutputSqlToStream is on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
    /// <summary>A strongly-typed database layer class representing the 'VenClass' table.</summary>
    internal partial class DBVenClass : RecordWrapperBase, ICacheable
    {
        /// <summary>The name of the actual physical database table</summary>
        public const string TABLENAME = "VenClass";
        /// <summary>
        /// Column names, spelled as in the table. They are the keys passed to fieldManager.Declare
        /// and used to index the field collections, and field names taken from those collections
        /// become SQL column names and "@" parameter names in the generated statements.
        /// </summary>
        public const string IDVENCLASS = "idVenClass";
        public const string CODE = "Code";
        public const string DESCRIPTION = "Description";
        public const string DISCMTRXROW = "DiscMtrxRow";
        public const string DGROUPTIMESTAMP = "dGroupTimeStamp";
        public const string IACCOUNTSIDCONTROLACC = "iAccountsIDControlAcc";
        public const string IACCOUNTSIDPROFITACC = "iAccountsIDProfitAcc";
        public const string IACCOUNTSIDLOSSACC = "iAccountsIDLossAcc";
        public const string ITAXCONTROLACCID = "iTaxControlAccID";
        public const string IREVPROFITACC = "iRevProfitAcc";
        public const string IREVLOSSACC = "iRevLossAcc";
        public const string IPROVFORREVACC = "iProvForRevAcc";
        public const string IINVOICEDOCPROFILEID = "iInvoiceDocProfileID";
        public const string ISOINVOICEDOCPROFILEID = "iSOInvoiceDocProfileID";
        public const string ICREDITNOTEDOCPROFILEID = "iCreditNoteDocProfileID";
        public const string IJCINVOICEDOCPROFILEID = "iJCInvoiceDocProfileID";
        public const string VENCLASS_IBRANCHID = "VenClass_iBranchID";
        public const string VENCLASS_DCREATEDDATE = "VenClass_dCreatedDate";
        public const string VENCLASS_DMODIFIEDDATE = "VenClass_dModifiedDate";
        public const string VENCLASS_ICREATEDBRANCHID = "VenClass_iCreatedBranchID";
        public const string VENCLASS_IMODIFIEDBRANCHID = "VenClass_iModifiedBranchID";
        public const string VENCLASS_ICREATEDAGENTID = "VenClass_iCreatedAgentID";
        public const string VENCLASS_IMODIFIEDAGENTID = "VenClass_iModifiedAgentID";


        /// <summary>Database constructor declaring the table's fields</summary>
        public DBVenClass() : base()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenClass");

            // Defaults are 0 for integer columns, an empty string for text and Defaults.NullDate
            // for dates. The date default matters because Insert and Update send any date equal to
            // Defaults.NullDate as SQL NULL.
            fieldManager.Declare(IDVENCLASS, 0);
            fieldManager.Declare(CODE, string.Empty);
            fieldManager.Declare(DESCRIPTION, string.Empty);
            fieldManager.Declare(DISCMTRXROW, 0);
            fieldManager.Declare(DGROUPTIMESTAMP, Defaults.NullDate);
            fieldManager.Declare(IACCOUNTSIDCONTROLACC, 0);
            fieldManager.Declare(IACCOUNTSIDPROFITACC, 0);
            fieldManager.Declare(IACCOUNTSIDLOSSACC, 0);
            fieldManager.Declare(ITAXCONTROLACCID, 0);
            fieldManager.Declare(IREVPROFITACC, 0);
            fieldManager.Declare(IREVLOSSACC, 0);
            fieldManager.Declare(IPROVFORREVACC, 0);
            fieldManager.Declare(IINVOICEDOCPROFILEID, 0);
            fieldManager.Declare(ISOINVOICEDOCPROFILEID, 0);
            fieldManager.Declare(ICREDITNOTEDOCPROFILEID, 0);
            fieldManager.Declare(IJCINVOICEDOCPROFILEID, 0);
            fieldManager.Declare(VENCLASS_IBRANCHID, 0);
            fieldManager.Declare(VENCLASS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(VENCLASS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(VENCLASS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(VENCLASS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(VENCLASS_ICREATEDAGENTID, 0);
            fieldManager.Declare(VENCLASS_IMODIFIEDAGENTID, 0);
            //* Set the primary key */
            fieldManager.Declare(IDVENCLASS, 0, true);
            // Runs after the key column is declared again with the extra true argument. Stores the
            // physical table name and the branch column name in the inherited members.
            tableName = TABLENAME;
            branchIDFieldName = VENCLASS_IBRANCHID;
        }

		/// <summary>Factory method for creating a new VenClass instance based on the object's primary key</summary>
		public static DBVenClass GetRecord(int idVenClass)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating VenClass from PK");
			// Zero is rejected before any query runs, since a freshly constructed instance already
			// holds 0 in its key.
			if (idVenClass == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate VenClass with idVenClass == 0");
			}
			DBVenClass rec = new DBVenClass();
			// The row is loaded into the new instance through Get(int), which builds a criteria
			// string and passes it to Get(string).
			rec.Get(idVenClass);
			return rec;
		}

		/// <summary>Gets a database record based upon the primary key</summary>
        public override void Get(int idVenClass)
        {
            string critFields = null;


            // The integer is formatted straight into the criteria text. For example, 42 gives
            // "idVenClass = 42" with surrounding whitespace, which Get(string) appends after
            // "where ".
            critFields =
                  string.Format(@"
					idVenClass = {0} 
				", idVenClass);
            Get(critFields);
        }

		/// <summary>Gets a database record based upon criteria</summary>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting VenClass");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The text ends in "where ", so the criteria is appended with no keyword of its own.
            // With "top 1" and no order by, the row returned when several match is not fixed.
            SqlCommand dbComm = new SqlCommand("select top 1 * from [VenClass] where ", dbConn);
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // A null or empty criteria throws before the connection is touched, so a statement
            // ending in a bare "where" is never sent.
            if (string.IsNullOrEmpty(criteria)) { throw new EvolutionException("Cannot retrieve VenClass record without criteria"); }
            dbComm.CommandText += criteria;

            if (dbConn == null) { throw new EvolutionDatabaseException("Record (VenClass) cannot be retrieved: database connection has not been initialised."); }
            // The connection is opened only if it is closed, and none of these methods close it
            // afterwards.
            if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }

            // If system transaction has been setup use it.
            if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }

            // SingleRow tells the provider that at most one row is wanted.
            SqlDataReader dbReader = dbComm.ExecuteReader(CommandBehavior.SingleRow);

            // When nothing matches, the reader is closed before throwing. The message includes the
            // trimmed criteria.
            if (!dbReader.HasRows) {
                dbReader.Close();
                throw new EvolutionDatabaseException("VenClass record with '{0}' was not found.", criteria.Trim());
            }
            // Only the first row is read and handed to readFields. The finally block closes the
            // reader even if reading throws.
            try { dbReader.Read(); readFields(dbReader); }
            finally { dbReader.Close(); }
        }

        /// <summary>Lookup method to get the ID of a record based on criteria. This is NOT cached!</summary>
        [DebuggerStepThrough]
        public static int GetID(string criteria)
        {
            // Passes empty joins and ordering, so only a where clause is added to the query.
            return GetID(string.Empty, criteria, string.Empty);
        }

		/// <summary>Lookup method to get the ID of a record based on criteria and joins. This is NOT cached!</summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from VenClass");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased "core" so filters and order can refer to core.column when joins
			// add other tables. Joins are inserted as given, and "where" and "order by" are added
			// only for non-empty strings. A null argument throws at .Length. For example, filters
			// "Code = 'X'" with empty joins and order gives "select top 1 idVenClass from
			// [VenClass] core  where Code = 'X'".
			SqlCommand dbComm = new SqlCommand("select top 1 idVenClass from [VenClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised."); }

			object id = null;
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }

			// If system transaction has been setup use it.
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }

			// ExecuteScalar returns null when no row matches, which becomes -1. Otherwise the
			// boxed int is unboxed.
			id = dbComm.ExecuteScalar();
			if (id == null) { return -1; }
			else { return (int)id; }
		}

        /// <summary>Lookup method to get a datatable of results based on criteria and joins, using default ordering. This is NOT cached!</summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // An empty order string means no order by clause, so rows come back in whatever order
            // the server chooses.
            return List(joins, filters, string.Empty);
        }

		/// <summary>Lookup method to get a datatable of results based on criteria and joins, using custom ordering. This is NOT cached!</summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing VenClass");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
            // Uses the same statement shape as GetID but selects every column of every matching
            // row.
            SqlCommand dbComm = new SqlCommand
            {
                CommandText = "select * from [VenClass] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty),
                Connection = dbConn,
                CommandTimeout = DatabaseContext.DefaultCommandTimeout
            };

            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so this method does not open one.
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dbTable = new DataTable();
			dataAdapter.SelectCommand = dbComm;

			// If system transaction has been setup use it.
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }

			// Each matching row becomes a DataRow. If no row matches, the table comes back empty
			// rather than throwing.
			dataAdapter.Fill(dbTable);
			return dbTable;
		}

		/// <summary>Inserts a new record into the database</summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into VenClass");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The command starts empty, and its text is set once the statement has been built.
            SqlCommand dbComm = new SqlCommand("", dbConn);

            StringBuilder sb = new StringBuilder();

            // The column list and the values list both come from iterating
            // writableFields.FieldNames, so each column lines up with its parameter. The delimit
            // flag puts a space before the first name and a comma before each later one. For
            // example, fields A and B give "( A ,B ) values ( @A ,@B )" across several lines.
            sb.Append(@"insert into [VenClass] (
");
            bool delimit = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (delimit)
                    sb.Append(@"	 ");
                else
                    sb.Append(@"	,");
                sb.Append(fieldName + @"
");
                delimit = false;
            }
sb.Append(@")
values (
");
            delimit = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (delimit)
                    sb.Append(@"	 @");
                else
                    sb.Append(@"	,@");
                sb.Append(fieldName + @"
");
                delimit = false;
            }
// scope_identity() returns the identity value generated by this insert. ExecuteScalar reads it
// below.
sb.Append(@")
select scope_identity() ");

            dbComm.CommandText = sb.ToString();

            foreach (string fieldName in writableFields.FieldNames)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull, so the column stores
                // NULL. Every other value is passed through unchanged.
                if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate) { dbComm.Parameters.AddWithValue("@" + fieldName, DBNull.Value); }
                else { dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]); }
            }

            // The connection is checked only after the command and its parameters are built.
            if (dbConn == null) { throw new EvolutionDatabaseException("Record (VenClass) cannot be inserted: database connection has not been initialised."); }

            if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }

            // If system transaction has been setup use it.
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }

            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a decimal, so Convert.ToInt32 is used rather than a
            // cast. The new key is then written into rawFields.
            rawFields[IDVENCLASS] = Convert.ToInt32(dbComm.ExecuteScalar());
        }

        /// <summary>Updates a modified record into the database</summary>
        [DebuggerStepThrough]
        public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating VenClass");
            // When nothing has been modified, no SQL is built and the connection is not touched.
            if (modifiedFields.Count == 0) { return; }

            // Unlike the other methods in this class, Update takes its connection from
            // DatabaseContext.DBConnection.
            SqlConnection dbConn = DatabaseContext.DBConnection;
            SqlCommand dbComm = new SqlCommand("", dbConn);
            StringBuilder sb = new StringBuilder();

            // Only modified columns appear in the set list. For example, modified Code and
            // Description give "update [VenClass] set Code = @Code ,Description = @Description
            // where idVenClass = @idVenClass".
            sb.Append(@"update [VenClass] set
");
            bool delimit = true;
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (delimit)
                    sb.Append(@"	 ");
                else
                    sb.Append(@"	,");
                sb.Append(fieldName + @" = @" + fieldName + @"
");
                delimit = false;
            }
sb.Append(@"where ");

sb.Append(@"idVenClass = @idVenClass
");
            dbComm.CommandText = sb.ToString();

            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate) { dbComm.Parameters.AddWithValue("@" + fieldName, DBNull.Value); }
                else { dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]); }
            }
            // The key parameter's value is read from fields, while the idVenClass property reads
            // readOnlyFields.
            dbComm.Parameters.AddWithValue("@idVenClass", fields[IDVENCLASS]);
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// validate connection
            if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised."); }
            // The connection is opened even when the command will only be written to the stream
            // below.
            if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
            // if the global variable is switched on, output the SQL
            if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbComm); return; }
            // If no row matches the key, ExecuteNonQuery reports 0 and this throws. In stream mode
            // the method returns before this point, so nothing runs and no row count is checked.
            if (dbComm.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
        }

		/// <summary>Delete this record from the database</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenClass");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();

			// Every name in readOnlyFields becomes an equality test, joined with "and", so all of
			// them must match. For example, if only idVenClass is present, this gives "delete from
			// [VenClass] where idVenClass = @idVenClass".
			sb.Append(@"delete from [VenClass] where ");
			bool delimit = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!delimit)
					sb.Append(@"
	 and ");
				sb.Append(fieldName + @" = @" + fieldName + @"
");
				delimit = false;
			}
			dbComm.CommandText = sb.ToString();
			// Values are taken from fields as they are, with no Defaults.NullDate to DBNull
			// conversion as in Insert and Update.
			foreach (string fieldName in readOnlyFields.FieldNames) { dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]); }
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); }
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			// If system transaction has been setup use it.
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// if the global variable is switched on, output the SQL
			if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbComm); return; }
			// Throws when no row matched the read-only field values. Stream mode returns before
			// this line.
			if (dbComm.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
		}

		/// <summary>Delete a record from the database based on the primary key</summary>
		[DebuggerStepThrough]
		public static void Delete(int idVenClass)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from VenClass");
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbComm = new SqlCommand("", dbConn);
			// Deletes by key without loading an instance first. Unlike GetRecord, it does not
			// reject 0.
			dbComm.CommandText = @"delete from [VenClass] 
				where idVenClass = @idVenClass ";
			dbComm.Parameters.AddWithValue("@idVenClass", idVenClass);
			if (dbConn == null) { throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised."); }
			if (dbConn.State == ConnectionState.Closed) { dbConn.Open(); }
			// If system transaction has been setup use it.
			if (DatabaseContext.DBTransaction != null) { dbComm.Transaction = DatabaseContext.DBTransaction; }
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// if the global variable is switched on, output the SQL
			if (Defaults.OutputSqlToStream) { Defaults.AddCommandToStream(dbComm); return; }
			// Throws when no row has the given key. In stream mode the method returns before this
			// check, so nothing is deleted.
			if (dbComm.ExecuteNonQuery() == 0) { throw new EvolutionDatabaseException("No records affected! The original record has probably been removed."); }
		}

        /// <summary>Primary key of the record</summary>
        public int idVenClass
        {
            // The key is kept in readOnlyFields rather than fields, and Delete() builds its where
            // clause from that collection.
            get { return (int)readOnlyFields[IDVENCLASS]; }
            set { readOnlyFields[IDVENCLASS] = value; }
        }

        /// <summary>
        /// A null value is stored as an empty string. Longer than 20 characters throws, and the
        /// previous value stays in place. For example, "ABC" is stored, while a 21-character string
        /// throws.
        /// </summary>
        public string Code
        {
            get { return (string)fields[CODE]; }
            set
            {
                if (value == null) { value = string.Empty; }
                else if (value.Length > 20) { throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'VenClass' accepts a maximum character length of 20."); }
                fields[CODE] = value;
            }
        }

        /// <summary>
        /// Same rules as Code but with a 100-character limit: null becomes empty, longer values
        /// throw.
        /// </summary>
        public string Description
        {
            get { return (string)fields[DESCRIPTION]; }
            set
            {
                if (value == null) { value = string.Empty; }
                else if (value.Length > 100) { throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'VenClass' accepts a maximum character length of 100."); }
                fields[DESCRIPTION] = value;
            }
        }

        public int DiscMtrxRow
        {
            get { return (int)fields[DISCMTRXROW]; }
            set { fields[DISCMTRXROW] = value; }
        }

        /// <summary>
        /// A stored DBNull is read back as Defaults.NullDate. Setting Defaults.NullDate is sent to
        /// the database as NULL by Insert and Update.
        /// </summary>
        public DateTime dGroupTimeStamp
        {
            get
            {
                if (fields[DGROUPTIMESTAMP] == (object)DBNull.Value) { return Defaults.NullDate; }
                return (DateTime)fields[DGROUPTIMESTAMP];
            }
            set { fields[DGROUPTIMESTAMP] = value; }
        }

        /// <summary>
        /// The integer getters unbox directly, so a stored value that is not a boxed int, such as
        /// DBNull, throws InvalidCastException.
        /// </summary>
        public int iAccountsIDControlAcc
        {
            get { return (int)fields[IACCOUNTSIDCONTROLACC]; }
            set { fields[IACCOUNTSIDCONTROLACC] = value; }
        }

        public int iAccountsIDProfitAcc
        {
            get { return (int)fields[IACCOUNTSIDPROFITACC]; }
            set { fields[IACCOUNTSIDPROFITACC] = value; }
        }

        public int iAccountsIDLossAcc
        {
            get { return (int)fields[IACCOUNTSIDLOSSACC]; }
            set { fields[IACCOUNTSIDLOSSACC] = value; }
        }

        public int iTaxControlAccID
        {
            get { return (int)fields[ITAXCONTROLACCID]; }
            set { fields[ITAXCONTROLACCID] = value; }
        }

        public int iRevProfitAcc
        {
            get { return (int)fields[IREVPROFITACC]; }
            set { fields[IREVPROFITACC] = value; }
        }

        public int iRevLossAcc
        {
            get { return (int)fields[IREVLOSSACC]; }
            set { fields[IREVLOSSACC] = value; }
        }

        public int iProvForRevAcc
        {
            get { return (int)fields[IPROVFORREVACC]; }
            set { fields[IPROVFORREVACC] = value; }
        }

        public int iInvoiceDocProfileID
        {
            get { return (int)fields[IINVOICEDOCPROFILEID]; }
            set { fields[IINVOICEDOCPROFILEID] = value; }
        }

        public int iSOInvoiceDocProfileID
        {
            get { return (int)fields[ISOINVOICEDOCPROFILEID]; }
            set { fields[ISOINVOICEDOCPROFILEID] = value; }
        }

        public int iCreditNoteDocProfileID
        {
            get { return (int)fields[ICREDITNOTEDOCPROFILEID]; }
            set { fields[ICREDITNOTEDOCPROFILEID] = value; }
        }

        public int iJCInvoiceDocProfileID
        {
            get { return (int)fields[IJCINVOICEDOCPROFILEID]; }
            set { fields[IJCINVOICEDOCPROFILEID] = value; }
        }

        /// <summary>
        /// This column's name is also recorded in branchIDFieldName by the constructor.
        /// </summary>
        public int VenClass_iBranchID
        {
            get { return (int)fields[VENCLASS_IBRANCHID]; }
            set { fields[VENCLASS_IBRANCHID] = value; }
        }

        /// <summary>
        /// This property has a getter only and maps DBNull to Defaults.NullDate.
        /// </summary>
        public DateTime VenClass_dCreatedDate
        {
            get
            {
                if (fields[VENCLASS_DCREATEDDATE] == (object)DBNull.Value) { return Defaults.NullDate; }
                return (DateTime)fields[VENCLASS_DCREATEDDATE];
            }
        }

        /// <summary>
        /// Read-only, like the created date. A stored DBNull comes back as Defaults.NullDate.
        /// </summary>
        public DateTime VenClass_dModifiedDate
        {
            get
            {
                if (fields[VENCLASS_DMODIFIEDDATE] == (object)DBNull.Value) { return Defaults.NullDate; }
                return (DateTime)fields[VENCLASS_DMODIFIEDDATE];
            }
        }

        /// <summary>
        /// This and the other created/modified agent and branch IDs have no setter, so they can
        /// only change through the field collections.
        /// </summary>
        public int VenClass_iCreatedBranchID
        {
            get { return (int)fields[VENCLASS_ICREATEDBRANCHID]; }
        }

        public int VenClass_iModifiedBranchID
        {
            get { return (int)fields[VENCLASS_IMODIFIEDBRANCHID]; }
        }

        public int VenClass_iCreatedAgentID
        {
            get { return (int)fields[VENCLASS_ICREATEDAGENTID]; }
        }

        public int VenClass_iModifiedAgentID
        {
            get { return (int)fields[VENCLASS_IMODIFIEDAGENTID]; }
        }

	}
}
