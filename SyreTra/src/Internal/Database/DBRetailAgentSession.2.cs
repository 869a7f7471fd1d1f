using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database access class for _retAgentSession.
	/// </summary>
	internal class DBRetailAgentSession : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The name of the underlying database table.
		/// </summary>
		public const string TABLENAME = "_retAgentSession";
		
		/// <summary>
		/// The name of the idAgentSession field: AGENTSESSIONID
		/// </summary>
		public const string IDAGENTSESSION = "idAgentSession";
		
		/// <summary>
		/// The name of the iTradingSessionID field: TRADINGSESSIONID
		/// </summary>
		public const string ITRADINGSESSIONID = "iTradingSessionID";
		
		/// <summary>
		/// The name of the bIsTillSession field: ISTILLSESSION
		/// </summary>
		public const string BISTILLSESSION = "bIsTillSession";
		
		/// <summary>
		/// The name of the iTillSessionID field: TILLSESSIONID
		/// </summary>
		public const string ITILLSESSIONID = "iTillSessionID";
		
		/// <summary>
		/// The name of the iAgentID field: AGENTID
		/// </summary>
		public const string IAGENTID = "iAgentID";
		
		/// <summary>
		/// The name of the iTillID field: TILLID
		/// </summary>
		public const string ITILLID = "iTillID";
		
		/// <summary>
		/// The name of the fAgentFloat field: AGENTFLOAT
		/// </summary>
		public const string FAGENTFLOAT = "fAgentFloat";
		
		/// <summary>
		/// The name of the dCurrentDate field: CURRENTDATE
		/// </summary>
		public const string DCURRENTDATE = "dCurrentDate";
		
		/// <summary>
		/// The name of the bCashedUp field: CASHEDUP
		/// </summary>
		public const string BCASHEDUP = "bCashedUp";
		
		/// <summary>
		/// The name of the cCashUpReference field: CASHUPREFERENCE
		/// </summary>
		public const string CCASHUPREFERENCE = "cCashUpReference";
		
		/// <summary>
		/// The name of the dCashUpDate field: CASHUPDATE
		/// </summary>
		public const string DCASHUPDATE = "dCashUpDate";
		
		/// <summary>
		/// The name of the iCashUpTillID field: CASHUPTILLID
		/// </summary>
		public const string ICASHUPTILLID = "iCashUpTillID";
		
		/// <summary>
		/// The name of the bCashUpFinalised field: CASHUPFINALISED
		/// </summary>
		public const string BCASHUPFINALISED = "bCashUpFinalised";
		
		/// <summary>
		/// The name of the iFinaliseAgentID field: FINALISEAGENTID
		/// </summary>
		public const string IFINALISEAGENTID = "iFinaliseAgentID";
		
		/// <summary>
		/// The name of the dFinalisedDate field: FINALISEDDATE
		/// </summary>
		public const string DFINALISEDDATE = "dFinalisedDate";
		
		/// <summary>
		/// The name of the fAgentFloatCounted field: AGENTFLOATCOUNTED
		/// </summary>
		public const string FAGENTFLOATCOUNTED = "fAgentFloatCounted";
		
		/// <summary>
		/// The name of the fAgentFloatFinalised field: AGENTFLOATFINALISED
		/// </summary>
		public const string FAGENTFLOATFINALISED = "fAgentFloatFinalised";
		
		/// <summary>
		/// The name of the iFloatInitialiseAgentID field: FLOATINITIALISEAGENTID
		/// </summary>
		public const string IFLOATINITIALISEAGENTID = "iFloatInitialiseAgentID";
		
		/// <summary>
		/// The name of the iCashUpAgentID field: CASHUPAGENTID
		/// </summary>
		public const string ICASHUPAGENTID = "iCashUpAgentID";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_IBRANCH field: ZIBRANCH
		/// </summary>
		public const string _RETAGENTSESSION_IBRANCHID = "_retAgentSession_iBranchID";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_DCREATED field: ZDCREATED
		/// </summary>
		public const string _RETAGENTSESSION_DCREATEDDATE = "_retAgentSession_dCreatedDate";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_DMODIFIED field: ZDMODIFIED
		/// </summary>
		public const string _RETAGENTSESSION_DMODIFIEDDATE = "_retAgentSession_dModifiedDate";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_ICREATEDBRANCH field: ZICREATEDBRANCH
		/// </summary>
		public const string _RETAGENTSESSION_ICREATEDBRANCHID = "_retAgentSession_iCreatedBranchID";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_IMODIFIEDBRANCH field: ZIMODIFIEDBRANCH
		/// </summary>
		public const string _RETAGENTSESSION_IMODIFIEDBRANCHID = "_retAgentSession_iModifiedBranchID";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_ICREATEDAGENTID field: ZICREATEDAGENT
		/// </summary>
		public const string _RETAGENTSESSION_ICREATEDAGENTID = "_retAgentSession_iCreatedAgentID";
		
		/// <summary>
		/// The name of the _RETAGENTSESSION_IMODIFIEDAGENTID field: ZIMODIFIEDAGENT
		/// </summary>
		public const string _RETAGENTSESSION_IMODIFIEDAGENTID = "_retAgentSession_iModifiedAgentID";
		
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DBRetailAgentSession()
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Creating RetailAgentSession");
			
			/* Internal field declaration */
			fieldManager.Declare(IDAGENTSESSION, 0);
			// Each default also fixes the boxed type that the getters cast to. An int default must
			// stay int and a double default must stay double, or the property casts will throw.
			fieldManager.Declare(ITRADINGSESSIONID, 0);
			fieldManager.Declare(BISTILLSESSION, false);
			fieldManager.Declare(ITILLSESSIONID, 0);
			fieldManager.Declare(IAGENTID, 0);
			fieldManager.Declare(ITILLID, 0);
			fieldManager.Declare(FAGENTFLOAT, 0.0);
			// Date fields start as Defaults.NullDate, which Insert writes as NULL.
			fieldManager.Declare(DCURRENTDATE, Defaults.NullDate);
			fieldManager.Declare(BCASHEDUP, false);
			fieldManager.Declare(CCASHUPREFERENCE, String.Empty);
			fieldManager.Declare(DCASHUPDATE, Defaults.NullDate);
			fieldManager.Declare(ICASHUPTILLID, 0);
			fieldManager.Declare(BCASHUPFINALISED, false);
			fieldManager.Declare(IFINALISEAGENTID, 0);
			fieldManager.Declare(DFINALISEDDATE, Defaults.NullDate);
			fieldManager.Declare(FAGENTFLOATCOUNTED, 0.0);
			fieldManager.Declare(FAGENTFLOATFINALISED, 0.0);
			fieldManager.Declare(IFLOATINITIALISEAGENTID, 0);
			fieldManager.Declare(ICASHUPAGENTID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSION_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETAGENTSESSION_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETAGENTSESSION_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETAGENTSESSION_IMODIFIEDAGENTID, 0);
			
			/* PrimaryKey */
			fieldManager.Declare(
				DBRetailAgentSession.IDAGENTSESSION, 0, true);
			
			/* Table name */
			tableName = DBRetailAgentSession.TABLENAME;
			
			/* _retAgentSession BranchID FieldName */
			branchIDFieldName =
				DBRetailAgentSession._RETAGENTSESSION_IBRANCHID;
			
		}
		#endregion
		
		#region Static Methods
		
		/// <summary>
		/// Instantiates a new DBRetailAgentSession object given the PK.
		/// </summary>
		/// <param name="idAgentSession">The unique key of the RetailAgentSession</param>
		/// <exception cref="Exception">Throws an exception if the unique
		/// key is null (idAgentSession == 0) or the DBRetailAgentSession cannot be found.
		/// </exception>
		/// <returns>A DBRetailAgentSession</returns>
		public static DBRetailAgentSession GetRecord(int idAgentSession)
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Creating RetailAgentSession from PK");
			
			// 0 is the default declared for the key, so it cannot identify a stored row. It is
			// rejected before any query is run.
			if(idAgentSession == 0)
			{
				throw new EvolutionDatabaseException(
					"Cannot instantiate RetailAgentSession with idAgentSession == 0");
			}

			/* Create instance */
			DBRetailAgentSession retailagentsessionInstance =
			 new DBRetailAgentSession();
			
			/* Get */
			retailagentsessionInstance.Get(idAgentSession);
			
			/* Return the instance of DBRetailAgentSession */
			return retailagentsessionInstance;
		}
		
		/// <summary>
		/// Populates a DBRetailAgentSession given its id.
		/// </summary>
		/// <param name="idAgentSession">The idAgentSession of the object to 
		/// populate</param>
		public override void Get(int idAgentSession)
		{
			/* Build a criteria */
			String criteria = null;
			
			/* Set Criteria */
			criteria = string.Format(@"
				idAgentSession = {0} 
			", idAgentSession);
			
			/* Get record */
			Get(criteria);
			
		}
		
		/// <summary>
		/// Populates a DBRetailAgentSession given a criteria string.
		/// </summary>
		/// <param name="criteria">A valid SQL Criteria</param>
		/// <exception cref="DatabaseException">
		/// Thrown if no records are found.
		/// </exception>
		public override void Get(String criteria)
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Getting _retAgentSession");
			
			/* Grab an existing connection */
			SqlConnection dbConnection = DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			String strSql = @"select top 1 * from [_retAgentSession] where " ; 
			
			/* Add Command Timeout */
			SqlCommand retailagentsessionCmd = new SqlCommand(strSql, dbConnection);
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* Check Criteria has been set */
			if(criteria == null || criteria == String.Empty)
			{
				// The criteria is appended straight after "where ". An empty value would leave a
				// bare where and produce invalid SQL, so it is rejected first.
				throw new EvolutionException(
					"Cannot retrieve _retAgentSession record without criteria");
			}
			
			/* Add the criteria */
			retailagentsessionCmd.CommandText += criteria;
			
			/* Open the connection */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException
					("Record (_retAgentSession) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is shared and left open after use. It is opened only when closed and
			// is never closed here.
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}
			
			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			// SqlClient rejects a command on a connection with a pending transaction unless the
			// command is enlisted in it. The same rule applies to every command in this class.
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Populate DataReader */
			SqlDataReader retailagentsessionReader = retailagentsessionCmd.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is checked before Read so a missing row raises an error that names the
			// criteria. The reader is closed first because an open reader blocks other commands on
			// this shared connection.
			if (!retailagentsessionReader.HasRows)
			{
				retailagentsessionReader.Close();
				throw new EvolutionDatabaseException(
					@"RetailAgentSession record with '{0}' was not found.", 
					criteria.Trim());
			}
			
			/* Read the fields from the DataReader into the InternalFields */
			try
			{
				// A reader starts before its first row, so Read must come before readFields. The
				// finally block closes the reader even if readFields throws.
				retailagentsessionReader.Read();
				readFields(retailagentsessionReader);		
			}
			finally
			{
				retailagentsessionReader.Close();
			}
			
		}
		
		/// <summary>
		/// Retrieves the first identity matching the criteria
		/// </summary>
		/// <param name="criteria">Selection criteria</param>
		/// <returns>Integer - first matching identity for this instance</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order strings leave out the join text and the order by clause. An
			// empty filter also drops the where clause, so the first row in any order is returned.
			return GetID(string.Empty,criteria,string.Empty);
		}
		
		/// <summary>
		/// Retrieves the first identity matching the criteria
		/// </summary>
		/// <param name="joins">Tables to include</param>
		/// <param name="filters">Selection criteria</param>
		/// <param name="order">Ordering clause</param>
		/// <returns>Integer - first matching identity for this instance</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins,string filters, string order)
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Getting ID from _retAgentSession");
			
			/* Grab an existing connection - should be set elsewhere */
			SqlConnection dbConnection = DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			string strSql = "select top 1 idAgentSession from [_retAgentSession] core " + joins 
				 + ((filters.Length > 0) ? " where " + filters : string.Empty) 
				 + ((order.Length > 0) ? " order by " + order : string.Empty) 
				;
			/* Add Command Timeout */
			SqlCommand retailagentsessionCmd = new SqlCommand(strSql, dbConnection);
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* Open the connection */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException
					("Record cannot be retrieved: database connection has not been initialised.");
			}

			// ExecuteScalar returns null when no row matches. That case is reported as -1.
			object ret = null;
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Get the ID */
			ret = retailagentsessionCmd.ExecuteScalar();

			/* Check if nothing was found.. */
			if (ret == null)
			{
				// -1 means no match. It cannot be confused with a real key because the key is
				// never 0 or negative for stored rows read through GetRecord.
				return -1;
			}

			/* We have the ID, return it.. */
			return (int) ret;
		}
		
		/// <summary>
		/// Retrieves tables matching the criteria and returns a DataTable
		/// </summary>
		/// <param name="joins">Tables to include</param>
		/// <param name="filters">Selection criteria</param>
		/// <returns>DataTable</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters)
		{
			// With no order given, SQL Server returns rows in no guaranteed order.
			return List(joins,filters,string.Empty);
		}
		
		/// <summary>
		/// Retrieves tables matching the criteria and returns a DataTable
		/// </summary>
		/// <param name="joins">Tables to include</param>
		/// <param name="filters">Selection criteria</param>
		/// <param name="order">Ordering clause</param>
		/// <returns>DataTable</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins,string filters, string order)
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Listing _retAgentSession");
			
			/* Grab an existing connection - should be set elsewhere */
			SqlConnection dbConnection =  DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			string strSql = "select * from [_retAgentSession] core " + joins 
				 + ((filters.Length > 0) ? " where " + filters : string.Empty) 
				 + ((order.Length > 0) ? " order by " + order : string.Empty) 
				;
			
			/* Add Command Timeout */
			SqlCommand retailagentsessionCmd = new SqlCommand(strSql, dbConnection);
			// The DataAdapter opens and closes the connection itself when the connection is
			// closed.
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* SqlDataAdapter */
			SqlDataAdapter retailagentsessionDa = 
				new SqlDataAdapter();
			
			/* DataTable */
			DataTable retailagentsessionDt = 
				new DataTable();
			
			/* Populate Select Command  */
			retailagentsessionDa.SelectCommand = retailagentsessionCmd;

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Get the Records */
			retailagentsessionDa.Fill(retailagentsessionDt);

			/* Return the Datatable */
			return retailagentsessionDt;
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Inserts data from this object into a new DB record.
		/// Updates the primary key of this object.
		/// </summary>
		/// <returns>Void</returns>
		[DebuggerStepThrough]
		public void Insert()
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Inserting into _retAgentSession");
			/* Grab an existing connection */
			SqlConnection dbConnection = DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			SqlCommand retailagentsessionCmd = new SqlCommand("", dbConnection);
			// The column list and the parameter list are both built from writableFields in the
			// same order, so each column lines up with its value. For fields a and b the text is
			// "insert into (a, b) values (@a, @b) select scope_identity()".
			StringBuilder strSql = new StringBuilder();
			
			/* Build the sql string for insert statement */
			strSql.Append("insert into [_retAgentSession] (\n");
			bool first = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (first)
				{
					strSql.Append("\t ");
				}
				else
				{
					strSql.Append("\t,");
				}
				
				strSql.Append(s + "\n");
				
				first = false;
			}
			strSql.Append(")\nvalues (\n");
			first = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (first)
				{
					// The first item gets no leading comma and every later item gets one. The same
					// pattern is used for the column list, the set list and the parameter list.
					strSql.Append("\t @"); /* Must delimit sql parameter name with '@' notation for the SqlClient driver */
				}
				else
				{
					strSql.Append("\t,@");  /* Must delimit sql parameter name with '@' notation for the SqlClient driver */
				}
				
				strSql.Append(s + "\n");
				
				first = false;
			}
			// Appending the select to the insert makes ExecuteScalar return the new identity in
			// the same round trip. scope_identity() ignores identities created by triggers in
			// other scopes.
			strSql.Append(")\nselect scope_identity() ");
			/* Add to SqlCommand */
			retailagentsessionCmd.CommandText = strSql.ToString();
			
			/* Add all parameters using writableFields collection */
			foreach (string s in writableFields.FieldNames)
			{
				// Defaults.NullDate marks an empty date in memory. It is sent as DBNull so the
				// column stores NULL rather than the marker date. The date getters turn DBNull
				// back into NullDate, so the round trip holds.
				if ((fields[s] is DateTime && (DateTime) fields[s] == Defaults.NullDate))
				{
					retailagentsessionCmd.Parameters.AddWithValue("@" + s, System.DBNull.Value);	
				}
				else
				{
					retailagentsessionCmd.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}
			
			/* Open the database connection */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException
					("Record (_retAgentSession) cannot be inserted: database connection has not been initialised.");
			}
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Add Command Timeout */
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			// The identity comes back from scope_identity() as a numeric value, not an int, so it
			// needs Convert.ToInt32 rather than a direct cast. The new key is written through
			// rawFields because the key is not a writable field.
			rawFields[DBRetailAgentSession.IDAGENTSESSION] = 
				Convert.ToInt32(retailagentsessionCmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates all fields in the database for this object
		/// Only fields marked as modified will be updated in the database
		/// </summary>
		/// <returns>'void'</returns>
		[DebuggerStepThrough]
		public void Update()
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Updating _retAgentSession");
			
			/* Check for changes in the modified fields */
			if (this.modifiedFields.Count == 0)
			{
				/* No changes have been made to the fields - we are done */
				return;
			}
			
			/* Grab the connection from the DatabaseContext */
			SqlConnection dbConnection = DatabaseContext.DBConnection;
			
			/* Build the SQL command string */
			SqlCommand retailagentsessionCmd = new SqlCommand("", dbConnection);
			// Only modified fields are written. If a and b changed, the text is "update set a =
			// @a, b = @b where idAgentSession = @idAgentSession". An object with no changes
			// returns early and never reaches this point.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [_retAgentSession] set\n");
			bool first = true;
			foreach (string s in modifiedFields.FieldNames)
			{
				if (first)
				{
					strSql.Append("\t ");
				}
				else
				{
					strSql.Append("\t,");
				}
				
				strSql.Append(s + " = @" + s + "\n");
				
				first = false;
			}
			strSql.Append("where ");
			strSql.Append("idAgentSession = @idAgentSession\n");
			
			/* Add to the sql */
			retailagentsessionCmd.CommandText = strSql.ToString();
			
			/* Add all parameters using modifiedFields collection */
			foreach (string s in modifiedFields.FieldNames)
			{
				// Same NullDate-to-NULL rule as Insert. An update that clears a date writes NULL
				// rather than the marker date.
				if ((fields[s] is DateTime && (DateTime) fields[s] == Defaults.NullDate))
				{
					retailagentsessionCmd.Parameters.AddWithValue("@" + s, System.DBNull.Value);	
				}
				else
				{
					retailagentsessionCmd.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}
			// The key value is taken from fields and added after the loop, because the where
			// clause needs it whether or not it was modified.
			retailagentsessionCmd.Parameters.AddWithValue
				("@idAgentSession", fields[DBRetailAgentSession.IDAGENTSESSION]);

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Add Command Timeout */
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* Execute query */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			}
			
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}

			/* Update Database*/
			if(Defaults.OutputSqlToStream)
			{
				// When SQL output to a stream is on, the command is handed to the stream instead
				// of being run. Nothing reaches the database here and no row count is checked.
				Defaults.AddCommandToStream(retailagentsessionCmd);	
			}
			else
			{
				// Zero affected rows means no row with this key exists any more. That is raised as
				// an error rather than ignored.
				if (retailagentsessionCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}
		
		/// <summary>
		/// Deletes a record from the database
		/// </summary>
		/// <returns>'void'</returns>
		[DebuggerStepThrough]
		public void Delete()
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Deleting from _retAgentSession");

			/* Grab an existing connection */
			SqlConnection dbConnection = DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			SqlCommand retailagentsessionCmd = new SqlCommand("", dbConnection);
			StringBuilder strSql = new StringBuilder();
			
			/* Build the sql delete statement using strSql and readOnlyFields collection */
			strSql.Append("delete from [_retAgentSession] where ");
			bool first = true;
			// The delete matches every readOnlyFields column joined with "and". With only the key
			// in that set, the text is "delete from where idAgentSession = @idAgentSession".
			foreach (string s in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					strSql.Append("\n\t and ");
				}
				strSql.Append(s + " = @" + s + "\n");
				first = false;
			}
			
			/* Add to sqlcommand */
			retailagentsessionCmd.CommandText = strSql.ToString();
			
			/* Add parameters from readOnlyFields collection (used in the where clause) */
			foreach (string s in readOnlyFields.FieldNames)
			{
				// Parameter names must match the "@" names built into the where clause above.
				retailagentsessionCmd.Parameters.AddWithValue("@" + s, fields[s]);
			}
			
			/* Open the database connection */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException
					("Record cannot be deleted: database connection has not been initialised.");
			}
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Add Command Timeout */
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* Update Database*/
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(retailagentsessionCmd);	
			}
			else
			{
				if (retailagentsessionCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}
		
		/// <summary>
		/// Deletes a record from the database
		/// </summary>
		/// <returns>'void'</returns>
		[DebuggerStepThrough]
		public static void Delete(int idAgentSession)
		{
			/* Trace */
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
			"Deleting from _retAgentSession");

			/* Grab an existing connection */
			SqlConnection dbConnection = DBRetailAgentSession.dbConn;
			
			/* Build the SQL string */
			SqlCommand retailagentsessionCmd = new SqlCommand("", dbConnection);

			/* PK is the only where clause */
			retailagentsessionCmd.CommandText =
@"delete from [_retAgentSession] 
				where idAgentSession = @idAgentSession ";
			// The key is passed as a parameter, so no criteria text is joined into this statement.
			retailagentsessionCmd.Parameters.AddWithValue("@idAgentSession",
				idAgentSession);
			
			/* Open the database connection */
			if (dbConnection == null)
			{
				throw new EvolutionDatabaseException
					("Record cannot be deleted: database connection has not been initialised.");
			}
			if(dbConnection.State == ConnectionState.Closed)	
			{
				dbConnection.Open();
			}

			/* Assign Transaction from DatabaseContext */
			if(DatabaseContext.DBTransaction != null)
			{
			retailagentsessionCmd.Transaction = 
				DatabaseContext.DBTransaction;
			}
			
			/* Add Command Timeout */
			retailagentsessionCmd.CommandTimeout = 
				DatabaseContext.DefaultCommandTimeout;
			
			/* Update Database*/
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(retailagentsessionCmd);	
			}
			else
			{
				// A missing row raises an error, so deleting the same key twice fails on the
				// second call.
				if (retailagentsessionCmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Public Properties
		

		/// <summary>
		/// Get/Set value for idAgentSession
		/// Field name : AGENTSESSIONID
		/// Field type : IDENTITYCOL
		/// </summary>
		public int idAgentSession
		{
			get
			{
				// The key lives in readOnlyFields, so setting it does not add it to the columns
				// written by Insert or Update.
				return (int) readOnlyFields[
							DBRetailAgentSession.IDAGENTSESSION];
			}
			set
			{
				readOnlyFields[
							DBRetailAgentSession.IDAGENTSESSION] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iTradingSessionID
		/// Field name : TRADINGSESSIONID
		/// </summary>
		public int iTradingSessionID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.ITRADINGSESSIONID];
			}
			set
			{
				fields[
							DBRetailAgentSession.ITRADINGSESSIONID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for bIsTillSession
		/// Field name : ISTILLSESSION
		/// </summary>
		public bool bIsTillSession
		{
			get
			{
				return (bool) fields[
							DBRetailAgentSession.BISTILLSESSION];
			}
			set
			{
				fields[
							DBRetailAgentSession.BISTILLSESSION] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iTillSessionID
		/// Field name : TILLSESSIONID
		/// </summary>
		public int iTillSessionID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.ITILLSESSIONID];
			}
			set
			{
				fields[
							DBRetailAgentSession.ITILLSESSIONID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iAgentID
		/// Field name : AGENTID
		/// </summary>
		public int iAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.IAGENTID];
			}
			set
			{
				fields[
							DBRetailAgentSession.IAGENTID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iTillID
		/// Field name : TILLID
		/// </summary>
		public int iTillID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.ITILLID];
			}
			set
			{
				fields[
							DBRetailAgentSession.ITILLID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for fAgentFloat
		/// Field name : AGENTFLOAT
		/// </summary>
		public double fAgentFloat
		{
			get
			{
				return (double) fields[
							DBRetailAgentSession.FAGENTFLOAT];
			}
			set
			{
				fields[
							DBRetailAgentSession.FAGENTFLOAT] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for dCurrentDate
		/// Field name : CURRENTDATE
		/// </summary>
		public DateTime dCurrentDate
		{
			get
			{
				// A NULL column read from the database comes back as DBNull. It is returned as
				// Defaults.NullDate so callers always get a DateTime.
				if(fields[DBRetailAgentSession.DCURRENTDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[DBRetailAgentSession.DCURRENTDATE];
			}
			set
			{
				fields[
							DBRetailAgentSession.DCURRENTDATE] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for bCashedUp
		/// Field name : CASHEDUP
		/// </summary>
		public bool bCashedUp
		{
			get
			{
				return (bool) fields[
							DBRetailAgentSession.BCASHEDUP];
			}
			set
			{
				fields[
							DBRetailAgentSession.BCASHEDUP] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for cCashUpReference
		/// Field name : CASHUPREFERENCE
		/// </summary>
		public string cCashUpReference
		{
			get
			{
				return (string) fields[
							DBRetailAgentSession.CCASHUPREFERENCE];
			}
			set
			{
				// A null value is stored as an empty string, so the getter never returns null.
				// Exactly 50 characters is allowed, and 51 or more throws before the value is
				// stored.
				if (value == null)
				{
					/* Not allowed => empty string */
					fields[DBRetailAgentSession.CCASHUPREFERENCE] = string.Empty;
					return;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cCashUpReference' in table '_retAgentSession' accepts a maximum character length of 50.");
				}
				fields[
							DBRetailAgentSession.CCASHUPREFERENCE] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for dCashUpDate
		/// Field name : CASHUPDATE
		/// </summary>
		public DateTime dCashUpDate
		{
			get
			{
				if(fields[DBRetailAgentSession.DCASHUPDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[DBRetailAgentSession.DCASHUPDATE];
			}
			set
			{
				fields[
							DBRetailAgentSession.DCASHUPDATE] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iCashUpTillID
		/// Field name : CASHUPTILLID
		/// </summary>
		public int iCashUpTillID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.ICASHUPTILLID];
			}
			set
			{
				fields[
							DBRetailAgentSession.ICASHUPTILLID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for bCashUpFinalised
		/// Field name : CASHUPFINALISED
		/// </summary>
		public bool bCashUpFinalised
		{
			get
			{
				return (bool) fields[
							DBRetailAgentSession.BCASHUPFINALISED];
			}
			set
			{
				fields[
							DBRetailAgentSession.BCASHUPFINALISED] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iFinaliseAgentID
		/// Field name : FINALISEAGENTID
		/// </summary>
		public int iFinaliseAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.IFINALISEAGENTID];
			}
			set
			{
				fields[
							DBRetailAgentSession.IFINALISEAGENTID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for dFinalisedDate
		/// Field name : FINALISEDDATE
		/// </summary>
		public DateTime dFinalisedDate
		{
			get
			{
				if(fields[DBRetailAgentSession.DFINALISEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[DBRetailAgentSession.DFINALISEDDATE];
			}
			set
			{
				fields[
							DBRetailAgentSession.DFINALISEDDATE] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for fAgentFloatCounted
		/// Field name : AGENTFLOATCOUNTED
		/// </summary>
		public double fAgentFloatCounted
		{
			get
			{
				return (double) fields[
							DBRetailAgentSession.FAGENTFLOATCOUNTED];
			}
			set
			{
				fields[
							DBRetailAgentSession.FAGENTFLOATCOUNTED] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for fAgentFloatFinalised
		/// Field name : AGENTFLOATFINALISED
		/// </summary>
		public double fAgentFloatFinalised
		{
			get
			{
				return (double) fields[
							DBRetailAgentSession.FAGENTFLOATFINALISED];
			}
			set
			{
				fields[
							DBRetailAgentSession.FAGENTFLOATFINALISED] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iFloatInitialiseAgentID
		/// Field name : FLOATINITIALISEAGENTID
		/// </summary>
		public int iFloatInitialiseAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.IFLOATINITIALISEAGENTID];
			}
			set
			{
				fields[
							DBRetailAgentSession.IFLOATINITIALISEAGENTID] = 
				value;
			}
		}


		/// <summary>
		/// Get/Set value for iCashUpAgentID
		/// Field name : CASHUPAGENTID
		/// </summary>
		public int iCashUpAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession.ICASHUPAGENTID];
			}
			set
			{
				fields[
							DBRetailAgentSession.ICASHUPAGENTID] = 
				value;
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_iBranchID
		/// Field name : ZIBRANCH
		/// </summary>
		public int _retAgentSession_iBranchID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession._RETAGENTSESSION_IBRANCHID];
			}
			set
			{
				fields[
							DBRetailAgentSession._RETAGENTSESSION_IBRANCHID] = 
				value;
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_dCreatedDate
		/// Field name : ZDCREATED
		/// </summary>
		public DateTime _retAgentSession_dCreatedDate
		{
			// The audit fields have getters only, so callers can read them but cannot set them
			// through these properties.
			get
			{
				if(fields[DBRetailAgentSession._RETAGENTSESSION_DCREATEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[DBRetailAgentSession._RETAGENTSESSION_DCREATEDDATE];
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_dModifiedDate
		/// Field name : ZDMODIFIED
		/// </summary>
		public DateTime _retAgentSession_dModifiedDate
		{
			get
			{
				if(fields[DBRetailAgentSession._RETAGENTSESSION_DMODIFIEDDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime) fields[DBRetailAgentSession._RETAGENTSESSION_DMODIFIEDDATE];
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_iCreatedBranchID
		/// Field name : ZICREATEDBRANCH
		/// </summary>
		public int _retAgentSession_iCreatedBranchID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession._RETAGENTSESSION_ICREATEDBRANCHID];
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_iModifiedBranchID
		/// Field name : ZIMODIFIEDBRANCH
		/// </summary>
		public int _retAgentSession_iModifiedBranchID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession._RETAGENTSESSION_IMODIFIEDBRANCHID];
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_iCreatedAgentID
		/// Field name : ZICREATEDAGENT
		/// </summary>
		public int _retAgentSession_iCreatedAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession._RETAGENTSESSION_ICREATEDAGENTID];
			}
		}


		/// <summary>
		/// Get value for _retAgentSession_iModifiedAgentID
		/// Field name : ZIMODIFIEDAGENT
		/// </summary>
		public int _retAgentSession_iModifiedAgentID
		{
			get
			{
				return (int) fields[
							DBRetailAgentSession._RETAGENTSESSION_IMODIFIEDAGENTID];
			}
		}

		#endregion

		#region ICacheable Members

		/// <summary>
		/// Create a copy of this object
		/// </summary>
		/// <returns>A copy of this object</returns>
		override public object Clone()
		{
			DBRetailAgentSession o = this.MemberwiseClone() as DBRetailAgentSession;
			// MemberwiseClone copies only the reference to fieldManager, so the copy and the
			// original would share field storage. Cloning the manager gives the copy its own
			// values, so editing the copy leaves the cached original unchanged.
			o.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// The field collections this object reads and writes are tied to a field manager. They
			// must be re-bound to the cloned manager, or the copy would still read and write the
			// original's values.
			o.mapFieldManager();	/* IMPORTANT! remap the field manager */
			return o;
		}
		#endregion
		
	}
}
