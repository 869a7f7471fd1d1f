/*
 * Maps one row of the PostST table onto the field collection inherited from RecordWrapperBase, so
 * callers read and set columns through typed properties instead of raw SQL. GetRecord and the Get
 * overloads fill an instance by selecting a single row, either by AutoIdx or by a condition the
 * caller writes, and pass the reader to readFields. GetID and List are static and run ad hoc
 * selects against the same table under the alias core. Setters write into the shared fields
 * collection, and Update then builds an UPDATE from the names in modifiedFields, keyed on the
 * AutoIdx value a Get loaded. Every query enlists in DatabaseContext.DBTransaction when one is
 * active, and all but List open the connection themselves if it is closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each public constant below is the exact column name used as a key into the field collections
	/// and as an SQL parameter name, so a constant must match its column spelling in the database.
	/// </summary>
	internal class DBPostST : RecordWrapperBase, ICacheable
	{
		#region Declarations

		public const string TABLENAME = "PostST";
		public const string AUTOIDX = "AutoIdx";
		public const string TXDATE = "TxDate";
		public const string ID = "Id";
		public const string ACCOUNTLINK = "AccountLink";
		public const string TRCODEID = "TrCodeID";
		public const string DEBIT = "Debit";
		public const string CREDIT = "Credit";
		public const string ICURRENCYID = "iCurrencyID";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FFOREIGNDEBIT = "fForeignDebit";
		public const string FFOREIGNCREDIT = "fForeignCredit";
		public const string DESCRIPTION = "Description";
		public const string TAXTYPEID = "TaxTypeID";
		public const string REFERENCE = "Reference";
		public const string ORDER_NO = "Order_No";
		public const string EXTORDERNUM = "ExtOrderNum";
		public const string CAUDITNUMBER = "cAuditNumber";
		public const string TAX_AMOUNT = "Tax_Amount";
		public const string FFOREIGNTAX = "fForeignTax";
		public const string PROJECT = "Project";
		public const string QUANTITY = "Quantity";
		public const string COST = "Cost";
		public const string WAREHOUSEID = "WarehouseID";
		public const string JOBCODELINK = "JobCodeLink";
		public const string IJOBLINEID = "iJobLineID";
		public const string TILLID = "TillID";
		public const string DRCRACCOUNT = "DrCrAccount";
		public const string CRCCHECK = "CRCCheck";
		public const string DTSTAMP = "DTStamp";
		public const string USERNAME = "UserName";
		public const string ITAXPERIODID = "iTaxPeriodID";
		public const string INVNUMKEY = "InvNumKey";
		public const string CREFERENCE2 = "cReference2";
		public const string REPID = "RepID";
		public const string BCHARGECOM = "bChargeCom";
		public const string IMFPID = "iMFPID";
		public const string ILOTID = "iLotID";
		public const string IMFPLINEID = "iMFPLineID";
		public const string FUNMANUFACTURED = "fUnManufactured";
		public const string FADDITIONALCOST = "fAdditionalCost";
		public const string IPOSTEUNOTCID = "iPostEUNoTCID";
		public const string IGLACCOUNTID = "iGLAccountID";
		public const string ITXBRANCHID = "iTxBranchID";
		public const string FJCWIPQUANTITY = "fJCWIPQuantity";
		public const string FMFPWIPQUANTITY = "fMFPWIPQuantity";
		public const string QUANTITYR = "QuantityR";
		public const string FQUANTITYINVOICED = "fQuantityInvoiced";
		public const string IBINLOCATIONID = "iBinLocationID";
		public const string XATTRIBUTE = "xAttribute";
		public const string POSTST_IBRANCHID = "PostST_iBranchID";
		public const string POSTST_DCREATEDDATE = "PostST_dCreatedDate";
		public const string POSTST_DMODIFIEDDATE = "PostST_dModifiedDate";
		public const string POSTST_ICREATEDBRANCHID = "PostST_iCreatedBranchID";
		public const string POSTST_IMODIFIEDBRANCHID = "PostST_iModifiedBranchID";
		public const string POSTST_ICREATEDAGENTID = "PostST_iCreatedAgentID";
		public const string POSTST_IMODIFIEDAGENTID = "PostST_iModifiedAgentID";
		public const string SAGEPAYEXTRA1 = "SagePayExtra1";
		public const string SAGEPAYEXTRA2 = "SagePayExtra2";
		public const string SAGEPAYEXTRA3 = "SagePayExtra3";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";

		#endregion

		#region Constructors

		/// <summary>
		/// Declares every column with a default whose boxed type decides how the matching property
		/// unboxes it later, so the property casts and these defaults must stay in step.
		/// </summary>
		public DBPostST()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostST");

			// Declare and default all fields
			this.fieldManager.Declare(AUTOIDX, 0L);
			// Unboxing needs the exact type, so the defaults must match the property casts. For
			// example, declaring ACCOUNTLINK with 0L would make the (Int32) cast in AccountLink
			// throw InvalidCastException. Columns whose properties use Convert.ToInt64 are
			// declared as 0L.
			this.fieldManager.Declare(TXDATE, Defaults.NullDate);
			this.fieldManager.Declare(ID, String.Empty);
			this.fieldManager.Declare(ACCOUNTLINK, 0);
			this.fieldManager.Declare(TRCODEID, 0);
			this.fieldManager.Declare(DEBIT, 0.0d);
			this.fieldManager.Declare(CREDIT, 0.0d);
			this.fieldManager.Declare(ICURRENCYID, 0);
			this.fieldManager.Declare(FEXCHANGERATE, 0.0d);
			this.fieldManager.Declare(FFOREIGNDEBIT, 0.0d);
			this.fieldManager.Declare(FFOREIGNCREDIT, 0.0d);
			this.fieldManager.Declare(DESCRIPTION, String.Empty);
			this.fieldManager.Declare(TAXTYPEID, 0);
			this.fieldManager.Declare(REFERENCE, String.Empty);
			this.fieldManager.Declare(ORDER_NO, String.Empty);
			this.fieldManager.Declare(EXTORDERNUM, String.Empty);
			this.fieldManager.Declare(CAUDITNUMBER, String.Empty);
			this.fieldManager.Declare(TAX_AMOUNT, 0.0d);
			this.fieldManager.Declare(FFOREIGNTAX, 0.0d);
			this.fieldManager.Declare(PROJECT, 0);
			this.fieldManager.Declare(QUANTITY, 0.0d);
			this.fieldManager.Declare(COST, 0.0d);
			this.fieldManager.Declare(WAREHOUSEID, 0);
			this.fieldManager.Declare(JOBCODELINK, 0);
			this.fieldManager.Declare(IJOBLINEID, 0L);
			this.fieldManager.Declare(TILLID, 0);
			this.fieldManager.Declare(DRCRACCOUNT, 0);
			this.fieldManager.Declare(CRCCHECK, 0.0d);
			this.fieldManager.Declare(DTSTAMP, Defaults.NullDate);
			this.fieldManager.Declare(USERNAME, String.Empty);
			this.fieldManager.Declare(ITAXPERIODID, 0);
			this.fieldManager.Declare(INVNUMKEY, 0L);
			this.fieldManager.Declare(CREFERENCE2, String.Empty);
			this.fieldManager.Declare(REPID, 0);
			this.fieldManager.Declare(BCHARGECOM, false);
			this.fieldManager.Declare(IMFPID, 0);
			this.fieldManager.Declare(ILOTID, 0);
			this.fieldManager.Declare(IMFPLINEID, 0L);
			this.fieldManager.Declare(FUNMANUFACTURED, 0.0d);
			this.fieldManager.Declare(FADDITIONALCOST, 0.0d);
			this.fieldManager.Declare(IPOSTEUNOTCID, 0);
			this.fieldManager.Declare(IGLACCOUNTID, 0);
			this.fieldManager.Declare(ITXBRANCHID, 0);
			this.fieldManager.Declare(FJCWIPQUANTITY, 0.0d);
			this.fieldManager.Declare(FMFPWIPQUANTITY, 0.0d);
			this.fieldManager.Declare(QUANTITYR, 0.0d);
			this.fieldManager.Declare(FQUANTITYINVOICED, 0.0d);
			this.fieldManager.Declare(IBINLOCATIONID, 0);
			// xAttribute is the only column declared with null, and its property hands back
			// whatever object is stored, without any conversion.
			this.fieldManager.Declare(XATTRIBUTE, null);
			this.fieldManager.Declare(POSTST_IBRANCHID, 0);
			this.fieldManager.Declare(POSTST_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(POSTST_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(POSTST_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(POSTST_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(POSTST_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(POSTST_IMODIFIEDAGENTID, 0);
			this.fieldManager.Declare(SAGEPAYEXTRA1, String.Empty);
			this.fieldManager.Declare(SAGEPAYEXTRA2, String.Empty);
			this.fieldManager.Declare(SAGEPAYEXTRA3, String.Empty);
			this.fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
			// Set field information
			this.fieldManager.Declare(AUTOIDX, 0L, true);

			// Table and branch column names are handed to the base class state here, since the
			// shared members cannot see this class's constants.
			this.tableName = TABLENAME;
			this.branchIDFieldName = POSTST_IBRANCHID;
		}

		/// <summary>
		/// Gives a fully loaded record or throws; it never returns an empty instance, because Get
		/// throws when no row matches.
		/// </summary>
		public static DBPostST GetRecord(long autoIdx)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostST from PK");

			// Zero is rejected before any query runs, so no round-trip is made for a key the
			// default value would produce.
			if(autoIdx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PostST with autoIdx == 0");

			DBPostST item = new DBPostST();
			item.Get(autoIdx);
			return item;
		}

		/// <summary>
		/// Turns the key into an SQL condition and reuses the string overload. For example, 42
		/// gives the condition "AutoIdx = 42", padded with whitespace and newlines that the later
		/// Trim in the not-found message strips.
		/// </summary>
		public override void Get(long autoIdx)
		{
			string criteria = null;

			criteria =
				String.Format(@"
				AutoIdx = {0} 
			",
				autoIdx);

			this.Get(criteria);
		}

		/// <summary>
		/// Loads the first row that satisfies criteria into this instance. Criteria is appended
		/// straight after "where ", so it must be a complete boolean SQL expression.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting PostST");

			// Build command
			System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			// The command starts with a dangling "where " and is only runnable after criteria has
			// been appended further down.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select top 1 * from [PostST] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty condition is refused before the connection is touched; otherwise the
			// text would end in a bare "where".
			if(String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve PostST record without criteria");
				
			cmd.CommandText += criteria;
			// Read row
			if (dbConn == null)
				throw new EvolutionDatabaseException(@"Record (PostST) cannot be retrieved: database connection has not been initialised.");

			// The connection is opened only when it is closed, and it is left open afterwards for
			// later commands on the shared connection.
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();
				
			// SqlClient requires a command on a connection that has a pending local transaction to
			// carry that transaction, or execution throws InvalidOperationException. This check
			// therefore comes before every Execute call in this class.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that only one row is wanted, which fits the "top 1" in
			// the select.
			System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			// The reader is closed before the exception is thrown, so the shared connection is not
			// left with an open reader. Without multiple active result sets enabled, an open
			// reader would block the next command.
			if(!dr.HasRows) 
			{
				dr.Close();
				throw new EvolutionDatabaseException("PostST record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even when readFields throws on an unexpected
			// column type.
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
		/// Convenience overload: criteria becomes the filter, with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(String.Empty, criteria, String.Empty);
		}

		/// <summary>
		/// Returns the AutoIdx of the first matching row, or -1 when no row matches. Joins, filters
		/// and order must be non-null, because their Length is read. An empty filter or order omits
		/// its clause, and joins is always appended after the alias.
		/// </summary>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from PostST");

			// Build command
			System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Joins and filters can qualify PostST columns through the alias core. For example,
			// joins "" with filters "Reference = 'A1'" and order "TxDate desc" gives: select top 1
			// AutoIdx from [PostST] core  where Reference = 'A1' order by TxDate desc.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(@"select top 1 AutoIdx from [PostST] " +
			"core " + joins +
			(filters.Length > 0 ? " where " + filters : "") +
			(order.Length > 0 ? " order by " + order : ""), dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be retrieved: database connection has not been initialised.");

			object oID = null;
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			oID = cmd.ExecuteScalar();
			// ExecuteScalar returns null when the result set has no rows, and that is mapped to
			// the -1 sentinel. A value that is present is widened to long, whatever integer type
			// the column uses.
			if(oID == null)
			{
				return -1L;
			}
			else 
			{
				return Convert.ToInt64(oID);
			}
		}

		/// <summary>
		/// Same as the three-argument List with no ordering. Filters may not be null, but it may be
		/// empty to return every row.
		/// </summary>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Returns every matching PostST row in a new DataTable, with columns named as in the table
		/// plus any selected through joins. The text is built the same way as in GetID.
		/// </summary>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing PostST");

			// Build command
			System.Data.SqlClient.SqlConnection dbConn = RecordWrapperBase.dbConn;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(@"select * from [PostST] " +
				"core " + joins +
				(filters.Length > 0 ? " where " + filters : "") +
				(order.Length > 0 ? " order by " + order : ""), dbConn);
				cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
			System.Data.DataTable dtReturn = new System.Data.DataTable();
			// Fill opens the connection when it is closed and closes it again afterwards, so the
			// connection is not opened here. Because of that, a missing connection surfaces from
			// Fill rather than as an EvolutionDatabaseException.
			da.SelectCommand = cmd;
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			da.Fill(dtReturn);
			return dtReturn;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Writes the columns named in modifiedFields to the row whose AutoIdx equals this record's
		/// loaded key. The update uses DatabaseContext.DBConnection, where the reads use
		/// RecordWrapperBase.dbConn.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating PostST");

			// When nothing is modified, Update returns without touching the connection, and no
			// zero-row check takes place.
			if(modifiedFields.Count == 0)
				return;
				
			System.Data.SqlClient.SqlConnection dbConn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", dbConn);

			StringBuilder sbCmdText = new StringBuilder();

			// The SET list puts a tab before each column and a comma before all but the first. For
			// example, with Debit and Reference modified the text is: update [PostST] set / Debit
			// = @Debit / ,Reference = @Reference / where AutoIdx = @AutoIdx, with newlines where
			// the slashes are.
			sbCmdText.Append("update [PostST] set\n");
			bool first = true;
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if(first) sbCmdText.Append("\t ");
				else sbCmdText.Append("\t,");
				// Each parameter is named after its column, so field names must be valid SQL
				// identifiers. The second loop below must walk the same names to supply a value
				// for every placeholder.
				sbCmdText.Append(fieldName + " = " + "@" + fieldName + "\n");
				first = false;
			}
			sbCmdText.Append("where ");
			sbCmdText.Append("AutoIdx" + " = " + "@" + "AutoIdx" + "\n");

			cmd.CommandText = sbCmdText.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
				// The NullDate sentinel is stored as SQL NULL. This mirrors the date getters,
				// which turn DBNull back into NullDate, so an unset date round-trips as NULL
				// rather than as a real date.
				if (fields[fieldName] is System.DateTime
					&& ((System.DateTime)fields[fieldName])	== Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key comes from the fields collection as it was loaded, so the WHERE clause
			// targets the row this instance was read from.
			cmd.Parameters.AddWithValue("@" + "AutoIdx", fields[DBPostST.AUTOIDX]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConn == null)
				throw new EvolutionDatabaseException(@"Record cannot be updated: database connection has not been initialised.");

			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			// When SQL output is switched on, the command is passed to Defaults.AddCommandToStream
			// instead of being run. In that mode nothing reaches the database here, and the
			// affected-row check is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// A zero row count means no row had this AutoIdx, for example because it was
				// deleted after the read. That case throws instead of passing silently.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// AutoIdx is kept in readOnlyFields, not fields, so setting it through this property does
		/// not go through the fields collection that Update reads its SET list from.
		/// </summary>
		public long AutoIdx
		{
			get { return Convert.ToInt64(readOnlyFields[AUTOIDX]); }
			set { readOnlyFields[AUTOIDX] = value; }
		}
		/// <summary>
		/// A DBNull in the field is reported as Defaults.NullDate, so callers always get a
		/// DateTime. Setting NullDate writes NULL on update.
		/// </summary>
		public DateTime TxDate
		{
			get
			{
				if(fields[TXDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[TXDATE];
			}
			set{ fields[TXDATE] = value; }
		}
		public string Id
		{
			get{ return (System.String)fields[ID]; }
			// Null is stored as an empty string. A value longer than 5 characters throws and
			// leaves the old value in place, because the check comes before the assignment.
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 5)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Id' in table 'PostST' accepts a maximum character length of 5.");
				fields[ID] = value;
			}
		}
		public int AccountLink
		{
			// The integer getters unbox directly, so the stored object must be a boxed Int32; a
			// DBNull or an Int64 in the field throws InvalidCastException.
			get{ return (System.Int32)fields[ACCOUNTLINK]; }
			set{ fields[ACCOUNTLINK] = value; }
		}
		public int TrCodeID
		{
			get{ return (System.Int32)fields[TRCODEID]; }
			set{ fields[TRCODEID] = value; }
		}
		public double Debit
		{
			get{ return (System.Double)fields[DEBIT]; }
			set{ fields[DEBIT] = value; }
		}
		public double Credit
		{
			get{ return (System.Double)fields[CREDIT]; }
			set{ fields[CREDIT] = value; }
		}
		public int iCurrencyID
		{
			get{ return (System.Int32)fields[ICURRENCYID]; }
			set{ fields[ICURRENCYID] = value; }
		}
		public double fExchangeRate
		{
			get{ return (System.Double)fields[FEXCHANGERATE]; }
			set{ fields[FEXCHANGERATE] = value; }
		}
		public double fForeignDebit
		{
			get{ return (System.Double)fields[FFOREIGNDEBIT]; }
			set{ fields[FFOREIGNDEBIT] = value; }
		}
		public double fForeignCredit
		{
			get{ return (System.Double)fields[FFOREIGNCREDIT]; }
			set{ fields[FFOREIGNCREDIT] = value; }
		}
		public string Description
		{
			get{ return (System.String)fields[DESCRIPTION]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'PostST' accepts a maximum character length of 100.");
				fields[DESCRIPTION] = value;
			}
		}
		public int TaxTypeID
		{
			get{ return (System.Int32)fields[TAXTYPEID]; }
			set{ fields[TAXTYPEID] = value; }
		}
		public string Reference
		{
			get{ return (System.String)fields[REFERENCE]; }
			// The limit here is 50 characters, and the same null-to-empty and 50-character rule
			// applies to Order_No, ExtOrderNum, cAuditNumber, UserName and cReference2. For
			// example, a 51-character reference throws before the field is changed.
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Reference' in table 'PostST' accepts a maximum character length of 50.");
				fields[REFERENCE] = value;
			}
		}
		public string Order_No
		{
			get{ return (System.String)fields[ORDER_NO]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Order_No' in table 'PostST' accepts a maximum character length of 50.");
				fields[ORDER_NO] = value;
			}
		}
		public string ExtOrderNum
		{
			get{ return (System.String)fields[EXTORDERNUM]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ExtOrderNum' in table 'PostST' accepts a maximum character length of 50.");
				fields[EXTORDERNUM] = value;
			}
		}
		public string cAuditNumber
		{
			get{ return (System.String)fields[CAUDITNUMBER]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuditNumber' in table 'PostST' accepts a maximum character length of 50.");
				fields[CAUDITNUMBER] = value;
			}
		}
		public double Tax_Amount
		{
			get{ return (System.Double)fields[TAX_AMOUNT]; }
			set{ fields[TAX_AMOUNT] = value; }
		}
		public double fForeignTax
		{
			get{ return (System.Double)fields[FFOREIGNTAX]; }
			set{ fields[FFOREIGNTAX] = value; }
		}
		public int Project
		{
			get{ return (System.Int32)fields[PROJECT]; }
			set{ fields[PROJECT] = value; }
		}
		public double Quantity
		{
			get{ return (System.Double)fields[QUANTITY]; }
			set{ fields[QUANTITY] = value; }
		}
		public double Cost
		{
			get{ return (System.Double)fields[COST]; }
			set{ fields[COST] = value; }
		}
		public int WarehouseID
		{
			get{ return (System.Int32)fields[WAREHOUSEID]; }
			set{ fields[WAREHOUSEID] = value; }
		}
		public int JobCodeLink
		{
			get{ return (System.Int32)fields[JOBCODELINK]; }
			set{ fields[JOBCODELINK] = value; }
		}
		public long iJobLineID
		{
			// Convert.ToInt64 accepts any integer type as the stored value, so this getter does
			// not depend on whether the value was declared as 0L or read back as a narrower
			// integer. InvNumKey and iMFPLineID read the same way.
			get{ return Convert.ToInt64(fields[IJOBLINEID]); }
			set{ fields[IJOBLINEID] = value; }
		}
		public int TillID
		{
			get{ return (System.Int32)fields[TILLID]; }
			set{ fields[TILLID] = value; }
		}
		public int DrCrAccount
		{
			get{ return (System.Int32)fields[DRCRACCOUNT]; }
			set{ fields[DRCRACCOUNT] = value; }
		}
		/// <summary>
		/// CRCCheck is an ordinary double column and is not computed here; whatever value is set or
		/// read is what Update writes.
		/// </summary>
		public double CRCCheck
		{
			get{ return (System.Double)fields[CRCCHECK]; }
			set{ fields[CRCCHECK] = value; }
		}
		public DateTime DTStamp
		{
			get
			{
				if(fields[DTSTAMP] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[DTSTAMP];
			}
			set{ fields[DTSTAMP] = value; }
		}
		public string UserName
		{
			get{ return (System.String)fields[USERNAME]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'UserName' in table 'PostST' accepts a maximum character length of 50.");
				fields[USERNAME] = value;
			}
		}
		public int iTaxPeriodID
		{
			get{ return (System.Int32)fields[ITAXPERIODID]; }
			set{ fields[ITAXPERIODID] = value; }
		}
		public long InvNumKey
		{
			get{ return Convert.ToInt64(fields[INVNUMKEY]); }
			set{ fields[INVNUMKEY] = value; }
		}
		public string cReference2
		{
			get{ return (System.String)fields[CREFERENCE2]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference2' in table 'PostST' accepts a maximum character length of 50.");
				fields[CREFERENCE2] = value;
			}
		}
		public int RepID
		{
			get{ return (System.Int32)fields[REPID]; }
			set{ fields[REPID] = value; }
		}
		/// <summary>
		/// The Boolean unbox needs a boxed bool in the field, which matches the false default
		/// declared in the constructor.
		/// </summary>
		public bool bChargeCom
		{
			get{ return (System.Boolean)fields[BCHARGECOM]; }
			set{ fields[BCHARGECOM] = value; }
		}
		public int iMFPID
		{
			get{ return (System.Int32)fields[IMFPID]; }
			set{ fields[IMFPID] = value; }
		}
		public int iLotID
		{
			get{ return (System.Int32)fields[ILOTID]; }
			set{ fields[ILOTID] = value; }
		}
		public long iMFPLineID
		{
			get{ return Convert.ToInt64(fields[IMFPLINEID]); }
			set{ fields[IMFPLINEID] = value; }
		}
		public double fUnManufactured
		{
			get{ return (System.Double)fields[FUNMANUFACTURED]; }
			set{ fields[FUNMANUFACTURED] = value; }
		}
		public double fAdditionalCost
		{
			get{ return (System.Double)fields[FADDITIONALCOST]; }
			set{ fields[FADDITIONALCOST] = value; }
		}
		public int iPostEUNoTCID
		{
			get{ return (System.Int32)fields[IPOSTEUNOTCID]; }
			set{ fields[IPOSTEUNOTCID] = value; }
		}
		public int iGLAccountID
		{
			get{ return (System.Int32)fields[IGLACCOUNTID]; }
			set{ fields[IGLACCOUNTID] = value; }
		}
		public int iTxBranchID
		{
			get{ return (System.Int32)fields[ITXBRANCHID]; }
			set{ fields[ITXBRANCHID] = value; }
		}
		public double fJCWIPQuantity
		{
			get{ return (System.Double)fields[FJCWIPQUANTITY]; }
			set{ fields[FJCWIPQUANTITY] = value; }
		}
		public double fMFPWIPQuantity
		{
			get{ return (System.Double)fields[FMFPWIPQUANTITY]; }
			set{ fields[FMFPWIPQUANTITY] = value; }
		}
		public double QuantityR
		{
			get{ return (System.Double)fields[QUANTITYR]; }
			set{ fields[QUANTITYR] = value; }
		}
		public double fQuantityInvoiced
		{
			get{ return (System.Double)fields[FQUANTITYINVOICED]; }
			set{ fields[FQUANTITYINVOICED] = value; }
		}
		public int iBinLocationID
		{
			get{ return (System.Int32)fields[IBINLOCATIONID]; }
			set{ fields[IBINLOCATIONID] = value; }
		}
		/// <summary>
		/// The value is passed through without conversion, so callers must handle null as well as
		/// whatever type the reader stored.
		/// </summary>
		public object xAttribute
		{
			get{ return fields[XATTRIBUTE]; }
			set{ fields[XATTRIBUTE] = value; }
		}
		public int PostST_iBranchID
		{
			get{ return (System.Int32)fields[POSTST_IBRANCHID]; }
			set{ fields[POSTST_IBRANCHID] = value; }
		}
		/// <summary>
		/// The created and modified dates and the branch and agent IDs below have getters only, so
		/// this class can read them but cannot set them for Update.
		/// </summary>
		public DateTime PostST_dCreatedDate
		{
			get
			{
				if(fields[POSTST_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[POSTST_DCREATEDDATE];
			}
		}
		public DateTime PostST_dModifiedDate
		{
			get
			{
				if(fields[POSTST_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (System.DateTime)fields[POSTST_DMODIFIEDDATE];
			}
		}
		public int PostST_iCreatedBranchID
		{
			get{ return (System.Int32)fields[POSTST_ICREATEDBRANCHID]; }
		}
		public int PostST_iModifiedBranchID
		{
			get{ return (System.Int32)fields[POSTST_IMODIFIEDBRANCHID]; }
		}
		public int PostST_iCreatedAgentID
		{
			get{ return (System.Int32)fields[POSTST_ICREATEDAGENTID]; }
		}
		public int PostST_iModifiedAgentID
		{
			get{ return (System.Int32)fields[POSTST_IMODIFIEDAGENTID]; }
		}
		public string SagePayExtra1
		{
			get{ return (System.String)fields[SAGEPAYEXTRA1]; }
			// Null is normalised to an empty string, so the getter never returns null once a value
			// has been assigned through this setter.
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 2147483647)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra1' in table 'PostST' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA1] = value;
			}
		}
		public string SagePayExtra2
		{
			get{ return (System.String)fields[SAGEPAYEXTRA2]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 2147483647)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra2' in table 'PostST' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA2] = value;
			}
		}
		public string SagePayExtra3
		{
			get{ return (System.String)fields[SAGEPAYEXTRA3]; }
			set
			{
				if(value == null)
				{
					value = String.Empty;
				}
				else if(value.Length > 2147483647)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra3' in table 'PostST' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA3] = value;
			}
		}
		public int iMajorIndustryCodeID
		{
			get{ return (System.Int32)fields[IMAJORINDUSTRYCODEID]; }
			set{ fields[IMAJORINDUSTRYCODEID] = value; }
		}

		/// <summary>
		/// Gives a copy whose field values can change without affecting the source record.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies references, so at this point the clone still shares the
			// source's fieldManager.
			DBPostST clone = this.MemberwiseClone() as DBPostST;
			// Giving the clone its own copy of the manager is what stops edits on the clone from
			// showing up in the original.
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs only after the new manager is assigned, so it works from the
			// clone's own copy rather than the source's.
			clone.mapFieldManager();
			return clone;
		}

		#endregion
	}
}
