using System;
using System.Text;
using System.Data;
using SyreTra;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	#region DBBudgets Data Access Class
	/// <summary>
	/// This is the business object class created by CodeSmith
	/// 
	/// </summary>
	internal class DBBudgets : RecordWrapperBase, ICacheable
	{
		#region Tablename
		/// <summary>
		/// Tablename Constant which holds the name of the table in the 
		/// database to which this class maps.
		/// </summary>
		public const string TABLENAME	= "_etblBudgets";
		#endregion Tablename

		#region Public Field Name Constants
		/// <summary>
		/// idBudgets mapped to dbfield 'idBudgets SerialNotAutomatic'
		/// </summary>
		public const string IDBUDGETS		 = "idBudgets";
		/// <summary>
		/// iBudgetAccountID mapped to dbfield 'iBudgetAccountID Integer'
		/// </summary>
		public const string IBUDGETACCOUNTID		 = "iBudgetAccountID";
		/// <summary>
		/// iBudgetProjectID mapped to dbfield 'iBudgetProjectID Integer'
		/// </summary>
		public const string IBUDGETPROJECTID		 = "iBudgetProjectID";
		/// <summary>
		/// iBudgetPeriodID mapped to dbfield 'iBudgetPeriodID Integer'
		/// </summary>
		public const string IBUDGETPERIODID		 = "iBudgetPeriodID";
		/// <summary>
		/// iBudgetTxBranchID mapped to dbfield 'iBudgetTxBranchID Integer'
		/// </summary>
		public const string IBUDGETTXBRANCHID		 = "iBudgetTxBranchID";
		/// <summary>
		/// iBudgetAccountType mapped to dbfield 'iBudgetAccountType Integer'
		/// </summary>
		public const string IBUDGETACCOUNTTYPE		 = "iBudgetAccountType";
		/// <summary>
		/// fBudget mapped to dbfield 'fBudget Double'
		/// </summary>
		public const string FBUDGET		 = "fBudget";
		/// <summary>
		/// fUnprocessedPOValue mapped to dbfield 'fUnprocessedPOValue Double'
		/// </summary>
		public const string FUNPROCESSEDPOVALUE		 = "fUnprocessedPOValue";
		/// <summary>
		/// dBudgetDTStamp mapped to dbfield 'dBudgetDTStamp DateTime'
		/// </summary>
		public const string DBUDGETDTSTAMP		 = "dBudgetDTStamp";
		/// <summary>
		/// fForecast mapped to dbfield 'fForecast Double'
		/// </summary>
		public const string FFORECAST		 = "fForecast";
		/// <summary>
		/// fBudgetForeign mapped to dbfield 'fBudgetForeign Double'
		/// </summary>
		public const string FBUDGETFOREIGN		 = "fBudgetForeign";
		/// <summary>
		/// fUnprocessedPOValueForeign mapped to dbfield 'fUnprocessedPOValueForeign Double'
		/// </summary>
		public const string FUNPROCESSEDPOVALUEFOREIGN		 = "fUnprocessedPOValueForeign";
		/// <summary>
		/// fForecastForeign mapped to dbfield 'fForecastForeign Double'
		/// </summary>
		public const string FFORECASTFOREIGN		 = "fForecastForeign";
		/// <summary>
		/// _etblBudgets_iBranchID mapped to dbfield 'iBranchID Integer'
		/// </summary>
		public const string _ETBLBUDGETS_IBRANCHID		 = "_etblBudgets_iBranchID";
		/// <summary>
		/// _etblBudgets_dCreatedDate mapped to dbfield 'dCreatedDate DateTime'
		/// </summary>
		public const string _ETBLBUDGETS_DCREATEDDATE		 = "_etblBudgets_dCreatedDate";
		/// <summary>
		/// _etblBudgets_dModifiedDate mapped to dbfield 'dModifiedDate DateTime'
		/// </summary>
		public const string _ETBLBUDGETS_DMODIFIEDDATE		 = "_etblBudgets_dModifiedDate";
		/// <summary>
		/// _etblBudgets_iCreatedBranchID mapped to dbfield 'iCreatedBranchID Integer'
		/// </summary>
		public const string _ETBLBUDGETS_ICREATEDBRANCHID		 = "_etblBudgets_iCreatedBranchID";
		/// <summary>
		/// _etblBudgets_iModifiedBranchID mapped to dbfield 'iModifiedBranchID Integer'
		/// </summary>
		public const string _ETBLBUDGETS_IMODIFIEDBRANCHID		 = "_etblBudgets_iModifiedBranchID";
		/// <summary>
		/// _etblBudgets_iCreatedAgentID mapped to dbfield 'iCreatedAgentID Integer'
		/// </summary>
		public const string _ETBLBUDGETS_ICREATEDAGENTID		 = "_etblBudgets_iCreatedAgentID";
		/// <summary>
		/// _etblBudgets_iModifiedAgentID mapped to dbfield 'iModifiedAgentID Integer'
		/// </summary>
		public const string _ETBLBUDGETS_IMODIFIEDAGENTID		 = "_etblBudgets_iModifiedAgentID";
		#endregion Public Field Name Constants

		#region Public Constructors
		/// <summary>  CodeSmith constructor</summary>
		public DBBudgets() 
		{
			// The trace line is written only when verbose tracing is on.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Budgets");


			fieldManager.Declare(IDBUDGETS, 0);
			fieldManager.Declare(IBUDGETACCOUNTID, 0);
			fieldManager.Declare(IBUDGETPROJECTID, 0);
			fieldManager.Declare(IBUDGETPERIODID, 0);
			fieldManager.Declare(IBUDGETTXBRANCHID, 0);
			fieldManager.Declare(IBUDGETACCOUNTTYPE, 0);
			fieldManager.Declare(FBUDGET, 0.0);
			fieldManager.Declare(FUNPROCESSEDPOVALUE, 0.0);
			// Date fields start as Defaults.NullDate, so a record that was never given a date is
			// written as NULL.
			fieldManager.Declare(DBUDGETDTSTAMP, Defaults.NullDate);
			fieldManager.Declare(FFORECAST, 0.0);
			fieldManager.Declare(FBUDGETFOREIGN, 0.0);
			fieldManager.Declare(FUNPROCESSEDPOVALUEFOREIGN, 0.0);
			fieldManager.Declare(FFORECASTFOREIGN, 0.0);
			fieldManager.Declare(_ETBLBUDGETS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLBUDGETS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBUDGETS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLBUDGETS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBUDGETS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLBUDGETS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLBUDGETS_IMODIFIEDAGENTID, 0);
	

			// The key is declared a second time with the extra flag. Delete builds its where
			// clause from readOnlyFields, and the idBudgets property reads and writes that
			// collection, so the key has to be reachable there and not only among the ordinary
			// fields.
			fieldManager.Declare(IDBUDGETS, 0, true);

			tableName = TABLENAME;
			// This tells the base class which column holds the record's branch, so shared branch
			// handling can find it without knowing this table.
			branchIDFieldName = _ETBLBUDGETS_IBRANCHID;
		}



		/// <summary> 
		/// This static method returns a DBBudgets wrapper class containing the data 
		/// of the record in the database that matches the primary key provided.  If the record
		/// cannot be found in the database then it will throw an exception.
		/// </summary>
		/// <constructorBuilder>
		///		<constructorTag>primaryKeyConstructor</constructorTag>
		///		<constructorTagOrder>01</constructorTagOrder>
		///		<constructorBuilderName>Private</constructorBuilderName>
		///		<globalScope>True</globalScope>
		/// </constructorBuilder>
		public static DBBudgets GetRecord(int idBudgets)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Budgets from PK");
			// Zero is the default value of the key in a new instance, so it cannot name a stored
			// record and is rejected before any query runs.
			if (idBudgets == 0)
				throw new EvolutionDatabaseException("Cannot instantiate Budgets with idBudgets == 0");

			DBBudgets obj = new DBBudgets();
			obj.Get( idBudgets);

			return obj;
		}
		#endregion Public Constructors

		#region Get, GetID, List
		/// <summary>
		/// Retrieves a single record from the database.
		/// </summary>
		/// <remarks>
		/// Use when you already have a DBBudgets instance and you want to refresh the information
		/// in it.  It is easier to call GetRecord() statically for when you do not already have a
		/// DBBudgets instance.
		/// 
		/// This method selects the record by its primary key.
		/// </remarks>
		///<param name="idBudgets">the primary key of the record to retrieve</param>
		public override void Get(int idBudgets)
		{
			string criteria = null;
			
			// idBudgets is an int, so the interpolated text is only digits, possibly with a minus
			// sign.
			criteria = $@"
				idBudgets = {idBudgets} 
			";

			Get(criteria);
		}
	
		
		/// <summary>
		/// Retrieves a single record from the database.
		/// </summary>
		/// <remarks>
		/// Use when you already have a DBBudgets instance and you want to refresh the information
		/// in it.  It is easier to call GetRecord() statically for when you do not already have a
		/// DBBudgets instance.
		/// 
		/// This method accepts a SQL where clause allowing the appropriate record to be selected.
		/// </remarks>
		///<param name="criteria">any SQL criteria that will uniquely identify the record (eg. 'x=5 AND y=10')</param>
		public override void Get(string criteria)
		{
			
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The criteria text is appended straight after "where ". It must be a complete
			// condition that picks out one row.
			SqlCommand oCmd = new SqlCommand("select top 1 * from [_etblBudgets] where ", dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
			// Empty criteria would leave a bare "where", so the call is refused before the command
			// text is finished.
			if(string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblBudgets record without criteria");
			oCmd.CommandText += criteria;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblBudgets) cannot be retrieved: database connection has not been initialised.");

			// A closed connection is opened here and left open after the call. It is shared
			// through RecordWrapperBase.dbConn.
			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
	
			// When a transaction is active on the context, every command must join it. Otherwise
			// the command runs outside it and cannot see uncommitted rows.
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks the provider for at most one row. Combined with "top 1", only the
			// first match is ever read.
			SqlDataReader dr = oCmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before the exception is thrown, so the shared connection is not
			// left with an open reader that would block later commands.
			if(!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("Budgets record with '{0}' was not found.", criteria.Trim());
			}

			// The reader is closed in finally, so a failure in readFields still frees the
			// connection.
			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}


		/// <summary>
		/// A static method which returns the primary id for a record which can be uniquely
		/// identified with the supplied criteria.  In this case just a simple where clause,
		/// but supporting a complete clause so that more complex where's can be used if 
		/// necessary (including joins).
		/// </summary>
		/// <constructorBuilder>
		///		<globalScope>true</globalScope>
		///		<constructorBuilderName>@persistenceClass</constructorBuilderName>
		///		<constructorTag>GetIDContructor</constructorTag>
		/// </constructorBuilder>
		/// <param name="criteria"></param>
		/// <returns></returns>
		[DebuggerStepThrough()]public static int GetID(string criteria)
		{
			// Passing empty joins and order keeps the query to a plain filter on the table.
			return GetID(string.Empty, criteria, string.Empty);
		}


		/// <summary>
		/// A static method which returns the primary id for a record which can be uniquely
		/// identified with the supplied criteria.  In this case just a simple where clause,
		/// but supporting a complete clause so that more complex where's can be used if 
		/// necessary (including joins).
		/// </summary>
		/// <constructorBuilder>
		///		<globalScope>true</globalScope>
		///		<constructorBuilderName>@persistenceClass</constructorBuilderName>
		///		<constructorTag>GetIDContructor</constructorTag>
		/// </constructorBuilder>
		[DebuggerStepThrough()]public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The table is given the alias core so that joins and filters can refer to it. joins
			// is inserted as is, while filters and order get their keywords only when they are
			// non-empty. Both must be non-null because their Length is read.
			SqlCommand oCmd = new SqlCommand(@"select top 1 idBudgets from [_etblBudgets] core " + joins  + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			object objID;

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
	
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;

			objID = oCmd.ExecuteScalar();
			
			// ExecuteScalar returns null when no row matches. This is turned into -1, so callers
			// test for -1 instead of catching an exception.
			if(objID == null)
				return -1;

			return (int)objID;
		}
		

		/// <summary>
		/// This static method is used to get a List of DBBudgets. This List is 
		/// actually a DataTable.
		/// </summary>
		/// <constructorBuilder>
		///		<globalScope>true</globalScope>
		///		<constructorBuilderName>@persistenceClass</constructorBuilderName>
		///		<constructorTag>List</constructorTag>
		///		<constructorTagOrder>02</constructorTagOrder>
		/// </constructorBuilder>
		[DebuggerStepThrough()]public static DataTable List(string joins, string filters)
		{
			// An empty order string leaves the result order to SQL Server.
			return List(joins, filters, string.Empty);
		}

		
		/// <summary>
		/// This static method is used to get a List of DBBudgets. This List is 
		/// actually a DataTable.
		/// </summary>
		/// <constructorBuilder>
		///		<globalScope>true</globalScope>
		///		<constructorBuilderName>@persistenceClass</constructorBuilderName>
		///		<constructorTag>List</constructorTag>
		///		<constructorTagOrder>02</constructorTagOrder>
		/// </constructorBuilder>
		[DebuggerStepThrough()]public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The text is built the same way as in GetID, with the alias core and optional where
			// and order by clauses, but every column and every matching row is returned.
			SqlCommand oCmd = new SqlCommand(@"select * from [_etblBudgets] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter oAdptr = new SqlDataAdapter();
			DataTable oRes = new DataTable();

			oAdptr.SelectCommand = oCmd;

			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;

			// Fill opens a closed connection for the duration of the call and closes it again
			// afterwards.
			oAdptr.Fill(oRes);
			
			return oRes;
		}
		#endregion

		#region Insert, Update, Delete Methods
		/// <summary>This method inserts this instance into the _etblBudgets table of the database.</summary>
		///<exception cref="EvolutionDatabaseException">Thrown when error occurs on inserting into database.</exception>
		[DebuggerStepThrough()]public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand oCmd = new SqlCommand("", dbConn);

			StringBuilder insertStr = new StringBuilder();

			// construct the insert statement
			insertStr.Append("insert into [_etblBudgets] (\n");

			// The first entry is written without a leading comma and every later one with a comma,
			// so the list never starts with a stray separator. For example, fields a and b give "(
			// a ,b ) values ( @a ,@b )".
			bool first = true;
				
			foreach(string fieldname in writableFields.FieldNames)
			{
				if(first)
					insertStr.Append("	 ");
				else
					insertStr.Append("	,");

				insertStr.Append(fieldname + "\n");
				first = false;
			}
			insertStr.Append(")\nvalues (\n");

			first = true;

			// The values list is built in the same order as the column list, so each column lines
			// up with its @ parameter of the same name.
			foreach(string fieldname in writableFields.FieldNames)
			{
				if(first)
					insertStr.Append("	 @");
				else
					insertStr.Append("	,@");
				
				insertStr.Append(fieldname + "\n");
				first = false;
			}

			// scope_identity() returns the identity generated in this statement's scope. Identity
			// values made by triggers on other tables are not picked up. SQL Server returns it as
			// a decimal, which is why the result is converted with Convert.ToInt32 rather than
			// cast.
			insertStr.Append(")\nselect scope_identity() ");

			// fill in statement and save
			oCmd.CommandText = insertStr.ToString();

			// add the parameters
			foreach(string fieldname in writableFields.FieldNames)
			{
				// add the field as a parameter
				if(fields[fieldname] is DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
					oCmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);  
				else
					oCmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);  
			}

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record (_etblBudgets) cannot be inserted: database connection has not been initialised.");

			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
	
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;
			
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new key is written into rawFields. This makes the instance refer to the inserted
			// row without marking the key as modified, so a later Update or Delete targets that
			// row.
			rawFields[DBBudgets.IDBUDGETS] = Convert.ToInt32(oCmd.ExecuteScalar());
		}


		/// <summary>
		/// This method commits any changes in this instance of a DBBudgets wrapper to the database,
		/// as long as any field has been modified.
		/// </summary>
		///<exception cref="EvolutionDatabaseException">Thrown when error occurs on updating database.</exception>
		[DebuggerStepThrough()]public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblBudgets");
			// no point in commiting if nothing changed!
			if(modifiedFields.Count == 0)
				return;
			// This uses DatabaseContext.DBConnection, while the other methods use
			// RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;

			SqlCommand oCmd = new SqlCommand("", dbConn);

			StringBuilder strFields = new StringBuilder();
			StringBuilder sqlStmt = new StringBuilder();

			// construct the sql statement
			sqlStmt.Append("update [_etblBudgets] set\n");

			bool first = true;

			// Only changed fields go into the set list, so columns this instance did not alter
			// keep whatever value the row holds. For example, changing only fBudget gives "update
			// [_etblBudgets] set fBudget = @fBudget where idBudgets = @idBudgets".
			foreach(string fieldname in modifiedFields.FieldNames)
			{
				if(first)
					strFields.Append( 	"	 ");
				else
					strFields.Append( 	"	,");

				strFields.Append(fieldname + " = @" + fieldname + "\n");
				first = false;
			}			

			sqlStmt.Append(strFields);
			sqlStmt.Append("where ");
			sqlStmt.Append("idBudgets = @idBudgets");
			sqlStmt.Append("\n");

			// fill in statement
			oCmd.CommandText = sqlStmt.ToString();

			foreach(string fieldname in modifiedFields.FieldNames)
			{
				// add the field as a parameter
				if(fields[fieldname] is DateTime && (DateTime)fields[fieldname] == Defaults.NullDate)
					oCmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);  
				else
					oCmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);  
			}

			// add the pk clause fields as parameters
			oCmd.Parameters.AddWithValue("@idBudgets", fields[DBBudgets.IDBUDGETS]);  
							
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;
			
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			// When output to stream is on, the command is only recorded and never executed. In
			// that case no row count is checked and nothing is thrown for a missing record.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream( oCmd );
			else
			{
				// Zero rows affected means no row matched the key. This is reported as an error so
				// that a lost update does not pass silently.
				if(oCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}


		/// <summary>
		/// This method deletes the current instance of DBBudgets from the database.
		/// </summary>
		///<exception cref="EvolutionDatabaseException">Thrown when error occurs on deleting from database.</exception>
		[DebuggerStepThrough()]public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand oCmd = new SqlCommand("", dbConn);

			StringBuilder sqlStmt = new StringBuilder();

			// construct the sql statement
			sqlStmt.Append("delete from [_etblBudgets] where ");
			
			bool first = true;

			// and a where clause for the name/value pair
			foreach(string fieldname in readOnlyFields.FieldNames)
			{
				if(!first)
					sqlStmt.Append( "\n	and ");

				// match the pk fields
				sqlStmt.Append(fieldname + " = @" + fieldname + "\n");
				first = false;
			}

			// fill in statement
			oCmd.CommandText = sqlStmt.ToString();

			foreach(string fieldname in readOnlyFields.FieldNames)
			{
				oCmd.Parameters.AddWithValue("@" + fieldname, fields[fieldname]);  
			}

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
	
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;
			
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, a command that is streamed is not executed and the affected-row check
			// is skipped.
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream( oCmd );
			else
			{
				if(oCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}


		/// <remarks>
		/// This method deletes the DBBudgets record with the given idBudgets from the database.
		/// </remarks>
		///<param name="idBudgets">int containing the idBudgets field of the record to delete</param>
		///<exception cref="EvolutionDatabaseException">Thrown when error occurs on deleting from database.</exception>
		[DebuggerStepThrough()]public static void Delete(int idBudgets)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblBudgets");
			SqlConnection dbConn = RecordWrapperBase.dbConn;

			SqlCommand oCmd = new SqlCommand("", dbConn);

			// The key is passed as a parameter rather than placed in the text, so this does not
			// depend on the instance's field values.
			oCmd.CommandText = "delete from [_etblBudgets] \r\n\t\t\t\twhere idBudgets = @idBudgets ";

			oCmd.Parameters.AddWithValue("@idBudgets", idBudgets);

			if(dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if(dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
	
			if(null != DatabaseContext.DBTransaction)
				oCmd.Transaction = DatabaseContext.DBTransaction;
			
			oCmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream( oCmd );
			else
			{
				// Zero rows means there was no record with this idBudgets.
				if(oCmd.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion Insert, Update, Delete Methods

		#region Public Field Properties
		/// <summary>
		/// idBudgets - System.Int32   SerialNotAutomatic
		/// </summary>
		public int idBudgets
		{
			// The key is read from readOnlyFields, the collection Delete uses to build its where
			// clause.
			get { return (int)readOnlyFields[IDBUDGETS]; }
			set	{ readOnlyFields[IDBUDGETS] = value;}
		}
		/// <summary>
		/// iBudgetAccountID - System.Int32   Integer
		/// </summary>
		public int iBudgetAccountID
		{
			get { return (int)fields[IBUDGETACCOUNTID]; }
			set	{ fields[IBUDGETACCOUNTID] = value;}
		}
		/// <summary>
		/// iBudgetProjectID - System.Int32   Integer
		/// </summary>
		public int iBudgetProjectID
		{
			get { return (int)fields[IBUDGETPROJECTID]; }
			set	{ fields[IBUDGETPROJECTID] = value;}
		}
		/// <summary>
		/// iBudgetPeriodID - System.Int32   Integer
		/// </summary>
		public int iBudgetPeriodID
		{
			get { return (int)fields[IBUDGETPERIODID]; }
			set	{ fields[IBUDGETPERIODID] = value;}
		}
		/// <summary>
		/// iBudgetTxBranchID - System.Int32   Integer
		/// </summary>
		public int iBudgetTxBranchID
		{
			get { return (int)fields[IBUDGETTXBRANCHID]; }
			set	{ fields[IBUDGETTXBRANCHID] = value;}
		}
		/// <summary>
		/// iBudgetAccountType - System.Int32   Integer
		/// </summary>
		public int iBudgetAccountType
		{
			get { return (int)fields[IBUDGETACCOUNTTYPE]; }
			set	{ fields[IBUDGETACCOUNTTYPE] = value;}
		}
		/// <summary>
		/// fBudget - System.Double   Double
		/// </summary>
		public double fBudget
		{
			get { return (double)fields[FBUDGET]; }
			set	{ fields[FBUDGET] = value;}
		}
		/// <summary>
		/// fUnprocessedPOValue - System.Double   Double
		/// </summary>
		public double fUnprocessedPOValue
		{
			get { return (double)fields[FUNPROCESSEDPOVALUE]; }
			set	{ fields[FUNPROCESSEDPOVALUE] = value;}
		}
		/// <summary>
		/// dBudgetDTStamp - System.DateTime   DateTime
		/// </summary>
		public DateTime dBudgetDTStamp
		{
			// A NULL column is read back as Defaults.NullDate, which is the inverse of the mapping
			// used when writing. Callers therefore compare against NullDate and never see DBNull.
			get { return (DBNull.Value == fields[DBUDGETDTSTAMP] ? Defaults.NullDate : (DateTime)fields[DBUDGETDTSTAMP]); }
			set	{ fields[DBUDGETDTSTAMP] = value;}
		}
		/// <summary>
		/// fForecast - System.Double   Double
		/// </summary>
		public double fForecast
		{
			get { return (double)fields[FFORECAST]; }
			set	{ fields[FFORECAST] = value;}
		}
		/// <summary>
		/// fBudgetForeign - System.Double   Double
		/// </summary>
		public double fBudgetForeign
		{
			get { return (double)fields[FBUDGETFOREIGN]; }
			set	{ fields[FBUDGETFOREIGN] = value;}
		}
		/// <summary>
		/// fUnprocessedPOValueForeign - System.Double   Double
		/// </summary>
		public double fUnprocessedPOValueForeign
		{
			get { return (double)fields[FUNPROCESSEDPOVALUEFOREIGN]; }
			set	{ fields[FUNPROCESSEDPOVALUEFOREIGN] = value;}
		}
		/// <summary>
		/// fForecastForeign - System.Double   Double
		/// </summary>
		public double fForecastForeign
		{
			get { return (double)fields[FFORECASTFOREIGN]; }
			set	{ fields[FFORECASTFOREIGN] = value;}
		}
		/// <summary>
		/// _etblBudgets_iBranchID - System.Int32   Integer
		/// </summary>
		public int _etblBudgets_iBranchID
		{
			get { return (int)fields[_ETBLBUDGETS_IBRANCHID]; }
			set	{ fields[_ETBLBUDGETS_IBRANCHID] = value;}
		}
		/// <summary>
		/// _etblBudgets_dCreatedDate - System.DateTime   DateTime
		/// </summary>
		public DateTime _etblBudgets_dCreatedDate
		{
			// This property has no setter. The created and modified dates, branches and agents are
			// read from the row and only exposed here, never assigned.
			get { return (DBNull.Value == fields[_ETBLBUDGETS_DCREATEDDATE] ? Defaults.NullDate : (DateTime)fields[_ETBLBUDGETS_DCREATEDDATE]); }
		}
		/// <summary>
		/// _etblBudgets_dModifiedDate - System.DateTime   DateTime
		/// </summary>
		public DateTime _etblBudgets_dModifiedDate
		{
			get { return (DBNull.Value == fields[_ETBLBUDGETS_DMODIFIEDDATE] ? Defaults.NullDate : (DateTime)fields[_ETBLBUDGETS_DMODIFIEDDATE]); }
		}
		/// <summary>
		/// _etblBudgets_iCreatedBranchID - System.Int32   Integer
		/// </summary>
		public int _etblBudgets_iCreatedBranchID
		{
			get { return (int)fields[_ETBLBUDGETS_ICREATEDBRANCHID]; }
		}
		/// <summary>
		/// _etblBudgets_iModifiedBranchID - System.Int32   Integer
		/// </summary>
		public int _etblBudgets_iModifiedBranchID
		{
			get { return (int)fields[_ETBLBUDGETS_IMODIFIEDBRANCHID]; }
		}
		/// <summary>
		/// _etblBudgets_iCreatedAgentID - System.Int32   Integer
		/// </summary>
		public int _etblBudgets_iCreatedAgentID
		{
			get { return (int)fields[_ETBLBUDGETS_ICREATEDAGENTID]; }
		}
		/// <summary>
		/// _etblBudgets_iModifiedAgentID - System.Int32   Integer
		/// </summary>
		public int _etblBudgets_iModifiedAgentID
		{
			get { return (int)fields[_ETBLBUDGETS_IMODIFIEDAGENTID]; }
		}
		#endregion Public Field Properties

		#region ICacheable Members

		/// <summary>
		/// Method to provide a clone to a calling class. The fieldManager based design
		/// constructs a clone with no special code needed.
		/// </summary>
		/// 
		/// <returns>object with same values.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, not the manager itself. Without
			// the next line the clone and the original would share one set of field values, and a
			// change to either would show in both.
			DBBudgets clonedObject = (MemberwiseClone() as DBBudgets);
			// The field values are copied into a new manager, so the clone can be changed on its
			// own.
			clonedObject.fieldManager = (FieldCollectionManager)fieldManager.Clone();

			// MUST map all the private/readonly/other fields after cloning across so that
			// they bind to the correct new fieldManager - otherwise will bind to OLD copy
			// and changes won't map to update statement correctly to those fields!!!
			clonedObject.mapFieldManager();

			return clonedObject;
		}

		#endregion
	}
	#endregion DBBudgets Data Access Class
}
