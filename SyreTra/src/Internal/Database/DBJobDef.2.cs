/*
 * Maps a single row of the JobDef table onto an object whose typed properties read and write
 * values held in the base class's field collections, keyed by the column-name constants. The
 * constructor declares every column with a default whose type matches the cast in its property,
 * and a record is then filled either by Get or by the static GetRecord, which builds an instance
 * and calls Get(int), which builds a where-clause for Get(string). GetID returns only a key, and
 * Insert writes the writable columns and stores the new identity value. Every query shares the
 * static dbConn connection and enlists in DatabaseContext.DBTransaction whenever one is set.
 */
#pragma warning disable 1591

namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;


	/// <summary>
	/// Record wrapper for the JobDef table; each column's value is reached through a property whose
	/// backing key is one of the string constants below.
	/// </summary>
	internal class DBJobDef : RecordWrapperBase, ICacheable
	{
		
		/// <summary>
		/// Copied into tableName by the constructor; the SQL text in Get, GetID and Insert names
		/// [JobDef] literally, so renaming the table means changing both places.
		/// </summary>
		public const string TABLENAME = "JobDef";
		
		/// <summary>
		/// Each constant is a column name, used as the key in the field collections and, prefixed
		/// with "@", as the parameter name in Insert, so it must match the database column exactly.
		/// </summary>
		public const string AUTONUMBER = "AutoNumber";
		public const string CURRENTNUMBER = "CurrentNumber";
		public const string WIPM1LINK = "WIPM1Link";
		public const string RECOVERYM1LINK = "RecoveryM1Link";
		public const string TAXM1LINK = "TaxM1Link";
		public const string STOCKM1LINK = "StockM1Link";
		public const string CREDITORM1LINK = "CreditorM1Link";
		public const string SALESM1LINK = "SalesM1Link";
		public const string COSM1LINK = "COSM1Link";
		public const string DEBTORM1LINK = "DebtorM1Link";
		public const string WIPM2LINK = "WIPM2Link";
		public const string RECOVERYM2LINK = "RecoveryM2Link";
		public const string TAXM2LINK = "TaxM2Link";
		public const string STOCKM2LINK = "StockM2Link";
		public const string CREDITORM2LINK = "CreditorM2Link";
		public const string SALESM2LINK = "SalesM2Link";
		public const string COSM2LINK = "COSM2Link";
		public const string DEBTORM2LINK = "DebtorM2Link";
		/// <summary>
		/// The trailing underscore is needed because C# forbids a constant and a property of the
		/// same class both named POSTINGM.
		/// </summary>
		public const string POSTINGM_ = "POSTINGM";
		public const string AUTOTEMPLATE = "AutoTemplate";
		public const string NEXTTEMPLATE = "NextTemplate";
		public const string ICCDEBITACCOUNT = "iCCDebitAccount";
		public const string ICCCREDITACCOUNT = "iCCCreditAccount";
		public const string IJOBPADTO = "iJobPadTo";
		public const string CJOBPREFIX = "cJobPrefix";
		public const string ITEMPLATEPADTO = "iTemplatePadTo";
		public const string CTEMPLATEPREFIX = "cTemplatePrefix";
		public const string IJOBTXTPIDGRV = "iJobTxTpIDGRV";
		public const string IJOBTXTPIDGLOC = "iJobTxTpIDGLOC";
		public const string BAUTOJCQUOTE = "bAutoJCQuote";
		public const string CNEXTJCQUOTE = "cNextJCQuote";
		public const string IJCQUOTEPADTO = "iJCQuotePadTo";
		public const string CJCQUOTEPREFIX = "cJCQuotePrefix";
		public const string BAUTOJCDELNOTE = "bAutoJCDelNote";
		public const string CNEXTJCDELNOTE = "cNextJCDelNote";
		public const string IJCDELNOTEPADTO = "iJCDelNotePadTo";
		public const string CJCDELNOTEPREFIX = "cJCDelNotePrefix";
		public const string BPRINTALLLINES = "bPrintAllLines";
		public const string IJOBTXTPIDGRVGL = "iJobTxTpIDGrvGL";
		public const string BPOSTGRVCOST = "bPostGRVCost";
		public const string BAPALLOWSETTLEMENTTERMS = "bAPAllowSettlementTerms";
		public const string BFORCEPROJECT = "bForceProject";
		public const string BFORCEREP = "bForceRep";
		public const string BFORCEEXTORDERNUM = "bForceExtOrderNum";
		public const string BUNIQUEJOBNUM = "bUniqueJobNum";
		public const string BUNIQUEQUOTENUM = "bUniqueQuoteNum";
		public const string BUNIQUETEMPLATENUM = "bUniqueTemplateNum";
		public const string BUNIQUEDELIVERYNOTENUM = "bUniqueDeliveryNoteNum";
		/// <summary>
		/// Key column, declared twice in the constructor and read by the idJobDef property from
		/// readOnlyFields rather than fields.
		/// </summary>
		public const string IDJOBDEF = "idJobDef";
		public const string BSTRICTWIP = "bStrictWIP";
		public const string IFILTERSTARTLENGTH = "iFilterStartLength";
		/// <summary>
		/// Handed to the base class as branchIDFieldName at the end of the constructor.
		/// </summary>
		public const string JOBDEF_IBRANCHID = "JobDef_iBranchID";
		/// <summary>
		/// These six audit columns get getters only, so their values come from a loaded row rather
		/// than from this class.
		/// </summary>
		public const string JOBDEF_DCREATEDDATE = "JobDef_dCreatedDate";
		public const string JOBDEF_DMODIFIEDDATE = "JobDef_dModifiedDate";
		public const string JOBDEF_ICREATEDBRANCHID = "JobDef_iCreatedBranchID";
		public const string JOBDEF_IMODIFIEDBRANCHID = "JobDef_iModifiedBranchID";
		public const string JOBDEF_ICREATEDAGENTID = "JobDef_iCreatedAgentID";
		public const string JOBDEF_IMODIFIEDAGENTID = "JobDef_iModifiedAgentID";
		public const string BUPDATEBUDGETS = "bUpdateBudgets";
		public const string IWIPVARIANCEACCOUNT = "iWIPVarianceAccount";
		public const string BPOSTWIPVARAMOUNT = "bPostWIPVarAmount";
		public const string BSHOWWIPMESSAGE = "bShowWIPMessage";
		
		public DBJobDef()
		{
			// Written only when the trace switch is at verbose level.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobDef");

			

			// The type of each default fixes what its property casts to: bool, string, int or
			// DateTime. Storing a value of another type under a key would make the matching getter
			// throw InvalidCastException.
			fieldManager.Declare(AUTONUMBER, false);
			fieldManager.Declare(CURRENTNUMBER, string.Empty);
			fieldManager.Declare(WIPM1LINK, 0);
			fieldManager.Declare(RECOVERYM1LINK, 0);
			fieldManager.Declare(TAXM1LINK, 0);
			fieldManager.Declare(STOCKM1LINK, 0);
			fieldManager.Declare(CREDITORM1LINK, 0);
			fieldManager.Declare(SALESM1LINK, 0);
			fieldManager.Declare(COSM1LINK, 0);
			fieldManager.Declare(DEBTORM1LINK, 0);
			fieldManager.Declare(WIPM2LINK, 0);
			fieldManager.Declare(RECOVERYM2LINK, 0);
			fieldManager.Declare(TAXM2LINK, 0);
			fieldManager.Declare(STOCKM2LINK, 0);
			fieldManager.Declare(CREDITORM2LINK, 0);
			fieldManager.Declare(SALESM2LINK, 0);
			fieldManager.Declare(COSM2LINK, 0);
			fieldManager.Declare(DEBTORM2LINK, 0);
			fieldManager.Declare(POSTINGM_, 0);
			fieldManager.Declare(AUTOTEMPLATE, false);
			fieldManager.Declare(NEXTTEMPLATE, string.Empty);
			fieldManager.Declare(ICCDEBITACCOUNT, 0);
			fieldManager.Declare(ICCCREDITACCOUNT, 0);
			fieldManager.Declare(IJOBPADTO, 0);
			fieldManager.Declare(CJOBPREFIX, string.Empty);
			fieldManager.Declare(ITEMPLATEPADTO, 0);
			fieldManager.Declare(CTEMPLATEPREFIX, string.Empty);
			fieldManager.Declare(IJOBTXTPIDGRV, 0);
			fieldManager.Declare(IJOBTXTPIDGLOC, 0);
			fieldManager.Declare(BAUTOJCQUOTE, false);
			fieldManager.Declare(CNEXTJCQUOTE, string.Empty);
			fieldManager.Declare(IJCQUOTEPADTO, 0);
			fieldManager.Declare(CJCQUOTEPREFIX, string.Empty);
			fieldManager.Declare(BAUTOJCDELNOTE, false);
			fieldManager.Declare(CNEXTJCDELNOTE, string.Empty);
			fieldManager.Declare(IJCDELNOTEPADTO, 0);
			fieldManager.Declare(CJCDELNOTEPREFIX, string.Empty);
			fieldManager.Declare(BPRINTALLLINES, false);
			fieldManager.Declare(IJOBTXTPIDGRVGL, 0);
			fieldManager.Declare(BPOSTGRVCOST, false);
			fieldManager.Declare(BAPALLOWSETTLEMENTTERMS, false);
			fieldManager.Declare(BFORCEPROJECT, false);
			fieldManager.Declare(BFORCEREP, false);
			fieldManager.Declare(BFORCEEXTORDERNUM, false);
			fieldManager.Declare(BUNIQUEJOBNUM, false);
			fieldManager.Declare(BUNIQUEQUOTENUM, false);
			fieldManager.Declare(BUNIQUETEMPLATENUM, false);
			fieldManager.Declare(BUNIQUEDELIVERYNOTENUM, false);
			fieldManager.Declare(IDJOBDEF, 0);
			fieldManager.Declare(BSTRICTWIP, false);
			fieldManager.Declare(IFILTERSTARTLENGTH, 0);
			fieldManager.Declare(JOBDEF_IBRANCHID, 0);
			// Defaults.NullDate marks "no date": Insert sends it as DBNull, and the date getters
			// turn DBNull back into NullDate.
			fieldManager.Declare(JOBDEF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(JOBDEF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(JOBDEF_ICREATEDBRANCHID, 0);
			fieldManager.Declare(JOBDEF_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(JOBDEF_ICREATEDAGENTID, 0);
			fieldManager.Declare(JOBDEF_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BUPDATEBUDGETS, false);
			fieldManager.Declare(IWIPVARIANCEACCOUNT, 0);
			fieldManager.Declare(BPOSTWIPVARAMOUNT, false);
			fieldManager.Declare(BSHOWWIPMESSAGE, false);

			
			// Declared a second time with a third argument of true; this is the key that Get(int)
			// filters on and that Insert fills in from the database.
			fieldManager.Declare(IDJOBDEF, 0, true);

			// Both names are base-class state, set only after every field has been declared.
			tableName = TABLENAME;
			branchIDFieldName = JOBDEF_IBRANCHID;
		}
	
		/// <summary>
		/// Rejects 0 before any query runs; negative ids are not rejected and go on to the
		/// database. For example, GetRecord(42) builds an empty record, and Get(42) runs "select
		/// top 1 * from [JobDef] where idJobDef = 42", throwing if no row matches.
		/// </summary>
		public static DBJobDef GetRecord( int idJobDef)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobDef from PK");
			if (idJobDef == 0)
			{
			throw new EvolutionDatabaseException("Cannot instantiate JobDef with idJobDef == 0");
			}

  			
			
			DBJobDef dbJobDef = new DBJobDef();
			dbJobDef.Get(idJobDef);
			return dbJobDef;
		}
  
		
		/// <summary>
		/// Turns the key into a where-clause body such as "idJobDef = 42". The newlines and tabs
		/// around it are harmless in SQL and are trimmed from the not-found message.
		/// </summary>
		public override void Get(int idJobDef)
		{
			string criteria = null;

			
				criteria = $@"
					idJobDef = {idJobDef} 
			";

			Get(criteria);
		}

		
		/// <summary>
		/// The criteria are appended straight after "where", so they must be a full boolean
		/// expression without the keyword. Columns are named without an alias, unlike in GetID. At
		/// most one row is read; if several match, which one is read is left to the server.
		/// </summary>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting JobDef");

			// Create connection
			SqlConnection conn = dbConn;

			// Create command
			SqlCommand dbCommand = new SqlCommand(
			@"select top 1
					 * 

					from [JobDef] 

					where ", conn);
			// Uses the shared timeout from DatabaseContext rather than the SqlCommand default.
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Without this check the SQL would end in a bare "where" and fail on the server with a
			// less clear error.
			if (string.IsNullOrEmpty(criteria))
			{
			throw new EvolutionException("Cannot retrieve JobDef record without criteria");
			}

			// The text is plain concatenation, so the caller is responsible for the whole clause,
			// quoting included.
			dbCommand.CommandText += criteria;

			// Checked before the connection is used in any way; the command itself can be built
			// with a null connection.
			if (conn == null)
			{
				throw new EvolutionDatabaseException
					("Record (JobDef) cannot be retrieved: database connection has not been initialised.");
			}

			// Opens the shared connection only when it is closed, and Get does not close it
			// afterwards, so it stays open for later commands.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			// When a local transaction is pending on the connection, SqlClient requires each
			// command to carry it, or executing the command throws InvalidOperationException.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow matches the "top 1" in the query; the result holds at most one row either
			// way.
			SqlDataReader reader =  dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is free for its next command;
			// a connection can hold only one open reader unless multiple active result sets are
			// enabled.
			if (!reader.HasRows)
			{
				reader.Close();
				// For Get(42) the message reads "JobDef record with 'idJobDef = 42' was not
				// found."
				throw new EvolutionDatabaseException("JobDef record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even when readFields throws partway through the
			// row.
			try
			{
				reader.Read();
				// Read must come first to move the reader onto the single row before readFields is
				// called.
				readFields(reader);			
			}
			finally
			{
				reader.Close();
			}
		}	

		/// <summary>
		/// Shortcut that treats the whole argument as the where filter, with no joins and no
		/// ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Joins go straight after the alias "core", so joined tables and the filters can refer to
		/// core.idJobDef. For example, GetID("", "cJobPrefix = 'J'", "idJobDef desc") runs "select
		/// top 1 idJobDef from [JobDef] core where cJobPrefix = 'J' order by idJobDef desc". A null
		/// filters or order argument throws NullReferenceException at .Length, while a null joins
		/// argument concatenates as empty.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from JobDef");

			// Create connection
			SqlConnection conn = dbConn;

			// Create command
			SqlCommand dbCommand = new SqlCommand(
			@"select top 1 
				idJobDef

			from [JobDef] core " + joins +

			(filters.Length > 0 ? " where " + filters : string.Empty) +

			(order.Length > 0 ? " order by " + order : string.Empty), conn);
			// Same timeout rule as Get.
			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
	
			if (conn == null)
			{
				throw new EvolutionDatabaseException
					("Record cannot be retrieved: database connection has not been initialised.");
			}
				
			object result = null;

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			// Same transaction rule as in Get: the command must carry a pending transaction or it
			// fails.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches.
			result = dbCommand.ExecuteScalar();

			if (result == null)
			{
				// -1, not 0, means "not found", so callers must test for -1 before passing the
				// value on to GetRecord.
				return -1;
			}
			else         
			{
				// An unboxing cast, which succeeds only because the column arrives as an int.
				return (int)result;
			}
		}


		/// <summary>
		/// Builds a parameterised insert from writableFields.FieldNames. Values come from fields,
		/// and the new key is stored without reloading the row.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into JobDef");

			// Create connection
			SqlConnection conn = dbConn;

			// Create command
			SqlCommand dbCommand = new SqlCommand("", conn);

			// Both loops walk the same FieldNames collection, so column i lines up with parameter
			// i. With fields A and B the text is "insert into [JobDef] (\n\t A\n\t,B\n)\nvalues
			// (\n\t @A\n\t,@B\n)\nselect scope_identity() ".
			StringBuilder builder = new StringBuilder();
			builder.Append("insert into [JobDef] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				// The first flag keeps a comma from appearing before the first name in each list.
				if (first)
				{
					builder.Append("\t ");
				}
				else
				{
					builder.Append("\t,");
				}

				builder.Append(fieldName + "\n");
				first = false;
			}

			builder.Append(")\nvalues (\n");

			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
				{
					builder.Append("\t @");
				}
				else
				{
					builder.Append("\t,@");
				}

				builder.Append(fieldName + "\n");
				first = false;
			}

			// scope_identity() returns the identity created by this statement's scope, so
			// identities inserted by triggers are not picked up; it comes back as a decimal, which
			// is why Convert.ToInt32 is used later instead of a cast.
			builder.Append (")\nselect scope_identity() ");

			dbCommand.CommandText = builder.ToString();

			// Adds one parameter per writable field. A DateTime equal to Defaults.NullDate is sent
			// as DBNull so the column receives NULL rather than that sentinel date, and all other
			// values go through unchanged.
			foreach (string fieldName in writableFields.FieldNames)
			{
			  if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
			  {
				dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
			  else
			  {
				dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			  }
			}

			// The command text and parameters are already built here; this check runs before the
			// connection is first used.
			if (conn == null)
			{
				throw new EvolutionDatabaseException
					("Record (JobDef) cannot be inserted: database connection has not been initialised.");
			}

			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			
			// Enlisting here makes the insert roll back along with the rest of the transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Stores the generated key under IDJOBDEF in rawFields, so the record now carries its
			// database id.
			rawFields[IDJOBDEF] =  Convert.ToInt32(dbCommand.ExecuteScalar());} 
		

		#region Properties

		
		/// <summary>
		/// Every getter unboxes from a field collection, so each value must keep the type its
		/// constructor default gave it.
		/// </summary>
		public bool AutoNumber
		{
			get
			{
				return (bool)fields[AUTONUMBER];
			}
			set
			{
				fields[AUTONUMBER] = value;
			}
		}

		
		/// <summary>
		/// Null is stored as empty rather than null, so the getter never returns null. More than 15
		/// characters throws before anything is stored; for example, a 16-character value is
		/// rejected and the old value stays.
		/// </summary>
		public string CurrentNumber
		{
			get
			{
				return (string)fields[CURRENTNUMBER];
			}
			set
			{
				if (value == null)
				{
						fields[CURRENTNUMBER] = string.Empty;
					return;
				}
				
				
				if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'CurrentNumber' in table 'JobDef' accepts a maximum character length of 15.");
				}
				fields[CURRENTNUMBER] = value;
				
			}
		}
		
		public int WIPM1Link
		{
			get
			{
				return (int)fields[WIPM1LINK];
			}
			set
			{
				fields[WIPM1LINK] = value;
			}
		}
		
		public int RecoveryM1Link
		{
			get
			{
				return (int)fields[RECOVERYM1LINK];
			}
			set
			{
				fields[RECOVERYM1LINK] = value;
			}
		}
		
		public int TaxM1Link
		{
			get
			{
				return (int)fields[TAXM1LINK];
			}
			set
			{
				fields[TAXM1LINK] = value;
			}
		}
		
		public int StockM1Link
		{
			get
			{
				return (int)fields[STOCKM1LINK];
			}
			set
			{
				fields[STOCKM1LINK] = value;
			}
		}
		
		public int CreditorM1Link
		{
			get
			{
				return (int)fields[CREDITORM1LINK];
			}
			set
			{
				fields[CREDITORM1LINK] = value;
			}
		}
		
		public int SalesM1Link
		{
			get
			{
				return (int)fields[SALESM1LINK];
			}
			set
			{
				fields[SALESM1LINK] = value;
			}
		}
		
		public int COSM1Link
		{
			get
			{
				return (int)fields[COSM1LINK];
			}
			set
			{
				fields[COSM1LINK] = value;
			}
		}
		
		public int DebtorM1Link
		{
			get
			{
				return (int)fields[DEBTORM1LINK];
			}
			set
			{
				fields[DEBTORM1LINK] = value;
			}
		}
		
		public int WIPM2Link
		{
			get
			{
				return (int)fields[WIPM2LINK];
			}
			set
			{
				fields[WIPM2LINK] = value;
			}
		}
		
		public int RecoveryM2Link
		{
			get
			{
				return (int)fields[RECOVERYM2LINK];
			}
			set
			{
				fields[RECOVERYM2LINK] = value;
			}
		}
		
		public int TaxM2Link
		{
			get
			{
				return (int)fields[TAXM2LINK];
			}
			set
			{
				fields[TAXM2LINK] = value;
			}
		}
		
		public int StockM2Link
		{
			get
			{
				return (int)fields[STOCKM2LINK];
			}
			set
			{
				fields[STOCKM2LINK] = value;
			}
		}
		
		public int CreditorM2Link
		{
			get
			{
				return (int)fields[CREDITORM2LINK];
			}
			set
			{
				fields[CREDITORM2LINK] = value;
			}
		}
		
		public int SalesM2Link
		{
			get
			{
				return (int)fields[SALESM2LINK];
			}
			set
			{
				fields[SALESM2LINK] = value;
			}
		}
		
		public int COSM2Link
		{
			get
			{
				return (int)fields[COSM2LINK];
			}
			set
			{
				fields[COSM2LINK] = value;
			}
		}
		
		public int DebtorM2Link
		{
			get
			{
				return (int)fields[DEBTORM2LINK];
			}
			set
			{
				fields[DEBTORM2LINK] = value;
			}
		}
		
		/// <summary>
		/// Property name without the underscore; it reads and writes through the POSTINGM_ key.
		/// </summary>
		public int POSTINGM
		{
			get
			{
				return (int)fields[POSTINGM_];
			}
			set
			{
				fields[POSTINGM_] = value;
			}
		}
		
		public bool AutoTemplate
		{
			get
			{
				return (bool)fields[AUTOTEMPLATE];
			}
			set
			{
				fields[AUTOTEMPLATE] = value;
			}
		}
		
		/// <summary>
		/// Same null-to-empty and 15-character rules as CurrentNumber.
		/// </summary>
		public string NextTemplate
		{
			get
			{
				return (string)fields[NEXTTEMPLATE];
			}
			set
			{
				if (value == null)
				{
						fields[NEXTTEMPLATE] = string.Empty;
					return;
				}
				
				
				if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'NextTemplate' in table 'JobDef' accepts a maximum character length of 15.");
				}
				fields[NEXTTEMPLATE] = value;
				
			}
		}
		
		public int iCCDebitAccount
		{
			get
			{
				return (int)fields[ICCDEBITACCOUNT];
			}
			set
			{
				fields[ICCDEBITACCOUNT] = value;
			}
		}
		
		public int iCCCreditAccount
		{
			get
			{
				return (int)fields[ICCCREDITACCOUNT];
			}
			set
			{
				fields[ICCCREDITACCOUNT] = value;
			}
		}
		
		public int iJobPadTo
		{
			get
			{
				return (int)fields[IJOBPADTO];
			}
			set
			{
				fields[IJOBPADTO] = value;
			}
		}
		
		/// <summary>
		/// Null becomes empty, and values longer than 25 characters throw without changing the
		/// stored value.
		/// </summary>
		public string cJobPrefix
		{
			get
			{
				return (string)fields[CJOBPREFIX];
			}
			set
			{
				if (value == null)
				{
						fields[CJOBPREFIX] = string.Empty;
					return;
				}
				
				
				if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJobPrefix' in table 'JobDef' accepts a maximum character length of 25.");
				}
				fields[CJOBPREFIX] = value;
				
			}
		}
		
		public int iTemplatePadTo
		{
			get
			{
				return (int)fields[ITEMPLATEPADTO];
			}
			set
			{
				fields[ITEMPLATEPADTO] = value;
			}
		}
		
		/// <summary>
		/// Same 25-character rule as cJobPrefix.
		/// </summary>
		public string cTemplatePrefix
		{
			get
			{
				return (string)fields[CTEMPLATEPREFIX];
			}
			set
			{
				if (value == null)
				{
						fields[CTEMPLATEPREFIX] = string.Empty;
					return;
				}
				
				
				if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTemplatePrefix' in table 'JobDef' accepts a maximum character length of 25.");
				}
				fields[CTEMPLATEPREFIX] = value;
				
			}
		}
		
		public int iJobTxTpIDGRV
		{
			get
			{
				return (int)fields[IJOBTXTPIDGRV];
			}
			set
			{
				fields[IJOBTXTPIDGRV] = value;
			}
		}
		
		public int iJobTxTpIDGLOC
		{
			get
			{
				return (int)fields[IJOBTXTPIDGLOC];
			}
			set
			{
				fields[IJOBTXTPIDGLOC] = value;
			}
		}
		
		public bool bAutoJCQuote
		{
			get
			{
				return (bool)fields[BAUTOJCQUOTE];
			}
			set
			{
				fields[BAUTOJCQUOTE] = value;
			}
		}
		
		/// <summary>
		/// 15-character limit, the same as NextTemplate and CurrentNumber.
		/// </summary>
		public string cNextJCQuote
		{
			get
			{
				return (string)fields[CNEXTJCQUOTE];
			}
			set
			{
				if (value == null)
				{
						fields[CNEXTJCQUOTE] = string.Empty;
					return;
				}
				
				
				if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNextJCQuote' in table 'JobDef' accepts a maximum character length of 15.");
				}
				fields[CNEXTJCQUOTE] = value;
				
			}
		}
		
		public int iJCQuotePadTo
		{
			get
			{
				return (int)fields[IJCQUOTEPADTO];
			}
			set
			{
				fields[IJCQUOTEPADTO] = value;
			}
		}
		
		/// <summary>
		/// 25-character limit, the same as the other prefix properties.
		/// </summary>
		public string cJCQuotePrefix
		{
			get
			{
				return (string)fields[CJCQUOTEPREFIX];
			}
			set
			{
				if (value == null)
				{
						fields[CJCQUOTEPREFIX] = string.Empty;
					return;
				}
				
				
				if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJCQuotePrefix' in table 'JobDef' accepts a maximum character length of 25.");
				}
				fields[CJCQUOTEPREFIX] = value;
				
			}
		}
		
		public bool bAutoJCDelNote
		{
			get
			{
				return (bool)fields[BAUTOJCDELNOTE];
			}
			set
			{
				fields[BAUTOJCDELNOTE] = value;
			}
		}
		
		/// <summary>
		/// 15-character limit; null is stored as empty.
		/// </summary>
		public string cNextJCDelNote
		{
			get
			{
				return (string)fields[CNEXTJCDELNOTE];
			}
			set
			{
				if (value == null)
				{
						fields[CNEXTJCDELNOTE] = string.Empty;
					return;
				}
				
				
				if (value.Length > 15)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNextJCDelNote' in table 'JobDef' accepts a maximum character length of 15.");
				}
				fields[CNEXTJCDELNOTE] = value;
				
			}
		}
		
		public int iJCDelNotePadTo
		{
			get
			{
				return (int)fields[IJCDELNOTEPADTO];
			}
			set
			{
				fields[IJCDELNOTEPADTO] = value;
			}
		}
		
		/// <summary>
		/// 25-character limit; null is stored as empty.
		/// </summary>
		public string cJCDelNotePrefix
		{
			get
			{
				return (string)fields[CJCDELNOTEPREFIX];
			}
			set
			{
				if (value == null)
				{
						fields[CJCDELNOTEPREFIX] = string.Empty;
					return;
				}
				
				
				if (value.Length > 25)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJCDelNotePrefix' in table 'JobDef' accepts a maximum character length of 25.");
				}
				fields[CJCDELNOTEPREFIX] = value;
				
			}
		}
		
		public bool bPrintAllLines
		{
			get
			{
				return (bool)fields[BPRINTALLLINES];
			}
			set
			{
				fields[BPRINTALLLINES] = value;
			}
		}
		
		public int iJobTxTpIDGrvGL
		{
			get
			{
				return (int)fields[IJOBTXTPIDGRVGL];
			}
			set
			{
				fields[IJOBTXTPIDGRVGL] = value;
			}
		}
		
		public bool bPostGRVCost
		{
			get
			{
				return (bool)fields[BPOSTGRVCOST];
			}
			set
			{
				fields[BPOSTGRVCOST] = value;
			}
		}
		
		public bool bAPAllowSettlementTerms
		{
			get
			{
				return (bool)fields[BAPALLOWSETTLEMENTTERMS];
			}
			set
			{
				fields[BAPALLOWSETTLEMENTTERMS] = value;
			}
		}
		
		public bool bForceProject
		{
			get
			{
				return (bool)fields[BFORCEPROJECT];
			}
			set
			{
				fields[BFORCEPROJECT] = value;
			}
		}
		
		public bool bForceRep
		{
			get
			{
				return (bool)fields[BFORCEREP];
			}
			set
			{
				fields[BFORCEREP] = value;
			}
		}
		
		public bool bForceExtOrderNum
		{
			get
			{
				return (bool)fields[BFORCEEXTORDERNUM];
			}
			set
			{
				fields[BFORCEEXTORDERNUM] = value;
			}
		}
		
		public bool bUniqueJobNum
		{
			get
			{
				return (bool)fields[BUNIQUEJOBNUM];
			}
			set
			{
				fields[BUNIQUEJOBNUM] = value;
			}
		}
		
		public bool bUniqueQuoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEQUOTENUM];
			}
			set
			{
				fields[BUNIQUEQUOTENUM] = value;
			}
		}
		
		public bool bUniqueTemplateNum
		{
			get
			{
				return (bool)fields[BUNIQUETEMPLATENUM];
			}
			set
			{
				fields[BUNIQUETEMPLATENUM] = value;
			}
		}
		
		public bool bUniqueDeliveryNoteNum
		{
			get
			{
				return (bool)fields[BUNIQUEDELIVERYNOTENUM];
			}
			set
			{
				fields[BUNIQUEDELIVERYNOTENUM] = value;
			}
		}
		
		/// <summary>
		/// The only property that goes through readOnlyFields; its setter writes there, not into
		/// fields.
		/// </summary>
		public int idJobDef
		{
			get
			{
				return (int)readOnlyFields[IDJOBDEF];
			}
			set
			{
				readOnlyFields[IDJOBDEF] = value;
			}
		}
		
		public bool bStrictWIP
		{
			get
			{
				return (bool)fields[BSTRICTWIP];
			}
			set
			{
				fields[BSTRICTWIP] = value;
			}
		}
		
		public int iFilterStartLength
		{
			get
			{
				return (int)fields[IFILTERSTARTLENGTH];
			}
			set
			{
				fields[IFILTERSTARTLENGTH] = value;
			}
		}
		
		public int JobDef_iBranchID
		{
			get
			{
				return (int)fields[JOBDEF_IBRANCHID];
			}
			set
			{
				fields[JOBDEF_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// Has no setter. A DBNull from a loaded row is reported as Defaults.NullDate, and any
		/// other value must be a DateTime or the cast throws.
		/// </summary>
		public DateTime JobDef_dCreatedDate
		{
			get
			{
				if (fields[JOBDEF_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime)fields[JOBDEF_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// Same DBNull-to-NullDate mapping as JobDef_dCreatedDate.
		/// </summary>
		public DateTime JobDef_dModifiedDate
		{
			get
			{
				if (fields[JOBDEF_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}

				return (DateTime)fields[JOBDEF_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// Getter only; on a new record this is the default of 0 set in the constructor.
		/// </summary>
		public int JobDef_iCreatedBranchID
		{
			get
			{
				return (int)fields[JOBDEF_ICREATEDBRANCHID];
			}
		}
		
		public int JobDef_iModifiedBranchID
		{
			get
			{
				return (int)fields[JOBDEF_IMODIFIEDBRANCHID];
			}
		}
		
		public int JobDef_iCreatedAgentID
		{
			get
			{
				return (int)fields[JOBDEF_ICREATEDAGENTID];
			}
		}
		
		public int JobDef_iModifiedAgentID
		{
			get
			{
				return (int)fields[JOBDEF_IMODIFIEDAGENTID];
			}
		}
		
		public bool bUpdateBudgets
		{
			get
			{
				return (bool)fields[BUPDATEBUDGETS];
			}
			set
			{
				fields[BUPDATEBUDGETS] = value;
			}
		}
		
		public int iWIPVarianceAccount
		{
			get
			{
				return (int)fields[IWIPVARIANCEACCOUNT];
			}
			set
			{
				fields[IWIPVARIANCEACCOUNT] = value;
			}
		}
		
		public bool bPostWIPVarAmount
		{
			get
			{
				return (bool)fields[BPOSTWIPVARAMOUNT];
			}
			set
			{
				fields[BPOSTWIPVARAMOUNT] = value;
			}
		}
		
		public bool bShowWIPMessage
		{
			get
			{
				return (bool)fields[BSHOWWIPMESSAGE];
			}
			set
			{
				fields[BSHOWWIPMESSAGE] = value;
			}
		}


		#endregion

	

		/// <summary>
		/// MemberwiseClone copies references, so on its own the copy would share fieldManager with
		/// the original. Giving the copy a cloned manager before calling mapFieldManager on it lets
		/// edits to the copy's fields leave the original's alone. The "as" cast succeeds because
		/// MemberwiseClone keeps the runtime type.
		/// </summary>
		public override object Clone()
		{
			DBJobDef dbJobDef = MemberwiseClone() as DBJobDef;

			dbJobDef.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			dbJobDef.mapFieldManager();

			return dbJobDef;
		}

	}
}
