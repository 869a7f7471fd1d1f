/*
 * Maps one row of the _rtblIncidentCat table onto a record object and reads, lists, inserts,
 * updates and deletes those rows through ADO.NET commands. The constructor declares every column
 * with a default value in the field manager inherited from RecordWrapperBase, and the typed
 * properties read and write those field collections. Get and the static lookups build SELECT text
 * from caller-supplied SQL fragments. Insert, Update and Delete build parameterised statements
 * from the writable, modified or read-only field sets. Every command reuses the shared connection,
 * opens it if it is closed, and joins any transaction held by DatabaseContext.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
    //-------------------------------------------------------------
    //  Table: _rtblIncidentCat
    //-------------------------------------------------------------
    internal class DBIncidentCat : RecordWrapperBase, ICacheable
    {
        //-------------------------------------------------------------
        // Declarations
        //-------------------------------------------------------------
        public const string TABLENAME = "_rtblIncidentCat";
        /// <summary>
        /// Column names, used both as SQL column names and as keys into the field collections, so
        /// each must match the table column exactly.
        /// </summary>
        public const string IDINCIDENTCAT = "idIncidentCat";
        public const string CDESCRIPTION = "cDescription";
        public const string _RTBLINCIDENTCAT_IBRANCHID = "_rtblIncidentCat_iBranchID";
        public const string _RTBLINCIDENTCAT_DCREATEDDATE = "_rtblIncidentCat_dCreatedDate";
        public const string _RTBLINCIDENTCAT_DMODIFIEDDATE = "_rtblIncidentCat_dModifiedDate";
        public const string _RTBLINCIDENTCAT_ICREATEDBRANCHID = "_rtblIncidentCat_iCreatedBranchID";
        public const string _RTBLINCIDENTCAT_IMODIFIEDBRANCHID = "_rtblIncidentCat_iModifiedBranchID";
        public const string _RTBLINCIDENTCAT_ICREATEDAGENTID = "_rtblIncidentCat_iCreatedAgentID";
        public const string _RTBLINCIDENTCAT_IMODIFIEDAGENTID = "_rtblIncidentCat_iModifiedAgentID";

        //-------------------------------------------------------------
        // Constructor
        //-------------------------------------------------------------
        public DBIncidentCat()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentCat");
            // Each declared default is what a new, unread record holds; dates start at
            // Defaults.NullDate, which Insert and Update send as DBNull.
            fieldManager.Declare(IDINCIDENTCAT, 0);
            fieldManager.Declare(CDESCRIPTION, String.Empty);
            fieldManager.Declare(_RTBLINCIDENTCAT_IBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTCAT_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLINCIDENTCAT_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLINCIDENTCAT_IMODIFIEDAGENTID, 0);

            // The key is declared a second time with the extra true argument; the idIncidentCat
            // property and the instance Delete both reach it through readOnlyFields.
            fieldManager.Declare(IDINCIDENTCAT, 0, true);

            // Table and branch-column names are stored on the base class for its own use.
            tableName = TABLENAME;
            branchIDFieldName = _RTBLINCIDENTCAT_IBRANCHID;
        }

        //-------------------------------------------------------------
        // Class objects by Primary Key
        //-------------------------------------------------------------
        public static DBIncidentCat GetRecord(Int32 idIncidentCat)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating IncidentCat from PK");
            // A zero id is refused before any database work, because the constructor's default key
            // is 0.
            if( idIncidentCat == 0 )
                throw new EvolutionDatabaseException("Cannot instantiate IncidentCat with idIncidentCat == 0");

            DBIncidentCat _DBIncidentCat = new DBIncidentCat();
            // Loads the row into the new object; a missing row throws from Get, so a caller never
            // receives a half-filled record.
            _DBIncidentCat.Get(idIncidentCat);
            return _DBIncidentCat;
        }

        public override void Get(int idIncidentCat)
        {
            string criteria = null;
            // For an id of 5 the criteria become "idIncidentCat = 5" wrapped in whitespace, which
            // Get(string) appends after "where ".
            criteria = string.Format(@"
				idIncidentCat = {0} 
			", idIncidentCat);

            // Run get
            this.Get(criteria);
        }

        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            // The criteria are appended to this text as raw SQL, so they must be a complete
            // boolean expression over the table's columns.
            SqlCommand _dbCmd = new SqlCommand("select top 1 * from [_rtblIncidentCat] where ", _dbConn);
            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Null or empty criteria would leave a bare "where" clause, so they are rejected
            // before the connection is touched.
            if( String.IsNullOrEmpty(criteria) )
                throw new EvolutionException("Cannot retrieve _rtblIncidentCat record without criteria");

            _dbCmd.CommandText += criteria;

            // open database connection
            if( _dbConn == null )
            {
                throw new EvolutionDatabaseException("Record (_rtblIncidentCat) cannot be retrieved: database connection has not been initialised.");
            }

            if (_dbConn.State == ConnectionState.Closed)
            {
                _dbConn.Open();
            }

            // On a connection with a pending local transaction, SqlCommand requires the
            // transaction to be set on the command, so it is attached whenever DatabaseContext
            // holds one.
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            // do work
            SqlDataReader reader = _dbCmd.ExecuteReader(CommandBehavior.SingleRow);
            // The reader is closed before throwing so the shared connection is free for later
            // commands; the message shows the trimmed criteria, for example "idIncidentCat = 5".
            if (!reader.HasRows)
            {
                reader.Close();
                throw new EvolutionDatabaseException("IncidentCat record with '{0}' was not found.", criteria.Trim());
            }

            try
            {
                // SingleRow plus "top 1" means at most one row is read; when the criteria match
                // several rows, whichever the server returns first is loaded.
                reader.Read();

                readFields(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        //-------------------------------------------------------------
        // Class methods
        //-------------------------------------------------------------
        [DebuggerStepThroughAttribute()]
        public static Int32 GetID(string criteria)
        {
            // Passes empty joins and order so only a where clause is added.
            return GetID(String.Empty, criteria, String.Empty);
        }

        /// <summary>
        /// Returns the key of the first matching row, or -1 when nothing matches. joins is appended
        /// directly after the alias "core" and must start with its own space. filters and order
        /// must not be null, because their Length is read.
        /// </summary>
        [DebuggerStepThroughAttribute()]
        public static Int32 GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            SqlCommand _dbCmd = new SqlCommand(
                "select top 1 idIncidentCat "+
                "from [_rtblIncidentCat] core " +
                joins +
                (filters.Length > 0 ? " where " + filters : String.Empty) +
                (order.Length > 0 ? " order by " + order : String.Empty),
                _dbConn);
            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // open database connection
            if( _dbConn == null )
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            // ExecuteScalar returns null only when no row comes back, which becomes -1. Callers
            // must test for -1 rather than 0, since 0 is the unread default key.
            object result = null;

            // attach transaction if there is one in progress
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            // open database connection
            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

            // do work
            result = _dbCmd.ExecuteScalar();

            if( result == null )
                return -1;

            // The key column is selected, so the boxed result is unboxed straight to Int32.
            return (Int32)result;
        }

        [DebuggerStepThroughAttribute()]
        public static DataTable List(string joins, string filters)
        {
            // Delegates with an empty order so no "order by" clause is added.
            return List(joins, filters, String.Empty);
        }

        /// <summary>
        /// Returns every column of all matching rows, with the same rules for joins, filters and
        /// order as GetID. An unmatched query yields an empty table, not an exception.
        /// </summary>
        [DebuggerStepThroughAttribute()]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            SqlCommand _dbCmd = new SqlCommand(
                "select * "+
                "from [_rtblIncidentCat] core " +
                joins +
                (filters.Length > 0 ? " where " + filters : String.Empty) +
                (order.Length > 0 ? " order by " + order : String.Empty),
                _dbConn);
            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter _dataAdapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();

            _dataAdapter.SelectCommand = (SqlCommand)_dbCmd;

            // attach transaction if there is one in progress
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so this method does not open it.
            _dataAdapter.Fill(dataTable);
            return dataTable;
        }

        [DebuggerStepThroughAttribute()]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            SqlCommand _dbCmd = new SqlCommand("",_dbConn);
            StringBuilder sql = new StringBuilder();

            sql.Append("insert into [_rtblIncidentCat] (\n");
            bool first = true;
            // The column list and the value list both walk writableFields.FieldNames, so position
            // N in each refers to the same field; the two loops must keep the same order.
            foreach( string fieldName in writableFields.FieldNames )
            {
                if( first ) sql.Append("\t ");
                else sql.Append("\t,");
                sql.Append(fieldName + "\n");
                first = false;
            }
            sql.Append(")\nvalues (\n");
            first = true;
            foreach( string fieldName in writableFields.FieldNames )
            {
                if( first ) sql.Append("\t @");
                else sql.Append("\t,@");
                sql.Append(fieldName + "\n");
                first = false;
            }
            // scope_identity() returns the identity created by this statement's scope, so triggers
            // inserting elsewhere do not change the key returned.
            sql.Append(")\n"
                +"select scope_identity() "
            );
            _dbCmd.CommandText = sql.ToString();

            foreach( string fieldname in writableFields.FieldNames )
            {
                // A DateTime equal to Defaults.NullDate is stored as SQL NULL; the date getters
                // below map DBNull back to NullDate.
                if( fields[fieldname] is DateTime && ((DateTime)fields[fieldname]) == Defaults.NullDate )
                {
                    _dbCmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value );
                }
                else
                {
                    _dbCmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname] );
                }
            }

            // open database connection
            if( _dbConn == null )
                throw new EvolutionDatabaseException("Record (_rtblIncidentCat) cannot be inserted: database connection has not been initialised.");

            // attach transaction if there is one in progress
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            // open database connection
            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // do work
            rawFields[IDINCIDENTCAT] = Convert.ToInt32(_dbCmd.ExecuteScalar());
        }

        [DebuggerStepThroughAttribute()]
		public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblIncidentCat");

            //-----------------------------------------------
            //Abort if no fields to update
            //-----------------------------------------------
            if( modifiedFields.Count == 0 )
                return;

            //-----------------------------------------------
            //Proceed with Database update
            //-----------------------------------------------
            SqlConnection _dbConn = DatabaseContext.DBConnection;
            SqlCommand _dbCmd = new SqlCommand("", _dbConn);
            StringBuilder sql = new StringBuilder();

            sql.Append("update [_rtblIncidentCat] set\n");
            bool first = true;

            //set fields
            foreach( string fieldName in modifiedFields.FieldNames )
            {
                if( first ) sql.Append("\t ");
                else sql.Append("\t,");
                // For modified fields A and B this produces "set A = @A, B = @B", one per line,
                // each bound below from the current value.
                sql.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }

            //where
            sql.Append("where ");
            sql.Append("idIncidentCat = @idIncidentCat" + "\n");

            //set sql and set parameters
            _dbCmd.CommandText = sql.ToString();
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
                {
                    _dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    _dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }
            // The key parameter is added after the loop. If the key is also among the modified
            // fields, @idIncidentCat is bound twice.
            _dbCmd.Parameters.AddWithValue("@idIncidentCat", fields[IDINCIDENTCAT]);

            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // open database connection
            if( _dbConn == null )
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            if (_dbConn.State == ConnectionState.Closed)
            {
                _dbConn.Open();
            }

            //-------------------------------------------
            //set up sql output to stream only if flagged
            //to do so, and return
            //-------------------------------------------
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(_dbCmd);
                return;
            }

            // do work
            if( _dbCmd.ExecuteNonQuery() == 0 )
                throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
        }

        [DebuggerStepThroughAttribute()]
        public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            SqlCommand _dbCmd = new SqlCommand("",_dbConn);

            //Built Where Clause
            StringBuilder sql = new StringBuilder();
            sql.Append("delete from [_rtblIncidentCat] where ");

            // build clause for known Fields
            bool first = true;
            // The read-only field conditions are joined with "and". For the key alone the text
            // becomes "delete from [_rtblIncidentCat] where idIncidentCat = @idIncidentCat".
            foreach(string fieldName in readOnlyFields.FieldNames)
            {
                if (!first) sql.Append("\n\t and ");
                sql.Append(fieldName + " = @" + fieldName + "\n");
                first = false;
            }

            _dbCmd.CommandText = sql.ToString();

            // set readonly fields parameter values
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                _dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

            // open database connection
            if( _dbConn == null )
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

            if (_dbConn.State == ConnectionState.Closed)
                _dbConn.Open();

            // attach transaction if there is one in progress
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            //-------------------------------------------
            //set up sql output to stream only if flagged
            //to do so, and return
            //-------------------------------------------
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(_dbCmd);
                return;
            }

            // do work
            if( _dbCmd.ExecuteNonQuery() == 0 )
                throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
        }

        [DebuggerStepThroughAttribute()]
        public static void Delete(Int32 idIncidentCat)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidentCat");
            SqlConnection _dbConn = dbConn;
            SqlCommand _dbCmd = new SqlCommand("",_dbConn);
            _dbCmd.CommandText = "delete from [_rtblIncidentCat] "+
                    "where idIncidentCat = @idIncidentCat " ;

            // set parameter values
            _dbCmd.Parameters.AddWithValue("@idIncidentCat", idIncidentCat);

            // open database connection
            if( _dbConn == null )
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            if (_dbConn.State == ConnectionState.Closed)
            {
                _dbConn.Open();
            }

            // attach transaction if there is one in progress
            if (DatabaseContext.DBTransaction != null)
                _dbCmd.Transaction = DatabaseContext.DBTransaction;

            _dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            //-------------------------------------------
            //set up sql output to stream only if flagged
            //to do so, and return
            //-------------------------------------------
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(_dbCmd);
                return;
            }

            // do work
            if( _dbCmd.ExecuteNonQuery() == 0 )
                throw new EvolutionDatabaseException(@"No records affected! The original record has probably been removed.");
        }

        //-------------------------------------------------------------
        // Properities
        //-------------------------------------------------------------
        public int idIncidentCat
        {
            // Read from readOnlyFields, the set the instance Delete builds its where clause from.
            get
            {
                return (int)readOnlyFields[IDINCIDENTCAT];
            }
            set
            {
                // Setting the key changes which row Update and Delete target.
                readOnlyFields[IDINCIDENTCAT] = value;
            }
        }
        /// <summary>
        /// Limited to 32 characters by the column size. A null value is stored as an empty string.
        /// </summary>
        public string cDescription
        {
            get
            {
                return (string)fields[CDESCRIPTION];
            }
            set
            {
                if( value == null )
                {
                    fields[CDESCRIPTION] = String.Empty; 
                }
                else if( value.Length > 32 )
                {
                    throw new EvolutionDatabaseException( "Property value could not be set. Database field 'cDescription' in table '_rtblIncidentCat' accepts a maximum character length of 32." );
                }
                else
                {
                    fields[CDESCRIPTION] = value; 
                }
            }
        }
        public int _rtblIncidentCat_iBranchID
        {
            get
            {
                return (int)fields[_RTBLINCIDENTCAT_IBRANCHID];
            }
            set
            {
                // Plain setter with no range check.
                fields[_RTBLINCIDENTCAT_IBRANCHID] = value; 
            }
        }
        /// <summary>
        /// Read-only audit date. A NULL column read from the database is returned as
        /// Defaults.NullDate, matching how NullDate is written.
        /// </summary>
        public DateTime _rtblIncidentCat_dCreatedDate
        {
            get
            {
                if( fields[_RTBLINCIDENTCAT_DCREATEDDATE] == DBNull.Value ) return Defaults.NullDate;
                return (DateTime)fields[_RTBLINCIDENTCAT_DCREATEDDATE];
            }
        }
        public DateTime _rtblIncidentCat_dModifiedDate
        {
            get
            {
                if( fields[_RTBLINCIDENTCAT_DMODIFIEDDATE] == DBNull.Value ) return Defaults.NullDate;
                return (DateTime)fields[_RTBLINCIDENTCAT_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// The created and modified branch and agent ids have getters only, so they change only
        /// when a row is read.
        /// </summary>
        public int _rtblIncidentCat_iCreatedBranchID
        {
            get
            {
                return (int)fields[_RTBLINCIDENTCAT_ICREATEDBRANCHID];
            }
        }
        public int _rtblIncidentCat_iModifiedBranchID
        {
            get
            {
                return (int)fields[_RTBLINCIDENTCAT_IMODIFIEDBRANCHID];
            }
        }
        public int _rtblIncidentCat_iCreatedAgentID
        {
            get
            {
                return (int)fields[_RTBLINCIDENTCAT_ICREATEDAGENTID];
            }
        }
        public int _rtblIncidentCat_iModifiedAgentID
        {
            get
            {
                return (int)fields[_RTBLINCIDENTCAT_IMODIFIEDAGENTID];
            }
        }

        /// <summary>
        /// Returns a copy whose field values can change without touching the original.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies references, so the copy would otherwise share this object's
            // field manager.
            DBIncidentCat retVal = this.MemberwiseClone() as DBIncidentCat;
            // The copy gets its own cloned manager, and mapFieldManager is then called on the copy
            // after the swap.
            retVal.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            retVal.mapFieldManager();
            return retVal;
        }
  }
}
