namespace SyreTra.Internal.Database
{
	#region Using Directives

	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;

	#endregion Using Directives

	/// <summary>
	/// Class wrapper for SQL table Currency
	/// </summary>
	internal class DBCurrency : RecordWrapperBase, ICacheable
	{
		#region Constructor

		/// Initialise this instance
		public DBCurrency()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Currency");

    		fieldManager.Declare( CURRENCYLINK, 0 ) ;
    		fieldManager.Declare( CURRENCYCODE, string.Empty ) ;
    		fieldManager.Declare( DESCRIPTION, string.Empty ) ;
    		fieldManager.Declare( CCURRENCYSYMBOL, string.Empty ) ;
    		fieldManager.Declare( IOPTIONS, 0 ) ;
    		fieldManager.Declare( IPROMPTAGENTID, 0 ) ;
    		fieldManager.Declare( CURRENCY_IBRANCHID, 0 ) ;
    		fieldManager.Declare( CURRENCY_DCREATEDDATE, Defaults.NullDate ) ;
    		fieldManager.Declare( CURRENCY_DMODIFIEDDATE, Defaults.NullDate ) ;
    		fieldManager.Declare( CURRENCY_ICREATEDBRANCHID, 0 ) ;
    		fieldManager.Declare( CURRENCY_IMODIFIEDBRANCHID, 0 ) ;
    		fieldManager.Declare( CURRENCY_ICREATEDAGENTID, 0 ) ;
    		fieldManager.Declare( CURRENCY_IMODIFIEDAGENTID, 0 ) ;
    		fieldManager.Declare( BALLOWEDONRPOS, false ) ;
    		fieldManager.Declare( FDEFAULTFLOATAMOUNT, 0d ) ;
    		fieldManager.Declare( FDEFAULTCASHPICKUPAMOUNT, 0d ) ;

            fieldManager.Declare(CURRENCYLINK, 0, true);

			tableName = TABLENAME ;
			branchIDFieldName = CURRENCY_IBRANCHID;
		}
		#endregion Constructor

		#region Constants

		public const string TABLENAME = "Currency";
		public const string CURRENCYLINK = "CurrencyLink";
		public const string CURRENCYCODE = "CurrencyCode";
		public const string DESCRIPTION = "Description";
		public const string CCURRENCYSYMBOL = "cCurrencySymbol";
		public const string IOPTIONS = "iOptions";
		public const string IPROMPTAGENTID = "iPromptAgentID";
		public const string CURRENCY_IBRANCHID = "Currency_iBranchID";
		public const string CURRENCY_DCREATEDDATE = "Currency_dCreatedDate";
		public const string CURRENCY_DMODIFIEDDATE = "Currency_dModifiedDate";
		public const string CURRENCY_ICREATEDBRANCHID = "Currency_iCreatedBranchID";
		public const string CURRENCY_IMODIFIEDBRANCHID = "Currency_iModifiedBranchID";
		public const string CURRENCY_ICREATEDAGENTID = "Currency_iCreatedAgentID";
		public const string CURRENCY_IMODIFIEDAGENTID = "Currency_iModifiedAgentID";
		public const string BALLOWEDONRPOS = "bAllowedOnRPOS";
		public const string FDEFAULTFLOATAMOUNT = "fDefaultFloatAmount";
		public const string FDEFAULTCASHPICKUPAMOUNT = "fDefaultCashPickupAmount";

		#endregion Constants

		#region Public properties

		/// <summary>
		/// CurrencyLink field wrapper
		/// </summary>
		public int CurrencyLink 
		{
			get
			{
				return (int)readOnlyFields[CURRENCYLINK];
			}
			set
			{
				readOnlyFields[CURRENCYLINK] = value;
			}
		}

		/// <summary>
		/// CurrencyCode field wrapper
		/// </summary>
		public string CurrencyCode 
		{
			get
			{
				return (string)fields[CURRENCYCODE];
			}
			set
			{
				if (value == null)
					fields[CURRENCYCODE] = string.Empty;
				else if (value.Length > 4)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'CurrencyCode' in table 'Currency' accepts a maximum character length of 4.");
				else
					fields[CURRENCYCODE] = value;
			}
		}

		/// <summary>
		/// Description field wrapper
		/// </summary>
		public string Description 
		{
			get
			{
				return (string)fields[DESCRIPTION];
			}
			set
			{
				if (value == null)
					fields[DESCRIPTION] = string.Empty;
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'Currency' accepts a maximum character length of 30.");
				else
					fields[DESCRIPTION] = value;
			}
		}

		/// <summary>
		/// cCurrencySymbol field wrapper
		/// </summary>
		public string cCurrencySymbol 
		{
			get
			{
				return (string)fields[CCURRENCYSYMBOL];
			}
			set
			{
				if (value == null)
					fields[CCURRENCYSYMBOL] = string.Empty;
				else if (value.Length > 4)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCurrencySymbol' in table 'Currency' accepts a maximum character length of 4.");
				else
					fields[CCURRENCYSYMBOL] = value;
			}
		}

		/// <summary>
		/// iOptions field wrapper
		/// </summary>
		public int iOptions 
		{
			get
			{
				return (int)fields[IOPTIONS];
			}
			set
			{
				fields[IOPTIONS] = value;
			}
		}

		/// <summary>
		/// iPromptAgentID field wrapper
		/// </summary>
		public int iPromptAgentID 
		{
			get
			{
				return (int)fields[IPROMPTAGENTID];
			}
			set
			{
				fields[IPROMPTAGENTID] = value;
			}
		}

		/// <summary>
		/// Currency_iBranchID field wrapper
		/// </summary>
		public int Currency_iBranchID 
		{
			get
			{
				return (int)fields[CURRENCY_IBRANCHID];
			}
			set
			{
				fields[CURRENCY_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Currency_dCreatedDate field wrapper
		/// </summary>
		public DateTime Currency_dCreatedDate 
		{
			get
			{
				if (fields[CURRENCY_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[CURRENCY_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Currency_dModifiedDate field wrapper
		/// </summary>
		public DateTime Currency_dModifiedDate 
		{
			get
			{
				if (fields[CURRENCY_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[CURRENCY_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Currency_iCreatedBranchID field wrapper
		/// </summary>
		public int Currency_iCreatedBranchID 
		{
			get
			{
				return (int)fields[CURRENCY_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Currency_iModifiedBranchID field wrapper
		/// </summary>
		public int Currency_iModifiedBranchID 
		{
			get
			{
				return (int)fields[CURRENCY_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Currency_iCreatedAgentID field wrapper
		/// </summary>
		public int Currency_iCreatedAgentID 
		{
			get
			{
				return (int)fields[CURRENCY_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Currency_iModifiedAgentID field wrapper
		/// </summary>
		public int Currency_iModifiedAgentID 
		{
			get
			{
				return (int)fields[CURRENCY_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// bAllowedOnRPOS field wrapper
		/// </summary>
		public bool bAllowedOnRPOS 
		{
			get
			{
				return (bool)fields[BALLOWEDONRPOS];
			}
			set
			{
				fields[BALLOWEDONRPOS] = value;
			}
		}

		/// <summary>
		/// fDefaultFloatAmount field wrapper
		/// </summary>
		public Double fDefaultFloatAmount 
		{
			get
			{
				return (double)fields[FDEFAULTFLOATAMOUNT];
			}
			set
			{
				fields[FDEFAULTFLOATAMOUNT] = value;
			}
		}

		/// <summary>
		/// fDefaultCashPickupAmount field wrapper
		/// </summary>
		public Double fDefaultCashPickupAmount 
		{
			get
			{
				return (double)fields[FDEFAULTCASHPICKUPAMOUNT];
			}
			set
			{
				fields[FDEFAULTCASHPICKUPAMOUNT] = value;
			}
		}


		#endregion Public properties

		#region Get / Insert / Update Methods
		/// <summary>
		/// Retreive a record from the database specified by its primary key
		/// </summary>
		/// <param name="currencyLink">Primary Key</param>
		/// <returns>Instance of this class populated with the record</returns>
		/// <exception cref="EvolutionDatabaseException">If no record was found or database connection is yet to be initialized.</exception>
		public static DBCurrency GetRecord(int currencyLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Currency from PK");
			
			if (currencyLink == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate Currency with currencyLink == 0");
			}
	
			DBCurrency instance = new DBCurrency();
			instance.Get(currencyLink);
			return instance;
		}
		/// <summary>
		/// Get a Currency record
		/// </summary>
		/// <param name="currencyLink">Currency primary key</param>
		/// <exception cref="EvolutionDatabaseException">If no record was found or database connection is yet to be initialized.</exception>
		public override void Get(int currencyLink)
		{
			string criteria = null;

    		criteria = string.Format(@"
				CurrencyLink = {0} 
			", currencyLink );

			Get(criteria);
		}

		/// <summary>
		/// Get a Currency record
		/// </summary>
		/// <param name="criteria">Criteria used to select one record</param>
		/// <exception cref="EvolutionDatabaseException">If no record was found or database connection is yet to be initialized.</exception>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand = new SqlCommand("select top 1 * from [Currency] where ", myConn);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Filter by given criteria, must have at last one criterion
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve Currency record without criteria");
			}

			myCommand.CommandText += criteria;

			if (myConn == null)
			{
				throw new EvolutionDatabaseException( "Record (Currency) cannot be retrieved: database connection has not been initialised.");
			}
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!myReader.HasRows)
			{
				myReader.Close();
				throw new EvolutionDatabaseException("Currency record with '{0}' was not found.", criteria.Trim() );
			}
			try
			{
				myReader.Read();
				readFields(myReader);
			}
			finally
			{
				myReader.Close();
			}
		}

		/// <summary>
		/// Get the Primary key of the Currency record from the database which matches the criteria.
		/// </summary>
		/// <param name="criteria">SQL filter string. Note: Do not include the actual "where" clause. Example: DBCurrency.GetID("CurrencyCode = 'ABC' and Description = 'The quick brown fox..'");</param>
		/// <returns>Primary key of the first matching record in the database, if any, -1 otherwise.</returns>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Get the Primary key of the Currency record from the database which matches the filter and order criteria.
		/// </summary>
		/// <param name="joins">Joins to other tables; Example: "inner join [table2] on core.UserID = table2.ModifiedUserID"</param>
		/// <param name="filters">SQL filter string; Example: "core.UserID = 1234 and core.Description = 'fred'"</param>
		/// <param name="order">Order string; Example: "UserID asc, DateCreated desc"</param>
		/// <returns>Primary key of the first matching record in the database, if any, -1 otherwise.</returns>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand =
				new SqlCommand(
				"select top 1 " +
		        "CurrencyLink from [Currency] core " +
				joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), myConn );
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (myConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result = null;
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			result = myCommand.ExecuteScalar();

			if (result == null)
				return -1;
			else
				return (int)result;
		}
		/// <summary>
		/// Get a listing of the Currency records currently defined in the database.
		/// </summary>
		/// <returns>A data table in which each row is a record and the table columns are the field names</returns>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>	
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Get a listing of the Currency records currently defined in the database.
		/// </summary>
		/// <param name="joins">Joins to other tables; Example: "inner join [table2] on core.UserID = table2.ModifiedUserID"</param>
		/// <param name="filters">SQL filter string; Example: "core.UserID = 1234 and core.Description = 'fred'"</param>
		/// <param name="order">Order string; Example: "UserID asc, DateCreated desc"</param>
		/// <returns>A data table in which each row is a record and the table columns are the field names</returns>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand =
				new SqlCommand(
				"select * from [Currency] core " +
				joins +
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0 ? " order by " + order : string.Empty), myConn );
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter myAdapter = new SqlDataAdapter();
			DataTable myTable = new DataTable();

			myAdapter.SelectCommand = myCommand;

			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			myAdapter.Fill(myTable);

			return myTable;
		}

		/// <summary>
		/// Insert a record into the database
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand = new SqlCommand("", myConn);
			StringBuilder sql = new StringBuilder () ;

			sql.Append("insert into [Currency] (\n");
			bool firstPass = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstPass) sql.Append("\t ");
				else sql.Append("\t,");
                sql.Append (field + "\n") ;
				firstPass = false;
			}

			sql.Append(")\nvalues (\n");

			firstPass = true;

			foreach (string field in writableFields.FieldNames)
			{
				if (firstPass) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append (field + "\n") ;
				firstPass = false;
			}

			sql.Append(")\nselect scope_identity() ");
         
			myCommand.CommandText = sql.ToString();

			// Add parameters
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					myCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					myCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if (myConn == null)
			{
				throw new EvolutionDatabaseException( "Record (Currency) cannot be inserted: database connection has not been initialised.");
			}
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[CURRENCYLINK] = Convert.ToInt32(myCommand.ExecuteScalar());
		}

		/// <summary>
		/// Update this record
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">If no record was updated.</exception>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating Currency");

			if (modifiedFields.Count == 0)
				return;

			SqlConnection myConn = DatabaseContext.DBConnection;
			SqlCommand myCommand = new SqlCommand("", myConn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [Currency] set\n");
			bool firstPass = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstPass) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append (field + " = @" + field + "\n");
				firstPass = false;
			}
			sql.Append("where ");
			sql.Append("CurrencyLink = @CurrencyLink\n");

			myCommand.CommandText = sql.ToString();

			// Add parameters
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					myCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					myCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			myCommand.Parameters.AddWithValue("@CurrencyLink", fields[CURRENCYLINK]);

			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (myConn == null)
			{
				throw new EvolutionDatabaseException( "Record cannot be updated: database connection has not been initialised.");
			}
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Removed / Delete this record from the database
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if no record was affected.</exception>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand = new SqlCommand("", myConn);
			StringBuilder sql = new StringBuilder () ;
			sql.Append("delete from [Currency] where ");
			
			bool firstPass = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!firstPass) sql.Append("\n\t and ");
				sql.Append (field + " = @" + field + "\n");
				firstPass = false;
			}

			myCommand.CommandText = sql.ToString();

			// Add parameters
			foreach (string field in readOnlyFields.FieldNames)
				myCommand.Parameters.AddWithValue("@" + field, fields[field]);

			if (myConn == null)
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Removed / Delete this record from the database
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if a database connection could not be established.</exception>
		/// <exception cref="EvolutionDatabaseException">Thrown by Evolution if no record was affected.</exception>
		[DebuggerStepThrough]
		public static void Delete(int currencyLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from Currency");

			SqlConnection myConn = dbConn; // Allocated by parent class.
			SqlCommand myCommand = new SqlCommand("", myConn);
			myCommand.CommandText = @"delete from [Currency] 
				where CurrencyLink = @CurrencyLink " ;
			myCommand.Parameters.AddWithValue("@CurrencyLink", currencyLink);

			if (myConn == null)
			{
				throw new EvolutionDatabaseException( "Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConn.State == ConnectionState.Closed)
			{
				myConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				myCommand.Transaction = DatabaseContext.DBTransaction;
			}

			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException( "No records affected! The original record has probably been removed.");
				}
			}
		}

		#endregion

		#region Clone
		public override object Clone()
		{
			DBCurrency clonedInstance = this.MemberwiseClone() as DBCurrency;
			clonedInstance.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clonedInstance.mapFieldManager();

			return clonedInstance;
		}
		#endregion Clone
	}
}
