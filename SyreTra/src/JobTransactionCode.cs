/*
 * Represents a job-costing transaction type stored in one DBJobTxTp record, which every property
 * reads from and writes to directly. GL accounts and tax rates appear twice: as raw link IDs on
 * the record, and as GLAccount or TaxRate objects. Those objects are loaded on first read and
 * cached in fields, and the WIP, stock and tax-rate ID setters drop the cache when a link changes.
 * A new instance takes its per-posting-method accounts and tax rates from Defaults, while existing
 * ones are loaded by ID or by source and code. Static Find and Get helpers build criteria strings
 * for DBJobTxTp lookups, which report -1 when nothing matches, and OnSave checks the code before
 * inserting or updating.
 */
#region Using Directives
using System;
using System.Data;
using SyreTra.Internal.Database;
#endregion

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class JobTransactionCode:TransactionCodeBase
	{
		#region Private Members

		/// <summary>
		/// The only storage for this type's data; the GLAccounts collection is built over this same
		/// record, so edits made through it land here too.
		/// </summary>
		private DBJobTxTp record = new DBJobTxTp();

		/// <summary>
		/// Cached account objects, null until first read; each getter builds one from its record
		/// link only when that link is non-zero, so an unset link keeps returning null.
		/// </summary>
		private GLAccount wipAcount = null;
		private GLAccount stockAcount = null;
		private GLAccount cosAccount = null;
		private GLAccount apAccount = null;
		private GLAccount arAccount = null;
		private GLAccount taxAccount = null;
		private GLAccount rcvrAccount = null;

		private TaxRate costingTaxType = null;
		private TaxRate sellingTaxType = null;

		#region Posting Method AR, AP & Tax Control Accounts
		/// <summary>
		/// Per-posting-method accounts, created over the shared record either in the default
		/// constructor or lazily by the GLAccounts getter.
		/// </summary>
		private TransactionTypePostingMethodGLContextCollection glAccounts = null;
		#endregion Posting Method AR, AP & Tax Control Accounts
		#endregion Private Members

		#region Constructors & Disposers

		public JobTransactionCode()
		{
			// ApplyDefaults writes through GLAccounts, so the collection exists before the
			// defaults are copied in.
			glAccounts = new TransactionTypePostingMethodGLContextCollection(record);
			ApplyDefaults();
		}

		/// <summary>
		/// Loads an existing row; glAccounts stays null here and is created on first access to
		/// GLAccounts.
		/// </summary>
		public JobTransactionCode(int id)
		{
			record.Get(id);
		}

		public JobTransactionCode(JobDetail.TransactionSource source, string code)
		{

			// Unlike GetByCode, which returns null, a missing source and code pair throws here.
			int id = DBJobTxTp.GetID(string.Format("TxType = '{0}' and Source = {1}", EscapeSql(code), (int)source));
			if (id  == -1) throw new EvolutionException(string.Format("Job transaction type '{0}' not found", code));
			record.Get(id);
		}

		/// <summary>
		/// Copies the default accounts for both the completed-contract and percentage-completion
		/// methods. Source is set last because its setter also fills in the default selling and
		/// costing tax rates.
		/// </summary>
		private void ApplyDefaults()
		{
			GLAccounts[JobPostingMethod.CompletedContract].WIPAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].WipGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].TaxAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].TaxGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].StockAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].StockGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].SalesAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].SalesGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].CustomerControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].CustomerControlGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].COSAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].CostOfSalesGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].RecoveryAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].RecoveryGLAccount;
			GLAccounts[JobPostingMethod.CompletedContract].SupplierControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.CompletedContract].SupplierControlGLAccount;

			GLAccounts[JobPostingMethod.PercentageCompletion].WIPAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].WipGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].TaxAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].TaxGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].StockAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].StockGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].SalesAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].SalesGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].CustomerControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].CustomerControlGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].COSAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].CostOfSalesGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].RecoveryAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].RecoveryGLAccount;
			GLAccounts[JobPostingMethod.PercentageCompletion].SupplierControlAccount = Defaults.JobCosting.JobPostingMethodGLAccounts[JobPostingMethod.PercentageCompletion].SupplierControlGLAccount;

			Source = JobDetail.TransactionSource.Inventory;

		}

		#endregion Constructors & Disposers

		#region Properties

		public override int ID
		{
			get { return record.idJobTxTp; }
		}
		public override long LongID
		{
			get { return record.idJobTxTp; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public JobDetail.TransactionSource Source
		{
			get { return (JobDetail.TransactionSource)record.Source; }
			set
			{
				record.Source = (int)value;

				// SellingTaxType reloads from iTaxTypeIDInv when that is non-zero, so the invoice
				// default is applied only while no selling rate is set; a rate chosen earlier
				// survives a change of source.
				if (SellingTaxType == null) SalesTaxTypeID = Defaults.STDefaults.iINVTaxTypeID;

				// The costing rate is always overwritten: Payables gets the GRV default, and every
				// other source, including the Inventory default, gets the no-charge rate.
				if (value == JobDetail.TransactionSource.Payables)
					CostingTaxTypeID = Defaults.STDefaults.iGRVTaxTypeID;
				else
					CostingTaxTypeID = Defaults.APDefaults.iTaxRateIdNoCharge;
			}
		}

        public GLAccount WIPAccount
		{
			get {
				// The cached object wins over the link, so WIPAccountID clears it whenever the
				// link changes to keep the two in step.
				if (wipAcount == null) if (record.M1WIPLink != 0) wipAcount = new GLAccount(record.M1WIPLink);
				return wipAcount; }
			set { wipAcount = value; record.M1WIPLink = value.ID; }
		}
		public int WIPAccountID
		{
			get { return record.M1WIPLink; }
			set
			{
				// Setting the same ID again keeps the cached account and skips a reload.
				if(record.M1WIPLink != value)
				{
					record.M1WIPLink = value;
					wipAcount = null;
				}
			}
		}
		/// <summary>
		/// Each entry keys off a JobPostingMethod, for example CompletedContract or
		/// PercentageCompletion, as used in ApplyDefaults.
		/// </summary>
		public TransactionTypePostingMethodGLContextCollection GLAccounts
		{
			get
			{
				if (glAccounts == null) glAccounts = new TransactionTypePostingMethodGLContextCollection(record);
				return glAccounts;
			}
		}
		public GLAccount APControlAccount
		{
			get
			{
				if (apAccount == null) if (record.M1CreditorLink != 0) apAccount = new GLAccount(record.M1CreditorLink);
				return apAccount;
			}
			set { apAccount = value; record.M1CreditorLink = value.ID; }
		}
		public int APControlAccountID
		{
			get { return record.M1CreditorLink; }
			set
			{
				if (record.M1CreditorLink != value)
				{
					record.M1CreditorLink = value;
					apAccount = null;
				}
			}
		}
		public GLAccount ARControlAccount
		{
			get
			{
				if (arAccount == null) if (record.M1DebtorLink != 0) arAccount = new GLAccount(record.M1DebtorLink);
				return arAccount;
			}
			set { arAccount = value; record.M1DebtorLink = value.ID; }
		}
		public int ARControlAccountID
		{
			get { return record.M1DebtorLink; }
			set
			{
				if (record.M1DebtorLink != value)
				{
					record.M1DebtorLink = value;
					arAccount = null;
				}
			}
		}
		public GLAccount StockAccount
		{
			get
			{
				if (stockAcount == null) if (record.M1StockLink != 0) stockAcount = new GLAccount(record.M1StockLink);
				return stockAcount;
			}
			set { stockAcount = value; record.M1StockLink = value.ID; }
		}
		public int StockAccountID
		{
			get { return record.M1StockLink; }
			set
			{
				if (record.M1StockLink != value)
				{
					record.M1StockLink = value;
					stockAcount = null;
				}
			}
		}
		public GLAccount CosAccount
		{
			get
			{
				if (cosAccount == null) if (record.M1COSLink != 0) cosAccount = new GLAccount(record.M1COSLink);
				return cosAccount;
			}
			set { cosAccount = value; record.M1COSLink = value.ID; }
		}
		public GLAccount TaxAccount
		{
			get
			{
				if (taxAccount == null) if (record.M1TaxLink != 0) taxAccount = new GLAccount(record.M1TaxLink);
				return taxAccount;
			}
			set { taxAccount = value; record.M1TaxLink = value.ID; }
		}
		public GLAccount RecoveryAccount
		{
			get
			{
				if (rcvrAccount == null) if (record.M1RecoveryLink != 0) rcvrAccount = new GLAccount(record.M1RecoveryLink);
				return rcvrAccount;
			}
			set { rcvrAccount = value; record.M1RecoveryLink = value.ID; }
		}

		public TaxRate SellingTaxType
		{
			get {
				if (sellingTaxType == null)
				if (record.iTaxTypeIDInv != 0) sellingTaxType = new TaxRate(record.iTaxTypeIDInv);
				return sellingTaxType; }
			set {
				// Assigning the cached instance again does nothing. Assigning null clears the
				// cache but leaves iTaxTypeIDInv as it was, so the next read reloads the rate from
				// that ID.
				if ((object)sellingTaxType == (object)value) return;
				sellingTaxType = value;
				if (value != null) record.iTaxTypeIDInv = value.ID;
			}
		}
		public int SalesTaxTypeID
		{
			get { return record.iTaxTypeIDInv; }
			// A changed ID drops the cached TaxRate so the getter rebuilds it from the new ID.
			set { if (record.iTaxTypeIDInv == value) return; record.iTaxTypeIDInv = value; sellingTaxType = null; }
		}

		public TaxRate CostingTaxType
		{
			get {
				if (costingTaxType == null) 
				if (record.iTaxTypeIDGrv != 0) costingTaxType = new TaxRate(record.iTaxTypeIDGrv);
				return costingTaxType; }
			set {
				if ((object)costingTaxType == (object)value) return;
				costingTaxType = value;
				// As with the selling rate, null clears only the cache and leaves iTaxTypeIDGrv in
				// place.
				if (value != null) record.iTaxTypeIDGrv = value.ID;
			}
		}
		public int CostingTaxTypeID
		{
			get { return record.iTaxTypeIDGrv; }
			set { if (record.iTaxTypeIDGrv == value) return; record.iTaxTypeIDGrv = value; costingTaxType = null; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Builds a TransactionCode that carries this type's code and ID with the given debit,
		/// credit and tax accounts. It is marked taxable only for a positive tax account, so the
		/// default of 0 gives a non-taxable code.
		/// </summary>
		internal TransactionCode AsTransactionCode(int debitAccountID, int creditAccountID, int taxAccountID = 0)
		{
			TransactionCode tx = new TransactionCode()
			{
				DebitAccountID = debitAccountID,
				CreditAccountID = creditAccountID,
				TaxAccountID = taxAccountID,
				Code = Code
			};

			tx.Taxable = taxAccountID > 0;

			// Sets idTrCodes to this job type's ID, so the resulting code refers back to this row.
			tx.record.idTrCodes = ID;

			return tx;
		}
		internal TransactionCode AsWipTransactionCode()
		{
			// Debits the WIP link and credits the stock link with no tax account, so Taxable is
			// false.
			return AsTransactionCode(WIPAccountID, StockAccountID, 0);
		}

		private static string EscapeSql(string value)
		{
			// Doubles single quotes so the code fits inside a quoted criteria literal; for
			// example, A'B becomes A''B.
			return value == null ? null : value.Replace("'", "''");
		}

		public static int Find(string criteria)
		{
			return DBJobTxTp.GetID(criteria);
		}

		public static int FindByCode(JobDetail.TransactionSource source, string code)
		{
			// For example, source Payables (cast to its int value) with code LAB gives TxType =
			// 'LAB' and Source = followed by that number.
			return Find(string.Format("TxType = '{0}' and Source = {1}", EscapeSql(code), (int)source));
		}

		public static int FindByCode(string code)
		{
			// Matches on code alone across every source, so a code used under two sources can
			// match either row.
			return Find(string.Format("TxType = '{0}' ", EscapeSql(code)));
		}

		public static JobTransactionCode Get(string criteria)
		{
			int id = Find(criteria);
			// Find reports no match as -1, which becomes a null result rather than an exception.
			if (id == -1) return null;
			return new JobTransactionCode(id);
		}

		public static JobTransactionCode GetByCode(JobDetail.TransactionSource source, string code)
		{
			int id = FindByCode(source, code);
			if (id == -1) return null;
			return new JobTransactionCode(id);
		}



		#endregion Methods

		#region Internal Members

		public override string Code
		{
			get { return record.TxType; }
			set { record.TxType = value; }
		}

		public override string Description
		{
			get { return record.Description; }
			set { record.Description = value; }
		}

		/// <summary>
		/// Checks run in order: a non-empty code first, then the duplicate test, and only then the
		/// write.
		/// </summary>
		protected internal override void OnSave()
		{

			if (Code.Length == 0)
			{
				throw new EvolutionException("Code cannot be empty");
			}

			// The duplicate lookup uses the code together with this type's source, so only a row
			// under the same source is the one passed to RejectDuplicate with this exception.
			RejectDuplicate(FindByCode(Source, Code), new EvolutionException("A Job Transaction with code '{0}' already exists.", Code));

			// An ID of 0 means the record has not yet been stored, so it is inserted; otherwise
			// the existing row is updated.
			if (ID == 0)
			{
				record.Insert();
			}
			else
				record.Update();
		}

		public static DataTable List(string criteria)
		{
			// Passes an empty first argument and forwards criteria unchanged to DBJobTxTp.List.
			return DBJobTxTp.List("", criteria);
		}

		#endregion Internal Members

	
	}
}
