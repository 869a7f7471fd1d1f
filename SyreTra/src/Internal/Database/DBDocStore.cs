/*
 * Record wrapper for _rtblDocStore, the contact management document store: one row per stored
 * document (name, description, storage file name, category, icon, active flag). Written from its
 * caller, Document, in the shape of the other table wrappers here.
 */
namespace SyreTra.Internal.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    internal class DBDocStore : RecordWrapperBase, ICacheable
    {
        public const string TABLENAME = "_rtblDocStore";

        public const string IDDOCSTORE = "idDocStore";
        public const string CDOCNAME = "cDocName";
        public const string CDOCDESCRIPTION = "cDocDescription";
        public const string CDOCSTORENAME = "cDocStoreName";
        public const string IDOCCATID = "iDocCatID";
        public const string NICON = "nIcon";
        public const string BISACTIVE = "bIsActive";
        public const string DMODIFIED = "dModified";
        public const string _RTBLDOCSTORE_IBRANCHID = "_rtblDocStore_iBranchID";

        public DBDocStore() : base()
        {
            fieldManager.Declare(IDDOCSTORE, 0);
            fieldManager.Declare(CDOCNAME, string.Empty);
            fieldManager.Declare(CDOCDESCRIPTION, string.Empty);
            fieldManager.Declare(CDOCSTORENAME, string.Empty);
            fieldManager.Declare(IDOCCATID, 0);
            fieldManager.Declare(NICON, new byte[0]);
            fieldManager.Declare(BISACTIVE, false);
            fieldManager.Declare(DMODIFIED, Defaults.NullDate);
            fieldManager.Declare(_RTBLDOCSTORE_IBRANCHID, 0);
            fieldManager.Declare(IDDOCSTORE, 0, true);
            tableName = TABLENAME;
            branchIDFieldName = _RTBLDOCSTORE_IBRANCHID;
        }

        public override void Get(int idDocStore)
        {
            SqlCommand command = new SqlCommand("select top 1 * from [" + TABLENAME + "] where idDocStore = @idDocStore");
            command.Parameters.AddWithValue("@idDocStore", idDocStore);
            read(command, "idDocStore = " + idDocStore);
        }

        public override void Get(string criteria)
        {
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve " + TABLENAME + " record without criteria");
            read(new SqlCommand("select top 1 * from [" + TABLENAME + "] where " + criteria), criteria.Trim());
        }

        private void read(SqlCommand command, string description)
        {
            SqlConnection connection = dbConn;
            if (connection == null)
                throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");
            if (connection.State == ConnectionState.Closed)
                connection.Open();
            command.Connection = connection;
            command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (DatabaseContext.DBTransaction != null)
                command.Transaction = DatabaseContext.DBTransaction;
            using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow))
            {
                if (!reader.Read())
                    throw new EvolutionDatabaseException("DocStore record with '{0}' was not found.", description);
                readFields(reader);
            }
        }

        public static int GetID(string criteria)
        {
            SqlCommand command = new SqlCommand("select top 1 idDocStore from [" + TABLENAME + "] core" + (criteria.Length > 0 ? " where " + criteria : string.Empty));
            object id = DatabaseContext.ExecuteCommandScalar(command);
            return id == null || id == DBNull.Value ? -1 : Convert.ToInt32(id);
        }

        public static DataTable List(string joins, string filters)
        {
            SqlCommand command = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty));
            return DatabaseContext.ExecuteCommandDataTable(command);
        }

        public void Insert()
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            SqlCommand command = new SqlCommand();
            foreach (string field in writableFields.FieldNames)
            {
                columns.Append(columns.Length == 0 ? "" : ", ").Append(field);
                values.Append(values.Length == 0 ? "@" : ", @").Append(field);
                addParameter(command, field);
            }
            command.CommandText = "insert into [" + TABLENAME + "] (" + columns + ") values (" + values + ") select scope_identity()";
            rawFields[IDDOCSTORE] = Convert.ToInt32(DatabaseContext.ExecuteCommandScalar(command));
        }

        public void Update()
        {
            if (modifiedFields.Count == 0) return;
            StringBuilder set = new StringBuilder();
            SqlCommand command = new SqlCommand();
            foreach (string field in modifiedFields.FieldNames)
            {
                set.Append(set.Length == 0 ? "" : ", ").Append(field).Append(" = @").Append(field);
                addParameter(command, field);
            }
            command.CommandText = "update [" + TABLENAME + "] set " + set + " where idDocStore = @idDocStore";
            command.Parameters.AddWithValue("@idDocStore", fields[IDDOCSTORE]);
            if (DatabaseContext.ExecuteCommandNonQuery(command) == 0)
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
        }

        private void addParameter(SqlCommand command, string field)
        {
            if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
                command.Parameters.AddWithValue("@" + field, DBNull.Value);
            else if (field == NICON)
                command.Parameters.Add("@" + field, SqlDbType.Image).Value = fields[field];
            else
                command.Parameters.AddWithValue("@" + field, fields[field]);
        }

        public int idDocStore
        {
            get { return (int)readOnlyFields[IDDOCSTORE]; }
            set { readOnlyFields[IDDOCSTORE] = value; }
        }

        public string cDocName
        {
            get { return (string)fields[CDOCNAME]; }
            set { fields[CDOCNAME] = value ?? string.Empty; }
        }

        public string cDocDescription
        {
            get { return (string)fields[CDOCDESCRIPTION]; }
            set { fields[CDOCDESCRIPTION] = value ?? string.Empty; }
        }

        public string cDocStoreName
        {
            get { return (string)fields[CDOCSTORENAME]; }
            set { fields[CDOCSTORENAME] = value ?? string.Empty; }
        }

        public int iDocCatID
        {
            get { return (int)fields[IDOCCATID]; }
            set { fields[IDOCCATID] = value; }
        }

        /// <summary>
        /// The document's icon; null when none is stored.
        /// </summary>
        public byte[] nIcon
        {
            get
            {
                byte[] icon = fields[NICON] as byte[];
                return icon == null || icon.Length == 0 ? null : icon;
            }
            set { fields[NICON] = value ?? new byte[0]; }
        }

        public bool bIsActive
        {
            get { return (bool)fields[BISACTIVE]; }
            set { fields[BISACTIVE] = value; }
        }

        public DateTime dModified
        {
            get { return (DateTime)fields[DMODIFIED]; }
            set { fields[DMODIFIED] = value; }
        }
    }
}
