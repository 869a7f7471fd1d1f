/*
 * Loads, edits and saves one cashbook batch header held in a DBCbBatches record and owns the
 * collection of its detail lines. A new instance is seeded from the cashbook batch defaults, while
 * loading an existing batch by ID or code first refuses a batch that is checked out elsewhere.
 * Related objects such as the bank account or owner are loaded lazily from the stored IDs and
 * cached; setting an ID property drops the cached object, and setting an object property writes
 * its ID back. Saving validates the header, auto-numbers an unsaved batch when settings allow,
 * writes the record, records a batch permission for a new batch and then saves the detail lines.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using ISR = SyreTra.Internal;

namespace SyreTra
{
	/// <summary>
	/// A class that represents a Cashbook Batch item.
	/// </summary>	
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class CashbookBatch : BranchedRecordBase
	{
        #region Implementation
        
        #region GetRecordInstance
        /// <summary>
        /// Every property reads and writes this row directly; the entity keeps no separate copy of
        /// the values.
        /// </summary>
        internal ISR.Database.DBCbBatches record = new ISR.Database.DBCbBatches();
        #endregion
        
        /// <summary>
        /// Caches for the lazily loaded related objects; each stays null until first read or set
        /// and is cleared when its ID property changes.
        /// </summary>
        private TransactionCode tranCode;
        private GLAccount    bankAccount;
        private GLAccount    arAccount;
        private GLAccount    apAccount;
        private GLAccount    taxAccount;        
        private CashbookBatchDetailCollection detail;
        private Agent agent;
        private Currency currency;

        /// <summary>
        /// Counter names passed to ReferenceManager.Generate, one for batch numbers and one for
        /// batch references.
        /// </summary>
        private const string CODE_BASE = "NextCbBatch";
        private const string REF_BASE = "NextCbBatchRef";

        /// <summary>
        /// Shared by all instances; AddNewBatchPermissions overwrites its properties before each
        /// Execute.
        /// </summary>
        private static readonly Internal.Database.BatchPermissionsNew newBatchPermission= new Internal.Database.BatchPermissionsNew();

        #endregion

        #region Public Members

        public bool IsLoading { get; internal set; }

        #region Constructors
        public CashbookBatch()
        {            
            // Line options start at 1, and bDupRefs and bClearBatch start true; the account, tax
            // and transaction code IDs come from the cashbook batch defaults, and both the default
            // date and the creation date are set to today.
            record.iRefLineOpt = record.iDescLineOpt = record.iDateLineOpt = 1;
            record.bDupRefs = record.bClearBatch = true;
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
            record.bModuleAP = record.bModuleAR = record.bModuleGL = true;
            // Attribute strings start empty rather than null.
            record.xARAccAttribute = record.xAPAccAttribute = record.xBankAccAttribute = record.xInputTaxAccAttribute = record.xOutputTaxAccAttribute = string.Empty;
            // The detail collection is created last and given this batch as its owner.
            detail = new CashbookBatchDetailCollection(this);
        }
        
        public CashbookBatch(int id)
        {
            // The checkout check runs before the record is read, so a batch checked out elsewhere
            // throws before anything is loaded.
            ValidateCheckOut(id);
            record.Get(id);
            detail = new CashbookBatchDetailCollection(this); 
        }

        /// <summary>
        /// The code is resolved to an ID first, so loading by code goes through the same checkout
        /// check.
        /// </summary>
        public CashbookBatch(string code) : this(FindByCode(code)) { }
        
	    #endregion
		
        #region Properties				

                public string Code
        {
            get { return record.cBatchNo; }
            set { record.cBatchNo = value; }            
        }

        public string Description
        {
            get { return record.cBatchDesc; }
            set { record.cBatchDesc = value; }            
        }

        public string Reference
        {
            get { return record.cBatchRef; }
            // Only this library sets the reference, through auto-numbering in OnSave.
            internal set { record.cBatchRef = value; }            
        }
        #region Transaction Code Property
                public TransactionCode TransactionCode
        {
            get
            {
                // The code is loaded once from iTrCodeID and cached; an ID of zero or less gives
                // null.
                if (tranCode == null)
                    if (record.iTrCodeID > 0)
                        tranCode = new TransactionCode(record.iTrCodeID);

                return tranCode;
            }
            set 
            { 
                RejectUnsaved(value);

                // A null value stores 0, which the getter reads back as null.
                if (value == null)
                    record.iTrCodeID = 0;
                else
                    record.iTrCodeID = value.ID;

                tranCode = value;                   
            }
        }
        
        public int TransactionCodeID
        {
            get { return record.iTrCodeID; }
            set 
            {
                // Setting the same ID keeps the cached object; a different ID drops it so the next
                // read loads the new code.
                if (value != record.iTrCodeID)
                {
                    record.iTrCodeID = value;
                    tranCode = null;
                }
            }
        }
        #endregion

        #region Bank Account Property

        
        public GLAccount BankAccount
        {
            get
            {
                if (bankAccount == null)
                    if (record.iGLBankAccID > 0)
                        bankAccount = new GLAccount(record.iGLBankAccID);

                return bankAccount;
            }
            set
            {
                RejectUnsaved(value);                

                if (value == null)
                    record.iGLBankAccID = 0;
                else
                    record.iGLBankAccID = value.ID;

                bankAccount = value;                   
            }
        }
        
        public int BankAccountID
        {
            get { return record.iGLBankAccID; }
            set 
            {
                if (value != record.iGLBankAccID)
                {
                    record.iGLBankAccID = value;
                    bankAccount = null;
                }
            }
        }
        #endregion

        #region Accounts Receivable Account Property
        
        public GLAccount AccountsReceivableAccount
        {
            get
            {
                if (arAccount == null)
                    if (record.iGLARAccID > 0)
                        arAccount = new GLAccount(record.iGLARAccID);

                return arAccount;
            }
            set
            {
                RejectUnsaved(value);                
                if (value == null)
                    record.iGLARAccID = 0;
                else
                    record.iGLARAccID = value.ID;

                arAccount = value;                   
            }
        }
        
        public int AccountsReceivableAccountID
        {
            get { return record.iGLARAccID; }
            set 
            {
                if (value != record.iGLARAccID)
                {
                    record.iGLARAccID = value;
                    arAccount = null;
                }
            }
        }
        #endregion

        #region Accounts Payable Account Property
        
        public GLAccount AccountsPayableAccount
        {
            get
            {
                if (apAccount == null)
                    if (record.iGLAPAccID > 0)
                        apAccount = new GLAccount(record.iGLAPAccID);

                return apAccount;
            }
            set
            {
                RejectUnsaved(value);                
                if (value == null)
                    record.iGLAPAccID = 0;
                else
                    record.iGLAPAccID = value.ID;

                apAccount = value;                   
            }
        }
        
        public int AccountsPayableAccountID
        {
            get { return record.iGLAPAccID; }
            set 
            {
                if (value != record.iGLAPAccID)
                {
                    record.iGLAPAccID = value;
                    apAccount = null;
                }
            }
        }
        #endregion

        #region Tax Account Property

        /// <summary>
        /// Backed only by the input tax account ID; iOutputTaxAccID has no property here.
        /// </summary>
        public GLAccount TaxAccount
        {
            get
            {
                if (taxAccount == null)
                    if (record.iInputTaxAccID > 0)
                        taxAccount = new GLAccount(record.iInputTaxAccID);

                return taxAccount;
            }
            set
            {
                RejectUnsaved(value);                
                if (value == null)
                    record.iInputTaxAccID = 0;
                else
                    record.iInputTaxAccID = value.ID;

                taxAccount = value;                   
            }
        }

        /// <summary>
        /// Currency has no matching ID property, and a null currency stores 0.
        /// </summary>
        public Currency Currency
        {
            get
            {
                if (currency == null)
                    if (record.iCurrencyID > 0)
                        currency = new Currency(record.iCurrencyID);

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
        
        public int TaxAccountID
        {
            get { return record.iInputTaxAccID; }
            set 
            {
                if (value != record.iInputTaxAccID)
                {
                    record.iInputTaxAccID = value;
                    taxAccount = null;
                }
            }
        }
        #endregion
        
        #region Owner Property
        
        /// <summary>
        /// OnSave rejects a batch whose Owner is null, so iAgentBatchCreated must point to an agent
        /// before saving.
        /// </summary>
        public Agent Owner
        {
            get
            {
                if (agent == null)
                    if (record.iAgentBatchCreated > 0)
                        agent = new Agent(record.iAgentBatchCreated);

                return agent;
            }
            set
            {
                RejectUnsaved(value);                
                if (value == null)
                    record.iAgentBatchCreated = 0;
                else
                    record.iAgentBatchCreated = value.ID;

                agent = value;                   
            }
        }
        
        public int OwnerID
        {
            get { return record.iAgentBatchCreated; }
            set 
            {
                if (value != record.iAgentBatchCreated)
                {
                    record.iAgentBatchCreated = value;
                    agent = null;
                }
            }
        }
        #endregion

        public bool DoClearAfterPost
        {
            get { return record.bClearBatch; }
            set { record.bClearBatch = value; }            
        }

        public bool AllowGeneralLedgerPosting
        {
            get { return record.bModuleGL; }
            set { record.bModuleGL = value; }            
        }

        public bool AllowAccountsReceivablePosting
        {
            get { return record.bModuleAR; }
            set { record.bModuleAR = value; }            
        }

        public bool AllowAccountsPayablePosting
        {
            get { return record.bModuleAP; }
            set { record.bModuleAP = value; }            
        }

        public bool IncludeInBankRecon
        {
            get { return record.bIncludeBankStatement; }
            set { record.bIncludeBankStatement = value; }            
        }

        public int RepeatLimit
        {
            get { return record.iMaxRecur; }
            set { record.iMaxRecur = value; }            
        }

        /// <summary>
        /// Read-only here; the value comes from iBatchPosted.
        /// </summary>
        public int ProcessedCount
        {
            get { return record.iBatchPosted; }            
        }

        public CashbookBatchDetailCollection Detail 
        {
            get { return detail; }
        }
		#endregion				

		#region Public Methods				
        
        protected internal override void OnSave()
        {        
            // Description and owner are checked before anything is numbered or written.
            RejectEmpty(Description, "A cashbook batch requires a description.");
            RejectNull(Owner, "A cashbook batch requires an owner.");

            // The currencies are compared by code, so a batch with a currency also needs a bank
            // account whose currency has the same code.
            if (this.Currency != null && (this.BankAccount == null || this.BankAccount.Currency == null || this.Currency.Code != this.BankAccount.Currency.Code))
                throw new EvolutionNullReferenceException("The foreign currency of a cashbook batch must be the same as the foreign currency of the Bank Ledger Account");

            // Auto-numbering applies only to a batch that has not been saved and whose Code is an
            // empty string; a code set by the caller is kept.
            if (!IsSaved && Code == string.Empty)
            {
                Internal.Database.DBCbBatchDefs settings = Defaults.GeneralLedger.CashbookBatches.DefsRec;

                if (settings.bAutoNumbers)
                    Code = ReferenceManager.Generate(CODE_BASE, settings.cPrefix, settings.iPadLength);

                // The reference draws from its own counter but uses the same prefix and pad length
                // as the batch number.
                if (settings.bBatchRefAutoNumbers)
                    Reference = ReferenceManager.Generate(REF_BASE, settings.cPrefix, settings.iPadLength);
            }

            // This check comes after auto-numbering, so it fails only when no code was given and
            // automatic numbers are off.
            RejectEmpty(Code, "A cashbook batch requires a batch number.");
            
            // A zero ID means the row has not been written yet, so it is inserted; otherwise the
            // existing row is updated.
            bool isNew = ID == 0;
            if (isNew)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }

            // The permission is written after the header of a new batch only, and before the
            // detail lines.
            if (isNew)
                AddNewBatchPermissions();

            // Detail lines are saved last, after the header row has been written.
            detail.Save();
        }

        internal void ValidateCheckOut(int id)
        {
            // A true result means the batch is already checked out; the error names the holder by
            // joining the two parts returned by NetworkAgent with a backslash.
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {                
                System.Collections.Generic.KeyValuePair<string, string> kvp = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string message = kvp.Key + "\\" + kvp.Value;

                throw new EvolutionException("Cashbook batch is already checked out to '{0}'", message);
            }
        }

        private void AddNewBatchPermissions()
        {            
            lock (newBatchPermission)
            {
            newBatchPermission.BatchID = ID;
            // The batch type is recorded as "C", the owner is recorded as the creator, and AgentID
            // and PermissionType are written as 0.
            newBatchPermission.BatchType = this == null ? string.Empty : "C";
            newBatchPermission.AgentPermCreated = OwnerID;
            newBatchPermission.AgentID = 0;
            newBatchPermission.PermissionType = (int)BatchPermissionType.AllAgentsAndGroups;
            newBatchPermission.Execute();
            }
        }

        protected internal override void OnDelete()
        {
            // Cashbook batches cannot be deleted through this class; every call throws.
            throw new NotSupportedException();
        }
		#endregion
		
		#endregion

        #region BranchedRecord Properties

        /// <summary>
        /// ID and LongID both read idBatches.
        /// </summary>
        public override int ID
        {
            get { return record.idBatches; }            
        }

        public override long LongID
        {
            get { return record.idBatches; }            
        }

        /// <summary>
        /// The branch accessors read and write the record's BranchID directly.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        #endregion

        #region Properties - Batch Defaults

        public string DefaultDescription
        {
            get { return record.cDefDesc; }
            set { record.cDefDesc = value; }
        }

        public string DefaultReference
        {
            get { return record.cDefRef; }
            set { record.cDefRef = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// The criteria text is passed unchanged to GetID as the filter.
        /// </summary>
        public static int Find(string criteria)
        {
            return ISR.Database.DBCbBatches.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Null becomes an empty code and each single quote is doubled before the code goes
            // into the filter, so AB'C is looked up as cBatchNo = 'AB''C'.
            return ISR.Database.DBCbBatches.GetID(string.Format("cBatchNo = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        public static DataTable List(string criteria)
        {
            // Sorts by batch number unless the two-argument overload is given a sort order.
            return List(criteria, "cBatchNo");
        }

        public static DataTable List(string criteria, string sortOrder)
        {
            return ISR.Database.DBCbBatches.List(string.Empty, criteria, sortOrder);
        }

        #endregion
    }
}
