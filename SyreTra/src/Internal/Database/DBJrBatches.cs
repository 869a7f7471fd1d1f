/*
 * Reads and writes rows of the _btblJrBatches table through ADO.NET, holding one row's column
 * values in the field collections inherited from RecordWrapperBase. The constructor registers
 * every column with a default, marks idBatches as the key and names the branch column; Get(int)
 * turns an id into a criteria string and Get(string) loads the first matching row into those
 * collections through readFields. Property setters write into the same collections, which Insert
 * and Update read to build parameterised statements, while the instance Delete matches on the key
 * collection. Every query and write joins DatabaseContext.DBTransaction when one is set. All of
 * them except List open the shared connection when it is closed and leave it open afterwards.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using SyreTra;
namespace SyreTra.Internal.Database
{
	///<summary>
	/// _btblJrBatches Wrapper Class
	///<summary>
	internal class DBJrBatches : RecordWrapperBase, ICacheable
	{	
		#region Constants
		///<summary>
		/// The name of the table this class wraps.
		///</summary>
		public const string TABLENAME = "_btblJrBatches";
		/// This constant represents the idBatches field in the _btblJrBatches table.
		public const string IDBATCHES = "idBatches";
		/// This constant represents the cBatchNo field in the _btblJrBatches table.
		public const string CBATCHNO = "cBatchNo";
		/// This constant represents the cBatchDesc field in the _btblJrBatches table.
		public const string CBATCHDESC = "cBatchDesc";
		/// This constant represents the iInputTaxID field in the _btblJrBatches table.
		public const string IINPUTTAXID = "iInputTaxID";
		/// This constant represents the iInputTaxAccID field in the _btblJrBatches table.
		public const string IINPUTTAXACCID = "iInputTaxAccID";
		/// This constant represents the iOutputTaxID field in the _btblJrBatches table.
		public const string IOUTPUTTAXID = "iOutputTaxID";
		/// This constant represents the iOutputTaxAccID field in the _btblJrBatches table.
		public const string IOUTPUTTAXACCID = "iOutputTaxAccID";
		/// This constant represents the bCalcTax field in the _btblJrBatches table.
		public const string BCALCTAX = "bCalcTax";
		/// This constant represents the iTrCodeID field in the _btblJrBatches table.
		public const string ITRCODEID = "iTrCodeID";
		/// This constant represents the bClearBatch field in the _btblJrBatches table.
		public const string BCLEARBATCH = "bClearBatch";
		/// This constant represents the iDateLineOpt field in the _btblJrBatches table.
		public const string IDATELINEOPT = "iDateLineOpt";
		/// This constant represents the dDefDate field in the _btblJrBatches table.
		public const string DDEFDATE = "dDefDate";
		/// This constant represents the iRefLineOpt field in the _btblJrBatches table.
		public const string IREFLINEOPT = "iRefLineOpt";
		/// This constant represents the cDefRef field in the _btblJrBatches table.
		public const string CDEFREF = "cDefRef";
		/// This constant represents the iDescLineOpt field in the _btblJrBatches table.
		public const string IDESCLINEOPT = "iDescLineOpt";
		/// This constant represents the cDefDesc field in the _btblJrBatches table.
		public const string CDEFDESC = "cDefDesc";
		/// This constant represents the bCheckedOut field in the _btblJrBatches table.
		public const string BCHECKEDOUT = "bCheckedOut";
		/// This constant represents the iMaxRecur field in the _btblJrBatches table.
		public const string IMAXRECUR = "iMaxRecur";
		/// This constant represents the iBatchPosted field in the _btblJrBatches table.
		public const string IBATCHPOSTED = "iBatchPosted";
		/// This constant represents the cBatchRef field in the _btblJrBatches table.
		public const string CBATCHREF = "cBatchRef";
		/// This constant represents the bPromptGlobalChanges field in the _btblJrBatches table.
		public const string BPROMPTGLOBALCHANGES = "bPromptGlobalChanges";
		/// This constant represents the dDateBatchCreated field in the _btblJrBatches table.
		public const string DDATEBATCHCREATED = "dDateBatchCreated";
		/// This constant represents the iAgentBatchCreated field in the _btblJrBatches table.
		public const string IAGENTBATCHCREATED = "iAgentBatchCreated";
		/// This constant represents the iAgentCheckedOut field in the _btblJrBatches table.
		public const string IAGENTCHECKEDOUT = "iAgentCheckedOut";
		/// This constant represents the bAccrualBatch field in the _btblJrBatches table.
		public const string BACCRUALBATCH = "bAccrualBatch";
		/// This constant represents the iAccrualDateOpt field in the _btblJrBatches table.
		public const string IACCRUALDATEOPT = "iAccrualDateOpt";
		/// This constant represents the dDefAccrualDay field in the _btblJrBatches table.
		public const string DDEFACCRUALDAY = "dDefAccrualDay";
		/// This constant represents the iAccrualRefOpt field in the _btblJrBatches table.
		public const string IACCRUALREFOPT = "iAccrualRefOpt";
		/// This constant represents the cDefAccrualRefPrefixOrSuffix field in the _btblJrBatches table.
		public const string CDEFACCRUALREFPREFIXORSUFFIX = "cDefAccrualRefPrefixOrSuffix";
		/// This constant represents the dProcessedDate field in the _btblJrBatches table.
		public const string DPROCESSEDDATE = "dProcessedDate";
		/// This constant represents the bInterBranchBatch field in the _btblJrBatches table.
		public const string BINTERBRANCHBATCH = "bInterBranchBatch";
		/// This constant represents the iBranchLoanAccountID field in the _btblJrBatches table.
		public const string IBRANCHLOANACCOUNTID = "iBranchLoanAccountID";
		/// This constant represents the bRevaluationBatch field in the _btblJrBatches table.
		public const string BREVALUATIONBATCH = "bRevaluationBatch";
		/// This constant represents the xInputTaxAccAttribute field in the _btblJrBatches table.
		public const string XINPUTTAXACCATTRIBUTE = "xInputTaxAccAttribute";
		/// This constant represents the xOutputTaxAccAttribute field in the _btblJrBatches table.
		public const string XOUTPUTTAXACCATTRIBUTE = "xOutputTaxAccAttribute";
		/// This constant represents the _btblJrBatches_iBranchID field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_IBRANCHID = "_btblJrBatches_iBranchID";
		/// This constant represents the _btblJrBatches_dCreatedDate field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_DCREATEDDATE = "_btblJrBatches_dCreatedDate";
		/// This constant represents the _btblJrBatches_dModifiedDate field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_DMODIFIEDDATE = "_btblJrBatches_dModifiedDate";
		/// This constant represents the _btblJrBatches_iCreatedBranchID field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_ICREATEDBRANCHID = "_btblJrBatches_iCreatedBranchID";
		/// This constant represents the _btblJrBatches_iModifiedBranchID field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_IMODIFIEDBRANCHID = "_btblJrBatches_iModifiedBranchID";
		/// This constant represents the _btblJrBatches_iCreatedAgentID field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_ICREATEDAGENTID = "_btblJrBatches_iCreatedAgentID";
		/// This constant represents the _btblJrBatches_iModifiedAgentID field in the _btblJrBatches table.
		public const string _BTBLJRBATCHES_IMODIFIEDAGENTID = "_btblJrBatches_iModifiedAgentID";
		/// This constant represents the imSCOAVerID field in the _btblJrBatches table.
		public const string IMSCOAVERID = "imSCOAVerID";
		
		#endregion Constants
		#region Constructor		
		///	<summary>
		/// The default Constructor.
		/// </summary>
		public DBJrBatches()
		{
			// Each Declare call registers a column name with the value a new, unloaded record
			// holds. An instance that is never loaded therefore reads as zeros, false, empty
			// strings and Defaults.NullDate rather than throwing on a missing key.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatches");
			// Map the DB fields to class fields and set defaults.
			fieldManager.Declare( IDBATCHES, 0 );
			// Text columns start as string.Empty, not null, matching the string setters below,
			// which also turn null into string.Empty.
			fieldManager.Declare( CBATCHNO, string.Empty );
			fieldManager.Declare( CBATCHDESC, string.Empty );
			fieldManager.Declare( IINPUTTAXID, 0 );
			fieldManager.Declare( IINPUTTAXACCID, 0 );
			fieldManager.Declare( IOUTPUTTAXID, 0 );
			fieldManager.Declare( IOUTPUTTAXACCID, 0 );
			fieldManager.Declare( BCALCTAX, false );
			fieldManager.Declare( ITRCODEID, 0 );
			fieldManager.Declare( BCLEARBATCH, false );
			fieldManager.Declare( IDATELINEOPT, 0 );
			// Dates default to Defaults.NullDate rather than DateTime.MinValue. Insert and Update
			// send that exact value as DBNull, and the date getters map DBNull back to it, so an
			// unset date round-trips as SQL NULL.
			fieldManager.Declare( DDEFDATE, Defaults.NullDate );
			fieldManager.Declare( IREFLINEOPT, 0 );
			fieldManager.Declare( CDEFREF, string.Empty );
			fieldManager.Declare( IDESCLINEOPT, 0 );
			fieldManager.Declare( CDEFDESC, string.Empty );
			fieldManager.Declare( BCHECKEDOUT, false );
			fieldManager.Declare( IMAXRECUR, 0 );
			fieldManager.Declare( IBATCHPOSTED, 0 );
			fieldManager.Declare( CBATCHREF, string.Empty );
			fieldManager.Declare( BPROMPTGLOBALCHANGES, false );
			fieldManager.Declare( DDATEBATCHCREATED, Defaults.NullDate );
			fieldManager.Declare( IAGENTBATCHCREATED, 0 );
			fieldManager.Declare( IAGENTCHECKEDOUT, 0 );
			fieldManager.Declare( BACCRUALBATCH, false );
			fieldManager.Declare( IACCRUALDATEOPT, 0 );
			// Although its name starts with d, this column is declared with an int default, and
			// its property is typed int to match; changing one without the other breaks the (int)
			// cast in the getter.
			fieldManager.Declare( DDEFACCRUALDAY, 0 );
			fieldManager.Declare( IACCRUALREFOPT, 0 );
			fieldManager.Declare( CDEFACCRUALREFPREFIXORSUFFIX, string.Empty );
			fieldManager.Declare( DPROCESSEDDATE, Defaults.NullDate );
			fieldManager.Declare( BINTERBRANCHBATCH, false );
			fieldManager.Declare( IBRANCHLOANACCOUNTID, 0 );
			fieldManager.Declare( BREVALUATIONBATCH, false );
			// Both attribute columns default to null and are exposed as object, so whatever
			// readFields stores for them is passed through uncast.
			fieldManager.Declare( XINPUTTAXACCATTRIBUTE, null );
			fieldManager.Declare( XOUTPUTTAXACCATTRIBUTE, null );
			fieldManager.Declare( _BTBLJRBATCHES_IBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHES_DCREATEDDATE, Defaults.NullDate );
			fieldManager.Declare( _BTBLJRBATCHES_DMODIFIEDDATE, Defaults.NullDate );
			fieldManager.Declare( _BTBLJRBATCHES_ICREATEDBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHES_IMODIFIEDBRANCHID, 0 );
			fieldManager.Declare( _BTBLJRBATCHES_ICREATEDAGENTID, 0 );
			fieldManager.Declare( _BTBLJRBATCHES_IMODIFIEDAGENTID, 0 );
			// The audit columns declared above (created and modified date, branch and agent) get
			// defaults here, but their properties further down have getters only, so their values
			// change only through readFields.
			fieldManager.Declare( IMSCOAVERID, 0 );
			
			//Create the relationship with the PK Field
			fieldManager.Declare( IDBATCHES, 0, true );



			// Map the DB table.
			tableName = TABLENAME;
			// Gives the base class the name of this table's branch column; the same column is
			// exposed through the writable _btblJrBatches_iBranchID property.
			branchIDFieldName = _BTBLJRBATCHES_IBRANCHID;
		}
		///	<summary>
		/// Constructor taking PK.
		/// </summary>
		public static DBJrBatches GetRecord(int idBatches)
		{
			// Returns a new instance already filled from the row with this key. A missing row
			// surfaces as the "not found" exception thrown by Get(string), not as an empty object.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatches from PK");		
			// Zero is the default key of an unloaded record, so it is rejected before any query is
			// sent.
			if (idBatches == 0)
				throw new EvolutionDatabaseException("Cannot instantiate JrBatches with idBatches == 0");
			
			DBJrBatches me = new DBJrBatches();
			me.Get(idBatches);
			return me;
		}
		#endregion Constructor
		#region Methods
		///<summary>
		/// Gets the record given an id.
		///</summary>
		public override void Get(int idBatches)
		{
			string criteria = null;
			// The int is formatted straight into the text, so only digits and a leading minus sign
			// can reach the SQL. For example, 42 becomes "idBatches = 42" wrapped in line breaks
			// and tabs; those are trimmed off when the not-found message is built.
			criteria = string.Format("\r\n\t\t\t\tidBatches = {0} \r\n\t\t\t", idBatches);

			
			// Delegates to the string overload, so both routes share one connection, transaction
			// and not-found path.
			Get(criteria);
		}
		/// <summary>
		/// Gets the record given criteria. creteria cannot be empty.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command starts with a dangling "where " and is only complete once the criteria
			// text is appended. Criteria must therefore be a full SQL predicate over the unaliased
			// table, such as "cBatchNo = 'X'".
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblJrBatches] where ",dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null and empty criteria are refused, because the dangling "where" would otherwise be
			// sent as invalid SQL.
			if (string.IsNullOrEmpty(criteria)) 
				throw new EvolutionException("Cannot retrieve _btblJrBatches record without criteria");
			// The criteria are appended as-is, with no parameters; any quoting inside them is the
			// caller's job.
			cmd.CommandText += criteria;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblJrBatches) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened on demand and not closed here. Later calls that share
			// RecordWrapperBase.dbConn find it already open.
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			// A command on a connection that has an open transaction must carry that transaction,
			// or SqlClient refuses to run it; this enlists the read whenever DatabaseContext has
			// one.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			// SingleRow together with "top 1" means only the first match is read. When the
			// criteria match several rows, which one is loaded depends on the server's row order.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is checked before Read so the reader can be closed before throwing. An open
			// reader would block any further commands on the same connection.
			if (!reader.HasRows)
			{
				reader.Close();
				// The trimmed criteria are quoted in the message. For Get(42) it reads "JrBatches
				// record with 'idBatches = 42' was not found."
				throw new EvolutionDatabaseException("JrBatches record with '{0}' was not found.", criteria.Trim());
			}
			
			try{		
				// readFields copies the current reader row into the field collections. The finally
				// block closes the reader even when readFields throws, which keeps the shared
				// connection usable.
				reader.Read();
				readFields(reader);
			} finally {
				reader.Close();
			}
		}
		/// <summary>
		/// Gets and ID from a table given criteria. creteria cannot be empty.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Shorthand with no joins and no ordering; criteria are used as the where clause
			// verbatim.
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		/// Gets and ID from a table given some joins, criteria and an order.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The table is aliased as core, so joins, filters and order can refer to core.columns.
			// Empty filters or order drop their keyword entirely, and a null filters or order
			// throws NullReferenceException on .Length. For example, filters "cBatchNo = 'A'" with
			// order "core.idBatches desc" yields "... core  where cBatchNo = 'A' order by
			// core.idBatches desc".
			SqlCommand cmd = new SqlCommand("select top 1 idBatches from [_btblJrBatches] core " + joins 
				+ (filters.Length>0?" where " + filters:string.Empty)
				+ (order.Length>0?" order by " + order:string.Empty),dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches.
			result = cmd.ExecuteScalar();
			if (result == null)
			{
				// -1 is the "nothing found" signal, distinct from 0, the default id of an unloaded
				// record; callers must test for it before passing the result to GetRecord.
				return -1;
			}
			else 
				return (int)result;
		}
		///<summary>
		/// List all rows from the _btblJrBatches table.
		///</summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List with no ordering, so row order is whatever the
			// server returns.
			return List(joins, filters, string.Empty);
		}

		///<summary>
		/// List all rows from the _btblJrBatches table in the given order.
		///</summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJrBatches");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Builds the same core-aliased query shape as GetID but selects every column and every
			// matching row. With empty filters the whole table is returned.
			SqlCommand cmd = new SqlCommand("select * from [_btblJrBatches] core " + joins 
				+ (filters.Length>0?" where " + filters:string.Empty)
				+ (order.Length>0?" order by " + order:string.Empty),dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Unlike the other methods, this one does not check or open the connection itself.
			// SqlDataAdapter.Fill opens a closed connection for the call and closes it again, and
			// leaves an already open one open.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(result);
			return result;
		}

		///<summary>
		/// Inserts the current record into the database.
		///</summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatches");
			
			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand  cmd = new SqlCommand("", dbConn);
			StringBuilder sb;
			sb = new StringBuilder();
			// The statement is built in three passes over writableFields.FieldNames: column list,
			// value placeholders, then parameters. All three must see the same names in the same
			// order for each value to land in its column.
			sb.Append("insert into [_btblJrBatches] (\n" );
			bool firstField = true;			
			// The first name gets a leading space and later names a leading comma, giving "\t
			// cBatchNo\n\t,cBatchDesc\n" with no trailing comma.
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (firstField)
					sb.Append("\t ");
				else
					sb.Append("\t,");				
				sb.Append(fieldName + "\n");
				firstField = false;			
			}	

			sb.Append(")\nvalues (\n" );
			firstField = true;			
			// Each placeholder is the column name prefixed with @, so "cBatchNo" pairs with the
			// parameter "@cBatchNo" added below.
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (firstField)
					sb.Append("\t @");
				else
					sb.Append("\t,@");				
				sb.Append(fieldName + "\n");
				firstField = false;			
			}	
			
			// Add a select for returning the autoinc PK
			
			sb.Append(")\nselect scope_identity() ");
			
			// Store the contructed SQL Statement.
			cmd.CommandText = sb.ToString();
			
			// Values are bound as parameters rather than written into the text, so the string
			// properties' contents never change the SQL shape.
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Only a DateTime exactly equal to Defaults.NullDate becomes DBNull; any other
				// date, including DateTime.MinValue when NullDate differs from it, is sent as a
				// real date.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}							
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblJrBatches) cannot be inserted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The trailing "select scope_identity()" makes ExecuteScalar return the identity
			// generated by this insert, as a decimal. Convert.ToInt32 turns it into the key, which
			// is written to rawFields. Unlike Update and Delete, this method never checks
			// Defaults.OutputSqlToStream; it always executes.
			rawFields[IDBATCHES] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		///<summary>
		/// Updates the current record in the database.
		///</summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJrBatches");	
			// There are no modified fields so there is no need to update
			if (modifiedFields.Count == 0)
				return;
			// The connection comes from DatabaseContext.DBConnection rather than
			// RecordWrapperBase.dbConn, which every other method here uses.
			SqlConnection  dbConn = DatabaseContext.DBConnection;
			SqlCommand  cmd = new SqlCommand("", dbConn);		
			
			StringBuilder sb = new StringBuilder();
			sb.Append("update [_btblJrBatches] set\n");
			bool firstField = true;			
			// Only columns in modifiedFields are listed, each as "name = @name". Changing one
			// property sends one assignment, for example "update [_btblJrBatches] set\n\t
			// cBatchDesc = @cBatchDesc\nwhere idBatches = @idBatches".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (firstField)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstField = false;
			}	
			// The row is located by key alone, so Update affects at most the row whose id this
			// instance holds.
			sb.Append("where ");
			sb.Append("idBatches = @idBatches\n");
			// Store the contructed SQL Statement.
			cmd.CommandText = sb.ToString();

			// Create the modified field parameters.
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull rule as Insert, so clearing a date by assigning
				// Defaults.NullDate stores NULL.
				if(fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			//Create the PK field parameter			
			cmd.Parameters.AddWithValue("@idBatches", fields[IDBATCHES]);

			// Transaction and timeout are set before the null-connection check. A null connection
			// still reaches the explicit exception below before anything is executed.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			// When OutputSqlToStream is on, the finished command is handed to
			// Defaults.AddCommandToStream instead of being run, and the zero-rows check is
			// skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				// Zero affected rows means no row has this id any more, and it is reported as an
				// exception instead of passing silently.
				if( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed." );
				}
			}
		}
		///<summary>
		/// Deletes the current record from the database.
		///</summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatches");				
			
			

			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand  cmd = new SqlCommand("", dbConn);
			StringBuilder sb = new StringBuilder();
			// The where clause is built from readOnlyFields, which holds the key. With just
			// idBatches it becomes "delete from [_btblJrBatches] where idBatches = @idBatches",
			// and further entries would be joined with "and".
			sb.Append("delete from [_btblJrBatches] where ");
			bool firstField = true;			
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstField)
					sb.Append("\n\t and ");
				sb.Append(fieldName + " = @" + fieldName + "\n");
				firstField = false;
				
			}
			// Store the contructed SQL Statement.
			cmd.CommandText = sb.ToString();
			// Create the field parameters.			
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Key values are bound directly, without the NullDate conversion used for writable
				// fields.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Same switch as Update: either the command is captured or it runs, and a zero row
			// count throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				if( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed." );
				}
			}
			
			
		}
		/// <summary>
		/// Delete a _btblJrBatches record given its id.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idBatches)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatches");				
			

			// Removes a row by id without loading it first; no instance or field collection is
			// involved.
			SqlConnection  dbConn = RecordWrapperBase.dbConn;
			SqlCommand  cmd = new SqlCommand("", dbConn);
			// Unlike the static GetID and List, the id travels as a parameter, so the statement
			// text never changes.
			cmd.CommandText = "delete from [_btblJrBatches] \r\n\t\t\t\twhere idBatches = @idBatches ";
			
			// No guard on 0 here, unlike GetRecord. An id with no row falls through to the "No
			// records affected" exception below when the command runs.
			cmd.Parameters.AddWithValue("@idBatches", idBatches);
			
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction; 
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else {
				if( cmd.ExecuteNonQuery() == 0 )
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed." );
				}
			}
			
			
		}

		#endregion Methods
		#region Properties
		
		public int idBatches
		{
			get{return (int)readOnlyFields[IDBATCHES]; }
			set{ readOnlyFields[IDBATCHES] = value;}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 50.</exception>
		public string cBatchNo
		{
			get{return(string)fields[CBATCHNO]; }
			// Every string setter follows the same rule: null is stored as string.Empty, a value
			// longer than the column width throws, and anything else is stored unchanged.
			set 
			{ 	if (value == null)
				{
					fields[CBATCHNO] =string.Empty;
					return;
				}
				// The limit counts .NET characters. A 50-character batch number is accepted; 51
				// characters throws before the field changes.
				if (value.Length > 50) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchNo' in table '_btblJrBatches' accepts a maximum character length of 50."); 
				fields[CBATCHNO] = value;
			}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 40.</exception>
		public string cBatchDesc
		{
			get{return(string)fields[CBATCHDESC]; }
			set 
			{ 	if (value == null)
				{
					fields[CBATCHDESC] =string.Empty;
					return;
				}
				if (value.Length > 40) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchDesc' in table '_btblJrBatches' accepts a maximum character length of 40."); 
				fields[CBATCHDESC] = value;
			}
		}
		/// <summary>
		/// Integer getters unbox with (int), so the stored value must be a boxed Int32; the
		/// declared default 0 satisfies that for unloaded records.
		/// </summary>
		public int iInputTaxID
		{
			get{return (int)fields[IINPUTTAXID]; }
			set{ fields[IINPUTTAXID] = value;}
		}
		public int iInputTaxAccID
		{
			get{return (int)fields[IINPUTTAXACCID]; }
			set{ fields[IINPUTTAXACCID] = value;}
		}
		public int iOutputTaxID
		{
			get{return (int)fields[IOUTPUTTAXID]; }
			set{ fields[IOUTPUTTAXID] = value;}
		}
		public int iOutputTaxAccID
		{
			get{return (int)fields[IOUTPUTTAXACCID]; }
			set{ fields[IOUTPUTTAXACCID] = value;}
		}
		public bool bCalcTax
		{
			get{return (bool)fields[BCALCTAX]; }
			set{ fields[BCALCTAX] = value;}
		}
		public int iTrCodeID
		{
			get{return (int)fields[ITRCODEID]; }
			set{ fields[ITRCODEID] = value;}
		}
		public bool bClearBatch
		{
			get{return (bool)fields[BCLEARBATCH]; }
			set{ fields[BCLEARBATCH] = value;}
		}
		public int iDateLineOpt
		{
			get{return (int)fields[IDATELINEOPT]; }
			set{ fields[IDATELINEOPT] = value;}
		}
		public DateTime dDefDate
		{
			get
			{
				// DBNull is mapped back to Defaults.NullDate, so callers see a single "no date"
				// value whether the record is new or was loaded from a NULL column.
				if (fields[DDEFDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DDEFDATE];
			}
			// The setter stores the date unchanged; conversion to NULL happens only when Insert or
			// Update builds its parameters.
			set{ fields[DDEFDATE] = value;}
		}
		public int iRefLineOpt
		{
			get{return (int)fields[IREFLINEOPT]; }
			set{ fields[IREFLINEOPT] = value;}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 20.</exception>
		public string cDefRef
		{
			get{return(string)fields[CDEFREF]; }
			set 
			{ 	if (value == null)
				{
					fields[CDEFREF] =string.Empty;
					return;
				}
				if (value.Length > 20) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefRef' in table '_btblJrBatches' accepts a maximum character length of 20."); 
				fields[CDEFREF] = value;
			}
		}
		public int iDescLineOpt
		{
			get{return (int)fields[IDESCLINEOPT]; }
			set{ fields[IDESCLINEOPT] = value;}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 40.</exception>
		public string cDefDesc
		{
			get{return(string)fields[CDEFDESC]; }
			set 
			{ 	if (value == null)
				{
					fields[CDEFDESC] =string.Empty;
					return;
				}
				if (value.Length > 40) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefDesc' in table '_btblJrBatches' accepts a maximum character length of 40."); 
				fields[CDEFDESC] = value;
			}
		}
		public bool bCheckedOut
		{
			get{return (bool)fields[BCHECKEDOUT]; }
			set{ fields[BCHECKEDOUT] = value;}
		}
		public int iMaxRecur
		{
			get{return (int)fields[IMAXRECUR]; }
			set{ fields[IMAXRECUR] = value;}
		}
		public int iBatchPosted
		{
			get{return (int)fields[IBATCHPOSTED]; }
			set{ fields[IBATCHPOSTED] = value;}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 50.</exception>
		public string cBatchRef
		{
			get{return(string)fields[CBATCHREF]; }
			set 
			{ 	if (value == null)
				{
					fields[CBATCHREF] =string.Empty;
					return;
				}
				if (value.Length > 50) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBatchRef' in table '_btblJrBatches' accepts a maximum character length of 50."); 
				fields[CBATCHREF] = value;
			}
		}
		public bool bPromptGlobalChanges
		{
			get{return (bool)fields[BPROMPTGLOBALCHANGES]; }
			set{ fields[BPROMPTGLOBALCHANGES] = value;}
		}
		public DateTime dDateBatchCreated
		{
			get
			{
				if (fields[DDATEBATCHCREATED] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DDATEBATCHCREATED];
			}
			set{ fields[DDATEBATCHCREATED] = value;}
		}
		public int iAgentBatchCreated
		{
			get{return (int)fields[IAGENTBATCHCREATED]; }
			set{ fields[IAGENTBATCHCREATED] = value;}
		}
		public int iAgentCheckedOut
		{
			get{return (int)fields[IAGENTCHECKEDOUT]; }
			set{ fields[IAGENTCHECKEDOUT] = value;}
		}
		public bool bAccrualBatch
		{
			get{return (bool)fields[BACCRUALBATCH]; }
			set{ fields[BACCRUALBATCH] = value;}
		}
		public int iAccrualDateOpt
		{
			get{return (int)fields[IACCRUALDATEOPT]; }
			set{ fields[IACCRUALDATEOPT] = value;}
		}
		public int dDefAccrualDay
		{
			get{return (int)fields[DDEFACCRUALDAY]; }
			set{ fields[DDEFACCRUALDAY] = value;}
		}
		public int iAccrualRefOpt
		{
			get{return (int)fields[IACCRUALREFOPT]; }
			set{ fields[IACCRUALREFOPT] = value;}
		}
		/// <exception cref="EvolutionDatabaseException">Thrown when an attempt is made to assign a value to this property whose length exceeds 20.</exception>
		public string cDefAccrualRefPrefixOrSuffix
		{
			get{return(string)fields[CDEFACCRUALREFPREFIXORSUFFIX]; }
			set 
			{ 	if (value == null)
				{
					fields[CDEFACCRUALREFPREFIXORSUFFIX] =string.Empty;
					return;
				}
				if (value.Length > 20) 
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefAccrualRefPrefixOrSuffix' in table '_btblJrBatches' accepts a maximum character length of 20."); 
				fields[CDEFACCRUALREFPREFIXORSUFFIX] = value;
			}
		}
		public DateTime dProcessedDate
		{
			get
			{
				if (fields[DPROCESSEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DPROCESSEDDATE];
			}
			set{ fields[DPROCESSEDDATE] = value;}
		}
		public bool bInterBranchBatch
		{
			get{return (bool)fields[BINTERBRANCHBATCH]; }
			set{ fields[BINTERBRANCHBATCH] = value;}
		}
		public int iBranchLoanAccountID
		{
			get{return (int)fields[IBRANCHLOANACCOUNTID]; }
			set{ fields[IBRANCHLOANACCOUNTID] = value;}
		}
		public bool bRevaluationBatch
		{
			get{return (bool)fields[BREVALUATIONBATCH]; }
			set{ fields[BREVALUATIONBATCH] = value;}
		}
		/// <summary>
		/// No type check or cast on either side, so any object assigned here is bound as a
		/// parameter value as it stands.
		/// </summary>
		public object xInputTaxAccAttribute
		{
			get{return fields[XINPUTTAXACCATTRIBUTE]; }
			set{ fields[XINPUTTAXACCATTRIBUTE] = value;}
		}
		public object xOutputTaxAccAttribute
		{
			get{return fields[XOUTPUTTAXACCATTRIBUTE]; }
			set{ fields[XOUTPUTTAXACCATTRIBUTE] = value;}
		}
		/// <summary>
		/// Settable, unlike the other audit columns below; this is the column named by
		/// branchIDFieldName in the constructor.
		/// </summary>
		public int _btblJrBatches_iBranchID
		{
			get{return (int)fields[_BTBLJRBATCHES_IBRANCHID]; }
			set{ fields[_BTBLJRBATCHES_IBRANCHID] = value;}
		}
		/// <summary>
		/// Read-only like the other audit properties; the value comes only from readFields after a
		/// Get, and uses the same DBNull-to-NullDate rule as the other dates.
		/// </summary>
		public DateTime _btblJrBatches_dCreatedDate
		{
			get
			{
				if (fields[_BTBLJRBATCHES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLJRBATCHES_DCREATEDDATE];
			}
		}
		public DateTime _btblJrBatches_dModifiedDate
		{
			get
			{
				if (fields[_BTBLJRBATCHES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLJRBATCHES_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// The created and modified branch and agent ids have no setter, so these columns can be
		/// changed only by assigning the field collections directly.
		/// </summary>
		public int _btblJrBatches_iCreatedBranchID
		{
			get{return (int)fields[_BTBLJRBATCHES_ICREATEDBRANCHID]; }
		}
		public int _btblJrBatches_iModifiedBranchID
		{
			get{return (int)fields[_BTBLJRBATCHES_IMODIFIEDBRANCHID]; }
		}
		public int _btblJrBatches_iCreatedAgentID
		{
			get{return (int)fields[_BTBLJRBATCHES_ICREATEDAGENTID]; }
		}
		public int _btblJrBatches_iModifiedAgentID
		{
			get{return (int)fields[_BTBLJRBATCHES_IMODIFIEDAGENTID]; }
		}
		public int imSCOAVerID
		{
			get{return (int)fields[IMSCOAVERID]; }
			set{ fields[IMSCOAVERID] = value;}
		}
		
		#endregion Properties
		#region Cloning
		///<summary>
		/// Creates a clone of this DBJrBatches class.
		///</summary>
		public override object Clone()
		{
			// The clone starts as a shallow copy, so until fieldManager is replaced it would share
			// the original's field storage, and edits to one would show in the other.
			DBJrBatches clone;
			clone = MemberwiseClone() as DBJrBatches;
			// MemberwiseClone is a shallow clone so we need to clone fieldManager.
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// MemberwiseClone only affects 'standard' .Net Base Class Types. If what we're cloning has any reference
			// types (pointers) we will need to clone these by hand.
			
			clone.mapFieldManager();
			// mapFieldManager runs only after the manager has been replaced, so whatever it sets
			// up is built from the clone's own manager rather than the original's.
			return clone;		
		}
		#endregion Cloning
	}
}
