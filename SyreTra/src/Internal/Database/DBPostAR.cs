/*
 * Wrapper of the PostAR table (customer ledger transactions), in the form of the generated DBPostAP
 * and DBPostGL wrappers beside it, holding the columns the SDK reads back: CustomerTransaction(id)
 * loads a posted transaction through Get, CustomerTransaction.List/Find go through List/GetID.
 * Rows are written by the _bspPostARTrans procedure (PostARTrans) and the allocation update.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using SyreTra;

	/// <summary>
	/// Instances of the <see cref="DBPostAR"/> class read <c>PostAR</c> records from the database.
	/// </summary>
	internal class DBPostAR : RecordWrapperBase
	{
		#region Static Database Field Name Constants

		/// <summary>
		/// The name of the database table related to this class.
		/// </summary>
		public const string TABLENAME = "PostAR";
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
		public const string OUTSTANDING = "Outstanding";
		public const string FFOREIGNOUTSTANDING = "fForeignOutstanding";
		public const string INVNUMKEY = "InvNumKey";
		public const string REPID = "RepID";
		public const string LINKACCCODE = "LinkAccCode";
		public const string TILLID = "TillID";
		public const string USERNAME = "UserName";
		public const string CREFERENCE2 = "cReference2";
		public const string ITRANSACTIONTYPE = "iTransactionType";

		#endregion
		#region Database Fields collection

		/// <summary>
		/// Constructs the collection of fields and their types related to the current RecordWrapper
		/// </summary>
		public DBPostAR() : base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PostAR");

			fieldManager.Declare(AUTOIDX, 0L);
			fieldManager.Declare(TXDATE, Defaults.NullDate);
			fieldManager.Declare(ID, string.Empty);
			fieldManager.Declare(ACCOUNTLINK, 0);
			fieldManager.Declare(TRCODEID, 0);
			fieldManager.Declare(DEBIT, 0.0);
			fieldManager.Declare(CREDIT, 0.0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0.0);
			fieldManager.Declare(FFOREIGNDEBIT, 0.0);
			fieldManager.Declare(FFOREIGNCREDIT, 0.0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(TAXTYPEID, 0);
			fieldManager.Declare(REFERENCE, string.Empty);
			fieldManager.Declare(ORDER_NO, string.Empty);
			fieldManager.Declare(EXTORDERNUM, string.Empty);
			fieldManager.Declare(CAUDITNUMBER, string.Empty);
			fieldManager.Declare(TAX_AMOUNT, 0.0);
			fieldManager.Declare(FFOREIGNTAX, 0.0);
			fieldManager.Declare(PROJECT, 0);
			fieldManager.Declare(OUTSTANDING, 0.0);
			fieldManager.Declare(FFOREIGNOUTSTANDING, 0.0);
			fieldManager.Declare(INVNUMKEY, 0L);
			fieldManager.Declare(REPID, 0);
			fieldManager.Declare(LINKACCCODE, 0);
			fieldManager.Declare(TILLID, 0);
			fieldManager.Declare(USERNAME, string.Empty);
			fieldManager.Declare(CREFERENCE2, string.Empty);
			fieldManager.Declare(ITRANSACTIONTYPE, 0);

			fieldManager.Declare(AUTOIDX, 0L, true);

			this.tableName = DBPostAR.TABLENAME;
		}

		#endregion
		#region Class Properties/Methods

		/// <summary>
		/// Sets this instance's properties from the PostAR row with the given primary key.
		/// </summary>
		/// <param name="autoIdx">The AUTOIDX key identifying the PostAR row that should be retrieved.</param>
		public override void Get(long autoIdx)
		{
			this.Get("AutoIdx = @AutoIdx", new SqlParameter("@AutoIdx", autoIdx));
		}

		/// <summary>
		/// Sets this instance's properties from the first PostAR row identified by the criteria.
		/// </summary>
		/// <param name="criteria">The where clause to filter PostAR records.</param>
		public override void Get(String criteria)
		{
			this.Get(criteria, null);
		}

		// Runs the criteria with the parameter that it names, if any.
		private void Get(String criteria, SqlParameter parameter)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting PostAR");

			SqlConnection myConnection = RecordWrapperBase.dbConn;
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve PostAR record without criteria");
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record (PostAR) cannot be retrieved: "
					+ "database connection has not been initialised.");

			SqlCommand myCommand = new SqlCommand("select top 1 * from [PostAR] where " + criteria, myConnection);
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (parameter != null)
				myCommand.Parameters.Add(parameter);
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;

			SqlDataReader myReader = myCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			if (!myReader.HasRows)
			{
				myReader.Close();
				throw new EvolutionDatabaseException("PostAR record with '{0}' was not found.", criteria.Trim());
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
		/// Retrieves the id of the first PostAR row matching the criteria, or -1 if none matches.
		/// </summary>
		/// <param name="criteria">A sql where clause used to filter records</param>
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the id of the first PostAR row matching the filters, or -1 if none matches.
		/// </summary>
		/// <param name="joins">A sql join statement used to include other tables in the sql.</param>
		/// <param name="filters">A sql where clause used to filter records</param>
		/// <param name="order">A sql order by clause used to sort records</param>
		public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from PostAR");
			SqlConnection myConnection = RecordWrapperBase.dbConn;
			if (myConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: "
					+ "database connection has not been initialised.");
			string sql = "select top 1 AutoIdx from [PostAR] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand myCommand = new SqlCommand(sql, myConnection);
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (myConnection.State == ConnectionState.Closed)
				myConnection.Open();
			if (SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;

			object returnVal = myCommand.ExecuteScalar();
			if (returnVal == null)
				return -1;
			return System.Convert.ToInt64(returnVal);
		}

		/// <summary>
		/// Lists the PostAR rows matching the filters.
		/// </summary>
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, String.Empty);
		}

		/// <summary>
		/// Lists the PostAR rows matching the filters, in the given order.
		/// </summary>
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing PostAR");
			SqlConnection myConnection = RecordWrapperBase.dbConn;
			string sql = "select * from [PostAR] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand myCommand = new SqlCommand(sql, myConnection);
			myCommand.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
			if (SyreTra.DatabaseContext.DBTransaction != null)
				myCommand.Transaction = SyreTra.DatabaseContext.DBTransaction;
			SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
			DataTable result = new DataTable();
			myAdapter.Fill(result);
			return result;
		}

		#endregion
		#region Class Public Properties

		public long AutoIdx
		{
			get { return System.Convert.ToInt64(readOnlyFields[AUTOIDX]); }
		}

		public DateTime TxDate
		{
			get
			{
				if (fields[TXDATE] == System.DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[TXDATE];
			}
		}

		public string Id
		{
			get { return (string)fields[ID]; }
		}

		public int AccountLink
		{
			get { return (int)fields[ACCOUNTLINK]; }
		}

		public int TrCodeID
		{
			get { return (int)fields[TRCODEID]; }
		}

		public double Debit
		{
			get { return (double)fields[DEBIT]; }
		}

		public double Credit
		{
			get { return (double)fields[CREDIT]; }
		}

		public int iCurrencyID
		{
			get { return (int)fields[ICURRENCYID]; }
		}

		public double fExchangeRate
		{
			get { return (double)fields[FEXCHANGERATE]; }
		}

		public double fForeignDebit
		{
			get { return (double)fields[FFOREIGNDEBIT]; }
		}

		public double fForeignCredit
		{
			get { return (double)fields[FFOREIGNCREDIT]; }
		}

		public string Description
		{
			get { return (string)fields[DESCRIPTION]; }
		}

		public int TaxTypeID
		{
			get { return (int)fields[TAXTYPEID]; }
		}

		public string Reference
		{
			get { return (string)fields[REFERENCE]; }
		}

		public string Order_No
		{
			get { return (string)fields[ORDER_NO]; }
		}

		public string ExtOrderNum
		{
			get { return (string)fields[EXTORDERNUM]; }
		}

		public string cAuditNumber
		{
			get { return (string)fields[CAUDITNUMBER]; }
		}

		public double Tax_Amount
		{
			get { return (double)fields[TAX_AMOUNT]; }
		}

		public double fForeignTax
		{
			get { return (double)fields[FFOREIGNTAX]; }
		}

		public int Project
		{
			get { return (int)fields[PROJECT]; }
		}

		public double Outstanding
		{
			get { return (double)fields[OUTSTANDING]; }
		}

		public double fForeignOutstanding
		{
			get { return (double)fields[FFOREIGNOUTSTANDING]; }
		}

		public long InvNumKey
		{
			get { return System.Convert.ToInt64(fields[INVNUMKEY]); }
		}

		public int RepID
		{
			get { return (int)fields[REPID]; }
		}

		public int LinkAccCode
		{
			get { return (int)fields[LINKACCCODE]; }
		}

		public int TillID
		{
			get { return (int)fields[TILLID]; }
		}

		public string UserName
		{
			get { return (string)fields[USERNAME]; }
		}

		public string cReference2
		{
			get { return (string)fields[CREFERENCE2]; }
		}

		public int iTransactionType
		{
			get { return (int)fields[ITRANSACTIONTYPE]; }
		}

		#endregion

		#region Clone Support
		public override object Clone()
		{
			DBPostAR objClone = MemberwiseClone() as DBPostAR;
			objClone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			objClone.mapFieldManager();
			return objClone;
		}
		#endregion
	}
}
