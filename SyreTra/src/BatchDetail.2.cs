/*
 * Holds one line of an accounts receivable, accounts payable or general ledger batch in a database
 * record. Its properties read and write that record and cache the related objects they build from
 * its stored IDs. The amount setters keep the exclusive and inclusive amounts, and the home and
 * foreign amounts, in step through the tax rate and the exchange rate. OnSave checks the line and
 * writes it before its contra splits. Process checks the line and posts it either as a general
 * ledger batch or as a customer or supplier transaction, with the contra account or contra split
 * lines supplying the other side. The owning batch must be attached with SetOwner before the line
 * is saved, deleted or processed.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace SyreTra
{
	/// <summary>
	/// Exposes a dual COM interface built from the class's public members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class BatchDetail : BranchedRecordBase
	{
		//Attributes
		private SyreTra.Internal.Database.DBARAPBatchLines record = new SyreTra.Internal.Database.DBARAPBatchLines(); 
		/// <summary>
		/// Built with this line as its parent, both in the default constructor and again in _Get
		/// after the row is loaded.
		/// </summary>
		private BatchContraSplitCollection contraSplit; 
		/// <summary>
		/// Reused for each general ledger posting; every Process method clears it first.
		/// </summary>
		protected internal GLBatch glBatch = new GLBatch(); 
		/// <summary>
		/// Batch this line belongs to; OnSave, OnDelete and posting read its ID, Reference and
		/// DefaultTaxAccount.
		/// </summary>
		private BatchBase owner; 
		private AccountBase account; 
		private TransactionCode trCode; 
		private GLAccount glContraAccount;
		private TaxRate taxType;
		private TaxMode taxMode;
		private Currency currency;
		private Project project;
		private SalesRepresentative salesRep;
		private SettlementTerms term;
		private TaxIndustryCode taxIndustry;

		/// <summary>
		/// Re-entrancy guard: a home amount setter sets the matching foreign amount, whose setter
		/// would set the home amount again; while the flag is up, that second hop stops.
		/// </summary>
		private bool amountsChanging = false;
		/// <summary>
		/// Unrounded working values from the last calculation; only their rounded forms are written
		/// to the record.
		/// </summary>
		private double amountExcl = 0d;
		private double amountIncl = 0d;
		private double amountExclForeign = 0d;
		private double amountInclForeign = 0d;
		/// <summary>
		/// Percentage taken from TaxType, e.g. 15 means 15%; the amount calculations read it
		/// directly.
		/// </summary>
		private double taxRate = 0;
		private double amountTax = 0;
		private double amountTaxForeign = 0;
		
		//work variables to be used during list screen operations
		public bool IsLoading { get; set; }
		public bool IsProcessing { get; internal set; }
		public bool IsTaxModeSet { get; internal set; }
        public bool IsTaxOnContraSplit { get; internal set; }

		/// <summary>
		/// New unsaved line: debit by default, with a freshly generated permanent line ID.
		/// </summary>
		public BatchDetail()
		{
			contraSplit = new BatchContraSplitCollection(this);
			Initialise();
		}

		public BatchDetail(int id): this(id, null)
		{
		}

		/// <summary>
		/// Loads a saved line: the record is fetched through the cache, its permanent ID is
		/// registered as used, the owner is attached, and _Get reads the row and rebuilds the
		/// contra splits.
		/// </summary>
		public BatchDetail(int id, BatchBase batch)
		{
			record = (SyreTra.Internal.Database.DBARAPBatchLines)SyreTra.Internal.RecordCacheManager.Fetch(
				typeof(SyreTra.Internal.Database.DBARAPBatchLines), id);
			
			//Track the unique id of line so it won't be re-used
			Defaults.UniqueIDList.Add(record.idLinePermanent);

			SetOwner(batch);
			_Get(id);
			// Without this the cached rate stays 0, and the next amount change would make the
			// inclusive amount equal the exclusive one.
			if(TaxType != null) taxRate = TaxType.Rate;
		}

		public override int ID
		{
			get { return record.idARAPBatchLines; }

		}

		public override long LongID
		{
			get{	return record.idARAPBatchLines;	}
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		public DateTime Date
		{
			get{ return record.dTxDate;}
			set
			{
				// A value of 14:30 on a day is stored as midnight of that day.
				record.dTxDate = value.Date; //ignore the time componant completely
			}
		}

		public int PermanentLineID
		{
			get{return record.idLinePermanent;}
			internal set{ record.idLinePermanent = value; }
		}

		public BatchModule LineModule
		{
			get{ return (BatchModule)record.iModule; }
			set{ record.iModule = (int)value; }
		}

		/// <summary>
		/// Builds the transaction code on first use from the stored ID; an ID of 0 or less means
		/// none.
		/// </summary>
		public TransactionCode TransactionCode
		{
			get
			{
				if(trCode == null && record.iTrCodeID > 0)
				{
					trCode = new TransactionCode(record.iTrCodeID);
				}
				return trCode;
			}
			// After storing the new code, the contra account is defaulted; SetGLContraAccount
			// keeps a contra account that is already set, so only an empty one is filled from the
			// code.
			set 
			{
				this.ValidateBranchRelation(value);
				
				RecordBase.RejectUnsaved(value);

				if(value == null)
				{
					record.iTrCodeID = 0;
				}
				else
				{
					record.iTrCodeID = value.ID;
				}
				trCode = value;
				//cascade trcode's GL and TrDescr
				GLContraAccount = SetGLContraAccount();
			}
		}

		public int TransactionCodeID
		{
			get{ return record.iTrCodeID; }
			set
			{
				// Assigning the ID already stored does nothing, so the contra account is not
				// re-defaulted.
				if(value != TransactionCodeID)
				{
					this.TransactionCode = new TransactionCode(value);
				}
			}
		}

		/// <summary>
		/// The stored ID is read as a GL account, supplier or customer according to LineModule; the
		/// Unknown module or an ID of 0 gives null.
		/// </summary>
		public AccountBase Account
		{
			get
			{
				if(account == null)
				{
					switch(LineModule)
					{
						case BatchModule.GeneralLedger:
							if(record.iAccountID > 0)
							{
								account = new GLAccount(record.iAccountID);
							}
							break;
						case BatchModule.AccountsPayable:
							if(record.iAccountID > 0)
							{
								account = new Supplier(record.iAccountID);
							}
							break;
						case BatchModule.AccountsReceivable:
							if(record.iAccountID > 0)
							{
								account = new Customer(record.iAccountID);
							}
							break;
					}
				}
				return account;
			}
			set
			{
				this.ValidateBranchRelation(value);
				
				// Clearing the account also clears record.iAccountID, but LineModule stays as it was.
				if(value == null)
				{
					account = null;
					record.iAccountID = 0;
					//leave line module as is
					return;
				}
				// Assigning the same account again returns before currency and exchange rate are
				// re-defaulted.
				if(AreEqual(account, value))
				{
					//no change so cascade change of account is expensive - so return from here
					return;
				}

				RecordBase.RejectUnsaved(value, "The account being assigned to the batch transaction has not been saved yet");
				account = value;

				// The account type decides LineModule, which the getter and Process later rely on.
				if(value as GLAccount != null)
				{
					record.iAccountID = value.ID;
					LineModule = BatchModule.GeneralLedger;
					//no need to update currency & exchange rate as it does not apply to GL accounts
				}
				else if(value as Supplier != null)
				{
					record.iAccountID = value.ID;
					LineModule = BatchModule.AccountsPayable;
					// Currency is set before the exchange rate because the ExchangeRate setter
					// rejects any rate other than 1 while Currency is null.
					defaultCurrency();
					defaultExchangeRate();
					
				}
				else if(value as Customer != null)
				{
					record.iAccountID = value.ID;
					LineModule = BatchModule.AccountsReceivable;
					defaultCurrency();
					defaultExchangeRate();
				}
				else
				{
					throw new EvolutionException("Invalid account type for batch detail account specified.  Valid types are: GL account, AP account, AR Account");
				}
			}
		}

		/// <summary>
		/// Changes only the stored ID and drops the cached object; LineModule is kept, so the
		/// getter reads the new ID under the current module, and no currency or rate is defaulted.
		/// </summary>
		public int AccountID
		{
			get{ return record.iAccountID; }
			set
			{
				if(value != record.iAccountID)
				{
					record.iAccountID = value;
					account = null;
				}
			}
		}

		/// <summary>
		/// Null when the line's account is not a GL account.
		/// </summary>
		public GLAccount GLAccount
		{
			get
			{
				return (Account as GLAccount);
			}
			set
			{
				this.ValidateBranchRelation(value);
				Account = value;
			}
		}

		/// <summary>
		/// Returns the raw account ID whatever the module; the setter goes through the Account
		/// setter, so it switches the line to the General Ledger module.
		/// </summary>
		public int GLAccountID
		{
			get{ return record.iAccountID; }
			set
			{
				if(value != GLAccountID)
				{
					this.GLAccount = new GLAccount(value);
				}
			}
		}

		public Supplier Supplier
		{
			get
			{
				return (Account as Supplier);
			}
			set
			{
				this.ValidateBranchRelation(value);
				Account = value;
			}
		}

		/// <summary>
		/// Same raw ID as AccountID; setting a different ID switches the line to Accounts Payable
		/// through the Account setter.
		/// </summary>
		public int SupplierID
		{
			get{ return record.iAccountID; }
			set
			{
				if(value != SupplierID)
				{
					this.Supplier = new Supplier(value);
				}
			}
		}

		public Customer Customer
		{
			get
			{
				return (Account as Customer);
			}
			set
			{
				this.ValidateBranchRelation(value);
				Account = value;
			}
		}

		/// <summary>
		/// Same raw ID as AccountID; setting a different ID switches the line to Accounts
		/// Receivable through the Account setter.
		/// </summary>
		public int CustomerID
		{
			get{ return record.iAccountID; }
			set
			{
				if(value != CustomerID)
				{
					this.Customer = new Customer(value);
				}
			}
		}

		/// <summary>
		/// Built on first use from the stored contra ID, as with TransactionCode.
		/// </summary>
		public GLAccount GLContraAccount
		{
			get
			{
				if(glContraAccount == null && record.iGLContraID > 0)
				{
					glContraAccount  = new GLAccount(record.iGLContraID);
				}
				return glContraAccount;
			}
			set 
			{
				this.ValidateBranchRelation(value);
				
				RecordBase.RejectUnsaved(value);

				if(value == null)
				{
					record.iGLContraID = 0;
				}
				else
				{
					record.iGLContraID = value.ID;
				}
				glContraAccount = value;
			}
		}

		public int GLContraAccountID
		{
			get{ return record.iGLContraID; }
			set
			{
				if(value != GLContraAccountID)
				{
					GLContraAccount = new GLAccount(value);
				}
			}
		}

		/// <summary>
		/// Null means a home currency line; setting it re-defaults the exchange rate from the
		/// account's currency.
		/// </summary>
		public Currency Currency
		{
			get
			{
				if(currency == null && 
					record.iAccountCurrencyID > 0)
				{
					currency = new Currency(record.iAccountCurrencyID);
				}
				return currency;
			}
			internal set
			{
				RecordBase.RejectUnsaved(value);

				if(value == null)
				{
					record.iAccountCurrencyID = 0;
				}
				else
				{
					record.iAccountCurrencyID = value.ID;
				}
				currency = value;
				defaultExchangeRate();
			}
		}

		public int CurrencyID
		{
			get{ return record.iAccountCurrencyID; }
		}

		/// <summary>
		/// A stored rate of 0 reads as 1, so a row never given a rate behaves as home currency.
		/// </summary>
		public double ExchangeRate
		{
			get
			{
				if(record.fExchangeRate == 0)
				{
					return 1d;
				}
				return record.fExchangeRate;
			}
			set
			{
				// Only a line with a foreign currency may carry a rate other than 1; the value is
				// validated and rounded before storing.
				if(value != 1d && Currency == null)
				{
					throw new EvolutionException("Cannot override the exchange rate on a home currency transaction.");
				}
				TransactionBase.ValidateExchangeRate(value);
				record.fExchangeRate = Utils.ExchangeRateRound(value);
			}
		}

		public bool PostDated
		{
			get{ return record.bPostDated; }
			set{ record.bPostDated = value; }
		}

		public string Reference
		{
			get{ return record.cReference; }
			set{ record.cReference = value; }
		}

		public string Description
		{
			get{ return record.cDescription; }
			set{ record.cDescription = value; }
		}

		public string OrderNumber
		{
			get{ return record.cOrderNumber; }
			set{ record.cOrderNumber = value; }
		}

		/// <summary>
		/// Puts the line in Exclusive mode and derives the inclusive amount, then mirrors the value
		/// into the foreign amounts. At a rate of 15, 100 gives an inclusive 115; with a currency,
		/// AmountExclusiveForeign receives 100 converted at ExchangeRate and computes its own
		/// inclusive value.
		/// </summary>
		public double AmountExclusive
		{
			get
			{
				return record.fAmountExcl; 
			}
			set
			{
				if(value < 0)
				{
					throw new EvolutionException("Exclusive amount cannot be negative.");
				}
				TaxMode = SyreTra.TaxMode.Exclusive;
				IsTaxModeSet = true;
				CalculateLineAmounts(value);
				if(!amountsChanging)
				{
					amountsChanging = true;
					AmountExclusiveForeign = getForeignValue(value);
					amountsChanging = false;
				}
			}
		}

		public double AmountExclusiveForeign
		{
			get
			{
				return record.fAmountExclForeign;
			}
			// Same as AmountExclusive in the other direction: the foreign value is converted back
			// to home currency and pushed into AmountExclusive under the guard.
			set
			{
				if(value < 0)
				{
					throw new EvolutionException("Exclusive foreign amount cannot be negative.");
				}
                TaxMode = SyreTra.TaxMode.Exclusive;
                IsTaxModeSet = true;
                CalculateLineAmountsForeign(value);
				if(!amountsChanging)
				{
					amountsChanging = true;
					AmountExclusive = getLocalValue(value);
					amountsChanging = false;
				}
			}
		}

		/// <summary>
		/// Puts the line in Inclusive mode; at a rate of 15, 115 gives an exclusive 100, and the
		/// value is then mirrored into the foreign amounts.
		/// </summary>
		public double AmountInclusive
		{
			get
			{
				return record.fAmountIncl; 
			}
			set
			{
				if(value < 0)
				{
					throw new EvolutionException("Inclusive amount cannot be negative.");
				}
                TaxMode = SyreTra.TaxMode.Inclusive;
                IsTaxModeSet = true;
                CalculateLineAmounts(value);
				if(!amountsChanging)
				{
					amountsChanging = true;
					AmountInclusiveForeign = getForeignValue(value);
					amountsChanging = false;
				}
			}
		}

		public double AmountInclusiveForeign
		{
			get
			{
				return record.fAmountInclForeign;
			}
			// Converts the foreign value back to home currency and pushes it into AmountInclusive
			// under the guard.
			set
			{
				if(value < 0)
				{
					throw new EvolutionException("Inclusive foreign amount cannot be negative.");
				}
                TaxMode = SyreTra.TaxMode.Inclusive;
                IsTaxModeSet = true;
                CalculateLineAmountsForeign(value);
				if(!amountsChanging)
				{
					amountsChanging = true;
					AmountInclusive = getLocalValue(value);
					amountsChanging = false;
				}
			}
		}

		public TaxRate TaxType
		{
			get
			{
				if(taxType == null && record.iTaxTypeID > 0)
				{
					taxType = new TaxRate(record.iTaxTypeID);
				}
				return taxType;
			}
			// Updates the cached rate, then recalculates home and foreign amounts from whichever
			// amount the current mode treats as entered.
			set 
			{
				taxType = value;

				if(value != null)
				{
					record.iTaxTypeID = taxType.ID;
					taxRate = taxType.Rate;
				}
				else
				{
					record.iTaxTypeID = 0;
					taxRate = 0;
				}
				// In Inclusive mode the inclusive amount is passed as the base, otherwise the
				// exclusive amount.
				CalculateLineTax(taxMode == SyreTra.TaxMode.Inclusive ? AmountInclusive : AmountExclusive);
			}
		}

		/// <summary>
		/// Set by the four amount setters; it decides which amount CalculateLineAmounts treats as
		/// the base.
		/// </summary>
		public TaxMode TaxMode
		{
			get
			{
				return taxMode;
			}
			internal set
			{
				taxMode = value;
			}
		}

		/// <summary>
		/// Unlike the lazy getters above, returns only the object assigned through the setter;
		/// ProjectID holds the stored ID.
		/// </summary>
		public Project Project
		{
			get
			{			
				if(project != null)
				{
					return project;
				}
				return null;
			}
			set 
			{				
				this.ValidateBranchRelation(value);

				if(value != null)
				{
					record.iProjectID = value.ID;
					project = value;
				}
				else
				{
					record.iProjectID = 0;
					project = null;
				}
			}
		}

		public int ProjectID
		{
			get{ return record.iProjectID; }
			set
			{
				if(value != ProjectID)
				{
					this.Project = new Project(value);
				}
			}
		}

		/// <summary>
		/// Returns only the object assigned through the setter; RepresentativeID holds the stored
		/// ID.
		/// </summary>
		public SalesRepresentative Representative
		{
			get
			{
				if(salesRep != null)
				{
					return salesRep;
				}
				return null;
			}
			set 
			{
				this.ValidateBranchRelation(value);
				
				if(value != null)
				{
					record.iSalesRepID = value.ID;
					salesRep = value;
				}
				else
				{
					record.iSalesRepID = 0;
				}
			}
		}

		public int RepresentativeID
		{
			get{ return record.iSalesRepID; }
			set
			{
				if(value != RepresentativeID)
				{
					Representative = new SalesRepresentative(value);
				}
			}
		}

		/// <summary>
		/// Returns only the object assigned through the setter; the setter runs
		/// ValidateSettlementTerm on the new value.
		/// </summary>
		public SettlementTerms SettlementTerm
		{
			get
			{
				if(term != null)
				{
					return term;
				}
				return null;
			}
			set 
			{				
				this.ValidateBranchRelation(value);

				if(value != null)
				{
					// The new term is assigned first so ValidateSettlementTerm checks it; the
					// previous term is restored if it is rejected.
					int oldTermID = record.iBatchSettlementTermsID;
					SettlementTerms oldTerm = term;
					record.iBatchSettlementTermsID = value.ID;
					term = value;
					try
					{
						ValidateSettlementTerm();
					}
					catch
					{
						record.iBatchSettlementTermsID = oldTermID;
						term = oldTerm;
						throw;
					}
				}
				else
				{
					record.iBatchSettlementTermsID = 0;
				}
			}
		}

		public int SettlementTermID
		{
			get{ return record.iBatchSettlementTermsID; }
			set
			{
				if(value != SettlementTermID )
				{
					SettlementTerm = new SettlementTerms(value);
				}
			}
		}

		/// <summary>
		/// For receivable and payable lines, Process overwrites this from the transaction code
		/// before posting.
		/// </summary>
		public bool IsDebit
		{
			get{ return record.bIsDebit; }
			set{ record.bIsDebit = value; }
		}

		public BatchContraSplitCollection ContraSplit
		{
			get{ return contraSplit; }
		}

		/// <summary>
		/// Decides the posting path: with splits, the other side of the line comes from the split
		/// lines instead of the single contra account.
		/// </summary>
		public bool HasContraSplit
		{
			get{ return ContraSplit != null && ContraSplit.Count > 0;}
		}

		/// <summary>
		/// Built on first use from the stored industry code ID.
		/// </summary>
		public TaxIndustryCode TaxIndustry
		{
			get
			{
				if(taxIndustry == null && record.iMajorIndustryCodeID > 0)
				{
					taxIndustry = new TaxIndustryCode(record.iMajorIndustryCodeID);
				}
				return taxIndustry;
			}
			set
			{
				RecordBase.RejectUnsaved(value);

				if(value == null)
				{
					record.iMajorIndustryCodeID = 0;
				}
				else
				{
					record.iMajorIndustryCodeID = value.ID;
				}
				taxIndustry = value;
			}
		}

		public int TaxIndustryID
		{
			get
			{
				return record.iMajorIndustryCodeID;
			}
			set
			{
				// Changes only the stored ID and drops the cached object.
				if(value != record.iMajorIndustryCodeID)
				{
					record.iMajorIndustryCodeID = value;
					taxIndustry = null;
				}
			}
		}

		/// <summary>
		/// Checks run before anything is written: the owner must exist and be saved because its ID
		/// becomes the line's batch ID, and a date and transaction code are required. Contra splits
		/// are saved after the line row is written.
		/// </summary>
		protected internal override void OnSave()
		{
			RecordBase.RejectNull(owner, "A batch detail record needs to be part of a batch collection.");
			RecordBase.RejectUnsaved(owner, "A batch detail record cannot be saved before its owner.");
			RecordBase.RejectTrue(Date == Defaults.NullDate , "Date not set on batch detail record");
			RecordBase.RejectNull(TransactionCode, "Transaction code not set on batch detail record");
			ValidateTaxIndustryCode();

			record.iBatchID = owner.ID;			

			// With tax entered on the splits, the line amounts are replaced by the split totals
			// and the owning batch is told to enter tax on the GL contra split.
			if(this.IsTaxOnContraSplit && HasContraSplit)
			{
				this.RecalculateLineAmounts();
				owner.EnterTaxOnGlContraSplit = this.IsTaxOnContraSplit;
			}

			// Applied after ValidateTaxIndustryCode; SetDefaultIndustryCode skips payable lines,
			// so the default cannot trip that check.
			SetDefaultIndustryCode();

			// An ID of 0 means the row has not been inserted yet.
			if(ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}

			contraSplit.Save();
		}

		/// <summary>
		/// IsProcessing is raised for the duration of posting. Receivable and payable lines take
		/// their direction from the transaction code; GL lines keep IsDebit as set, and an Unknown
		/// module posts nothing.
		/// </summary>
		protected internal void Process()
		{
			ValidatePosting();
			IsProcessing = true;

			switch(LineModule)
			{
				case BatchModule.AccountsReceivable:
					IsDebit = TransactionCode.IsDebitTrans;
					ProcessCustomerLine();
					break;
				case BatchModule.AccountsPayable:
					IsDebit = TransactionCode.IsDebitTrans;
					ProcessSupplierLine();
					break;
				case BatchModule.GeneralLedger:
					ProcessGeneralLedgerLine();
					break;
				case BatchModule.Unknown:
					break;
			}

			IsProcessing = false;
		}

		/// <summary>
		/// A line never saved has ID 0 and no row, so only the owner check applies to it.
		/// </summary>
		protected internal override void OnDelete()
		{
			if(owner == null)
			{
				throw new EvolutionException("A batch detail record cannot be deleted unless it belongs to a batch.");
			}	
			if(ID !=0)
			{
				record.Delete();
			}
		}

		/// <summary>
		/// The criteria string is passed to the database layer unchanged.
		/// </summary>
		public static int Find(string criteria)
		{
			return SyreTra.Internal.Database.DBARAPBatchLines.GetID(criteria);
		}

		public static DataTable List(string criteria)
		{
			return SyreTra.Internal.Database.DBARAPBatchLines.List("", criteria, "");
		}

		/// <summary>
		/// MemberwiseClone is shallow, so the copy shares the contra split collection, GL batch and
		/// cached objects with the source; only the record is copied, and its IDs are zeroed so a
		/// save inserts a new row with no batch.
		/// </summary>
		public BatchDetail Clone()
		{
			BatchDetail dest = (BatchDetail)MemberwiseClone();
			dest.record = (SyreTra.Internal.Database.DBARAPBatchLines)record.Clone();
			dest.record.idARAPBatchLines = 0;
			dest.record.iBatchID = 0;
			return dest;
		}

		/// <summary>
		/// Hook run before the GL batch is posted; setting Cancel makes processing throw instead of
		/// posting.
		/// </summary>
		protected virtual void BeforePostGLBatch(BatchDetail batchBase, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Hook run before a customer or supplier transaction is posted; setting Cancel makes
		/// processing throw instead of posting.
		/// </summary>
		protected virtual void BeforePostSubLedger(BatchDetail batchBase, CancelEventArgs e)
		{
		}

		protected internal void Initialise()
		{
			IsDebit = true;

			//Generate a unique id
			PermanentLineID = Defaults.GenerateUniqueID();
		}		

		/// <summary>
		/// The finally block lowers IsLoading even when the row read throws; the contra split
		/// collection is rebuilt only after the row is loaded.
		/// </summary>
		internal void _Get(int id)
		{
			try
			{
				IsLoading = true;
				record.Get(id);

				contraSplit = new BatchContraSplitCollection(this);
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// In Exclusive mode, 200 at a rate of 15 gives an inclusive 230; in Inclusive mode, 230
		/// gives 200. A rate of exactly 100 in Inclusive mode is special-cased to an exclusive 0.
		/// Only the rounded values are stored in the record.
		/// </summary>
		private void CalculateLineAmounts(double amount)
		{
			switch(taxMode)
			{
				case SyreTra.TaxMode.Exclusive:
					amountExcl = amount;
					amountIncl = (amountExcl * (1d + (taxRate)/100));
					break;

				case SyreTra.TaxMode.Inclusive:
					amountIncl = amount;
					amountExcl = (taxRate == 100) ? 0 : (amountIncl / (1d + (taxRate)/100));
					break;
			}
			record.fAmountExcl = Utils.CurrencyRound(amountExcl);
			record.fAmountIncl = Utils.CurrencyRound(amountIncl);
		}

		/// <summary>
		/// Same calculation as CalculateLineAmounts for the foreign pair, using the same cached
		/// rate.
		/// </summary>
		private void CalculateLineAmountsForeign(double amountForeign)
		{
			switch(taxMode)
			{
				case SyreTra.TaxMode.Exclusive:
					amountExclForeign = amountForeign;
					amountInclForeign = (amountExclForeign * (1d + (taxRate)/100));
					break;

				case SyreTra.TaxMode.Inclusive:
					amountInclForeign = amountForeign;
					amountExclForeign = (taxRate == 100) ? 0 : (amountInclForeign / (1d + (taxRate)/100));
					break;
			}
			record.fAmountExclForeign = Utils.CurrencyRound(amountExclForeign);
			record.fAmountInclForeign = Utils.CurrencyRound(amountInclForeign);
		}

		/// <summary>
		/// Recomputes both home and foreign amounts when the tax rate changes. When TaxType is
		/// null, the rate is zeroed and the amounts are recalculated without tax.
		/// </summary>
		internal void CalculateLineTax(double amount)
		{
			if(TaxType == null)
			{
				taxRate = 0;
			}
			else
			{
				taxRate = TaxType.Rate;
			}
			CalculateLineAmounts(amount);
			// The foreign base is the home amount converted at ExchangeRate, so any foreign amount
			// entered before is replaced.
			CalculateLineAmountsForeign(getForeignValue(amount));
		}

		/// <summary>
		/// Line totals become the sums over the contra splits, rounded with the selling price
		/// rounding rather than currency rounding; tax mode and rate are not consulted.
		/// </summary>
		internal void RecalculateLineAmounts()
		{
			record.fAmountExcl = Utils.InventorySellingPriceRound(ContraSplit.TotalAmountExclusive);
			record.fAmountExclForeign = Utils.InventorySellingPriceRound(ContraSplit.TotalAmountExclusiveForeign);
			record.fAmountIncl = Utils.InventorySellingPriceRound(ContraSplit.TotalAmountInclusive);
			record.fAmountInclForeign = Utils.InventorySellingPriceRound(ContraSplit.TotalAmountInclusiveForeign);
		}

		/// <summary>
		/// Only customer and supplier accounts carry a currency; a GL account leaves Currency as it
		/// was. Setting Currency also runs defaultExchangeRate.
		/// </summary>
		private void defaultCurrency()
		{
			if(Account != null)
			{
				if(Account as Customer != null || Account as Supplier != null)
				{
					Currency = ((DrCrAccount)Account).Currency;
				}
				else
				{
					//we don't handle foreign currency values on the batch for GL accounts
				}
			}
			else
			{
				//Account is null
				Currency = null;
			}
		}

		/// <summary>
		/// Suppliers use the buying rate and customers the selling rate for the line's Date, so
		/// Date should be set before the account. A receivable or payable account with no currency
		/// leaves the rate unchanged.
		/// </summary>
		private void defaultExchangeRate()
		{
			if(Account != null)
			{
				if(Account as Supplier != null  &&
					((DrCrAccount)Account).Currency != null)
				{
					ExchangeRate = ((DrCrAccount)Account).Currency.Rates[this.Date].BuyingRate;
				}
				else if(Account as Customer != null  &&
					((DrCrAccount)Account).Currency != null)
				{
					ExchangeRate = ((DrCrAccount)Account).Currency.Rates[this.Date].SellingRate;
				}
				else if(Account as GLAccount != null) 
				{
					ExchangeRate = 1;
				}
			}
			else
			{
				//Account is null
				ExchangeRate = 1;
			}
		}

		/// <summary>
		/// An existing contra account wins; otherwise the transaction code's Account2ID is used,
		/// and 0 or no code gives null.
		/// </summary>
		private GLAccount SetGLContraAccount()
		{
			if(GLContraAccount != null)
			{
				return GLContraAccount;
			}
			int contra = (trCode != null) ? trCode.Account2ID : 0;
			if(contra == 0)
			{
				return null;
			}
			return new GLAccount(contra);
		}

		private double getForeignValueRounded(double value)
		{
			return Utils.CurrencyRound(this.getForeignValue(value));
		}

		/// <summary>
		/// Home currency lines return the value unchanged; otherwise it is converted with
		/// ExchangeRate.
		/// </summary>
		private double getForeignValue(double value)
		{
			if(Currency != null)
			{
				return Utils.ToCurrency(value, ExchangeRate);
			}
			return value;
		}

		private double getLocalValueRounded(double value)
		{
			return Utils.CurrencyRound(this.getLocalValue(value));
		}

		/// <summary>
		/// Reverse of getForeignValue: a foreign value is brought back to home currency with the
		/// same rate.
		/// </summary>
		private double getLocalValue(double value)
		{
			if(Currency != null)
			{
				return Utils.FromCurrency(value, ExchangeRate);
			}
			return value;
		}

		/// <summary>
		/// Deletes the row directly, without the owner check in OnDelete.
		/// </summary>
		internal void DeleteFinal()
		{
			record.Delete();
		}

		internal void SetOwner(BatchBase batch)
		{
			owner = batch;
		}

		internal BatchBase ReturnOwner()
		{
			return owner;
		}

		/// <summary>
		/// Fills only splits that have no project, so projects already on a split are kept.
		/// </summary>
		protected internal void CascadeProject()
		{
			foreach (BatchContraSplit TempContra in this.ContraSplit)
			{
				if (this.Project != null &&
					TempContra.Project == null)
				{
					TempContra.Project = this.Project;
				}
			}
		}

		/// <summary>
		/// Fills only splits that have no tax type, so split-specific tax types are kept.
		/// </summary>
		protected internal void CascadeTaxType()
		{
			foreach (BatchContraSplit TempContra in this.ContraSplit)
			{
                if (this.TaxType != null &&
					TempContra.TaxType == null)
				{
                    TempContra.TaxType = this.TaxType;
				}
			}
		}

		/// <summary>
		/// Applies only to GL lines and reads the owner's default tax account, so the owner must be
		/// set.
		/// </summary>
		protected internal void CascadeTaxGLAccount()
		{
			foreach (BatchContraSplit TempContra in this.ContraSplit)
			{
				if (this.LineModule == BatchModule.GeneralLedger &&
					TempContra.TaxAccount == null)
				{
					TempContra.TaxAccount = owner.DefaultTaxAccount;
				}
			}
		}

		/// <summary>
		/// A settlement term is refused on GL or Unknown lines, and with a transaction code it
		/// needs a settlement discount code and a debit line.
		/// </summary>
		private void ValidateSettlementTerm()
		{
			if(SettlementTerm != null && SettlementTermID != 0)
			{
				if(this.LineModule == BatchModule.GeneralLedger || this.LineModule == BatchModule.Unknown)
				{
					throw new EvolutionException("Cannot set a settlement term on a batch datail line when module is set to 'General Ledger'.");
				}
				if(this.TransactionCode != null && TransactionCodeID != 0)
				{
					if(!(this.TransactionCode.SettlementDiscFilter && this.IsDebit == true))
					{
						throw new EvolutionException("A settlement term can only be set on a debit type of transaction code which allows for settlement discount to be applied.");
					}
				}
			}
		}

		private void ValidateTaxIndustryCode()
		{
			if(LineModule == BatchModule.AccountsPayable && TaxIndustry != null)
			{
				throw new EvolutionException("Cannot set a tax industry code on a batch datail line when module is set to 'Accounts Payables'.");
			}
		}

		/// <summary>
		/// The account check follows LineModule; an Unknown module passes with no account.
		/// </summary>
		private void ValidatePosting()
		{
			if(this.TransactionCode == null)
			{
				throw new EvolutionException("No transaction code has been selected.");
			}
			if(String.IsNullOrEmpty(this.Reference))
			{
				throw new EvolutionException("No reference has been entered.");
			}
			if(this.AmountExclusive < 0)
			{
				throw new EvolutionException("Negative line amount is not currently supported.");
			}
			switch(this.LineModule)
			{
				case BatchModule.AccountsReceivable:
					if(this.Customer == null)
					{
						throw new EvolutionException("No customer account specified.");
					}
					break;
				case BatchModule.AccountsPayable:
					if(this.Supplier == null)
					{
						throw new EvolutionException("No supplier account specified.");
					}
					break;
				case BatchModule.GeneralLedger:
					if(this.GLAccount == null)
					{
						throw new EvolutionException("No general ledger account specified.");
					}
					break;
			}
		}

		/// <summary>
		/// Posts a balanced GL set. For a debit line with inclusive 115 and exclusive 100 at a rate
		/// of 15: the line's account is debited 115, the contra account credited 100 and the
		/// owner's tax account credited 15. A credit line reverses every side.
		/// </summary>
		internal void ProcessGeneralLedgerLine()
		{
			glBatch.Clear();

			GLTransaction dt = new GLTransaction();
			GLTransaction ct = new GLTransaction();
			GLTransaction tax = new GLTransaction();
			// Tax is the inclusive minus the exclusive amount, floored at 0.
			double unrounded = (AmountInclusive > AmountExclusive)?(this.AmountInclusive - this.AmountExclusive):0;
			double unroundedForeign = (AmountInclusiveForeign > AmountExclusiveForeign)?(this.AmountInclusiveForeign - this.AmountExclusiveForeign):0;

			//combined debit side GL Transactions
			dt.GLDebitPosting +=new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);
			dt.GLCreditPosting +=new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);
			dt.Account = this.GLAccount;
			dt.tran.AuditNumber = Defaults.Audit;
			dt.TaxRate = TaxType;
			dt.Tax = AmountInclusive - AmountExclusive;
			dt.Currency = Currency;
			dt.ExchangeRate = ExchangeRate;
			dt.Date = this.Date;
			dt.Reference = this.Reference;
			dt.Reference2 = owner.Reference;
			dt.Description = this.Description;
			dt.OrderNo = string.Empty;
			dt.ExtOrderNo = String.Empty;
			dt.ProjectID = this.ProjectID;
			dt.tran.DrCrAccount = 0; // normally 0
			dt.iInvLineLongID = 0;
			dt.IsSTGLDocLine = false; // normally false
			dt.ModID = ModuleID.JL;
			dt.TransactionCode = this.TransactionCode;
			// The gross row carries no tax; tax details go on the contra row instead.
			dt.Tax = 0;
			dt.ForeignTax = 0;
			dt.TaxRate = null;
			dt.TaxIndustry = (this.TaxIndustry != null) ? this.TaxIndustry.ID: 0;

			//Determine if line is a debit or a credit transaction
			if(IsDebit)
			{
				dt.Debit = AmountInclusive;	
				dt.ForeignDebit = AmountInclusiveForeign;	
			}
			else
			{
				dt.Credit = AmountInclusive;
				dt.ForeignCredit = AmountInclusiveForeign;	
			}	

			glBatch.Add(dt, false, false);

			if(!HasContraSplit)
			{
                // Cloned so the contra row shares date, references, description and code with the
                // gross row; ClearAmounts removes the copied amounts.
                ct = (GLTransaction)dt.Clone();

				ct.ClearAmounts();
				ct.Account = GLContraAccount;
				ct.TaxRate = TaxType;
				ct.Tax = unrounded;
				ct.ForeignTax = unroundedForeign;

				//Determine if line is a debit or a credit transaction
				if(IsDebit)
				{
					ct.Credit = AmountExclusive;
					ct.ForeignCredit = AmountExclusiveForeign;
				}
				else
				{
					ct.Debit = AmountExclusive;
					ct.ForeignDebit = AmountExclusiveForeign;
				}

				glBatch.Add(ct, false, false);
			}
			else
			{
				// One contra row per split, at each split's exclusive amount.
				ProcessContraSplitLines(dt, false);
			}

			if(!HasContraSplit)
			{
				// A tax row is posted only when there is a tax type and a positive tax difference.
				if(TaxType != null && unrounded > 0)
				{
                    tax = (GLTransaction)dt.Clone();

					tax.ClearAmounts();
					tax.Account = owner.DefaultTaxAccount;
					tax.TaxRate = null;
					tax.Tax = 0;
					tax.ForeignTax = 0;

					//Determine if line is a debit or a credit transaction
					if(this.IsDebit)
					{
						tax.Credit = unrounded;
						tax.ForeignCredit = unroundedForeign;	
					}
					else
					{
						tax.Debit = unrounded;
						tax.ForeignDebit = unroundedForeign;	
					}

					glBatch.Add(tax, false, false);
				}
            }
			else
			{
				// Tax rows come from the splits, one for each split with a tax type and a positive
				// tax amount.
				ProcessContraSplitLines(dt, true);
			}
			
			CancelEventArgs cea = new CancelEventArgs();
			BeforePostGLBatch(this, cea);
			if (cea.Cancel)
			{
				throw new EvolutionException("Batch detail processing was cancelled.");
			}

			// A new batch is started after every posted line.
			glBatch.Post();
			Defaults.StartNewBatch();
		}

		/// <summary>
		/// Posts the line as one customer transaction at the inclusive amount; with foreign
		/// calculation suppressed, the foreign amount is taken as given. Tax is passed only when a
		/// tax type is set.
		/// </summary>
		internal void ProcessCustomerLine()
		{
			glBatch.Clear();

			CustomerTransaction dt = new CustomerTransaction();
			double unrounded = (this.AmountInclusive > this.AmountExclusive)?(this.AmountInclusive - this.AmountExclusive):0;
			double unroundedForeign = (this.AmountInclusiveForeign > this.AmountExclusiveForeign)?(this.AmountInclusiveForeign - this.AmountExclusiveForeign):0;

			dt.Account = this.Customer;
			dt.TransactionCode = this.TransactionCode;
			dt.ModID = ModuleID.ARTx;
			dt.Date = this.Date;
			dt.SalesRepID = this.RepresentativeID;
			dt.Reference = this.Reference;
			dt.Description = this.Description;
            dt.Reference2 = owner.Reference;
            dt.SuppressForeignCalculation = true;
            dt.ExchangeRate = this.ExchangeRate;
            dt.Amount = this.AmountInclusive;
            dt.ForeignAmount = this.AmountInclusiveForeign;
			dt.SettlementTermsID = this.SettlementTermID;
			dt.ProjectID = this.ProjectID;
			dt.OrderNo = this.OrderNumber;
			dt.ExtOrderNo = String.Empty;
			//Tax amounts always in local currency
			dt.TaxRate = this.TaxType;
			dt.Tax = (this.TaxType != null) ? unrounded : 0;	
			dt.ForeignTax = (this.TaxType != null) ? unroundedForeign : 0;	
			dt.TaxIndustry = (this.TaxIndustry != null) ? this.TaxIndustry.ID : 0;

			// glDebitPosting redirects the debit side to the contra account only for credit lines;
			// the credit side is redirected only when there are no splits, otherwise the splits
			// become allocations.
			dt.GLDebitPosting +=new TransactionBase.GLPostingEventHandler(glDebitPosting);

			if(!HasContraSplit)
			{
				dt.GLCreditPosting +=new TransactionBase.GLPostingEventHandler(glCreditPosting);
			}
			else
			{
				ProcessContraSplitLines(dt, false);
			}

			CancelEventArgs cea = new CancelEventArgs();
			BeforePostSubLedger(this, cea);
			if (cea.Cancel)
			{
				throw new EvolutionException("Batch detail processing was cancelled.");
			}

			dt.Post();
		
			Defaults.StartNewBatch();
		}

		internal void ProcessSupplierLine()
		{
			glBatch.Clear();

			// Mirrors ProcessCustomerLine with the posting events reversed, and with no tax
			// industry or sales representative.
			SupplierTransaction dt = new SupplierTransaction();
			double unrounded = (this.AmountInclusive > this.AmountExclusive)?(this.AmountInclusive - this.AmountExclusive):0;
			double unroundedForeign = (this.AmountInclusiveForeign > this.AmountExclusiveForeign)?(this.AmountInclusiveForeign - this.AmountExclusiveForeign):0;

			dt.Account = this.Supplier;
			dt.TransactionCode = this.TransactionCode;
			dt.ModID = ModuleID.APTx;
			dt.Date = this.Date;
			dt.Reference = this.Reference;
			dt.Description = this.Description;
			dt.Reference2 = owner.Reference;
			dt.SuppressForeignCalculation = true;
			dt.ExchangeRate = ExchangeRate;
			dt.Amount = this.AmountInclusive;
			dt.ForeignAmount = this.AmountInclusiveForeign;
			dt.SettlementTermsID = this.SettlementTermID;
			dt.ProjectID = this.ProjectID;
			dt.OrderNo = this.OrderNumber;
			dt.ExtOrderNo = String.Empty;
			//Tax amounts always in local currency
			dt.TaxRate = this.TaxType;
			dt.Tax = (this.TaxType != null) ? unrounded : 0;	
			dt.ForeignTax = (this.TaxType != null) ? unroundedForeign : 0;	

			//Reversed for AP Trans
			dt.GLCreditPosting +=new TransactionBase.GLPostingEventHandler(glCreditPosting);

			// The debit side is redirected only without splits; with splits, the splits become
			// allocations.
			if(!HasContraSplit)
			{
				dt.GLDebitPosting +=new TransactionBase.GLPostingEventHandler(glDebitPosting);
			}
			else
			{
				ProcessContraSplitLines(dt, false);
			}

			CancelEventArgs cea = new CancelEventArgs();
			BeforePostSubLedger(this, cea);
			if (cea.Cancel)
			{
				throw new EvolutionException("Batch detail processing was cancelled.");
			}

			dt.Post();
		
			Defaults.StartNewBatch();
		}	

		/// <summary>
		/// Dispatch is by exact runtime type. Customer and supplier transactions receive one
		/// allocation per split at its exclusive amount, with its tax type only when tax is on the
		/// splits and with its project when one is set. A GL transaction receives either the split
		/// contra rows or, when isTax is true, the split tax rows.
		/// </summary>
		internal void ProcessContraSplitLines(object trans, bool isTax)
        {
            foreach (BatchContraSplit ContraLine in ContraSplit)
            {
                if (trans.GetType() == typeof(CustomerTransaction) || trans.GetType() == typeof(SupplierTransaction))
                {
                    if (IsTaxOnContraSplit)
                    {
                        if (ContraLine.Project != null)
                        {
                            ((DrCrTransaction)trans).SplitAllocations.Add(ContraLine.GLAccount, ContraLine.Description, 
                                ContraLine.TaxType, ContraLine.Project, ContraLine.AmountExclusive);  
                        }
                        else
                        {
                            ((DrCrTransaction)trans).SplitAllocations.Add(ContraLine.GLAccount, ContraLine.Description, 
                                ContraLine.TaxType,ContraLine.AmountExclusive); 
                        }
                    }
                    else
                    {
                        if (ContraLine.Project != null)
                        {
                            ((DrCrTransaction)trans).SplitAllocations.Add(ContraLine.GLAccount, ContraLine.Description,
                                ContraLine.Project, ContraLine.AmountExclusive);
                        }
                        else
                        {
                            ((DrCrTransaction)trans).SplitAllocations.Add(ContraLine.GLAccount, ContraLine.Description, ContraLine.AmountExclusive);
                        }
                    }
                }
                else if (trans.GetType() == typeof(GLTransaction))
                {
                    if (!isTax)
                    {
                        // Each row is cloned from the gross transaction so it shares its date,
                        // references and code, and it goes on the side opposite the line.
                        GLTransaction dt = (GLTransaction)(trans as GLTransaction).Clone();

                        dt.ClearAmounts();
                        dt.Account = ContraLine.GLAccount;
                        dt.TaxRate = ContraLine.TaxType;
                        dt.Tax = ContraLine.TaxAmount;
                        dt.ForeignTax = ContraLine.TaxAmountForeign;

                        //Determine if line is a debit or a credit transaction
                        if (IsDebit)
                        {
                            dt.Credit = ContraLine.AmountExclusive;
                            dt.ForeignCredit = ContraLine.AmountExclusiveForeign;
                        }
                        else
                        {
                            dt.Debit = ContraLine.AmountExclusive;
                            dt.ForeignDebit = ContraLine.AmountExclusiveForeign;
                        }
                        glBatch.Add(dt, false, false);
                    }
                    else
                    {
                        // Splits without a tax type or with no positive tax amount add no tax row.
                        if (ContraLine.TaxType != null && ContraLine.TaxAmount > 0)
                        {
                            GLTransaction tax = (GLTransaction)(trans as GLTransaction).Clone();

                            tax.ClearAmounts();
                            tax.Account = ContraLine.TaxAccount;
                            tax.TaxRate = null;
                            tax.Tax = 0;
                            tax.ForeignTax = 0;

                            //Determine if line is a debit or a credit transaction
                            if (IsDebit)
                            {
                                tax.Credit = ContraLine.TaxAmount;
                                tax.ForeignCredit = ContraLine.TaxAmountForeign;
                            }
                            else
                            {
                                tax.Debit = ContraLine.TaxAmount;
                                tax.ForeignDebit = ContraLine.TaxAmountForeign;
                            }
                            glBatch.Add(tax, false, false);
                        }  
                    }
                }
            }
        }

        /// <summary>
        /// Applies the company default code only to non-payable lines that have none, and only when
        /// the default is non-zero.
        /// </summary>
        private void SetDefaultIndustryCode()
        {
            if(LineModule != BatchModule.AccountsPayable &&
                Defaults.Tax.MajorIndustryCode != 0 && 
                TaxIndustry == null)
            {
                TaxIndustry = new TaxIndustryCode(Defaults.Tax.MajorIndustryCode);
            }
        }

        /// <summary>
        /// With a credit line, the debit side of the generated GL posting is moved to the contra
        /// account.
        /// </summary>
        private void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if(IsDebit == false)
			{
				e.GLTransaction.Account = GLContraAccount;
			}
		}

		/// <summary>
		/// With a debit line, the credit side of the generated GL posting is moved to the contra
		/// account.
		/// </summary>
		private void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if(IsDebit)
			{
				e.GLTransaction.Account = GLContraAccount;
			}
		}

		/// <summary>
		/// Raised while a GL line's own transaction generates its postings, through the two
		/// forwarding handlers below.
		/// </summary>
		internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
		internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

		private void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			// Forwards only when a handler is attached.
			if(this.GLDebitPosting != null)
			{
				GLDebitPosting(sender, e);
			}
		}

		private void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			// Forwards only when a handler is attached.
			if(this.GLCreditPosting != null)
			{
				this.GLCreditPosting(sender, e);
			}
		}
	}
}
