/*
 * Maps rows of the _rtblAgentGroupMembers table, keyed by the pair iGroupID and iAgentID, to an
 * object whose column values are held in a field manager and read through the fields,
 * readOnlyFields, writableFields and modifiedFields collections. Get loads one row, either by the
 * two keys or by a raw SQL criteria string, while the static GetID and List run ad hoc selects
 * built from caller-supplied joins, filters and order text. Insert, Update and Delete build
 * parameterised SQL from those field sets and bind NullDate dates as SQL NULL where they convert
 * dates. Every command joins DatabaseContext.DBTransaction when one is set, and Update and both
 * Delete methods can queue their command with Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Diagnostics;

using System.Data;
using System.Data.SqlClient;
using SyreTra;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// _rtblAgentGroupMembers
	/// </summary>
	internal class DBAgentGroupMembers: RecordWrapperBase
	{
        #region Field Name Constants
        
		/// <summary>
		/// TABLENAME
		/// </summary>		
		public const string TABLENAME = "_rtblAgentGroupMembers";
		/// <summary>
		/// iGroupID
		/// </summary>		
		public const string IGROUPID = "iGroupID";
		/// <summary>
		/// iAgentID
		/// </summary>		
		public const string IAGENTID = "iAgentID";
		/// <summary>
		/// bSysGroupMember
		/// </summary>		
		public const string BSYSGROUPMEMBER = "bSysGroupMember";
		/// <summary>
		/// _rtblAgentGroupMembers_iBranchID
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_IBRANCHID = "_rtblAgentGroupMembers_iBranchID";
		/// <summary>
		/// _rtblAgentGroupMembers_dCreatedDate
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_DCREATEDDATE = "_rtblAgentGroupMembers_dCreatedDate";
		/// <summary>
		/// _rtblAgentGroupMembers_dModifiedDate
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE = "_rtblAgentGroupMembers_dModifiedDate";
		/// <summary>
		/// _rtblAgentGroupMembers_iCreatedBranchID
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID = "_rtblAgentGroupMembers_iCreatedBranchID";
		/// <summary>
		/// _rtblAgentGroupMembers_iModifiedBranchID
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID = "_rtblAgentGroupMembers_iModifiedBranchID";
		/// <summary>
		/// _rtblAgentGroupMembers_iCreatedAgentID
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID = "_rtblAgentGroupMembers_iCreatedAgentID";
		/// <summary>
		/// _rtblAgentGroupMembers_iModifiedAgentID
		/// </summary>		
		public const string _RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID = "_rtblAgentGroupMembers_iModifiedAgentID";
		#endregion
		#region Constructors
		
		/// <summary>
		/// Create an empty _rtblAgentGroupMembers
		/// </summary>
		public DBAgentGroupMembers() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroupMembers");

            // Each column starts with a typed default: 0 for the integer columns, false for
            // bSysGroupMember and Defaults.NullDate for the two dates. The getters below unbox to
            // these same types, so a default of another type would make them throw.
            fieldManager.Declare(IGROUPID, 0);
            fieldManager.Declare(IAGENTID, 0);
            fieldManager.Declare(BSYSGROUPMEMBER, false);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID, 0);
            // The two key columns are declared a second time with a third argument of true. The
            // iGroupID and iAgentID properties and the instance Delete reach the keys through
            // readOnlyFields rather than fields.
            fieldManager.Declare(IGROUPID, 0, true);
            fieldManager.Declare(IAGENTID, 0, true);

			tableName = TABLENAME;
			branchIDFieldName =  _RTBLAGENTGROUPMEMBERS_IBRANCHID;
		}
	
        #endregion
        #region Instance Methods

        #region Get Methods

        #region GetRecord Methods

        /// <summary>
        /// factory DBAgentGroupMembers
        /// </summary>
        /// <param name="iGroupID">iIGROUPID</param>
        /// <param name="iAgentID">iIAGENTID</param>
        /// <returns>
        /// DBAgentGroupMembers record matching PKs
        /// </returns>
        public static DBAgentGroupMembers GetRecord(int iGroupID, int iAgentID)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgentGroupMembers from PK");

            // A zero in either key is rejected before any query runs. Negative values pass this
            // check.
            if (iGroupID == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate AgentGroupMembers with iGroupID == 0");
            }
            if (iAgentID == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate AgentGroupMembers with iAgentID == 0");
            }

            // The record is built with default fields and then filled in place by Get. If no row
            // matches, Get throws, so the caller never receives a record that was left unfilled.
            DBAgentGroupMembers newRecord = new DBAgentGroupMembers();
            newRecord.Get(iGroupID, iAgentID);
            return newRecord;
        }

        /// <summary>
        /// Get a dynamic record by primary keys
        /// </summary>
        public void Get(int iGroupID, int iAgentID)
        {
		            string sqlCriteria = null;
		            // Both ints are formatted straight into the text. For group 5 and agent 12 the
		            // criteria reads iGroupID = 5 and iAgentID = 12, padded with the verbatim
		            // string's newlines and tabs, which SQL treats as whitespace.
		            sqlCriteria = string.Format(@"
				iGroupID = {0}  and 
			
				iAgentID = {1} 
			", iGroupID, iAgentID);
		
            Get( sqlCriteria
			        );
         }
        #endregion
        /// <summary>
        /// Get the '_rtblAgentGroupMembers' record using a specified SQL criteria 
        /// </summary>
        /// <param name="criteria">An SQL SELECT criteria string</param>
        public override void Get(string criteria)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblAgentGroupMembers");

			SqlConnection conn = dbConn;        

			// The criteria is appended verbatim after where, so it must be a complete SQL
			// condition on this table's columns. Because of top 1, a criteria that matches several
			// rows loads only one of them, with no order applied to choose which.
			SqlCommand sqlCommand = new SqlCommand("select top 1 * from [_rtblAgentGroupMembers] where ", conn); 
            sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// A null or empty criteria is refused before it is appended, because the command would
			// otherwise end in a bare where.
			if (string.IsNullOrEmpty(criteria)){
				throw new EvolutionException("Cannot retrieve _rtblAgentGroupMembers record without criteria");
			}
			sqlCommand.CommandText += criteria;

			// Building a SqlCommand with a null connection does not throw, so this check is the
			// first point where a missing connection fails.
			if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_rtblAgentGroupMembers) cannot be retrieved: database connection has not been initialised.");
            }
			// Only a Closed connection is opened. An already open one is reused, and neither is
			// closed after the read.
			if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
			
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction property is set, so the command is enlisted
			// explicitly.
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }

            // SingleRow asks the provider for at most one row, which matches the top 1 in the
            // text.
            SqlDataReader dataReader = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);

            if (!dataReader.HasRows)
            {
				// The reader is closed before throwing because its connection cannot run other
				// commands while a SqlDataReader is open, unless multiple active result sets are
				// enabled.
				dataReader.Close();
				throw new EvolutionDatabaseException("AgentGroupMembers record with '{0}' was not found.", criteria.Trim());
            }
			
			try
            {
                // HasRows was true, so Read lands on the first row. readFields then takes the
                // values from it, and the finally block closes the reader even if that step
                // throws.
                dataReader.Read();
                readFields(dataReader);
			}
            finally
            {
                dataReader.Close();
			}
			
		}
        #endregion
		
        #region List Methods
        
		/// <summary>
		/// Get RecordID
		/// </summary>
        /// <param name="criteria">An SQL SELECT criteria string</param>
        /// <returns>primary key, as an integer, of the AgentGroupMembers record</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes no joins and no ordering, so the criteria becomes the whole where clause and
			// the row chosen by top 1 is unordered.
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Get recordID of _rtblAgentGroupMembers
		/// </summary>
		/// <returns>an integer value</returns>	
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblAgentGroupMembers");

			SqlConnection conn = dbConn;        
			// The joins text follows the alias core directly, so filters and order can refer to
			// this table as core. The where and order by parts are added only when their text is
			// non-empty, and a null filters or order throws NullReferenceException when Length is
			// read.
			SqlCommand sqlCommand = new SqlCommand("select top 1 iGroupID from [_rtblAgentGroupMembers] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
            sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }

			// ExecuteScalar gives null when no row matches, and that maps to -1. Otherwise the
			// first row's iGroupID is unboxed as an int, so only the group half of the key is ever
			// returned.
			result = sqlCommand.ExecuteScalar();
			if (result == null)
			{
				return -1;
			}
			return (int)result;
		}
		
		/// <summary>
		/// List all records in a table
		/// </summary>
		/// <returns>a System.Data.DataTable of _rtblAgentGroupMembers records</returns>		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List, but with no ordering.
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// List _rtblAgentGroupMembers records in sorted order
		/// </summary>
		/// <returns>a System.Data.DataTable of _rtblAgentGroupMembers records</returns>		
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblAgentGroupMembers");

			SqlConnection conn = dbConn;        
			// Because select * runs across the joins, the columns of every joined table are
			// returned too, so the DataTable can hold more than this table's columns.
			SqlCommand sqlCommand = new SqlCommand("select * from [_rtblAgentGroupMembers] core " + joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
            sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// There is no null check or Open here. SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards, and it leaves an already open connection
			// open.
			SqlDataAdapter listData = new SqlDataAdapter();
			DataTable listTable = new DataTable();
			listData.SelectCommand = sqlCommand;
			
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }
			// When nothing matches, the returned table has zero rows.
			listData.Fill(listTable);
			return listTable;
		}
		#endregion

        #region Insert Method
        /// <summary>
        /// Insert an _rtblAgentGroupMembers record using current fields
        /// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblAgentGroupMembers");

            SqlConnection conn = dbConn;
            SqlCommand sqlCommand = new SqlCommand("", conn);
            StringBuilder sqlCommandInsert = new StringBuilder();

            // Two loops over the same writableFields.FieldNames build the column list and the
            // value list, so the nth column lines up with the nth @ parameter. With fields a and b
            // the text reads insert into [_rtblAgentGroupMembers] ( a ,b ) values ( @a ,@b )
            // select scope_identity(), spread over tabs and newlines.
            sqlCommandInsert.Append("insert into [_rtblAgentGroupMembers] (\n");

            // The first name gets a leading space and each later name a leading comma, so commas
            // appear only between names.
            bool firstField = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (firstField)
                {
                    sqlCommandInsert.Append("\t ");
                }
                else
                {
                    sqlCommandInsert.Append("\t,");
                }
                sqlCommandInsert.Append("" + fieldName + "" + "\n");
                firstField = false;
            }

            sqlCommandInsert.Append(")\n" + "values (\n");

            firstField = true;
            foreach (string fieldName in writableFields.FieldNames)
            {
                if (firstField)
                {
                    sqlCommandInsert.Append("\t @");
                }
                else
                {
                    sqlCommandInsert.Append("\t,@");
                }
                sqlCommandInsert.Append("" + fieldName + "" + "\n");
                firstField = false;
            }

            // Appending select scope_identity() to the same batch lets ExecuteScalar return the
            // identity created in this scope rather than one created by other sessions.
            sqlCommandInsert.Append(")\nselect scope_identity() ");

            sqlCommand.CommandText = sqlCommandInsert.ToString();


            // Each value is read from fields. A DateTime equal to Defaults.NullDate is sent as
            // DBNull so the column is stored as SQL NULL, the reverse of what the date getters do
            // on read.
            foreach (string fieldName in writableFields.FieldNames)
            {                
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }


            // Unlike Update and Delete, Insert has no stream branch and always executes against
            // the database.
            if (conn == null)
            {
                throw new EvolutionDatabaseException("Record (_rtblAgentGroupMembers) cannot be inserted: database connection has not been initialised.");
            }
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Both key columns are written as set; scope_identity() is SQL NULL when the insert
            // made no identity value, and then iGroupID keeps the value it was given.
            object identityValue = sqlCommand.ExecuteScalar();
            if (identityValue != null && identityValue != DBNull.Value)
            {
                // SCOPE_IDENTITY returns numeric(38,0), which SqlClient surfaces as a decimal, so
                // Convert.ToInt32 is used where a direct (int) unbox would throw. The value is
                // written through rawFields, not through the iGroupID property.
                rawFields[IGROUPID] = Convert.ToInt32(identityValue);
            }


        }
        #endregion

        #region Update Method

        /// <summary>
        /// Update an _rtblAgentGroupMembers record using the modified fields
        /// </summary>
		[DebuggerStepThrough]
		public void Update()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblAgentGroupMembers");

			// With no modified field the method returns before touching the connection, so not
			// even a null connection throws here.
			if (modifiedFields.Count == 0){
				return; /* no changes to save */
			}
            // This takes DatabaseContext.DBConnection directly, while the other methods use
            // dbConn.
            SqlConnection conn = DatabaseContext.DBConnection;
 			SqlCommand sqlCommand = new SqlCommand("", conn); 
            StringBuilder sqlCommandBuilder = new StringBuilder();

			sqlCommandBuilder.Append("update [_rtblAgentGroupMembers] set\n");

			bool firstField = true;
            // Only modified fields appear in the set list. With bSysGroupMember alone modified,
            // the text is update [_rtblAgentGroupMembers] set bSysGroupMember = @bSysGroupMember
            // where iGroupID = @iGroupID and iAgentID = @iAgentID.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (firstField)
                {
                    sqlCommandBuilder.Append("\t ");
                }
                else
                {
                    sqlCommandBuilder.Append("\t,");
                }
                sqlCommandBuilder.Append("" + fieldName + " = @" + fieldName + "" + "\n");
                firstField = false;
            }
			
			sqlCommandBuilder.Append("where ");

            sqlCommandBuilder.Append("iGroupID = @iGroupID" + "\n");sqlCommandBuilder.Append("\n\t and ");sqlCommandBuilder.Append("iAgentID = @iAgentID" + "\n");
            sqlCommand.CommandText = sqlCommandBuilder.ToString();
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                {
                    sqlCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
                }
            }


            // The where parameters take both keys from fields at the moment Update is called.
            sqlCommand.Parameters.AddWithValue("@iGroupID", fields[IGROUPID]);
            sqlCommand.Parameters.AddWithValue("@iAgentID", fields[IAGENTID]);
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }
			if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }			
			
			// In stream mode the command is queued with its parameters already bound and nothing
			// is executed, so the rows-affected check is skipped. The connection has still been
			// opened above.
			if (Defaults.OutputSqlToStream){
                Defaults.AddCommandToStream(sqlCommand);
                return; /* don't need to update the database if we're just appending to a stream - the database won't be in sync till the stream is executed! */
			}else if (sqlCommand.ExecuteNonQuery() == 0) {
                // Zero rows affected means no row currently has these two key values, and that is
                // reported as an exception rather than ignored.
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
        #endregion

        #region Delete Methods

        /// <summary>
        /// Delete an _rtblAgentGroupMembers record
        /// </summary>
		[DebuggerStepThrough]
		public void Delete()
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgentGroupMembers");

            SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand("", conn);
			StringBuilder sqlCommandBuilder = new StringBuilder();
			
			// The where clause joins every readOnlyFields name with and. If that set holds the two
			// keys, the text is delete from [_rtblAgentGroupMembers] where iGroupID = @iGroupID
			// and iAgentID = @iAgentID.
			sqlCommandBuilder.Append("delete from [_rtblAgentGroupMembers] where ");
	
			bool firstField = true;
            foreach (string fieldName in readOnlyFields.FieldNames)
            {
                if (!firstField)
                {
                    sqlCommandBuilder.Append("\n\t and ");
                }
                sqlCommandBuilder.Append("" + fieldName + " = @" + fieldName + "" + "\n");
                firstField = false;
            }
            sqlCommand.CommandText = sqlCommandBuilder.ToString();
            // Parameter values are read from fields, and unlike Insert and Update they get no
            // NullDate conversion.
            foreach (string fieldName in readOnlyFields.FieldNames)
            {                
                    sqlCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

			if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
			if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // As in Update, stream mode queues the command instead of executing it, so the
            // zero-rows check does not apply in that mode.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(sqlCommand);
                return; /* don't need to update the database if we're just appending to a stream - the database won't be in sync till the stream is executed! */
            }
            else if (sqlCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
	
		/// <summary>
		/// Delete the record matching the primary keys
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int iGroupID, int iAgentID)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblAgentGroupMembers");

            SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand("", conn);

			// Both keys are bound as parameters. Unlike GetRecord, zero keys are not rejected
			// here, and a pair that matches no row throws only when the command actually executes.
			sqlCommand.CommandText = @"delete from [_rtblAgentGroupMembers] 
				where iGroupID = @iGroupID and " + @" iAgentID = @iAgentID ";
            sqlCommand.Parameters.AddWithValue("@iGroupID", iGroupID);
            sqlCommand.Parameters.AddWithValue("@iAgentID", iAgentID);

			
			if (conn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }
			if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
			
			if (DatabaseContext.DBTransaction != null)
            {
                sqlCommand.Transaction = DatabaseContext.DBTransaction;
            }
            sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
			{
                Defaults.AddCommandToStream(sqlCommand);
                return; /* don't need to update the database if we're just appending to a stream - the database won't be in sync till the stream is executed! */
			}
			else if (sqlCommand.ExecuteNonQuery() == 0) {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}
        #endregion
        #endregion
				
		#region Public Properties
		/// <summary>
		/// iGroupID
		/// </summary>
		public int iGroupID {
			get {
				// The key getter and setter go through readOnlyFields, and the stored value must
				// be a boxed int for the unbox to succeed.
				return (int)readOnlyFields[IGROUPID];
			}
			set {
				readOnlyFields[IGROUPID] = value;
			}
		}
		
		/// <summary>
		/// iAgentID
		/// </summary>
		public int iAgentID {
			get {
				return (int)readOnlyFields[IAGENTID];
			}
			set {
				readOnlyFields[IAGENTID] = value;
			}
		}
		
		/// <summary>
		/// bSysGroupMember
		/// </summary>
		public bool bSysGroupMember {
			get {
				// bSysGroupMember and the branch ID are the only non-key columns with setters.
				// Like the keys they unbox directly, so a DBNull stored in either would make its
				// getter throw.
				return (bool)fields[BSYSGROUPMEMBER];
			}
			set {
				fields[BSYSGROUPMEMBER] = value;
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_iBranchID
		/// </summary>
		public int _rtblAgentGroupMembers_iBranchID {
			get {
				return (int)fields[_RTBLAGENTGROUPMEMBERS_IBRANCHID];
			}
			set {
				fields[_RTBLAGENTGROUPMEMBERS_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_dCreatedDate
		/// </summary>
		public DateTime _rtblAgentGroupMembers_dCreatedDate {
			get {
                // A DBNull date reads as Defaults.NullDate, the same value Insert and Update turn
                // back into DBNull, so a NULL date keeps its meaning through a read followed by a
                // write.
                if (fields[_RTBLAGENTGROUPMEMBERS_DCREATEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                else
                {
			        return (DateTime)fields[_RTBLAGENTGROUPMEMBERS_DCREATEDDATE];
                }
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_dModifiedDate
		/// </summary>
		public DateTime _rtblAgentGroupMembers_dModifiedDate {
			get {
                // Uses the same DBNull to Defaults.NullDate mapping as the created date, and
                // likewise has no setter.
                if (fields[_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE] == DBNull.Value)
                {
                    return Defaults.NullDate;
                }
                else
                {
			        return (DateTime)fields[_RTBLAGENTGROUPMEMBERS_DMODIFIEDDATE];
                }
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_iCreatedBranchID
		/// </summary>
		public int _rtblAgentGroupMembers_iCreatedBranchID {
			get {
				// The four audit ID columns have getters only and no DBNull check. They report
				// whatever int the field manager holds, which is 0 as declared in the constructor
				// unless another value has been stored.
				return (int)fields[_RTBLAGENTGROUPMEMBERS_ICREATEDBRANCHID];
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_iModifiedBranchID
		/// </summary>
		public int _rtblAgentGroupMembers_iModifiedBranchID {
			get {
				return (int)fields[_RTBLAGENTGROUPMEMBERS_IMODIFIEDBRANCHID];
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_iCreatedAgentID
		/// </summary>
		public int _rtblAgentGroupMembers_iCreatedAgentID {
			get {
				return (int)fields[_RTBLAGENTGROUPMEMBERS_ICREATEDAGENTID];
			}
		}
		
		/// <summary>
		/// _rtblAgentGroupMembers_iModifiedAgentID
		/// </summary>
		public int _rtblAgentGroupMembers_iModifiedAgentID {
			get {
				return (int)fields[_RTBLAGENTGROUPMEMBERS_IMODIFIEDAGENTID];
			}
		}
 
		#region Clone Method
		/// <summary>
		/// Returns a copy of this object
		/// </summary>
        /// <returns>
        /// A copy of an existing AgentGroupMembers
        /// </returns>
        public override object Clone() 
		{
			DBAgentGroupMembers clonedRecord;
			// MemberwiseClone copies references, so the copy would share this fieldManager with
			// the original. It is replaced with the manager's own clone so that edits to one
			// record do not show in the other.
			clonedRecord = this.MemberwiseClone() as DBAgentGroupMembers;
            clonedRecord.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            // mapFieldManager runs on the copy only after the swap, so it works against the copy's
            // own manager. The as cast cannot give null, because MemberwiseClone returns an object
            // of the same runtime type.
            clonedRecord.mapFieldManager();
			return clonedRecord;
		}
		#endregion
		#endregion
	}
}
