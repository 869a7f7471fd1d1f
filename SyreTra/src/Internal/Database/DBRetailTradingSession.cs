/*
 * Maps one row of the _retTradingSession table onto field collections and moves it to and from SQL
 * Server through SqlCommand objects built on each call. The constructor declares every column with
 * a default. Get, or the GetRecord factory, then fills those fields from a row chosen by key or by
 * a raw where clause, and Insert, Update and Delete write them back. The record methods open the
 * shared connection only when it is closed and leave it open, and they enlist in
 * DatabaseContext.DBTransaction when one exists, so one caller transaction can span all these
 * calls. Dates are Defaults.NullDate in memory and NULL in the table, converted on every write and
 * read. The static GetID, List and Delete methods work on the table without loading a record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// This class represents the Retail Trading Session Table.
	/// <remarks>
	/// This class represents the Retail Trading Session Table.
	/// </remarks>
	/// </summary>
	internal class DBRetailTradingSession : RecordWrapperBase, ICacheable
	{
		#region - Table Name -
		/// <summary>
		/// The database table name.
		/// </summary>
		public const string TABLENAME = "_retTradingSession";
		#endregion
		
		#region - Fieldname Constant Declarations -
		public const string IDTRADINGSESSION = "idTradingSession";
		public const string ISESSIONSTATUS = "iSessionStatus";
		public const string DTRADINGDATE = "dTradingDate";
		public const string CSESSIONDESCRIPTION = "cSessionDescription";
		public const string DSTARTTIME = "dStartTime";
		public const string ISTARTAGENTID = "iStartAgentID";
		public const string DENDTIME = "dEndTime";
		public const string IENDAGENTID = "iEndAgentID";
		public const string IFINALISEAGENTID = "iFinaliseAgentID";
		public const string IEXPECTEDDURATION = "iExpectedDuration";
		public const string BDISABLETRADINGONEXPIRY = "bDisableTradingOnExpiry";
		public const string _RETTRADINGSESSION_IBRANCHID = "_retTradingSession_iBranchID";
		/// <summary>
		/// The created and modified audit columns get getter-only properties below, so callers of
		/// this class cannot assign them directly.
		/// </summary>
		public const string _RETTRADINGSESSION_DCREATEDDATE = "_retTradingSession_dCreatedDate";
		public const string _RETTRADINGSESSION_DMODIFIEDDATE = "_retTradingSession_dModifiedDate";
		public const string _RETTRADINGSESSION_ICREATEDBRANCHID = "_retTradingSession_iCreatedBranchID";
		public const string _RETTRADINGSESSION_IMODIFIEDBRANCHID = "_retTradingSession_iModifiedBranchID";
		public const string _RETTRADINGSESSION_ICREATEDAGENTID = "_retTradingSession_iCreatedAgentID";
		public const string _RETTRADINGSESSION_IMODIFIEDAGENTID = "_retTradingSession_iModifiedAgentID";
		#endregion
	
		#region - Constructors and destructors -
		
		/// <summary>
		/// Constructor 
		/// </summary> 
		public DBRetailTradingSession() : base()
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Creating RetailTradingSession");
			#endregion
			// declare fields
			fieldManager.Declare(IDTRADINGSESSION, (int)0);
			fieldManager.Declare(ISESSIONSTATUS, (int)0);
			// Dates default to Defaults.NullDate rather than to a nullable type. Insert and Update
			// send that value as NULL, and the date getters turn a DBNull back into it, so a fresh
			// record writes NULL for every date it never set.
			fieldManager.Declare(DTRADINGDATE, Defaults.NullDate);
			fieldManager.Declare(CSESSIONDESCRIPTION, (string)string.Empty);
			fieldManager.Declare(DSTARTTIME, Defaults.NullDate);
			fieldManager.Declare(ISTARTAGENTID, (int)0);
			fieldManager.Declare(DENDTIME, Defaults.NullDate);
			fieldManager.Declare(IENDAGENTID, (int)0);
			fieldManager.Declare(IFINALISEAGENTID, (int)0);
			fieldManager.Declare(IEXPECTEDDURATION, (int)0);
			fieldManager.Declare(BDISABLETRADINGONEXPIRY, (bool)false);
			fieldManager.Declare(_RETTRADINGSESSION_IBRANCHID, (int)0);
			fieldManager.Declare(_RETTRADINGSESSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTRADINGSESSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTRADINGSESSION_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_RETTRADINGSESSION_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_RETTRADINGSESSION_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_RETTRADINGSESSION_IMODIFIEDAGENTID, (int)0);
			// idTradingSession is declared a second time with true as the third argument. The
			// idTradingSession property reads and writes it through readOnlyFields, and the
			// instance Delete matches on every read-only field, so the key must stay in that set.
			fieldManager.Declare(IDTRADINGSESSION, (int)0, true);
			// setup table name
			tableName = TABLENAME;
			// setup branch id column name
			branchIDFieldName = _RETTRADINGSESSION_IBRANCHID;
		}
			
		/// <summary>
		/// Factory methods
		/// </summary> 
		/// <param name="idTradingSession">The primary key field.</param>
		public static DBRetailTradingSession GetRecord(int idTradingSession)
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Creating RetailTradingSession from PK");
			#endregion
			// A zero key is rejected before any query is built. Any other key that matches no row
			// fails inside Get, so a record returned from here has always been read from the
			// table.
			if(idTradingSession==0) throw new EvolutionDatabaseException("Cannot instantiate RetailTradingSession with idTradingSession == 0");
			// Create as new instance.
			DBRetailTradingSession newRecord = new DBRetailTradingSession();
			// get
			newRecord.Get(idTradingSession);
			return newRecord;
		}
		#endregion
	
		#region - Get methods -
		/// <summary>
		/// Get the record
		/// </summary> 
		/// <remarks>
		/// Sets all fields to the Retail Trading Session record found by the supplied
		/// primary key.  If no matching record is found, an exception is thrown
		/// </remarks>
		public override void Get(int idTradingSession)
		{
			// build criteria
			string criteria = null;	
			// construct criteria
			criteria = string.Format(@"
				idTradingSession = {0} 
			", idTradingSession);
			// get the record
			Get(criteria);
		}

		/// <summary>
		/// Get the record
		/// </summary> 
		/// <remarks>
		/// Sets all fields to the Retail Trading Session record found by the supplied,
		/// Where clause.  If no matching record is found, an exception is thrown
		/// </remarks>
		/// <example>
		/// Usage:
		/// Get("idTradingSession = 1234");
		/// </example>
		public override void Get(string criteria) 
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Getting _retTradingSession");
			#endregion
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The text stops at where so that the caller's criteria, appended after the empty
			// check, completes the statement; Get(1234) yields select top 1 * from
			// [_retTradingSession] where idTradingSession = 1234, with the format string's
			// whitespace around the condition.
			SqlCommand    dbCmd = new SqlCommand("select top 1 * from [" + TABLENAME + "] where " , dbConn );
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // Without criteria the statement would end in a bare where, so a null or empty string
            // is refused before the connection is touched.
            if (String.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve " + TABLENAME + " record without criteria");
            dbCmd.CommandText += criteria;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only if it is closed and is left open afterwards, so later
			// commands reuse it.
			if(dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction, so every command here copies
			// DatabaseContext.DBTransaction when it is set.
			if(DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow lets the provider stop after one row. Because the text has top 1 and no
			// order by, criteria that match several rows load whichever row the server returns
			// first.
			SqlDataReader dr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
			if(!dr.HasRows)
			{
				// The reader is closed before the throw because an open reader ties up the shared
				// connection, and later commands on that connection would fail.
				dr.Close();
				// Trim strips the newlines and tabs that Get(int) wraps around its condition, so
				// the message reads idTradingSession = 1234.
				throw new EvolutionDatabaseException("RetailTradingSession record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				dr.Read();
				// readFields copies the current row into the field collections; the finally block
				// closes the reader even if that copy throws.
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Static method to get id from the database
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order give a plain filtered lookup. criteria must not be null,
			// because the overload reads filters.Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Static method to get id from the database - including extra joins and filters
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Getting ID from " + TABLENAME);
			#endregion
			// Construct connection and command
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased core so that joined tables may share column names, and joins is
			// pasted in as given. GetID("", "iSessionStatus = 1", "dStartTime desc") runs select
			// top 1 idTradingSession from [_retTradingSession] core where iSessionStatus = 1 order
			// by dStartTime desc.
			SqlCommand    dbCmd = new SqlCommand("select top 1 idTradingSession from [" + TABLENAME + "] core " + joins + (filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order : string.Empty), dbConn );
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// validate
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			// open the connection - if necessary
			object id = null;
			if(dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			if(DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			id = dbCmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, and that becomes -1; a found key is
			// unboxed straight to int.
			return (id == null? -1 : (int)id);
		}

		/// <summary>
		/// Static method to list the data from the database, returning a typed dataset
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Static method to list the data from the database, returning a typed dataset
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Listing " + TABLENAME);
			#endregion
			// Construct connection and command
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The text has the same shape as in GetID but uses select *, so when joins are given
			// the table also carries every column of the joined tables.
			SqlCommand    dbCmd = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order : string.Empty), dbConn );
			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Initialise data adapter.
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			dataAdapter.SelectCommand = dbCmd;
			
			if(DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;
			// This method neither checks nor opens the connection: SqlDataAdapter.Fill opens a
			// closed connection itself and closes it again afterwards, and it leaves an already
			// open one open.
			dataAdapter.Fill(dataTable);
			
			return dataTable;
		}
		#endregion
		 		
		#region - Write methods -
		/// <summary>
		/// Insert a record.
		/// </summary>
		/// <remarks>
		/// Use this method to create a new record.  Assign values to the properties of this class
		/// then call this method to save the changes.
		/// </remarks>
		[DebuggerStepThrough]
		public void Insert()
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Inserting into " + TABLENAME);
			#endregion
			// Construct connection and command
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);
			// build string
			StringBuilder tmpSql = new StringBuilder();
			// The column list and the values list are both built from writableFields.FieldNames,
			// enumerated in the same order, so the nth column pairs with the nth @parameter. For
			// two fields the text is insert into [_retTradingSession] (iSessionStatus,
			// dTradingDate) values (@iSessionStatus, @dTradingDate), laid out one name per line.
			tmpSql.Append("insert into [" + TABLENAME + "] (\n");
            var isFirst = true;
			// field names
			foreach(string fieldName in writableFields.FieldNames)
			{
                // isFirst writes a space instead of a comma before the first name, giving a
                // leading-comma list with no trailing comma.
                if (isFirst) tmpSql.Append("\t ");
                else tmpSql.Append("\t,");
				tmpSql.Append(fieldName + "\n");
                isFirst = false;
			}
			// field defs
			tmpSql.Append(")\nvalues (\n");
			isFirst = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
                if (isFirst) tmpSql.Append("\t @");
                else tmpSql.Append("\t,@");
				tmpSql.Append(fieldName + "\n");
                isFirst = false;
			}
			// Running select scope_identity() in the same batch returns the identity this insert
			// generated in its own scope, unaffected by rows that triggers insert in other scopes.
			tmpSql.Append(")\nselect scope_identity() ");			
			// assign to command object
			dbCmd.CommandText = tmpSql.ToString();
			// field values
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull so the column stores NULL.
				// Every other value goes through AddWithValue, which infers the SQL type from the
				// boxed .NET type.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName]==Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else dbCmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// validate
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (" + TABLENAME + ") cannot be inserted: database connection has not been initialised.");
			// open the connection - if necessary
			if(dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

            if (DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal. Convert.ToInt32 turns it into an int,
			// where a plain (int) cast of the boxed value would throw, and the new key is written
			// to rawFields.
			rawFields[IDTRADINGSESSION] = Convert.ToInt32(dbCmd.ExecuteScalar());
		}

		/// <summary>
		/// Update the record.
		/// </summary>
		/// <remarks>
		/// Use this method to update a record.  
		/// 
		/// To use load the appropriate instance of this class
		/// then modify the values as required.  This method will only update modified
		/// values in the record, and there is no need to call this method if the record
		/// has not been modified.
		/// </remarks>
		[DebuggerStepThrough]
		public void Update()
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Updating " + TABLENAME);
			#endregion
			// check if there are any modified fields
			if(modifiedFields.Count == 0) return;
			// Construct connection and command
			SqlConnection dbConn = DatabaseContext.DBConnection;
			// Reaching here means at least one field changed, because the method returns before
			// building anything when modifiedFields is empty, so an untouched record costs no
			// round trip.
			SqlCommand	  dbCmd = new SqlCommand("", dbConn);
			// build string
			StringBuilder tmpSql = new StringBuilder();
			tmpSql.Append("update [" + TABLENAME + "] set\n");
            var isFirst = true;
			// field names
			foreach(string modifiedFieldName in modifiedFields.FieldNames) 
			{
                if (isFirst) tmpSql.Append("\t ");
                else tmpSql.Append("\t,");
                // Only modified columns enter the set list. Changing iSessionStatus and dEndTime
                // gives update [_retTradingSession] set iSessionStatus = @iSessionStatus, dEndTime
                // = @dEndTime where idTradingSession = @idTradingSession.
                tmpSql.Append(modifiedFieldName + " = @" + modifiedFieldName + "\n");
                isFirst = false;
            }
			// where...
			tmpSql.Append("where ");
			tmpSql.Append("idTradingSession = @idTradingSession\n");
			// assign to command object
			dbCmd.CommandText = tmpSql.ToString();
			// field values
			foreach(string modifiedFieldName in modifiedFields.FieldNames)
			{
				// As in Insert, a modified date set to Defaults.NullDate clears the column to
				// NULL.
				if(fields[modifiedFieldName] is DateTime && (DateTime)fields[modifiedFieldName]==Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + modifiedFieldName, DBNull.Value);
				else dbCmd.Parameters.AddWithValue("@" + modifiedFieldName, fields[modifiedFieldName]);
			}
			// The key parameter is added after the set parameters, and its value is taken from
			// fields under the name the constructor declared.
			dbCmd.Parameters.AddWithValue("@idTradingSession", fields[IDTRADINGSESSION]);
			if(DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// validate
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			// open the connection - if necessary
			if(dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();
			// When Defaults.OutputSqlToStream is set, the command is passed to
			// Defaults.AddCommandToStream instead of being executed, so no row count is checked in
			// that mode.
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(dbCmd);
			else if(dbCmd.ExecuteNonQuery() == 0) 
			{
				// Zero affected rows means no row had this key, so the write is reported as a
				// failure rather than passing silently.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Delete the record.
		/// </summary>
		/// <remarks>
		/// Use this method to delete a record.  
		/// </remarks>
		[DebuggerStepThrough]
		public void Delete()
		{
			#region - Trace -
			if(Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Deleting from " + TABLENAME);
			#endregion
			
			// Construct connection and command
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand	  dbCmd = new SqlCommand("", dbConn);
			// build string
			StringBuilder tmpSql = new StringBuilder();
			tmpSql.Append("delete from [" + TABLENAME + "] where ");
			// field names
            bool isFirst = true;
			// The where clause joins one equality per read-only field with and. With only the key
			// read-only, it reads delete from [_retTradingSession] where idTradingSession =
			// @idTradingSession.
			foreach(string readOnlyFieldName in readOnlyFields.FieldNames)
			{
				if(!isFirst) tmpSql.Append("\n\t and ");
				tmpSql.Append(readOnlyFieldName + " = @" + readOnlyFieldName + "\n");
                isFirst = false;
			}
			// assign to command object
			dbCmd.CommandText = tmpSql.ToString();
			// field values
			foreach(string readOnlyFieldName in readOnlyFields.FieldNames)
			{
				// Parameter values come from fields under the same names, and here dates are
				// passed as they are, without the NullDate mapping.
				dbCmd.Parameters.AddWithValue("@" + readOnlyFieldName, fields[readOnlyFieldName]);
			}

			// validate
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			// open the connection - if necessary
			if(dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

			if(DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// In stream mode the delete is recorded instead of run. Otherwise a zero row count
			// throws, as in Update.
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(dbCmd);
			else if(dbCmd.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Static method to delete a record.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idTradingSession)
        {
            #region - Trace -
            if (Defaults.TraceSwitch.TraceVerbose) Trace.WriteLine("Deleting from " + TABLENAME);
            #endregion

            // Construct connection and command
            SqlConnection dbConn = RecordWrapperBase.dbConn;
            // This deletes by key alone, without loading a record. A key that matches no row
            // throws just as the instance version does.
            SqlCommand dbCmd = new SqlCommand("", dbConn);
            // build string
            dbCmd.CommandText = "delete from [" + TABLENAME + @"] 
				where idTradingSession = @idTradingSession ";
            // field values
            dbCmd.Parameters.AddWithValue("@idTradingSession", idTradingSession);
            // validate
            if (dbConn == null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            // open the connection - if necessary
            if (dbConn.State == System.Data.ConnectionState.Closed) dbConn.Open();

            if (DatabaseContext.DBTransaction != null) dbCmd.Transaction = DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream) Defaults.AddCommandToStream(dbCmd);
			else if(dbCmd.ExecuteNonQuery() == 0) 
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion
		
		#region - Public Properties -
        public int idTradingSession
		{
			get
			{
				// The key is read and written through readOnlyFields, the set that the instance
				// Delete matches on; Insert stores the generated value into rawFields.
				return ((int)readOnlyFields[IDTRADINGSESSION]);
			}
			set
			{
				readOnlyFields[IDTRADINGSESSION] = value;
			}
		}
		
		public int iSessionStatus
		{
			get
			{
				return ((int)fields[ISESSIONSTATUS]);
			}
			set
			{
				fields[ISESSIONSTATUS] = value;
			}
		}
		
		public DateTime dTradingDate
		{
			get
			{
				// A DBNull read from a NULL column comes back as Defaults.NullDate, the same value
				// Insert and Update send as NULL, so callers test against NullDate rather than
				// null.
				if(fields[DTRADINGDATE] == DBNull.Value) return Defaults.NullDate;
				else return ((DateTime)fields[DTRADINGDATE]);
			}
			set
			{
				fields[DTRADINGDATE] = value;
			}
		}
		
		public string cSessionDescription
		{
			get
			{
				return ((string)fields[CSESSIONDESCRIPTION]);
			}
			set
			{
				// A null description is stored as an empty string, so the getter never returns
				// null after a set.
				if(value == null) {
					fields[CSESSIONDESCRIPTION] = string.Empty;
					return;
				}
				// The limit matches the column width: 50 characters are accepted, and 51 throw
				// before the field changes.
				if(value.Length > 50) 
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSessionDescription' in table '_retTradingSession' accepts a maximum character length of 50.");
				}
				fields[CSESSIONDESCRIPTION] = value;
			}
		}
		
		public DateTime dStartTime
		{
			get
			{
				if(fields[DSTARTTIME] == DBNull.Value) return Defaults.NullDate;
				else return ((DateTime)fields[DSTARTTIME]);
			}
			set
			{
				fields[DSTARTTIME] = value;
			}
		}
		
		public int iStartAgentID
		{
			get
			{
				return ((int)fields[ISTARTAGENTID]);
			}
			set
			{
				fields[ISTARTAGENTID] = value;
			}
		}
		
		public DateTime dEndTime
		{
			get
			{
				if(fields[DENDTIME] == DBNull.Value) return Defaults.NullDate;
				else return ((DateTime)fields[DENDTIME]);
			}
			set
			{
				fields[DENDTIME] = value;
			}
		}
		
		public int iEndAgentID
		{
			get
			{
				return ((int)fields[IENDAGENTID]);
			}
			set
			{
				fields[IENDAGENTID] = value;
			}
		}
		
		public int iFinaliseAgentID
		{
			get
			{
				return ((int)fields[IFINALISEAGENTID]);
			}
			set
			{
				fields[IFINALISEAGENTID] = value;
			}
		}
		
		public int iExpectedDuration
		{
			get
			{
				return ((int)fields[IEXPECTEDDURATION]);
			}
			set
			{
				fields[IEXPECTEDDURATION] = value;
			}
		}
		
		public bool bDisableTradingOnExpiry
		{
			get
			{
				return ((bool)fields[BDISABLETRADINGONEXPIRY]);
			}
			set
			{
				fields[BDISABLETRADINGONEXPIRY] = value;
			}
		}
		
		/// <summary>
		/// This is the column the constructor hands to the base as branchIDFieldName.
		/// </summary>
		public int _retTradingSession_iBranchID
		{
			get
			{
				return ((int)fields[_RETTRADINGSESSION_IBRANCHID]);
			}
			set
			{
				fields[_RETTRADINGSESSION_IBRANCHID] = value;
			}
		}
		
		public DateTime _retTradingSession_dCreatedDate
		{
			get
			{
				// The audit properties have no setters in this class, so their values come only
				// from a row that has been read.
				if(fields[_RETTRADINGSESSION_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return ((DateTime)fields[_RETTRADINGSESSION_DCREATEDDATE]);
			}
		}
		
		public DateTime _retTradingSession_dModifiedDate
		{
			get
			{
				if(fields[_RETTRADINGSESSION_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				else return ((DateTime)fields[_RETTRADINGSESSION_DMODIFIEDDATE]);
			}
		}
		
		public int _retTradingSession_iCreatedBranchID
		{
			get
			{
				return ((int)fields[_RETTRADINGSESSION_ICREATEDBRANCHID]);
			}
		}
		
		public int _retTradingSession_iModifiedBranchID
		{
			get
			{
				return ((int)fields[_RETTRADINGSESSION_IMODIFIEDBRANCHID]);
			}
		}
		
		public int _retTradingSession_iCreatedAgentID
		{
			get
			{
				return ((int)fields[_RETTRADINGSESSION_ICREATEDAGENTID]);
			}
		}
		
		public int _retTradingSession_iModifiedAgentID
		{
			get
			{
				return ((int)fields[_RETTRADINGSESSION_IMODIFIEDAGENTID]);
			}
		}


        public override object Clone()
        {
            // MemberwiseClone copies references, so without the next line both instances would
            // share one fieldManager, and edits to one would show in the other.
            DBRetailTradingSession clone = MemberwiseClone() as DBRetailTradingSession;
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager is called on the clone only after the clone holds its own copy of
            // fieldManager.
            clone.mapFieldManager();
            return clone;
        }
        #endregion
    }
}
