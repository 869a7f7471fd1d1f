/*
 * Maps one row of the JobDef table onto typed properties and moves that row between this object
 * and SQL Server. The properties are stored in collections kept by the base class. A record starts
 * with the defaults the constructor declares. Get then fills it from the first row that matches a
 * where-clause, and GetRecord wraps construction and a key lookup into one call, while GetID
 * fetches only the key. Insert writes every writable field as a new row and keeps the key the
 * server generated. Every database call follows one pattern: take dbConn, open it if closed, join
 * DatabaseContext.DBTransaction when one is active, and apply the default command timeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Data.SqlTypes;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Represents a record in the 'JobDef' table
	/// </summary>
	internal class DBJobDef : RecordWrapperBase, ICacheable
	{
		#region CONSTANTS
        /// <summary>
        /// The constructor sets TABLENAME as tableName. The column constants below are the exact
        /// column names declared in the constructor, which serve both as keys into the field
        /// collections and, in Insert, as column and parameter names. Changing one therefore
        /// changes the column the generated SQL touches.
        /// </summary>
        public const string TABLENAME = "JobDef";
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
        /// The trailing underscore keeps this constant from clashing with the property POSTINGM,
        /// since C# allows only one member of that exact name. The other constants differ from
        /// their properties by letter case, which C# treats as distinct.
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
        public const string IDJOBDEF = "idJobDef";
        public const string BSTRICTWIP = "bStrictWIP";
        public const string IFILTERSTARTLENGTH = "iFilterStartLength";
        /// <summary>
        /// The constructor names this column as branchIDFieldName, so it is the branch column the
        /// base class is pointed at.
        /// </summary>
        public const string JOBDEF_IBRANCHID = "JobDef_iBranchID";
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
		#endregion
		#region C'tors
		/// <summary>
		/// Declares every column with a default whose runtime type matches the cast in its getter:
		/// false for bool, string.Empty for text, 0 for int and Defaults.NullDate for dates. A
		/// default of any other type would make that getter throw InvalidCastException on a record
		/// that has not been read yet.
		/// </summary>
		public DBJobDef()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobDef");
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
			// Dates start at Defaults.NullDate. Insert sends that value as DBNull, so a new record
			// inserts no created or modified date unless one has been read into it.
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
			
			// idJobDef is declared a second time, now with a third argument of true, after the
			// plain declaration above. Its property reads it through readOnlyFields, and Insert
			// writes it through rawFields.
			fieldManager.Declare(IDJOBDEF, 0, true);

			// tableName and branchIDFieldName are base-class fields, and both are set only here.
			tableName = TABLENAME;
			branchIDFieldName = JOBDEF_IBRANCHID;
		}
		#endregion
		#region Static methods
		/// <summary>
		/// Rejects 0 before any database work. Any other value, negatives included, goes to Get,
		/// which throws when no row has that key, so a returned record always holds a row that was
		/// found.
		/// </summary>
		public static DBJobDef GetRecord(int idJobDef)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JobDef from PK");
			if (idJobDef == 0)
				throw new EvolutionDatabaseException("Cannot instantiate JobDef with idJobDef == 0");
			DBJobDef rec = new DBJobDef();							
			rec.Get(idJobDef);
			return rec;
		}
		#endregion
		#region Get methods
		public override void Get(int idJobDef)
		{
			string criteria = null;
			// For Get(7) the criteria becomes "idJobDef = 7" wrapped in line breaks and tabs. SQL
			// ignores that whitespace, and the not-found message trims it away.
			criteria = string.Format(@"
				idJobDef = {0} 
			", idJobDef);
			Get(criteria);
		}

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting JobDef");

			SqlConnection conn = dbConn;
			// The criteria is appended straight after "where ", so it must be a complete SQL
			// condition on JobDef columns, such as "idJobDef = 7". With top 1 and no order by, the
			// server picks which row is read when several match.
			SqlCommand cmd = new SqlCommand("select top 1 * from [JobDef] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Checked before the connection is touched. Null or empty criteria would otherwise
			// leave a bare "where" and a SQL syntax error.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve JobDef record without criteria");
			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (JobDef) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only when it is closed, and it is never closed here, so it
			// stays open for later calls.
			if (conn.State == ConnectionState.Closed)
				conn.Open();

			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command's Transaction is set. Enlisting here lets the read run inside an
			// open unit of work and see its uncommitted changes.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that only the first row is wanted, which matches the
			// top 1 in the query.
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// HasRows is tested before Read. A miss then closes the reader and throws with the
			// trimmed criteria, and the record's field values are left as they were.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("JobDef record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even when readFields throws. An open reader
			// blocks further commands on the same connection unless multiple active result sets
			// are enabled.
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
		#endregion
		#region Get ID methods
		/// <summary>
		/// Shorthand for a lookup with no joins and no ordering, where criteria becomes the
		/// where-clause.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty,criteria,string.Empty);
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from JobDef");

			SqlConnection conn = dbConn;
			// GetID("", "idJobDef > 0", "idJobDef") builds "select top 1 idJobDef from [JobDef]
			// core  where idJobDef > 0 order by idJobDef". The alias core lets joined tables and
			// filters qualify JobDef columns as core.name. Joins text is inserted as given, so it
			// must begin with a join keyword. Empty filters or order leave out their clause.
			SqlCommand cmd = new SqlCommand(("select top 1 idJobDef from [JobDef] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty)), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object retVal = null;

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when no row matches, and that becomes -1. A found key is
			// the column's own int value, so a direct cast works.
			retVal = cmd.ExecuteScalar();
			
			if (retVal == null)
			{
				return -1;
			}
			else
			{
				return (int)retVal;
			}
		}
		#endregion
		#region Insert methods
		/// <summary>
		/// Adds the current field values as a new JobDef row and records the key the server
		/// assigned, without re-reading the row.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into JobDef");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(string.Empty, conn);
						
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [JobDef] (\n");
			
			bool first = true;
			// Both loops walk writableFields.FieldNames, so the column list and the placeholder
			// list line up position by position. For fields A and B the text reads "insert into
			// [JobDef] ( A ,B ) values ( @A ,@B ) select scope_identity()", and only names after
			// the first get a leading comma.
			foreach (string f in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t ");
				else
					sb.Append("\t,");
				sb.Append(f + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach (string f in writableFields.FieldNames)
			{
				if (first)
					sb.Append("\t @");
				else
					sb.Append("\t,@");
				sb.Append(f + "\n");
				first = false;
			}
			// In the same batch, scope_identity() returns the identity created by this insert in
			// this scope, not one created by a trigger.
			sb.Append(")\nselect scope_identity() ");
				
			cmd.CommandText = sb.ToString();
			
			// Parameter names are "@" plus the field name, which matches the placeholders built
			// above exactly.
			foreach (string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, which is the reverse of
				// the date getters. Every other value, empty strings included, is sent as it is.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName,System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName,fields[fieldName]);
			}

			// The null-connection check comes only after the command text and parameters have been
			// built.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (JobDef) cannot be inserted: database connection has not been initialised.");

			if (conn.State == ConnectionState.Closed)
				conn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back from SQL Server as a decimal, so Convert.ToInt32 is used
            // where a direct (int) cast would throw. The new key is stored in rawFields under
            // IDJOBDEF.
            rawFields[IDJOBDEF] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		#region Properties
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
        /// The getter returns string.Empty rather than null after a null was set. A value over 15
        /// characters throws and leaves the previous value in place, while exactly 15 is accepted.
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
                else if (value.Length > 15)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'CurrentNumber' in table 'JobDef' accepts a maximum character length of 15.");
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
        /// Stores any int as given. The property drops the constant's trailing underscore.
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
        /// Same rules as CurrentNumber: null is stored as empty text, and more than 15 characters
        /// throws without changing the stored value.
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
                else if (value.Length > 15)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'NextTemplate' in table 'JobDef' accepts a maximum character length of 15.");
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
        /// <summary>
        /// No range check is made, so zero or negative padding widths are stored as given.
        /// iTemplatePadTo, iJCQuotePadTo and iJCDelNotePadTo behave the same way.
        /// </summary>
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
        /// Prefix fields allow 25 characters, unlike the 15 allowed for number fields. A
        /// 26-character prefix throws and a 25-character one is kept.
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
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJobPrefix' in table 'JobDef' accepts a maximum character length of 25.");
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
        /// Same null-to-empty handling and 25-character limit as cJobPrefix.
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
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTemplatePrefix' in table 'JobDef' accepts a maximum character length of 25.");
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
        /// Null becomes empty text. A 16-character value throws and keeps the old one.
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
                else if (value.Length > 15)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNextJCQuote' in table 'JobDef' accepts a maximum character length of 15.");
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
        /// Same null-to-empty handling and 25-character limit as the other prefix setters.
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
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJCQuotePrefix' in table 'JobDef' accepts a maximum character length of 25.");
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
        /// Same null-to-empty handling and 15-character limit as cNextJCQuote.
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
                else if (value.Length > 15)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cNextJCDelNote' in table 'JobDef' accepts a maximum character length of 15.");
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
        /// Same null-to-empty handling and 25-character limit as cJCQuotePrefix.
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
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cJCDelNotePrefix' in table 'JobDef' accepts a maximum character length of 25.");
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
        /// Unlike the other properties, the key lives in readOnlyFields. Insert writes the new key
        /// through rawFields rather than through this setter.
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
        /// <summary>
        /// This is the column the constructor names as branchIDFieldName. Unlike the audit branch
        /// ids below, it has a setter.
        /// </summary>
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
        /// DBNull is mapped to Defaults.NullDate. Callers therefore see NullDate both on a fresh
        /// object and for a row whose date column is null, matching what Insert writes for
        /// NullDate.
        /// </summary>
        public DateTime JobDef_dCreatedDate
        {
            get
            {
                if (fields[JOBDEF_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)fields[JOBDEF_DCREATEDDATE];
            }
        }
        /// <summary>
        /// Uses the same DBNull-to-NullDate mapping as the created date.
        /// </summary>
        public DateTime JobDef_dModifiedDate
        {
            get
            {
                if (fields[JOBDEF_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                return (DateTime)fields[JOBDEF_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// Get-only, so this field and the three below change only when a row is read or the record
        /// is cloned.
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
		#region Cloning
		/// <summary>
		/// MemberwiseClone copies only references, so without the swap both copies would share one
		/// field manager and edits to either would reach the other. mapFieldManager is then run on
		/// the copy after it gets its own cloned manager.
		/// </summary>
		public override object Clone()
		{
			DBJobDef clonedRecord = this.MemberwiseClone() as DBJobDef;
			clonedRecord.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clonedRecord.mapFieldManager();
			return (clonedRecord as object);
		}
		#endregion
	}
}
