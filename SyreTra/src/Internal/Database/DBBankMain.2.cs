/*
 * Maps rows of the BankMain table to objects. An instance keeps one row's column values in
 * base-class field collections, which Get fills from a select and the typed property setters
 * change. Insert, Update and Delete write those values back as parameterized SQL built from the
 * collections. Static helpers look up a single Counter, fill a DataTable, or delete by Counter
 * without loading a row. Connections come from RecordWrapperBase.dbConn, or
 * DatabaseContext.DBConnection in Update, and each command joins DatabaseContext.DBTransaction
 * when one is set.
 */
namespace SyreTra.Internal.Database
	{
	#region using
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	#endregion

	#region DBBank
	/// <summary>
	/// Data access class for the "BankMain" database table.
	/// </summary>
	internal class DBBankMain : RecordWrapperBase, ICacheable
		{
		#region constants
		/// <summary>
		/// The database table name for this record type
		/// </summary>
		public const string TABLENAME                       =  "BankMain";
        /// <summary>
        /// These strings are the keys into the field collections. Through the FieldNames lists they
        /// also become column and parameter names in the generated SQL, so each must match the
        /// column's spelling exactly.
        /// </summary>
        public const string COUNTER                         = "Counter";
        public const string BANKNAME                        = "BankName";
        public const string BRANCH                          = "Branch";
        public const string ACTIVEBANK                      = "ActiveBank";
        public const string ISAGEPAYBANK                    = "iSagePayBank";
        public const string BANKMAIN_IBRANCHID              = "BankMain_iBranchID";
        public const string BANKMAIN_DCREATEDDATE           = "BankMain_dCreatedDate";
        public const string BANKMAIN_DMODIFIEDDATE          = "BankMain_dModifiedDate";
        public const string BANKMAIN_ICREATEDBRANCHID       = "BankMain_iCreatedBranchID";
        public const string BANKMAIN_IMODIFIEDBRANCHID      = "BankMain_iModifiedBranchID";
        public const string BANKMAIN_ICREATEDAGENTID        = "BankMain_iCreatedAgentID";
        public const string BANKMAIN_IMODIFIEDAGENTID       = "BankMain_iModifiedAgentID";
        #endregion

        #region 'structors
        /// <summary>
        /// Constructor for new record.
        /// </summary>
        /// <remarks>Used when inserting</remarks>
        public DBBankMain() : base()
			{
            // Every column gets a typed default: 0 for integers, an empty string for text and
            // Defaults.NullDate for dates. The typed getters cast these values directly, so a
            // declared type must match its property's cast.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BankMain");
            // Counter is declared here with 0 and again below with a third argument of true, which
            // marks it read-only. The Counter property and Delete() both read it through
            // readOnlyFields.
            fieldManager.Declare(COUNTER                  , 0);
            fieldManager.Declare(BANKNAME                 , String.Empty);
            fieldManager.Declare(BRANCH                   , String.Empty);
            fieldManager.Declare(ACTIVEBANK               , String.Empty);
            fieldManager.Declare(ISAGEPAYBANK             , 0);
            fieldManager.Declare(BANKMAIN_IBRANCHID       , 0);
            fieldManager.Declare(BANKMAIN_DCREATEDDATE    , Defaults.NullDate);
            fieldManager.Declare(BANKMAIN_DMODIFIEDDATE   , Defaults.NullDate);
            fieldManager.Declare(BANKMAIN_ICREATEDBRANCHID, 0);
            fieldManager.Declare(BANKMAIN_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(BANKMAIN_ICREATEDAGENTID , 0);
            fieldManager.Declare(BANKMAIN_IMODIFIEDAGENTID, 0);

            // Declare read-only fields
            fieldManager.Declare(COUNTER, 0, true);

            tableName = TABLENAME;
            branchIDFieldName = BANKMAIN_IBRANCHID;
            }
		#endregion

		#region Public Methods
		/// <summary>
		/// Retrieves the specified record from the database based on the primary key
		/// </summary>
		/// <param name="counter">The database record ID of the row to retrieve</param>
		public static DBBankMain GetRecord(int counter)
			{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating BankMain from PK");
            // Only zero is rejected before querying. A negative or unknown counter still reaches
            // Get and fails there with a not-found exception.
            if (counter == 0)
				{
				throw new EvolutionDatabaseException("Cannot instantiate BankMain with counter == 0");
				}
			// A fresh instance already has every field declared, so readFields inside Get has
			// named slots to fill.
			DBBankMain bank = new DBBankMain();
			bank.Get(counter);
			return bank;
			}
        /// <summary>
        /// Retrieves the specified record from the database based on the primary key
        /// </summary>
        /// <param name="counter">The database record ID of the row to retrieve</param>
        public override void Get(int counter)
			{
            string criteria = null;
            // The value is formatted straight into the criteria text. For counter 5 the final
            // command is "select top 1 * from [BankMain] where" followed by the whitespace-padded
            // "Counter = 5".
            criteria = string.Format("\r\n\t\t\t\tCounter = {0} \r\n\t\t\t", counter);
			Get(criteria);
			}

        /// <summary>
        /// Retrieves the specified record from the database based on the unique key
        /// </summary>
        /// <param name="criteria">The criteria used to retrieve this record. It is the caller's responsibility to format the criteria correctly for use with this database type</param>
        public override void Get(string criteria)
			{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The criteria are appended after "where", so the command is not valid until the
            // empty-criteria check below passes and the text is added.
            SqlCommand dbComm		= new SqlCommand("select top 1 * from [BankMain] where ", dbConn);
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				{
				throw new EvolutionException("Cannot retrieve BankMain record without criteria");
				}

			dbComm.CommandText += criteria;

			if (dbConn == null)
				{
				throw new EvolutionDatabaseException("Record (BankMain) cannot be retrieved: database connection has not been initialised.");
				}
			// The connection is shared and left open after use. Every method here opens it only
			// when it is found closed, and none of them closes it.
			if (dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command is enlisted in it. This step lets reads happen inside an ongoing
			// unit of work.
			if (DatabaseContext.DBTransaction != null)
			    {
			    dbComm.Transaction = DatabaseContext.DBTransaction;
			    }

			// SingleRow matches the "top 1" in the query. If the criteria match several rows, only
			// the first one the server returns is loaded.
			SqlDataReader reader = dbComm.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed here by hand because the finally block below is not yet in
			// effect. An open reader would block later commands on the same connection. The
			// criteria are trimmed so the padded text from Get(int) prints cleanly.
			if (!reader.HasRows)
				{
				reader.Close();
				throw new EvolutionDatabaseException("BankMain record with '{0}' was not found.", criteria.Trim());
				}
   
            // The finally block closes the reader even when readFields throws, for example on a
            // column type it cannot convert.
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
        /// Get ID
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static int GetID(string criteria)
            {
            // This passes empty joins and order, so only a where clause is added.
            return GetID(string.Empty, criteria, string.Empty);
            }
        /// <summary>
        /// Get ID
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
            {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The table is aliased "core" so that joined tables can be used and filters can
            // qualify columns. With empty joins, filters "BankName = 'X'" and order "Counter", the
            // text becomes "select top 1 Counter from [BankMain] core  where BankName = 'X' order
            // by Counter".
            SqlCommand dbComm		= new SqlCommand(
                "select top 1 Counter from [BankMain] core " + joins + ((filters.Length > 0) ? " where " +  filters : string.Empty) +
                ((order.Length > 0) ? " order by " + order : string.Empty)
                , dbConn);
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (dbConn == null)
                {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
                }

            object val = null;

            if (dbConn.State == ConnectionState.Closed)
                {
                dbConn.Open();
                }

            if (DatabaseContext.DBTransaction != null)
                {
                dbComm.Transaction = DatabaseContext.DBTransaction;
                }
            // ExecuteScalar returns the first column of the first row, or null when the query
            // yields no rows.
            val = dbComm.ExecuteScalar();

            if (val == null)
                {
                // A missing row is reported as -1 rather than by an exception, unlike Get, so
                // callers must test for it.
                return -1;
                }
            else
                {
                return (int)val;
                }

            }
        /// <summary>
        /// List
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
            {
            // An empty order string leaves out the order by clause entirely.
            return List(joins, filters, string.Empty);
            }

        /// <summary>
        /// List
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
            {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // The command is built the same way as in GetID but selects every column and every
            // matching row. Empty joins and filters list the whole table.
            SqlCommand dbComm = new SqlCommand(
                "select * from [BankMain] core " + joins + ((filters.Length > 0) ? " where " +  filters : string.Empty) +
                ((order.Length > 0) ? " order by " + order : string.Empty)
                , dbConn);
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable result = new DataTable();
            adapter.SelectCommand = dbComm;
            if (DatabaseContext.DBTransaction != null)
                {
                dbComm.Transaction = DatabaseContext.DBTransaction;
                }
            // Fill opens a closed connection itself and closes it again afterwards, so this method
            // needs no explicit Open.
            adapter.Fill(result);
            return result;
            
            }
		/// <summary>
		/// Creates a new record with the current values
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
			{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dbComm = new SqlCommand("", dbConn);
            StringBuilder sql = new StringBuilder();
			// Only writableFields are listed, so the identity column Counter is left for the
			// database to assign.
			sql.Append("insert into [BankMain] ("+"\n");
            bool isFirst = true;
            foreach (string fieldName in writableFields.FieldNames)
				{
                
                // The first name is prefixed with a space and later ones with a comma. With fields
                // A and B this produces "(\n\t A\n\t,B\n)", and the values list below mirrors it
                // as @A and @B.
                if (isFirst)
					{
					sql.Append("\t "  );
					}
				else
					{
					sql.Append("\t,");
					}
                sql.Append(fieldName + "\n");
                isFirst = false;
			    }
			sql.Append(")\nvalues (\n");
            isFirst = true;
            foreach (string fieldName in writableFields.FieldNames)
				{
				if (isFirst)
					{
					sql.Append("\t @"  );
					}
				else
					{
					sql.Append("\t,@");
					}
                sql.Append(fieldName + "\n");
                isFirst = false;
			    }
			// scope_identity() returns the identity value generated in the current scope, so
			// triggers that insert elsewhere do not affect the Counter read back.
			sql.Append(")\nselect scope_identity() ");
			dbComm.CommandText = sql.ToString();
            
            foreach (string fieldName in writableFields.FieldNames)
				{
                // Defaults.NullDate stands for "no date" in memory and is sent as SQL NULL. The
                // date getters map DBNull back to NullDate when reading.
                if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    {
                    dbComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                    }
                else
                    {
                    dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                    }
			    }
			
            if (dbConn == null)
				{
				throw new EvolutionDatabaseException("Record (BankMain) cannot be inserted: database connection has not been initialised.");
				}

			if (dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

			if (DatabaseContext.DBTransaction != null)
			    {
			    dbComm.Transaction = DatabaseContext.DBTransaction;
			    }

            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // SQL Server returns scope_identity() as a decimal, so Convert.ToInt32 is used instead
            // of a cast. The value is written through rawFields, so the new Counter is stored.
            rawFields[COUNTER] = Convert.ToInt32(dbComm.ExecuteScalar());
			}
		/// <summary>
		/// Updates changes made to the current record, based on its primary key
		/// </summary>
		/// <remarks>
		/// No action is taken if no modifications have been made
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
			{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating BankMain");
            // If no setter changed a value since loading, nothing is sent. This also avoids
            // building an "update ... set" statement with an empty column list.
            if (this.modifiedFields.Count == 0)
				{
				return;
				}
            // This uses DatabaseContext.DBConnection, whereas the other methods here use
            // RecordWrapperBase.dbConn.
            SqlConnection dbConn = DatabaseContext.DBConnection;
            SqlCommand dbComm = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [BankMain] set\n");
            bool isFirst = true;
            foreach (string fieldName in modifiedFields.FieldNames)
				{
                
                if (isFirst)
					{
					sql.Append("\t "  );
					}
				else
					{
					sql.Append("\t,");
					}
                // Only changed columns appear in the set list. For a changed BankName the
                // statement is "update [BankMain] set\n\t BankName = @BankName\nwhere Counter =
                // @Counter".
                sql.Append(fieldName + " = @" + fieldName + "\n");
                isFirst = false;
			    }
			sql.Append("where "   );
			sql.Append("Counter = @Counter\n"  );
			dbComm.CommandText = sql.ToString();

            foreach (string fieldName in modifiedFields.FieldNames)
				{
                if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName] == Defaults.NullDate))
                    {
                    dbComm.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
                    }
                else
                    {
                    dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                    }
			    }

			// The row is found by the Counter currently held in the field collection, so it must
			// be the one loaded or assigned by Insert.
			dbComm.Parameters.AddWithValue("@Counter", fields[COUNTER]);

			if (DatabaseContext.DBTransaction != null)
			    {
			    dbComm.Transaction = DatabaseContext.DBTransaction;
			    }
            dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
				}

			if (dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}
			
			// When SQL output to a stream is on, the command is handed to
			// Defaults.AddCommandToStream instead of being run. In that case the zero-rows check
			// does not apply.
			if (Defaults.OutputSqlToStream)
				{
				Defaults.AddCommandToStream(dbComm);
				}
			else
				{
				int result = dbComm.ExecuteNonQuery();

				// Zero affected rows means no row had this Counter, for example because it was
				// already deleted. The update is then reported as an error instead of being
				// ignored.
				if (result == 0)
					{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
				}
			}
		/// <summary>
		/// Removes the currently loaded record from the database
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
			{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dbComm = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [BankMain] where "   );
            bool isFirst = true;
// The where clause joins every read-only field with "and". With Counter as the only read-only
// field it becomes "where Counter = @Counter".
foreach (string fieldName in readOnlyFields.FieldNames)
				{
				if (isFirst == false)
					{
					sql.Append("\n\t and ");
					}
                sql.Append(fieldName + " = @" + fieldName + "\n");
                isFirst = false;
			    }
			dbComm.CommandText = sql.ToString();
            foreach (string fieldName in readOnlyFields.FieldNames)
				{
                
                // Each read-only value is bound under its own parameter name, so the names must
                // match the clause built above.
                dbComm.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                
			    }
			if (dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				}
			if (dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}
			
			if (DatabaseContext.DBTransaction != null)
			    {
			    dbComm.Transaction = DatabaseContext.DBTransaction;
			    }
			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				{
				Defaults.AddCommandToStream(dbComm);
				}
			else
				{
				int result = dbComm.ExecuteNonQuery();

				if (result == 0)
					{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
				}
			}

        /// <summary>
        /// Explicitly delete a child row.
        /// </summary>
        /// <param name="counter">The db id to delete.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int counter)
			{
		    System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from BankMain");
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            SqlCommand dbComm = new SqlCommand("",dbConn);
			// This deletes by the supplied id without loading the row first. Unlike Get(int), it
			// does not reject counter 0.
			dbComm.CommandText = "delete"+
                " from [BankMain] "+"\r\n\t\t\t\t"+
                "where Counter = @Counter ";
			// The counter is bound as a parameter here, whereas Get(int) formats it into the text.
			dbComm.Parameters.AddWithValue("@Counter",counter);
			if (dbConn == null)
				{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
				}
			if (dbConn.State == ConnectionState.Closed)
				{
				dbConn.Open();
				}

			if (DatabaseContext.DBTransaction != null)
			    {
			    dbComm.Transaction = DatabaseContext.DBTransaction;
			    }

			dbComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				{
				Defaults.AddCommandToStream(dbComm);
				}
			else
				{
				int result = dbComm.ExecuteNonQuery();

				// As in Update, a delete that matches nothing throws. Deleting the same counter
				// twice fails on the second call.
				if (result == 0)
					{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
					}
				}
			}
		#endregion

		#region Public Interfaces
        public int Counter
            {
            get
                {
                // Counter lives in readOnlyFields, so its setter does not go through the writable
                // fields that Insert and Update list.
                return (int)readOnlyFields[COUNTER];
                }

            set
                {
                readOnlyFields[COUNTER] = value;
                }
            }

        public string BankName
            {
            get
                {
                return (string)fields[BANKNAME];
                }

            set
                {
                // Null is stored as an empty string, so the getter's string cast never returns
                // null for a value set here. The maximum of 40 characters is checked only for
                // non-null input.
                if (value == null)
                    {
                    value = string.Empty;
                    }
                else
                    {
                    if (value.Length > 40)
                        {
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'BankName' in table 'BankMain' accepts a maximum character length of 40.");
                        }
                    }
                fields[BANKNAME] = value;
                }
            }

        public string Branch
            {
            get
                {
                return (string)fields[BRANCH];
                }

            set
                {
                if (value == null)
                    {
                    value = string.Empty;
                    }
                else
                    {
                    // A value longer than 12 characters throws before anything is stored, so the
                    // field keeps its earlier value.
                    if (value.Length > 12)
                        {
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'Branch' in table 'BankMain' accepts a maximum character length of 12.");
                        }
                    }
                fields[BRANCH] = value;
                }
            }

        public string ActiveBank
            {
            get
                {
                return (string)fields[ACTIVEBANK];
                }

            set
                {
                if (value == null)
                    {
                    value = string.Empty;
                    }
                else
                    {
                    // At most one character is allowed. An empty string passes, and so does null,
                    // which is turned into an empty string.
                    if (value.Length > 1)
                        {
                        throw new EvolutionDatabaseException("Property value could not be set. Database field 'ActiveBank' in table 'BankMain' accepts a maximum character length of 1.");
                        }
                    }
                fields[ACTIVEBANK] = value;
                }
            }

        public int iSagePayBank
            {
            get
                {
                return (int)fields[ISAGEPAYBANK];
                }

            set
                {
                fields[ISAGEPAYBANK] = value;
                }
            }

        public int BankMain_iBranchID
            {
            get
                {
                return (int)fields[BANKMAIN_IBRANCHID];
                }

            set
                {
                fields[BANKMAIN_IBRANCHID] = value;
                }
            }

        public DateTime BankMain_dCreatedDate
            {
            get
                {
                // A DBNull read from the database is returned as Defaults.NullDate, so callers
                // compare against NullDate instead of testing for DBNull.
                if (fields[BANKMAIN_DCREATEDDATE] == System.DBNull.Value)
                    {
                    return Defaults.NullDate;
                    }
                else
                    {
                    return (DateTime)fields[BANKMAIN_DCREATEDDATE];
                    }
                }

            }

        public DateTime BankMain_dModifiedDate
            {
            get
                {
                if (fields[BANKMAIN_DMODIFIEDDATE] == System.DBNull.Value)
                    {
                    return Defaults.NullDate;
                    }
                else
                    {
                    return (DateTime)fields[BANKMAIN_DMODIFIEDDATE];
                    }
                }

            }

        /// <summary>
        /// The creation and modification audit fields have getters only, so they cannot be set
        /// through this class.
        /// </summary>
        public int BankMain_iCreatedBranchID
            {
            get
                {
                return (int)fields[BANKMAIN_ICREATEDBRANCHID];
                }

            }

        public int BankMain_iModifiedBranchID
            {
            get
                {
                return (int)fields[BANKMAIN_IMODIFIEDBRANCHID];
                }

            }

        public int BankMain_iCreatedAgentID
            {
            get
                {
                return (int)fields[BANKMAIN_ICREATEDAGENTID];
                }

            }

        public int BankMain_iModifiedAgentID
            {
            get
                {
                return (int)fields[BANKMAIN_IMODIFIEDAGENTID];
                }

            }

		#endregion

        #region ICloneable Members

        public override object Clone()
            {
            // MemberwiseClone is shallow, so the clone would share the original's fieldManager.
            // Changing a value on one copy would then change the other.
            DBBankMain clone =  MemberwiseClone() as DBBankMain;
            // The clone gets its own copy of the manager first, and mapFieldManager runs only
            // after that, so it works against the clone's own manager.
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
            }

        #endregion
        }
	#endregion
	}
