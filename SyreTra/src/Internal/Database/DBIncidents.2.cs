/*
 * Maps rows of the _rtblIncidents table onto an object whose column values are held in keyed field
 * collections inherited from RecordWrapperBase. The constructor declares every column with a typed
 * default. Static GetRecord, or an instance Get, loads one row through readFields. The typed
 * properties read and write the collections, and Insert, Update and Delete turn the writable,
 * modified and read-only collections into parameterized SQL. Each command is enlisted in
 * DatabaseContext.DBTransaction when one is set. DateTime values equal to Defaults.NullDate are
 * written as NULL, and NULL dates read back as Defaults.NullDate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// DBIncidents implements methods and properties to read, write to and delete from the 
	/// _rtblIncidents table. 
	/// </summary>
	internal class DBIncidents:RecordWrapperBase, ICacheable 
	{
		#region ATTRIBUTES & PROPERTIES
		/// <summary>
		/// These constants are used both as keys into the field collections and as column
		/// identifiers in the generated SQL, so changing one changes the column the SQL names. The
		/// SQL text in Get, GetID, List and Delete spells the table name out literally, so
		/// TABLENAME only feeds the tableName field set in the constructor.
		/// </summary>
		public const string TABLENAME = "_rtblIncidents";
		public const string IDINCIDENTS = "idIncidents";
		public const string DCREATED = "dCreated";
		public const string DLASTMODIFIED = "dLastModified";
		public const string ICLASSID = "iClassID";
		public const string IINCIDENTSTATUSID = "iIncidentStatusID";
		public const string BREQUIREACK = "bRequireAck";
		public const string IDEBTORID = "iDebtorID";
		public const string IPERSONID = "iPersonID";
		public const string IINCIDENTCATID = "iIncidentCatID";
		public const string COURREF = "cOurRef";
		public const string CYOURREF = "cYourRef";
		public const string COUTLINE = "cOutline";
		public const string IPRIORITYID = "iPriorityID";
		public const string IESCALATEGRPID = "iEscalateGrpID";
		public const string IAGENTGROUPID = "iAgentGroupID";
		public const string ICURRENTAGENTID = "iCurrentAgentID";
		public const string ICONTRACTTXID = "iContractTxID";
		public const string ISTOCKID = "iStockID";
		public const string IPRIVNODE = "iPrivNode";
		public const string IINCIDENTTYPEID = "iIncidentTypeID";
		public const string DDUEBY = "dDueBy";
		public const string IDURATION = "iDuration";
		public const string ICONTRACTID = "iContractID";
		public const string CCHANGELOG = "cChangeLog";
		public const string IINCIDENTTYPEGROUPID = "iIncidentTypeGroupID";
		public const string IWORKFLOWID = "iWorkflowID";
		public const string IWORKFLOWSTATUSID = "iWorkflowStatusID";
		public const string BHASBEENREJECTED = "bHasBeenRejected";
		public const string ISUPPLIERID = "iSupplierID";
		public const string IFIXEDASSETID = "iFixedAssetID";
		public const string IEMPLOYEEID = "iEmployeeID";
		public const string IPROJECTID = "iProjectID";
		public const string IJOBCOSTINGID = "iJobCostingID";
		public const string IPROSPECTID = "iProspectID";
		public const string IOPPORTUNITYID = "iOpportunityID";
		public const string IPOINVOICEID = "iPOInvoiceID";
		public const string BPOVIEWED = "bPOViewed";
		public const string IREQUISITIONID = "iRequisitionID";
		public const string ILINKID = "iLinkID";
		public const string IRFQID = "iRfqID";
		public const string ISIMREQID = "iSIMReqID";
		/// <summary>
		/// Of these seven prefixed columns, the branch column becomes branchIDFieldName and has a
		/// settable property. The created and modified dates, branches and agents have getter-only
		/// properties.
		/// </summary>
		public const string _RTBLINCIDENTS_IBRANCHID = "_rtblIncidents_iBranchID";
		public const string _RTBLINCIDENTS_DCREATEDDATE = "_rtblIncidents_dCreatedDate";
		public const string _RTBLINCIDENTS_DMODIFIEDDATE = "_rtblIncidents_dModifiedDate";
		public const string _RTBLINCIDENTS_ICREATEDBRANCHID = "_rtblIncidents_iCreatedBranchID";
		public const string _RTBLINCIDENTS_IMODIFIEDBRANCHID = "_rtblIncidents_iModifiedBranchID";
		public const string _RTBLINCIDENTS_ICREATEDAGENTID = "_rtblIncidents_iCreatedAgentID";
		public const string _RTBLINCIDENTS_IMODIFIEDAGENTID = "_rtblIncidents_iModifiedAgentID";
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Creates a new instance of DBIncidents, with all available database fields. 
		/// </summary>
		public DBIncidents()
		{
			// The message is written only when Defaults.TraceSwitch is at verbose level; every
			// method below opens the same way.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating Incidents");

			// Declare database fields here 
			fieldManager.Declare(IDINCIDENTS, 0);
			// Each default has the type its property getter casts to. Dates start as
			// Defaults.NullDate, which Insert and Update send as NULL; integer columns start as
			// int 0, flags as false and text as an empty string.
			fieldManager.Declare(DCREATED, Defaults.NullDate);
			fieldManager.Declare(DLASTMODIFIED, Defaults.NullDate);
			fieldManager.Declare(ICLASSID, 0);
			fieldManager.Declare(IINCIDENTSTATUSID, 0);
			fieldManager.Declare(BREQUIREACK, false);
			fieldManager.Declare(IDEBTORID, 0);
			fieldManager.Declare(IPERSONID, 0);
			fieldManager.Declare(IINCIDENTCATID, 0);
			fieldManager.Declare(COURREF, string.Empty);
			fieldManager.Declare(CYOURREF, string.Empty);
			fieldManager.Declare(COUTLINE, string.Empty);
			fieldManager.Declare(IPRIORITYID, 0);
			fieldManager.Declare(IESCALATEGRPID, 0);
			fieldManager.Declare(IAGENTGROUPID, 0);
			fieldManager.Declare(ICURRENTAGENTID, 0);
			fieldManager.Declare(ICONTRACTTXID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IPRIVNODE, 0);
			fieldManager.Declare(IINCIDENTTYPEID, 0);
			fieldManager.Declare(DDUEBY, Defaults.NullDate);
			fieldManager.Declare(IDURATION, 0);
			fieldManager.Declare(ICONTRACTID, 0);
			fieldManager.Declare(CCHANGELOG, string.Empty);
			fieldManager.Declare(IINCIDENTTYPEGROUPID, 0);
			fieldManager.Declare(IWORKFLOWID, 0);
			fieldManager.Declare(IWORKFLOWSTATUSID, 0);
			fieldManager.Declare(BHASBEENREJECTED, false);
			fieldManager.Declare(ISUPPLIERID, 0);
			fieldManager.Declare(IFIXEDASSETID, 0);
			fieldManager.Declare(IEMPLOYEEID, 0);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(IJOBCOSTINGID, 0);
			fieldManager.Declare(IPROSPECTID, 0);
			fieldManager.Declare(IOPPORTUNITYID, 0);
			// Unlike every other id column, iPOInvoiceID is declared with 0L, a long, and its
			// getter converts with Convert.ToInt64 instead of unboxing.
			fieldManager.Declare(IPOINVOICEID, 0L);
			fieldManager.Declare(BPOVIEWED, false);
			fieldManager.Declare(IREQUISITIONID, 0);
			fieldManager.Declare(ILINKID, 0);
			fieldManager.Declare(IRFQID, 0);
			fieldManager.Declare(ISIMREQID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLINCIDENTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLINCIDENTS_IMODIFIEDAGENTID, 0);

			// Primary Key field
			fieldManager.Declare(IDINCIDENTS, 0, true);  

			//Table and BranchID field names  
			tableName = TABLENAME; 
			// Both assignments follow all the declarations; branchIDFieldName points at the
			// _rtblIncidents_iBranchID column declared above.
			branchIDFieldName = _RTBLINCIDENTS_IBRANCHID; 
		}
		
		/// <summary>
		/// Returns an instance of DBIncidents, based on its primary key. 
		/// </summary>
		/// <param name="idIncidents">Table primary key.</param>
		/// <returns>Instance of DBIncidents matching the supplied parameters.</returns>
		public static DBIncidents GetRecord(int idIncidents)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Creating Incidents from PK");

			// Zero is rejected before any database access, and 0 is also the default the
			// constructor gives idIncidents. GetRecord(0) throws; GetRecord(42) runs Get(42),
			// which throws in turn if no row has that id.
			if (idIncidents == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Incidents with idIncidents == 0");
			DBIncidents record = new DBIncidents();
			record.Get(idIncidents);
			return record;
		}
		#endregion

		#region PUBLIC METHODS
		/// <summary>
		/// Get the record from the table, using it's primary key. The primary key value 
		/// must be declared with the Declare() method. 
		/// </summary>
		/// <param name="idIncidents">Primary key value to filter record retrieval.</param>
		public override void Get(int idIncidents)
		{
			// The key is formatted into the filter as a literal. Get(42) therefore runs "select
			// top 1 * from [_rtblIncidents] where" followed by "idIncidents = 42" wrapped in line
			// breaks and tabs, which SQL Server ignores.
			string filters = null; 

			filters = string.Format("\r\n\t\t\t\tidIncidents = {0} \r\n\t\t\t", idIncidents); 

			Get(filters);
		}

		/// <summary>
		/// Get the first record matching the supplied conditions. Any modifications made to the 
		/// data fields of this object prior to calling this method will be discarded. 
		/// </summary>
		/// <param name="criteria">Filters to apply to record retrieval.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting _rtblIncidents");
			
			SqlConnection con = dbConn; 
			// criteria is appended as raw SQL text after "where ", so callers must pass a complete
			// boolean expression with any literals already quoted, such as "cOurRef = 'A1'".
			SqlCommand cmd = new SqlCommand("select top 1 * from [_rtblIncidents] where ", con); 

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			// Null or empty criteria is rejected before the connection is checked, since "where "
			// with nothing after it would not parse.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblIncidents record without criteria");
			cmd.CommandText += criteria; 

			// The SqlCommand constructor accepts a null connection, so a missing connection is
			// reported here with its own message rather than at execution.
			if (con == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblIncidents) cannot be retrieved: database connection has not been initialised.");
			}

			// A closed connection is opened but is not closed when the method ends, so it stays
			// open for later commands; only the reader is closed.
			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}
			
			#region 1.79.01 - DBTransaction
			// When a transaction is active on the connection, SqlCommand requires its Transaction
			// property to be that transaction or execution throws InvalidOperationException.
			// Assigning it also lets the read see changes made earlier inside the same
			// transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion

			// SingleRow tells the provider only one row is wanted, matching "top 1".
			SqlDataReader dreader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			
			// With no match, the reader is closed before throwing, because an open reader blocks
			// other commands on the same connection unless multiple active result sets are
			// enabled. The trimmed criteria, e.g. "idIncidents = 42", goes into the exception.
			if (! dreader.HasRows)
			{
				dreader.Close(); 
				throw new EvolutionDatabaseException("Incidents record with '{0}' was not found.", criteria.Trim()); 
			} 
			else 
			{
				// Read moves to the single row and readFields copies its columns into this object;
				// the finally closes the reader even if readFields throws.
				try
				{
					dreader.Read(); 
					readFields(dreader); 
				}
				finally
				{
					dreader.Close();
				}
			}
		}

		///<summary>
		/// Return the primary key value from the first record matching the specified filtering criteria. 
		///</summary>
		///<param name="criteria">Filter to apply to record retrieval.</param>
		///<returns>Primary key value from the first matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Empty joins and order strings let this overload be called with just a filter.
			return GetID(string.Empty, criteria, string.Empty);
		}

		///<summary>
		/// Return the primary key value from the first record matching the specified filtering criteria, ordered by the value of order. 
		///</summary>
		///<param name="joins">Tables to join.</param>
		///<param name="filters">Filter to apply to record retrieval.</param>
		///<param name="order">Order that records are returned in.</param>
		///<returns>Primary key value from the first matching record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Getting ID from _rtblIncidents");
			
			SqlConnection con = dbConn; 
			// The table is aliased core so joins and filters can qualify columns as core.column;
			// "where" and "order by" are added only for non-empty text. Joins "", filters
			// "iPriorityID = 3" and order "dCreated desc" give "select top 1 idIncidents from
			// [_rtblIncidents] core  where iPriorityID = 3 order by dCreated desc". Null filters
			// or order throws NullReferenceException at Length.
			SqlCommand cmd = new SqlCommand("select top 1 idIncidents from [_rtblIncidents] core "  + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con); 

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			object retVal = null;

			if (con == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}
			
			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion 

			// ExecuteScalar returns null when no row matches, and that becomes -1. A found id is
			// unboxed as Int32, so the idIncidents column must come back as int.
			retVal = cmd.ExecuteScalar();
			if (retVal == null)
				return -1; 
			return (Int32) retVal;
		}

		/// <summary>
		/// Return a list of records from the table.
		/// </summary>
		/// <param name="joins">Table joins to append to this query.</param>
		/// <param name="filters">Filters to apply to this query.</param>
		/// <returns>List of results in DataTable object.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// An empty order leaves out the order by clause.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Return a list of records from the table.
		/// </summary>
		/// <param name="joins">Tables to join.</param>
		/// <param name="filters">Filters to apply to this query.</param>
		/// <param name="order">Order that records are returned in.</param>
		/// <returns>List of results in DataTable object.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Listing _rtblIncidents");

			SqlConnection con = dbConn; 
			// Built like GetID's query, but it selects every column without top 1; with joins, "*"
			// also brings in the joined tables' columns.
			SqlCommand cmd = new SqlCommand("select * from [_rtblIncidents] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), con); 

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dtable = new DataTable();

			da.SelectCommand = cmd; 

			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion
			
			// The connection is not opened explicitly here: SqlDataAdapter.Fill opens a closed
			// connection itself and closes it again afterwards, while leaving an already open one
			// open.
			da.Fill(dtable); 

			return dtable; 
		}
		
		/// <summary>
		/// Insert a new record in the table, using the available data fields.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Inserting into _rtblIncidents");
			
			SqlConnection con = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, con);
			System.Text.StringBuilder insertStatement = new System.Text.StringBuilder();

			// The statement lists writableFields twice, first as column names and then as
			// @parameters in the same enumeration order, and ends with select scope_identity() to
			// return the new key. For cOurRef and iPriorityID the text is "insert into
			// [_rtblIncidents] (\n\t cOurRef\n\t,iPriorityID\n)\nvalues (\n\t
			// @cOurRef\n\t,@iPriorityID\n)\nselect scope_identity() ".
			insertStatement.Append("insert into [_rtblIncidents] (\n");

			bool first = true;
			foreach(string fieldName in this.writableFields.FieldNames)
			{
				// The first entry gets a space instead of a comma, so the list never starts with a
				// comma.
				if (first)
					insertStatement.Append("\t ");
				else 
					insertStatement.Append("\t,");

				insertStatement.Append(fieldName + "\n");
				first = false; 
			}

			insertStatement.Append(")\nvalues (\n");
			first = true;

			foreach(string fieldName in this.writableFields.FieldNames)
			{
				if (first)
					insertStatement.Append("\t @");
				else 
					insertStatement.Append("\t,@");

				insertStatement.Append(fieldName + "\n");
				first = false; 
			}
			
			insertStatement.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = insertStatement.ToString();
			
			foreach(string fieldName in this.writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so the column is stored
				// as NULL. Every other value is sent as is, and AddWithValue infers its SQL type
				// from the CLR type.
				if (this.fields[fieldName] is DateTime && ((DateTime) this.fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else 
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			
			if (con == null)
			{
				throw new EvolutionDatabaseException("Record (_rtblIncidents) cannot be inserted: database connection has not been initialised.");
			}

			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}
			
			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			// SCOPE_IDENTITY() comes back as a decimal, so Convert.ToInt32 is needed where an
			// (Int32) unbox would throw. The new key goes into rawFields only after the insert has
			// run, so a failed insert leaves the previous key in place.
			this.rawFields[IDINCIDENTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Update an existing record in the table, using any modified data fields.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Updating _rtblIncidents");
			
			// With nothing modified, the method returns before touching the connection, so calling
			// Update on an unchanged record does nothing.
			if (this.modifiedFields.Count == 0)
				return; 
			
			// This method takes DatabaseContext.DBConnection directly, where the other methods use
			// dbConn.
			SqlConnection con = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(string.Empty, con);
			System.Text.StringBuilder updateStatement = new System.Text.StringBuilder();

			// Only modified columns appear in the SET list, and the row is found by idIncidents.
			// With cOutline and iPriorityID modified, the text is "update [_rtblIncidents] set\n\t
			// cOutline = @cOutline\n\t,iPriorityID = @iPriorityID\nwhere idIncidents =
			// @idIncidents\n".
			updateStatement.Append("update [_rtblIncidents] set\n");

			bool first = true;
			foreach(string fieldName in this.modifiedFields.FieldNames)
			{
				if (first)
					updateStatement.Append("\t ");
				else 
					updateStatement.Append("\t,");

				updateStatement.Append(fieldName + " = @" + fieldName + "\n");
				
				first = false; 
			}

			updateStatement.Append("where ");

			updateStatement.Append("idIncidents = @idIncidents\n");
			
			cmd.CommandText = updateStatement.ToString();
			
			foreach(string fieldName in this.modifiedFields.FieldNames)
			{
				// NULL handling matches Insert: setting a date to Defaults.NullDate and updating
				// stores NULL in that column.
				if (this.fields[fieldName] is DateTime && ((DateTime) this.fields[fieldName]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else 
					cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			// The key parameter is taken from fields[IDINCIDENTS] as it stands when Update runs.
			cmd.Parameters.AddWithValue("@idIncidents", this.fields[IDINCIDENTS]);
			
			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion
			
			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			// The command is fully built before this check, so a missing connection is reported
			// only after the parameters are set up.
			if (con == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}
			
			#region 1.92.01 - Output SQL commands to stream
			// When Defaults.OutputSqlToStream is set, the finished command is handed to
			// Defaults.AddCommandToStream and the method returns without executing it. No row
			// count is checked and this call does not change the table.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return; 
			}
			#endregion

			// Zero affected rows means no row had this idIncidents, and that is raised as an
			// exception rather than ignored.
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Delete an existing record from the table.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,"Deleting from _rtblIncidents");
			
			// Use the readonly fields to build the WHERE clause 
			SqlConnection con = dbConn; 
			SqlCommand cmd = new SqlCommand(string.Empty, con);
			System.Text.StringBuilder whereClause = new System.Text.StringBuilder();

			// The WHERE clause has one equality per name in readOnlyFields, joined with "and", and
			// each value is bound as a parameter. If idIncidents is the only name, the text is
			// "delete from [_rtblIncidents] where idIncidents = @idIncidents\n".
			whereClause.Append("delete from [_rtblIncidents] where ");

			bool first = true;
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{
				if (first == false)
					whereClause.Append("\n\t and "); 
				whereClause.Append(fieldName + " = @" + fieldName + "\n");
				first = false; 
			}

			cmd.CommandText = whereClause.ToString();
			
			foreach(string fieldName in this.readOnlyFields.FieldNames)
			{
				// Unlike Insert and Update, no Defaults.NullDate substitution is made here; every
				// value is sent as stored.
				cmd.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}
			
			if (con == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}

			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			#region 1.92.01 - Output SQL commands to stream
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return; 
			}
			#endregion

			// Zero affected rows throws, so deleting the same record twice fails on the second
			// call.
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}

		/// <summary>
		/// Deletes the record with the specified idIncidents id. 
		/// </summary>
		/// <param name="idIncidents">The record's primary key value.</param>
		[DebuggerStepThrough]
		public static void Delete(int idIncidents)
		{
			// Works without loading a record: only the key is needed, and it is bound as
			// @idIncidents rather than formatted into the SQL text.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblIncidents");

			SqlConnection con = dbConn; 
			SqlCommand cmd = new SqlCommand(String.Empty, con);

			cmd.CommandText = "delete from [_rtblIncidents] \r\n\t\t\t\twhere idIncidents = @idIncidents ";
			cmd.Parameters.AddWithValue("@idIncidents", idIncidents);

			if (con == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (con.State == ConnectionState.Closed)
			{
				con.Open();
			}

			#region 1.79.01 - DBTransaction
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction; 
			}
			#endregion

			#region 1.5.03/5.0.03 - Command Timeout
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout ; 
			#endregion

			#region 1.92.01 - Output SQL commands to stream
			// With OutputSqlToStream set, the delete is only recorded through
			// Defaults.AddCommandToStream and is not executed.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return; 
			}
			#endregion

			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region PUBLIC PROPERTIES

		public int idIncidents
		{
			// The key is read from and written to readOnlyFields, the same collection the instance
			// Delete() builds its WHERE clause from; the unbox requires a boxed int.
			get { return (Int32) readOnlyFields[IDINCIDENTS]; }
			set { readOnlyFields[IDINCIDENTS] = value; }
		}
		
		public DateTime dCreated
		{
			// A stored DBNull reads back as Defaults.NullDate. The setter stores the value as
			// given, and Insert and Update send Defaults.NullDate as NULL, so an empty date
			// round-trips.
			get { return (this.fields[DCREATED] == DBNull.Value ? Defaults.NullDate: (DateTime) this.fields[DCREATED]); }
			set { this.fields[DCREATED] = value; }
		}
		
		public DateTime dLastModified
		{
			get { return (this.fields[DLASTMODIFIED] == DBNull.Value ? Defaults.NullDate: (DateTime) this.fields[DLASTMODIFIED]); }
			set { this.fields[DLASTMODIFIED] = value; }
		}
		
		public int iClassID
		{
			// The (Int32) unbox throws InvalidCastException if the stored object is not a boxed
			// int, such as DBNull. The same holds for the other int and bool getters below.
			get { return (Int32) this.fields[ICLASSID] ; }
			set { this.fields[ICLASSID] = value; }
		}
		
		public int iIncidentStatusID
		{
			get { return (Int32) this.fields[IINCIDENTSTATUSID] ; }
			set { this.fields[IINCIDENTSTATUSID] = value; }
		}
		
		public bool bRequireAck
		{
			get { return (Boolean) this.fields[BREQUIREACK] ; }
			set { this.fields[BREQUIREACK] = value; }
		}
		
		public int iDebtorID
		{
			get { return (Int32) this.fields[IDEBTORID] ; }
			set { this.fields[IDEBTORID] = value; }
		}
		
		public int iPersonID
		{
			get { return (Int32) this.fields[IPERSONID] ; }
			set { this.fields[IPERSONID] = value; }
		}
		
		public int iIncidentCatID
		{
			get { return (Int32) this.fields[IINCIDENTCATID] ; }
			set { this.fields[IINCIDENTCATID] = value; }
		}
		
		public string cOurRef
		{
			get
			{
				return (string) this.fields[COURREF];
			}
			set 
			{
				// Null is stored as an empty string rather than rejected. A value of exactly 50
				// characters is accepted; 51 throws before anything is stored.
				if (value == null)
				{
					this.fields[COURREF] = string.Empty;
					return;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOurRef' in table '_rtblIncidents' accepts a maximum character length of 50.");
				}
				this.fields[COURREF] = value;
			}
		}
		
		public string cYourRef
		{
			get
			{
				return (string) this.fields[CYOURREF];
			}
			set 
			{
				if (value == null)
				{
					this.fields[CYOURREF] = string.Empty;
					return;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cYourRef' in table '_rtblIncidents' accepts a maximum character length of 50.");
				}
				this.fields[CYOURREF] = value;
			}
		}
		
		public string cOutline
		{
			get
			{
				return (string) this.fields[COUTLINE];
			}
			set 
			{
				// Same rules as cOurRef with a 1024-character limit: null becomes an empty string,
				// and 1025 characters throws.
				if (value == null)
				{
					this.fields[COUTLINE] = string.Empty;
					return;
				}
				else if (value.Length > 1024)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cOutline' in table '_rtblIncidents' accepts a maximum character length of 1024.");
				}
				this.fields[COUTLINE] = value;
			}
		}
		
		public int iPriorityID
		{
			get { return (Int32) this.fields[IPRIORITYID] ; }
			set { this.fields[IPRIORITYID] = value; }
		}
		
		public int iEscalateGrpID
		{
			get { return (Int32) this.fields[IESCALATEGRPID] ; }
			set { this.fields[IESCALATEGRPID] = value; }
		}
		
		public int iAgentGroupID
		{
			get { return (Int32) this.fields[IAGENTGROUPID] ; }
			set { this.fields[IAGENTGROUPID] = value; }
		}
		
		public int iCurrentAgentID
		{
			get { return (Int32) this.fields[ICURRENTAGENTID] ; }
			set { this.fields[ICURRENTAGENTID] = value; }
		}
		
		public int iContractTxID
		{
			get { return (Int32) this.fields[ICONTRACTTXID] ; }
			set { this.fields[ICONTRACTTXID] = value; }
		}
		
		public int iStockID
		{
			get { return (Int32) this.fields[ISTOCKID] ; }
			set { this.fields[ISTOCKID] = value; }
		}
		
		public int iPrivNode
		{
			get { return (Int32) this.fields[IPRIVNODE] ; }
			set { this.fields[IPRIVNODE] = value; }
		}
		
		public int iIncidentTypeID
		{
			get { return (Int32) this.fields[IINCIDENTTYPEID] ; }
			set { this.fields[IINCIDENTTYPEID] = value; }
		}
		
		public DateTime dDueBy
		{
			get { return (this.fields[DDUEBY] == DBNull.Value ? Defaults.NullDate: (DateTime) this.fields[DDUEBY]); }
			set { this.fields[DDUEBY] = value; }
		}
		
		public int iDuration
		{
			get { return (Int32) this.fields[IDURATION] ; }
			set { this.fields[IDURATION] = value; }
		}
		
		public int iContractID
		{
			get { return (Int32) this.fields[ICONTRACTID] ; }
			set { this.fields[ICONTRACTID] = value; }
		}
		
		public string cChangeLog
		{
			get
			{
				return (string) this.fields[CCHANGELOG];
			}
			set 
			{
				// Null is stored as an empty string, as for the other text properties.
				if (value == null)
				{
					this.fields[CCHANGELOG] = string.Empty;
					return;
				}
				else if (value.Length > System.Int32.MaxValue)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cChangeLog' in table '_rtblIncidents' accepts a maximum character length of 2147483647.");
				}
				this.fields[CCHANGELOG] = value;
			}
		}
		
		public int iIncidentTypeGroupID
		{
			get { return (Int32) this.fields[IINCIDENTTYPEGROUPID] ; }
			set { this.fields[IINCIDENTTYPEGROUPID] = value; }
		}
		
		public int iWorkflowID
		{
			get { return (Int32) this.fields[IWORKFLOWID] ; }
			set { this.fields[IWORKFLOWID] = value; }
		}
		
		public int iWorkflowStatusID
		{
			get { return (Int32) this.fields[IWORKFLOWSTATUSID] ; }
			set { this.fields[IWORKFLOWSTATUSID] = value; }
		}
		
		public bool bHasBeenRejected
		{
			get { return (Boolean) this.fields[BHASBEENREJECTED] ; }
			set { this.fields[BHASBEENREJECTED] = value; }
		}
		
		public int iSupplierID
		{
			get { return (Int32) this.fields[ISUPPLIERID] ; }
			set { this.fields[ISUPPLIERID] = value; }
		}
		
		public int iFixedAssetID
		{
			get { return (Int32) this.fields[IFIXEDASSETID] ; }
			set { this.fields[IFIXEDASSETID] = value; }
		}
		
		public int iEmployeeID
		{
			get { return (Int32) this.fields[IEMPLOYEEID] ; }
			set { this.fields[IEMPLOYEEID] = value; }
		}
		
		public int iProjectID
		{
			get { return (Int32) this.fields[IPROJECTID] ; }
			set { this.fields[IPROJECTID] = value; }
		}
		
		public int iJobCostingID
		{
			get { return (Int32) this.fields[IJOBCOSTINGID] ; }
			set { this.fields[IJOBCOSTINGID] = value; }
		}
		
		public int iProspectID
		{
			get { return (Int32) this.fields[IPROSPECTID] ; }
			set { this.fields[IPROSPECTID] = value; }
		}
		
		public int iOpportunityID
		{
			get { return (Int32) this.fields[IOPPORTUNITYID] ; }
			set { this.fields[IOPPORTUNITYID] = value; }
		}
		
		public long iPOInvoiceID
		{
			// Convert.ToInt64 accepts a boxed int or long alike, so this getter works whether the
			// value is the declared 0L or an int read from the database.
			get { return Convert.ToInt64(this.fields[IPOINVOICEID]) ; }
			set { this.fields[IPOINVOICEID] = value; }
		}

		public bool bPOViewed
		{
			get { return (Boolean) this.fields[BPOVIEWED] ; }
			set { this.fields[BPOVIEWED] = value; }
		}
		
		public int iRequisitionID
		{
			get { return (Int32) this.fields[IREQUISITIONID] ; }
			set { this.fields[IREQUISITIONID] = value; }
		}
		
		public int iLinkID
		{
			get { return (Int32) this.fields[ILINKID] ; }
			set { this.fields[ILINKID] = value; }
		}
		
		public int iRfqID
		{
			get { return (Int32) this.fields[IRFQID] ; }
			set { this.fields[IRFQID] = value; }
		}
		
		public int iSIMReqID
		{
			get { return (Int32) this.fields[ISIMREQID] ; }
			set { this.fields[ISIMREQID] = value; }
		}
		
		public int _rtblIncidents_iBranchID
		{
			get { return (Int32) this.fields[_RTBLINCIDENTS_IBRANCHID] ; }
			set { this.fields[_RTBLINCIDENTS_IBRANCHID] = value; }
		}
		
		public DateTime _rtblIncidents_dCreatedDate
		{
			// Getter only: the value arrives through Get and has no setter here. DBNull maps to
			// Defaults.NullDate as for the other dates.
			get { return (this.fields[_RTBLINCIDENTS_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate: (DateTime) this.fields[_RTBLINCIDENTS_DCREATEDDATE]); }
		}
		
		public DateTime _rtblIncidents_dModifiedDate
		{
			get { return (this.fields[_RTBLINCIDENTS_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate: (DateTime) this.fields[_RTBLINCIDENTS_DMODIFIEDDATE]); }
		}
		
		public int _rtblIncidents_iCreatedBranchID
		{
			get { return (Int32) this.fields[_RTBLINCIDENTS_ICREATEDBRANCHID] ; }
		}
		
		public int _rtblIncidents_iModifiedBranchID
		{
			get { return (Int32) this.fields[_RTBLINCIDENTS_IMODIFIEDBRANCHID] ; }
		}
		
		public int _rtblIncidents_iCreatedAgentID
		{
			get { return (Int32) this.fields[_RTBLINCIDENTS_ICREATEDAGENTID] ; }
		}
		
		public int _rtblIncidents_iModifiedAgentID
		{
			get { return (Int32) this.fields[_RTBLINCIDENTS_IMODIFIEDAGENTID] ; }
		}
		#endregion

		#region IClonable Members

		/// <summary>
		/// Clone this instance of DBIncidents to create a new DBIncidents. 
		/// </summary>
		/// <returns>A copy of this DBIncidents, to be stored seperately in memory.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies field references, so the clone would share the original's
			// fieldManager. It is replaced with fieldManager.Clone(), and mapFieldManager is
			// called only after that replacement, so it works on the clone's own manager.
			DBIncidents clone = MemberwiseClone() as DBIncidents; 
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone(); 
			clone.mapFieldManager(); 
			return clone; 
		}

		#endregion
	}
}
