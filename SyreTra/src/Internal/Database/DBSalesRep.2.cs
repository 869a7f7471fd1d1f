/*
 * Maps rows of the SalesRep table to an object with typed properties, and issues the SQL that
 * reads, lists, inserts, updates and deletes those rows. The constructor declares every column
 * with a typed default in the inherited field manager. Get fills those fields from one reader row,
 * property setters check values and write them into the fields, and Insert and Update turn the
 * writable or modified field sets into parameterised statements. Static GetID, List and Delete
 * work on the table without an instance. Every command uses the shared connection (Update takes
 * DatabaseContext.DBConnection), opens it when it is closed, except List, and joins
 * DatabaseContext.DBTransaction when one is set.
 */
namespace SyreTra.Internal.Database
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Text;

    #endregion
    
	/// <summary>
	/// SaleRep generated file
	/// </summary>
	internal class DBSalesRep: RecordWrapperBase, ICacheable
	{
		#region Values

		/// <summary>
		/// Column names used as keys into the field collections and in the SQL built here; each
		/// must match a SalesRep column exactly, since Insert and Update write these names straight
		/// into the statement text.
		/// </summary>
		public const string TABLENAME = "SalesRep";
		public const string IDSALESREP = "idSalesRep";
		public const string CODE = "Code";
		public const string NAME = "Name";
		public const string METHOD = "Method";
		public const string TARGET1 = "Target1";
		public const string COMMISSION1 = "Commission1";
		public const string TARGET2 = "Target2";
		public const string COMMISSION2 = "Commission2";
		public const string TARGET3 = "Target3";
		public const string COMMISSION3 = "Commission3";
		public const string TARGET4 = "Target4";
		public const string COMMISSION4 = "Commission4";
		public const string TARGET5 = "Target5";
		public const string COMMISSION5 = "Commission5";
		public const string ADDRESS1 = "Address1";
		public const string ADDRESS2 = "Address2";
		public const string ADDRESS3 = "Address3";
		public const string ENTITY = "Entity";
		public const string REP_ON_HOLD = "Rep_On_Hold";
		public const string BANK_ACCOUNT = "Bank_Account";
		public const string COMMENT1 = "Comment1";
		public const string COMMENT2 = "Comment2";
		public const string SALESREP_IBRANCHID = "SalesRep_iBranchID";
		public const string SALESREP_DCREATEDDATE = "SalesRep_dCreatedDate";
		public const string SALESREP_DMODIFIEDDATE = "SalesRep_dModifiedDate";
		public const string SALESREP_ICREATEDBRANCHID = "SalesRep_iCreatedBranchID";
		public const string SALESREP_IMODIFIEDBRANCHID = "SalesRep_iModifiedBranchID";
		public const string SALESREP_ICREATEDAGENTID = "SalesRep_iCreatedAgentID";
		public const string SALESREP_IMODIFIEDAGENTID = "SalesRep_iModifiedAgentID";
		#endregion
		
		#region Constructors

		public DBSalesRep()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SalesRep");

			// The type of each default fixes the boxed type that each getter unboxes. Method is
			// declared as (short)0 and the targets as 0.0, so the (short) and (double) casts
			// succeed; declaring Method with a plain 0 would box an int, and the getter's cast
			// would throw InvalidCastException.
			fieldManager.Declare(IDSALESREP, 0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(NAME, string.Empty);
			fieldManager.Declare(METHOD, (short)0);
			fieldManager.Declare(TARGET1, 0.0);
			fieldManager.Declare(COMMISSION1, 0.0);
			fieldManager.Declare(TARGET2, 0.0);
			fieldManager.Declare(COMMISSION2, 0.0);
			fieldManager.Declare(TARGET3, 0.0);
			fieldManager.Declare(COMMISSION3, 0.0);
			fieldManager.Declare(TARGET4, 0.0);
			fieldManager.Declare(COMMISSION4, 0.0);
			fieldManager.Declare(TARGET5, 0.0);
			fieldManager.Declare(COMMISSION5, 0.0);
			fieldManager.Declare(ADDRESS1, string.Empty);
			fieldManager.Declare(ADDRESS2, string.Empty);
			fieldManager.Declare(ADDRESS3, string.Empty);
			fieldManager.Declare(ENTITY, string.Empty);
			fieldManager.Declare(REP_ON_HOLD, string.Empty);
			fieldManager.Declare(BANK_ACCOUNT, string.Empty);
			fieldManager.Declare(COMMENT1, string.Empty);
			fieldManager.Declare(COMMENT2, string.Empty);
			fieldManager.Declare(SALESREP_IBRANCHID, 0);
			// Dates start at Defaults.NullDate, which Insert and Update send as DBNull, so an
			// unset date is stored as NULL.
			fieldManager.Declare(SALESREP_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(SALESREP_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(SALESREP_ICREATEDBRANCHID, 0);
			fieldManager.Declare(SALESREP_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(SALESREP_ICREATEDAGENTID, 0);
			fieldManager.Declare(SALESREP_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(IDSALESREP, 0, true);


			// Settings for the base class: the table this record maps to and the column that holds
			// its branch id.
			tableName = TABLENAME;
			branchIDFieldName = SALESREP_IBRANCHID;
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Gets the record using Primary Key
		/// </summary>
		/// <param name="idSalesRep">idSalesRep</param>
		/// <returns>The new instance of DBSalesRep</returns>
		public static DBSalesRep GetRecord(int idSalesRep)
		{
			// Builds a new instance and fills it from the row with that key. A key of 0 is refused
			// up front, and a key with no row makes Get throw, so no empty record is returned.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SalesRep from PK");
			
			if (idSalesRep == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate SalesRep with idSalesRep == 0");
			}
			DBSalesRep result = new DBSalesRep();
			result.Get(idSalesRep);
			return result;
		}

		#endregion
		#region Non-Static Methods

		/// <summary>
		/// Turns the key into where-clause text for Get(string); for 42 the criteria is "idSalesRep
		/// = 42" with whitespace around it, which the Trim in Get's not-found message removes.
		/// </summary>
		public override void Get(int idSalesRep)
		{
			string criteria = null;
			criteria = string.Format(
				@"
				idSalesRep = {0} 
			"
				,idSalesRep);
			Get(criteria);
		}

		/// <summary>
		/// Appends criteria as-is after "where", so it must be a complete SQL condition such as
		/// "Code = 'A1'"; only the first row found is read, and null or empty criteria throw.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting SalesRep");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("select top 1 * from [SalesRep] where ", myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve SalesRep record without criteria");
			}
			myCommand.CommandText += criteria;

			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record (SalesRep) cannot be retrieved: database connection has not been initialised.");
			}
			if (myConnection.State == ConnectionState.Closed)
			{
				 myConnection.Open();
			}
			// A command on a connection with an open transaction must be given that transaction,
			// or SqlClient refuses to run it; the same step recurs in every method below.
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow asks the provider for one row only. HasRows then tells a missing record
			// apart, and that case is raised as an exception instead of leaving the defaults in
			// place.
			SqlDataReader dr = myCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("SalesRep record with '{0}' was not found.", criteria.Trim());
			}
			// The reader is closed in finally, so a failure in readFields does not leave it open
			// on the shared connection, where it would block the next command.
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

		#endregion
		#region Static Methods
		
		/// <summary>
		/// Shorthand for the overload below, with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Returns the key of the first matching row, or -1 when no row matches, since
		/// ExecuteScalar gives null for an empty result. The table is aliased core so joins and
		/// filters can qualify its columns, as in core.Name. Filters and order are read with
		/// .Length, so pass empty strings, not null, to leave them out. Example: filters "core.Code
		/// = 'X'" with empty joins and order gives "select top 1 idSalesRep from [SalesRep] core
		/// where core.Code = 'X'".
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order) 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from SalesRep");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("select top 1 idSalesRep from [SalesRep] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), 
				myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result = null;
			if (myConnection.State == ConnectionState.Closed)
			{
				 myConnection.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			result = myCommand.ExecuteScalar();
			if(result == null)
			{
				return -1;
			}
			else
			{
				return (int) result;
			}
		}

		/// <summary>
		/// Same as the overload below, with no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
	
		/// <summary>
		/// Fills a DataTable with all columns of every matching row, using the same core alias and
		/// the same optional where and order by clauses as GetID.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing SalesRep");
			
			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("select * from [SalesRep] core " + joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) + 
				(order.Length > 0 ? " order by " + order : string.Empty), 
				myConnection);
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter myAdapter = new SqlDataAdapter();
			DataTable result = new DataTable();
			myAdapter.SelectCommand = myCommand;
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// This method never opens the connection itself: SqlDataAdapter.Fill opens a closed
			// connection and closes it again afterwards, and it leaves an already open one open.
			myAdapter.Fill(result);
			return result;
		}

		#endregion

		#region Public Methods

		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into SalesRep");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);
			
			StringBuilder mySql = new StringBuilder();

			mySql.Append("insert into [SalesRep] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					mySql.Append("\t ");
				}
				else
				{
					mySql.Append("\t,");
				}
				mySql.Append(fieldName + "\n");
				first = false;
			}

			mySql.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					mySql.Append("\t @");
				}
				else
				{
					mySql.Append("\t,@");
				}
				mySql.Append(fieldName + "\n");
				first = false;
			}
		
			// scope_identity returns the identity this insert produced in the current scope, as a
			// decimal, and it is the only value the batch returns.
			mySql.Append(")\nselect scope_identity() ");

			myCommand.CommandText = mySql.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
				// Defaults.NullDate means "no date" in memory and is written as DBNull, so the
				// column gets NULL and not that date.
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					myCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					myCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record (SalesRep) cannot be inserted: database connection has not been initialised.");
			}
			if (myConnection.State == ConnectionState.Closed)
			{
				myConnection.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// ExecuteScalar returns the identity as a decimal, so Convert.ToInt32 is needed where
			// a cast would fail. Writing to rawFields puts the key into the record without going
			// through the idSalesRep property.
			rawFields[IDSALESREP] = Convert.ToInt32(myCommand.ExecuteScalar());
		}
		
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating SalesRep");

			if (modifiedFields.Count == 0)
			{
				return;
			}
			
			SqlConnection myConnection = DatabaseContext.DBConnection;
			SqlCommand myCommand = new SqlCommand("", myConnection);			
			StringBuilder mySql = new StringBuilder();

			mySql.Append("update [SalesRep] set\n");
			bool first = true;
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
				{
					mySql.Append("\t ");
				}
				else
				{
					mySql.Append("\t,");
				}
				mySql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}

			mySql.Append("where ");
			mySql.Append("idSalesRep = @idSalesRep\n");
			
			myCommand.CommandText = mySql.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && ((DateTime)fields[fieldName]) == Defaults.NullDate)
				{
					myCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					myCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			myCommand.Parameters.AddWithValue("@idSalesRep", fields[IDSALESREP]);
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (myConnection.State == ConnectionState.Closed)
			{
				myConnection.Open();
			}
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				// Zero rows affected means no row carries this key any more, and that is raised as
				// an exception, not ignored.
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SalesRep");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);			
			StringBuilder mySql = new StringBuilder();

			mySql.Append("delete from [SalesRep] where ");

			bool first = true;

			// The separator goes before every name but the first, so n fields produce n-1 "and"s.
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					mySql.Append("\n\t and ");
				}
				mySql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			myCommand.CommandText = mySql.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				myCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConnection.State == ConnectionState.Closed)
			{
				myConnection.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		/// <summary>
		/// Deletes by key without loading the record, with the same queueing and zero-row rules as
		/// the instance Delete.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idSalesRep)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SalesRep");

			SqlConnection myConnection = dbConn;
			SqlCommand myCommand = new SqlCommand("", myConnection);
			myCommand.CommandText = @"delete from [SalesRep] 
				where idSalesRep = @idSalesRep ";
			myCommand.Parameters.AddWithValue("@idSalesRep", idSalesRep);

			if (myConnection == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (myConnection.State == ConnectionState.Closed)
			{
				myConnection.Open();
			}
			if(DatabaseContext.DBTransaction != null)
			{
				 myCommand.Transaction = DatabaseContext.DBTransaction;
			}
			myCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if(Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(myCommand);
			}
			else
			{
				if (myCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// The key is kept in readOnlyFields, the same set the instance Delete builds its where
		/// clause from.
		/// </summary>
		public int idSalesRep
		{
			get
			{
				return (int)readOnlyFields[IDSALESREP];
			}
			set
			{
				readOnlyFields[IDSALESREP] = value;
			}
		}
		/// <summary>
		/// String setters share one rule: null is stored as an empty string, and a value longer
		/// than the column is refused with an exception before anything is written. Here 20
		/// characters are accepted and 21 throw. Name allows 30 characters; the address lines,
		/// Entity and Bank_Account allow 40; the comments allow 80; Rep_On_Hold allows 1.
		/// </summary>
		public string Code
		{
			get
			{
				return (string)fields[CODE];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 20)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Code' in table 'SalesRep' accepts a maximum character length of 20.") ;
				}
				fields[CODE] = value;
			}
		}
		public string Name
		{
			get
			{
				return (string)fields[NAME];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 30)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Name' in table 'SalesRep' accepts a maximum character length of 30.") ;
				}
				fields[NAME] = value;
			}
		}
		/// <summary>
		/// Numeric setters store the value with no range check.
		/// </summary>
		public short Method
		{
			get
			{
				return (short)fields[METHOD];
			}
			set
			{
				fields[METHOD] = value;
			}
		}
		public double Target1
		{
			get
			{
				return (double)fields[TARGET1];
			}
			set
			{
				fields[TARGET1] = value;
			}
		}
		public double Commission1
		{
			get
			{
				return (double)fields[COMMISSION1];
			}
			set
			{
				fields[COMMISSION1] = value;
			}
		}
		public double Target2
		{
			get
			{
				return (double)fields[TARGET2];
			}
			set
			{
				fields[TARGET2] = value;
			}
		}
		public double Commission2
		{
			get
			{
				return (double)fields[COMMISSION2];
			}
			set
			{
				fields[COMMISSION2] = value;
			}
		}
		public double Target3
		{
			get
			{
				return (double)fields[TARGET3];
			}
			set
			{
				fields[TARGET3] = value;
			}
		}
		public double Commission3
		{
			get
			{
				return (double)fields[COMMISSION3];
			}
			set
			{
				fields[COMMISSION3] = value;
			}
		}
		public double Target4
		{
			get
			{
				return (double)fields[TARGET4];
			}
			set
			{
				fields[TARGET4] = value;
			}
		}
		public double Commission4
		{
			get
			{
				return (double)fields[COMMISSION4];
			}
			set
			{
				fields[COMMISSION4] = value;
			}
		}
		public double Target5
		{
			get
			{
				return (double)fields[TARGET5];
			}
			set
			{
				fields[TARGET5] = value;
			}
		}
		public double Commission5
		{
			get
			{
				return (double)fields[COMMISSION5];
			}
			set
			{
				fields[COMMISSION5] = value;
			}
		}
		public string Address1
		{
			get
			{
				return (string)fields[ADDRESS1];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 40)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'SalesRep' accepts a maximum character length of 40.") ;
				}
				fields[ADDRESS1] = value;
			}
		}
		public string Address2
		{
			get
			{
				return (string)fields[ADDRESS2];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 40)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'SalesRep' accepts a maximum character length of 40.") ;
				}
				fields[ADDRESS2] = value;
			}
		}
		public string Address3
		{
			get
			{
				return (string)fields[ADDRESS3];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 40)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'SalesRep' accepts a maximum character length of 40.") ;
				}
				fields[ADDRESS3] = value;
			}
		}
		public string Entity
		{
			get
			{
				return (string)fields[ENTITY];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 40)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Entity' in table 'SalesRep' accepts a maximum character length of 40.") ;
				}
				fields[ENTITY] = value;
			}
		}
		public string Rep_On_Hold
		{
			get
			{
				return (string)fields[REP_ON_HOLD];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 1)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Rep_On_Hold' in table 'SalesRep' accepts a maximum character length of 1.") ;
				}
				fields[REP_ON_HOLD] = value;
			}
		}
		public string Bank_Account
		{
			get
			{
				return (string)fields[BANK_ACCOUNT];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 40)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Bank_Account' in table 'SalesRep' accepts a maximum character length of 40.") ;
				}
				fields[BANK_ACCOUNT] = value;
			}
		}
		public string Comment1
		{
			get
			{
				return (string)fields[COMMENT1];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 80)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Comment1' in table 'SalesRep' accepts a maximum character length of 80.") ;
				}
				fields[COMMENT1] = value;
			}
		}
		public string Comment2
		{
			get
			{
				return (string)fields[COMMENT2];
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				else if(value.Length > 80)
				{
					 throw new EvolutionDatabaseException("Property value could not be set. Database field 'Comment2' in table 'SalesRep' accepts a maximum character length of 80.") ;
				}
				fields[COMMENT2] = value;
			}
		}
		public int SalesRep_iBranchID
		{
			get
			{
				return (int)fields[SALESREP_IBRANCHID];
			}
			set
			{
				fields[SALESREP_IBRANCHID] = value;
			}
		}
		/// <summary>
		/// A DBNull in the field comes back as Defaults.NullDate, so callers compare against that
		/// value instead of testing for null.
		/// </summary>
		public DateTime SalesRep_dCreatedDate
		{
			get
			{
				if(fields[SALESREP_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[SALESREP_DCREATEDDATE];
			}
		}
		public DateTime SalesRep_dModifiedDate
		{
			get
			{
				if(fields[SALESREP_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[SALESREP_DMODIFIEDDATE];
			}
		}
		/// <summary>
		/// This and the audit properties after it have no setter in this class.
		/// </summary>
		public int SalesRep_iCreatedBranchID
		{
			get
			{
				return (int)fields[SALESREP_ICREATEDBRANCHID];
			}
		}
		public int SalesRep_iModifiedBranchID
		{
			get
			{
				return (int)fields[SALESREP_IMODIFIEDBRANCHID];
			}
		}
		public int SalesRep_iCreatedAgentID
		{
			get
			{
				return (int)fields[SALESREP_ICREATEDAGENTID];
			}
		}
		public int SalesRep_iModifiedAgentID
		{
			get
			{
				return (int)fields[SALESREP_IMODIFIEDAGENTID];
			}
		}
		#endregion
		
		/// <summary>
		/// MemberwiseClone copies only the reference to fieldManager, so the clone would share
		/// field storage with the original. The clone is therefore given its own copy of the
		/// manager, and mapFieldManager is run on the clone so that it works on that copy.
		/// </summary>
		public override object Clone()
		{
			DBSalesRep clone = this.MemberwiseClone() as DBSalesRep;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	}
}
