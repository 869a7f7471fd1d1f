using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;



namespace SyreTra
{
	#region AnBat
	/// <summary>
	/// An evolution cashbook batch to receive and disburse cash.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CashbookBatch : BranchedRecordBase
	{
		#region Data record.
		/// <summary>
		/// This is one instance per batch. Each save overwrites its fields before
		/// Execute runs.
		/// </summary>
		private readonly BatchPermissionsNew newBatchPermission= new BatchPermissionsNew();
		internal SyreTra.Internal.Database.DBCbBatches record = new SyreTra.Internal.Database.DBCbBatches();
		private TransactionCode tranCode;
		private GLAccount bankAccount;
		private GLAccount arAccount;
		private GLAccount apAccount;
		private GLAccount taxAccount;
		private CashbookBatchDetailCollection detail;
		private Agent agent;
		private Currency currency;
		private const string CODE_BASE = "NextCbBatch";
		private const string REF_BASE = "NextCbBatchRef";
		public bool IsLoading { get; internal set; }
		#endregion

		/// <summary>
		/// Create an unsaved bank batch.
		/// </summary>
		public CashbookBatch()
		{
			// A new batch takes its accounts, tax rates and codes from the company cashbook
			// defaults.
			record.iRefLineOpt = record.iDescLineOpt = record.iDateLineOpt = 1;
			record.bClearBatch = record.bDupRefs = true;
			record.iTrCodeID = Defaults.GeneralLedger.CashbookBatches.TransactionCodeID;
			record.iGLBankAccID = Defaults.GeneralLedger.CashbookBatches.BankAccountID;
			record.iGLARAccID = Defaults.GeneralLedger.CashbookBatches.AccountsReceivableAccountID;
			record.iGLAPAccID = Defaults.GeneralLedger.CashbookBatches.AccountsPayableAccountID;
			record.iInputTaxID = Defaults.GeneralLedger.CashbookBatches.InputTaxRateID;
			record.iInputTaxAccID = Defaults.GeneralLedger.CashbookBatches.InputTaxAccountID;
			record.iOutputTaxID = Defaults.GeneralLedger.CashbookBatches.OutputTaxRateID;
			record.iOutputTaxAccID = Defaults.GeneralLedger.CashbookBatches.OutputTaxAccountID;
			record.dDefDate = record.dDateBatchCreated = DateTime.Today;
			record.iARDiscTrCodeID = Defaults.GeneralLedger.CashbookBatches.ARDiscTransactionCodeID;
			record.iAPDiscTrCodeID = Defaults.GeneralLedger.CashbookBatches.APDiscTransactionCodeID;
			record.bModuleGL = record.bModuleAP = record.bModuleAR = true;
			record.xAPAccAttribute = record.xARAccAttribute = record.xBankAccAttribute = record.xInputTaxAccAttribute = record.xOutputTaxAccAttribute = string.Empty;
			detail = new CashbookBatchDetailCollection(this);
		}

		/// <summary>
		/// Load an existing bank batch.
		/// </summary>
		/// <param name="id">Cash batch's internal id.</param>
		public CashbookBatch(int id)
		{
			// The checkout check runs before loading and throws if another agent holds the batch.
			ValidateCheckOut(id);
			record.Get(id);
			detail = new CashbookBatchDetailCollection(this);
		}

		/// <summary>
		/// Load an existing bank batch by code.
		/// </summary>
		/// <param name="code">Cash batch code.</param>
		public CashbookBatch(string code) : this(CashbookBatch.FindByCode(code))
		{
		}

		/// <summary>
		/// The user defined external unique code.
		/// </summary>
		public string Code
		{
			get { return this.record.cBatchNo; }
			set { this.record.cBatchNo = value; }
		}

		/// <summary>
		/// The user defined description.
		/// </summary>
		public string Description
		{
			get { return this.record.cBatchDesc; }
			set { this.record.cBatchDesc = value; }
		}

		/// <summary>
		/// The business transaction unique auto numbered reference. Internal use only. For external reference, use Code.
		/// </summary>
		public string Reference
		{
			get { return this.record.cBatchRef; }
			internal set { this.record.cBatchRef = value; }
		}

		/// <summary>
		/// Contra Code used when posting to Bank Ledger and Accounts Receivables.
		/// </summary>
		public TransactionCode TransactionCode
		{
			get
			{
				// The object is loaded on first use. An ID of 0 means none is set, and the getter
				// returns null.
				if (this.tranCode == null && this.record.iTrCodeID > 0) this.tranCode = new TransactionCode(this.record.iTrCodeID);
				return this.tranCode;
			}
			set
			{
				RejectUnsaved(value);
				// Null clears the stored ID to 0. Otherwise the value must already be saved so
				// that it has an ID.
				if (value == null) this.record.iTrCodeID = 0;
				else this.record.iTrCodeID = value.ID;
				this.tranCode = value;
			}
		}

		/// <summary>
		/// Db Row Id for transaction code.
		/// </summary>
		public int TransactionCodeID
		{
			get { return this.record.iTrCodeID; }
			set
			{
				// The cached object is dropped only when the ID changes, so the next get reloads
				// it.
				if (value != this.record.iTrCodeID)
				{
					this.record.iTrCodeID = value;
					this.tranCode = null;
				}
			}
		}

		/// <summary>
		/// General ledger account debit for posting to Bank Ledger.
		/// </summary>
		public GLAccount BankAccount
		{
			get
			{
				if (this.bankAccount == null && this.record.iGLBankAccID > 0) this.bankAccount = new GLAccount(record.iGLBankAccID);
				return this.bankAccount;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null) this.record.iGLBankAccID = 0;
				else this.record.iGLBankAccID = value.ID;
				this.bankAccount = value;
			}
		}

		/// <summary>
		/// Db Row Id for bank account.
		/// </summary>
		public int BankAccountID
		{
			get { return this.record.iGLBankAccID; }
			set
			{
				if (value != this.record.iGLBankAccID)
				{
					this.record.iGLBankAccID = value;
					this.bankAccount = null;
				}
			}
		}

		/// <summary>
		/// General ledger account debit for posting to Accounts Receivables.
		/// </summary>
		public GLAccount AccountsReceivableAccount
		{
			get
			{
				if (this.arAccount == null && this.record.iGLARAccID > 0) this.arAccount = new GLAccount(record.iGLARAccID);
				return this.arAccount;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null) this.record.iGLARAccID = 0;
				else this.record.iGLARAccID = value.ID;
				this.arAccount = value;
			}
		}

		/// <summary>
		/// Db Row Id for Accounts Receivable account.
		/// </summary>
		public int AccountsReceivableAccountID
		{
			get { return this.record.iGLARAccID; }
			set
			{
				if (value != this.record.iGLARAccID)
				{
					this.record.iGLARAccID = value;
					this.arAccount = null;
				}
			}
		}

		/// <summary>
		/// General ledger account debit for posting to Accounts Payables.
		/// </summary>
		public GLAccount AccountsPayableAccount
		{
			get
			{
				if (this.apAccount == null && this.record.iGLAPAccID > 0) this.apAccount = new GLAccount(record.iGLAPAccID);
				return this.apAccount;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null) this.record.iGLAPAccID = 0;
				else this.record.iGLAPAccID = value.ID;
				this.apAccount = value;
			}
		}

		/// <summary>
		/// Db Row Id for Accounts Payable account.
		/// </summary>
		public int AccountsPayableAccountID
		{
			get { return this.record.iGLAPAccID; }
			set
			{
				if (value != this.record.iGLAPAccID)
				{
					this.record.iGLAPAccID = value;
					this.apAccount = null;
				}
			}
		}

		/// <summary>
		/// General ledger account debit for posting to Tax Accounts.
		/// </summary>
		public GLAccount TaxAccount
		{
			get
			{
				// This maps to the input tax account only. The output tax account is not exposed
				// here.
				if (this.taxAccount == null && this.record.iInputTaxAccID > 0) this.taxAccount = new GLAccount(record.iInputTaxAccID);
				return this.taxAccount;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null) this.record.iInputTaxAccID = 0;
				else this.record.iInputTaxAccID = value.ID;
				this.taxAccount = value;
			}
		}

		/// <summary>
		/// The foreign currency code of the batch.
		/// </summary>
		public Currency Currency
		{
			get
			{
				if (currency == null && record.iCurrencyID > 0)
				{
					currency = new Currency(record.iCurrencyID);
				}
				return currency;
			}
			set
			{
				RejectUnsaved(value);

				if (value == null)
					record.iCurrencyID = 0;
				else
					record.iCurrencyID = value.ID;

				currency = value;
			}
		}

		/// <summary>
		/// Db Row Id for Tax account.
		/// </summary>
		public int TaxAccountID
		{
			get { return this.record.iInputTaxAccID; }
			set
			{
				if (value != this.record.iInputTaxAccID)
				{
					this.record.iInputTaxAccID = value;
					this.taxAccount = null;
				}
			}
		}

		/// <summary>
		///  The user who created the batch.
		/// </summary>
		public Agent Owner
		{
			get
			{
				if (this.agent == null && this.record.iAgentBatchCreated > 0) this.agent = new Agent(this.record.iAgentBatchCreated);
				return this.agent;
			}
			set
			{
				RejectUnsaved(value);
				if (value == null) this.record.iAgentBatchCreated = 0;
				else this.record.iAgentBatchCreated = value.ID;
				this.agent = value;
			}
		}

		/// <summary>
		/// Db Row Id for agent.
		/// </summary>
		public int OwnerID
		{
			get { return this.record.iAgentBatchCreated; }
			set
			{
				if (value != this.record.iAgentBatchCreated)
				{
					this.record.iAgentBatchCreated = value;
					this.agent = null;
				}
			}
		}

		/// <summary>
		/// Clear batch items after posting occurs.
		/// </summary>
		public bool DoClearAfterPost
		{
			get { return this.record.bClearBatch; }
			set { this.record.bClearBatch = value; }
		}

		/// <summary>
		/// Enable general ledger postings upon processing. True by default.
		/// </summary>
		public bool AllowGeneralLedgerPosting
		{
			get { return this.record.bModuleGL; }
			set { this.record.bModuleGL = value; }
		}

		/// <summary>
		/// Enable accounts receivable ledger postings upon processing. True by default.
		/// </summary>
		public bool AllowAccountsReceivablePosting
		{
			get { return this.record.bModuleAR; }
			set { this.record.bModuleAR = value; }
		}

		/// <summary>
		/// Enable accounts payable ledger postings upon processing. True by default.
		/// </summary>
		public bool AllowAccountsPayablePosting
		{
			get { return this.record.bModuleAP; }
			set { this.record.bModuleAP = value; }
		}

		/// <summary>
		/// Include in bank reconciliation. False by default.
		/// </summary>
		public bool IncludeInBankRecon
		{
			get { return this.record.bIncludeBankStatement; }
			set { this.record.bIncludeBankStatement = value; }
		}

		/// <summary>
		/// Number of times processing should occur. For internal use only.
		/// </summary>
		public int RepeatLimit
		{
			get { return record.iMaxRecur; }
			set { record.iMaxRecur = value; }
		}

		/// <summary>
		/// Counter for repeat limit. For order use only.
		/// </summary>
		public int ProcessedCount
		{
			get { return record.iBatchPosted; }
		}

		/// <summary>
		/// Collection of the batch lines in this.
		/// </summary>
		public CashbookBatchDetailCollection Detail
		{
			get { return this.detail; }
		}

		/// <summary>
		/// Save the properties of this to the database.
		/// </summary>
		protected internal override void OnSave()
		{
			RejectEmpty(Description, "A cashbook batch requires a description.");
			RejectNull(Owner, "A cashbook batch requires an owner.");
			
			// Foreign currency code must be the same as that of the Bank Ledger Account.
			if (this.Currency != null && (this.BankAccount == null || this.BankAccount.Currency == null || this.Currency.Code != this.BankAccount.Currency.Code))
				throw new EvolutionNullReferenceException("The foreign currency of a cashbook batch must be the same as the foreign currency of the Bank Ledger Account");

			// Auto-numbering runs only for an unsaved batch with an empty Code. Code and Reference
			// use separate counters but share the same prefix and pad length.
			if (!IsSaved && Code == string.Empty)
			{
				SyreTra.Internal.Database.DBCbBatchDefs defs = Defaults.GeneralLedger.CashbookBatches.DefsRec;
				if (defs.bAutoNumbers)
					Code = ReferenceManager.Generate(CODE_BASE, defs.cPrefix, defs.iPadLength);
				if (defs.bBatchRefAutoNumbers)
					Reference = ReferenceManager.Generate(REF_BASE, defs.cPrefix, defs.iPadLength);
			}

			// If auto-numbering is off, a blank code still stops the save here.
			RejectEmpty(Code, "A cashbook batch requires a batch number.");
			// An ID of 0 means the batch has never been inserted.
			bool isNew = ID == 0;
			if (isNew)
				record.Insert();
			else
				record.Update();
			// Permissions are written after the insert so the new ID is available, and only for a
			// new batch. The detail lines are saved after the header so they can use the batch
			// ID.
			if (isNew)
				AddNewBatchPermissions();
			detail.Save();
		}

		/// <summary>
		/// Checks whether batch is still checkedout to others.
		/// </summary>
		internal void ValidateCheckOut(int id)
		{
			if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
			{
				// The agent holding the lock is shown as key\value.
				KeyValuePair <string, string > k = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
				string agent = k.Key + "\\" + k.Value;
				throw new EvolutionException("Cashbook batch is already checked out to '{0}'", agent);
			}
		}

		/// <summary>
		/// Add to batch permissions for new batch.
		/// </summary>
		private void AddNewBatchPermissions()
		{
			newBatchPermission.BatchID = ID;
			newBatchPermission.BatchType = this == null ? string.Empty : "C";
			newBatchPermission.AgentPermCreated = this.OwnerID;
			newBatchPermission.AgentID = 0;
			newBatchPermission.PermissionType = (int)BatchPermissionType.AllAgentsAndGroups;
			newBatchPermission.Execute();
		}

		protected internal override void OnDelete()
		{
			throw new NotSupportedException("A cashbook batch cannot be deleted.");
		}

		/// <summary>
		/// The unique internal auto numbered ID from the server.
		/// </summary>
		public override int ID
		{
			get { return record.idBatches; }
		}

		/// <summary>
		/// The unique internal auto numbered ID from the server.
		/// </summary>
		public override long LongID
		{
			get { return record.idBatches; }
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// The default line description when posted to bank ledger.
		/// </summary>
		public string DefaultDescription
		{
			get { return this.record.cDefDesc; }
			set { this.record.cDefDesc = value; }
		}

		/// <summary>
		/// The default line reference when posted to bank ledger.
		/// </summary>
		public string DefaultReference
		{
			get { return this.record.cDefRef; }
			set { this.record.cDefRef = value; }
		}

		/// <summary>
		/// Get batch ID by batch SQL where criteria. If none found, returns 0.
		/// </summary>
		public static int Find(string criteria)
		{
			// The criteria are passed through as given.
			return SyreTra.Internal.Database.DBCbBatches.GetID(criteria);
		}

		/// <summary>
		/// Get batch ID by batch code. If none found, returns 0.
		/// </summary>
		public static int FindByCode(string code)
		{
			// Single quotes are doubled so the code fits inside an SQL string literal. A null code
			// is treated as empty.
			return SyreTra.Internal.Database.DBCbBatches.GetID(string.Format("cBatchNo = '{0}'", (code ?? string.Empty).Replace("'", "''")));
		}

		/// <summary>
		/// List all cashbook batch. Returns DataTable.
		/// </summary>
		/// <param name="criteria">Batch filter.</param>
		public static DataTable List(string criteria)
		{
			return List(criteria, "cBatchNo");
		}

		/// <summary>
		/// List all cashbook batch. Returns DataTable.
		/// </summary>
		/// <param name="criteria">Batch filter.</param>
		/// <param name="sortOrder">Output order.</param>
		public static DataTable List(string criteria, string sortOrder)
		{
			return SyreTra.Internal.Database.DBCbBatches.List(string.Empty, criteria, sortOrder);
		}
	}
	#endregion
}
