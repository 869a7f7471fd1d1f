using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Text.RegularExpressions;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Collectively groups related transactions. Includes base methods to add, edit, remove and process batch items.
    /// </summary> 
    public abstract class BatchBase : BranchedRecordBase
    {
        #region Private and Internal fields

        protected BatchDetailCollection detail;
        private static ARAPBatchCreateHistory createBatchHistory = new ARAPBatchCreateHistory();
        protected Agent agent;
        protected TaxMode defaultTaxMode;
        protected GLAccount defaultTaxAccount;
        protected string audit;
        protected internal BatchHistoryAction action;

        #endregion

        internal DBARAPBatches record = new DBARAPBatches();

        protected DCModule dcModule = DCModule.Unknown;
        protected BatchModule defaultModule = BatchModule.Unknown;
        protected internal string CODE_BASE = string.Empty;
        protected internal string REF_BASE = string.Empty;

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected internal BatchBase()
        {
            detail = new BatchDetailCollection(this);
            Initialise();
        }

        /// <summary>
        /// Constructor which opens up a batch based on the specified ID.
        /// </summary>
        /// <param name="id"></param>
        protected internal BatchBase(int id)
        {
            // This path skips Initialise and does not create detail before _Get, so all state
            // comes from the loaded record.
            _Get(id);
        }

        /// <summary>
        /// Constructor which opens up a batch based on the specified batch number.
        /// </summary>
        /// <param name="batchNumber"></param>
        protected internal BatchBase(string batchNumber) : this(batchNumber, string.Empty) { }

        /// <summary>
        /// Constructor which opens up a batch based on the specified batch number and reference.
        /// </summary>
        /// <param name="batchNumber"></param>
        /// <param name="batchRef"></param>
        protected internal BatchBase(string batchNumber, string batchRef)
        {
            // An empty batch number is rejected before any lookup. A null value fails on the
            // Length check instead.
            if (batchNumber.Length == 0)
            {
                throw new EvolutionException("Batch number cannot be an empty string.");
            }

            record = new DBARAPBatches();
            // The batch number and reference are quoted before going into the criterion. Matching
            // is limited to this batch's module, so customer and supplier batches can share a
            // number.
            string criterion = string.Format("iDCModule = {0} and cBatchNo = '{1}'", (int)DCModule, SqlQuote(batchNumber));
            if (!string.IsNullOrEmpty(batchRef))
            {
                criterion += string.Format(" and cBatchRef = '{0}'", SqlQuote(batchRef));
            }
            int id = DBARAPBatches.GetID(criterion);
            // The not-found error is only raised for customer and supplier batches. Other
            // subclasses continue to _Get with -1.
            if (id == -1)
            {
                if (this is CustomerBatch)
                {
                    throw new EvolutionException("Customer batch '{0}' not found", batchNumber);
                }
                else if (this is SupplierBatch)
                {
                    throw new EvolutionException("Supplier batch '{0}' not found", batchNumber);
                }
            }

            Defaults.UniqueIDList.Clear();
            _Get(id);
            action = BatchHistoryAction.Unknown;

            // The tax mode is rebuilt from the stored split-entry flag. The TaxMode setter then
            // writes the same flag back.
            TaxMode = EnterSplitLinesExclusive ? TaxMode.Exclusive : TaxMode.Inclusive;
        }

        /// <summary>
        /// Initialises the batch to a default state and clears all data.
        /// </summary>
        protected internal virtual void Initialise()
        {
            record.cBatchNo = string.Empty;
            record.cBatchDesc = string.Empty;
            record.cBatchRef = string.Empty;
            record.bModuleAR = true;
            record.bModuleAP = true;
            record.bModuleGL = true;
            record.bClearAfterPost = true;
            record.bAllowDupRef = false;
            record.bShowGLContra = false;
            record.bEditGLContra = false;
            record.bAllowGLContraSplit = false;
            record.bValidateOverTerms = true;
            record.bValidateOverLimit = true;
            record.bEnterExclOnGlContraSplit = true;
            // New batches take their input and output tax rates and accounts from the general
            // ledger journal batch defaults.
            record.iInputTaxID = SyreTra.Defaults.GeneralLedger.JournalBatches.InputTaxRateID;
            record.iInputTaxAccID = SyreTra.Defaults.GeneralLedger.JournalBatches.InputTaxAccountID;
            record.iOutputTaxID = SyreTra.Defaults.GeneralLedger.JournalBatches.OutputTaxRateID;
            record.iOutputTaxAccID = SyreTra.Defaults.GeneralLedger.JournalBatches.OutputTaxAccountID;
            record.iAgentCreatorID = DatabaseContext.CurrentAgentID;
            record.dNewLineDateDef = DateTime.Today;
            record.idARAPBatches = 0;
            Defaults.UniqueIDList.Clear();
            // The module comes only from the exact runtime type. A class derived from
            // CustomerBatch or SupplierBatch gets Unknown.
            DCModule = GetType() == typeof(CustomerBatch) ? DCModule.Customer :
                            (GetType() == typeof(SupplierBatch) ? DCModule.Supplier : DCModule.Unknown);
            action = BatchHistoryAction.Unknown;
            TaxMode = TaxMode.Exclusive;
        }

        /// <summary>
        /// Loads up a batch from the database based on a batch ID.
        /// </summary>
        /// <param name="id"></param>
        internal void _Get(int id)
        {
            try
            {
                // The checkout check runs before anything is read, so a locked batch leaves this
                // object untouched.
                ValidateCheckOut(id);
                IsLoading = true;
                record.Get(id);
                // The detail collection is rebuilt after the record is read, so it belongs to the
                // newly loaded batch.
                detail = new BatchDetailCollection(this);
            }
            finally
            {
                // IsLoading is cleared even when the load throws.
                IsLoading = false;
            }
        }

        /// <summary>
        /// True whenever the object is loading its persisted data. Internal property only used in conjunction with
        /// methods that only get executed if loading from persistence is not underway.
        /// </summary>
        public bool IsLoading { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the Batch is currently being processed. This value is true during the
        /// Process method call.
        /// </summary>
        public bool IsProcessing { get; internal set; }

        /// <summary>
        /// Audit information assigned when the batch was last processed [Read only].
        /// </summary>
        public string Audit { get { return audit; } }

        // Properties
        public override int ID { get { return record.idARAPBatches; } }

        /// <summary>
        /// The ID of the Batch.
        /// </summary>
        public override long LongID { get { return record.idARAPBatches; } }

        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }

        // Getters and setters
        /// <summary>
        /// If true then when the batch is in GLContraSplitMode AR, AP, GL Tabs will remain visible [Read/write].
        /// </summary>
        public bool AllowGLContraSplit
        {
            get { return record.bAllowGLContraSplit; }
            set { record.bAllowGLContraSplit = value; }
        }

        /// <summary>
        /// If <see cref="AllowGLContraSplit"/> is true the batch enters into GLContraSplit mode, in which it is possible to
        /// enter inclusive tax from which tax is calculated, but the this property can be used to remove the
        /// calculation of tax completely [Read/write].
        /// </summary>
        public bool EnterTaxOnGlContraSplit
        {
            get { return record.bEnterTaxOnGlContraSplit; }
            set { record.bEnterTaxOnGlContraSplit = value; }
        }

        /// <summary>
        /// Effective only when batch is in GLContraSplit mode. Set to true if Excl amounts are to be entered in the
        /// split dialog else false [Read/write].
        /// </summary>
        public bool EnterSplitLinesExclusive
        {
            get { return record.bEnterExclOnGlContraSplit; }
            set { record.bEnterExclOnGlContraSplit = value; }
        }

        /// <summary>
        /// Gets or sets the default tax account [Read/write].
        /// </summary>
        public GLAccount DefaultTaxAccount
        {
            get
            {
                // The account is loaded lazily on first read and then cached. Customer batches
                // read the input tax account ID and supplier batches the output one. An ID of 0 or
                // less yields null.
                if (defaultTaxAccount == null)
                {
                    if ((GetType() == typeof(CustomerBatch)) && (record.iInputTaxAccID > 0))
                    {
                        defaultTaxAccount = new GLAccount(record.iInputTaxAccID);
                    }
                    if ((GetType() == typeof(SupplierBatch)) && (record.iOutputTaxAccID > 0))
                    {
                        defaultTaxAccount = new GLAccount(record.iOutputTaxAccID);
                    }
                }
                return defaultTaxAccount;
            }
            set
            {
                // The branch and unsaved-object checks run before any ID is stored. A null value
                // clears the type-specific ID to 0.
                ValidateBranchRelation(value);
                RejectUnsaved(value);
                if (value == null)
                {
                    if (GetType() == typeof(CustomerBatch))
                    {
                        record.iInputTaxAccID = 0;
                    }
                    if (GetType() == typeof(SupplierBatch))
                    {
                        record.iOutputTaxAccID = 0;
                    }
                }
                else
                {
                    if (GetType() == typeof(CustomerBatch))
                    {
                        record.iInputTaxAccID = value.ID;
                    }
                    if (GetType() == typeof(SupplierBatch))
                    {
                        record.iOutputTaxAccID = value.ID;
                    }
                }
                defaultTaxAccount = value;
            }
        }

        /// <summary>
        /// True when the batch should automatically clear itself upon being processed [Read/write].
        /// </summary>
        public bool ClearAfterPost
        {
            get { return record.bClearAfterPost; }
            set { record.bClearAfterPost = value; }
        }

        /// <summary>
        /// Set to true when the batch allow duplicate references to be entered. [Read/write]
        /// </summary>
        public bool AllowDuplicateReferences
        {
            get { return record.bAllowDupRef; }
            set { record.bAllowDupRef = value; }
        }

        /// <summary>
        /// Set to true when display GL records in the grid [Read/write].
        /// </summary>
        public bool ShowGlContra
        {
            get { return record.bShowGLContra; }
            set { record.bShowGLContra = value; }
        }

        /// <summary>
        /// Define the Default Module for the batch [Read/write].
        /// </summary>
        public BatchModule DefaultModule
        {
            get
            {
                // Unknown means "not set", so the default is worked out from the runtime type on
                // read. This value is not written to the record.
                if (defaultModule == BatchModule.Unknown)
                {
                    defaultModule = (GetType() == typeof(CustomerBatch)) ? BatchModule.AccountsReceivable :
                                    ((GetType() == typeof(SupplierBatch)) ? BatchModule.AccountsPayable : BatchModule.Unknown);
                }
                return defaultModule;
            }
            set
            {
                record.iDefaultModule = (int)value;
                defaultModule = value;
            }
        }

        /// <summary>
        /// Defines the default tax mode for batch [Read/write].
        /// </summary>
        internal TaxMode TaxMode
        {
            get { return defaultTaxMode; }
            set
            {
                // Exclusive maps to true and every other mode to false. This keeps
                // EnterSplitLinesExclusive in step with the tax mode.
                record.bEnterExclOnGlContraSplit = (value == TaxMode.Exclusive);
                defaultTaxMode = value;
            }
        }

        /// <summary>
        /// Specify whether batch is for Debtors or Creditors [Read only].
        /// </summary>
        public DCModule DCModule
        {
            get
            {
                if (dcModule == DCModule.Unknown)
                {
                    dcModule = (GetType() == typeof(CustomerBatch)) ? DCModule.Customer :
                                    ((GetType() == typeof(SupplierBatch)) ? DCModule.Supplier : DCModule.Unknown);
                }
                return dcModule;
            }
            internal set
            {
                record.iDCModule = (int)value;
                dcModule = value;
            }
        }

        /// <summary>
        /// Unique batch number [Read/write].
        /// </summary>
        public string BatchNo
        {
            get { return record.cBatchNo; }
            set
            {
                if (value == record.cBatchNo) { return; }
                // Once the batch has a database ID its number is fixed. Assigning the same value
                // is still allowed.
                if (record.idARAPBatches != 0)
                {
                    throw new EvolutionException("Batch numbers cannot be changed once the batch has been saved.");
                }
                record.cBatchNo = value;
            }
        }

        /// <summary>
        ///  User defined batch description [Read/write].
        /// </summary>
        public string Description
        {
            get { return record.cBatchDesc; }
            set { record.cBatchDesc = value; }
        }

        /// <summary>
        /// User defined batch reference [Read/write].
        /// </summary>
        public string Reference
        {
            get { return record.cBatchRef; }
            set { record.cBatchRef = value; }
        }

        /// <summary>
        /// The original batch no [Read/write].
        /// </summary>
        public string OriginalBatchNo
        {
            get { return record.cOriginalBatchNo; }
            set { record.cOriginalBatchNo = value; }
        }

        /// <summary>
        /// The original batch description [Read/write].
        /// </summary>
        public string OriginalDescription
        {
            get { return record.cOriginalbatchDesc; }
            set { record.cOriginalbatchDesc = value; }
        }

        /// <summary>
        /// The <see cref="Agent"/> that created the batch [Read/write].
        /// </summary>
        public Agent CreatedAgent
        {
            get
            {
                // The creating agent is loaded lazily and cached. An ID of 0 or less gives null.
                if ((agent == null) && (record.iAgentCreatorID > 0))
                {
                    agent = new Agent(record.iAgentCreatorID);
                }
                return agent;
            }
            set
            {
                RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                {
                    record.iAgentCreatorID = 0;
                }
                else
                {
                    record.iAgentCreatorID = value.ID;
                }
                agent = value;
            }
        }

        public int CreatedAgentID
        {
            get { return record.iAgentCreatorID; }
            set
            {
                // Changing the ID drops the cached agent, so the next read of CreatedAgent reloads
                // it.
                if (value != record.iAgentCreatorID)
                {
                    record.iAgentCreatorID = value;
                    agent = null;
                }
            }
        }
     
        /// <summary>
        /// Returns the <see cref="BatchDetailCollection"/> object [Read only].
        /// </summary>
        public BatchDetailCollection Detail { get { return detail; } }

        public virtual bool IsPartialProcessingAllowed { get { return true; } }

        /// <summary>
        /// Finds a batch ID based on a search criteria (SQL statement minus the WHERE keyword).
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static int Find(string criteria)
        {
            return DBARAPBatches.GetID(criteria);
        }

        #region BeforeSave

        /// <summary>
        /// Default implementation of events which get executed before the Save method is called. No default actions
        /// are required in this class.
        /// </summary>
        protected internal virtual void BeforeSave() { }

        #endregion

        #region BeforeAddDetail

        /// <summary>
        /// Default implementation of events which get executed before a batch detail is added.
        /// </summary>
        internal virtual void BeforeAddDetail(BatchDetail detailRecord, CancelEventArgs e) { }

        #endregion

        #region OnSave

        /// <summary>
        /// Checks whether transaction management is enabled before writing the batch to the
        /// database.
        /// </summary>
        protected internal override void OnSave()
        {
            // Saving always needs an active database transaction; Process supplies one when the
            // caller has none.
            DatabaseContext.RequireTransaction("Saving customer or supplier batches outside the scope of a database transaction is not permitted.");

            // Any action other than Post takes the full save path: insert or update the header,
            // save the lines, then record a Save history entry.
            if (action != BatchHistoryAction.Post)
            {
                BeforeSave();
                if (!IsSaved)
                {
                    // A header with ID 0 is inserted; once it has an ID it is updated instead.
                    record.Insert();
                }
                else
                {
                    record.Update();
                }
                detail.Save();
                SaveBatchHistory(BatchHistoryAction.Save);
            }
            else
            {
                Reference = string.Empty;
                if (IsSaved)
                {
                    record.Update();
                }
            }
        }

        #endregion

        #region Process

        /// <summary>
        /// Process the batch.
        /// </summary>
        /// <returns>Batch reference [database assigned].</returns>
        /// <remarks>
        /// Uses the ClearAfterPost property to determine if the batch's lines should be
        /// cleared after successfully posted.
        /// </remarks>
        public virtual string Process() { return Process(ClearAfterPost); }

        /// <summary>
        /// Process the batch.
        /// </summary>
        /// <param name="clearAfterPost">Clear the batch on posting?</param>
        /// <returns>Batch reference [database assigned]</returns>
        public virtual string Process(bool clearAfterPost)
        {
            try
            {
                // Start the transaction if not already active.
                bool first = DatabaseContext.BeginTran();

                // Execute the posting logic.
                string result = OnProcess(clearAfterPost);

                // Commit the transaction if the transaction was started here.
                if (first) { DatabaseContext.CommitTran(); }

                return result;
            }
            catch (Exception e)
            {
                // Every failure triggers a rollback, including those raised inside a transaction
                // started by an outer caller.
                DatabaseContext.RollbackTran();
                throw e;
            }
        }

        /// <summary>
        /// Process the batch.
        /// </summary>
        /// <param name="clearAfterPost">Clear the batch on posting?</param>
        /// <returns>Batch reference [database assigned]</returns>
        /// <remarks>
        /// This method is routed through a parent method that either makes use of or starts a database transaction.
        /// This method must thus not be called directly, but only via the parent method, to avoid any database
        /// integrity issues.
        /// </remarks>
        internal virtual string OnProcess(bool clearAfterPost)
        {
            string result = string.Empty;

            ClearAfterPost = clearAfterPost;
            IsProcessing = true;
            try
            {
                // The duplicate check runs before Save, so a rejected batch writes nothing in this
                // call.
                if (DuplicateReferences())
                {
                    throw new EvolutionException("Batch cannot be processed. Duplicate reference(s) found.");
                }
                // The batch is saved before any detail is posted, so header and lines exist in the
                // database and history can be written against the batch ID.
                Save();
            }
            catch
            {
                IsProcessing = false;
                throw;
            }
            try
            {
                CancelEventArgs args = new CancelEventArgs();
                BeforePostDetail(this, args);
                if (args.Cancel)
                {
                    throw new EvolutionException("Batch processing was cancelled.");
                }
                // Each line's GL postings are routed to the subclass handlers. The handlers are
                // attached on every Process call.
                foreach (BatchDetail d in detail)
                {
                    d.GLCreditPosting += glCreditPosting;
                    d.GLDebitPosting += glDebitPosting;
                }

                detail.Process();
                // The reference is read before history is written and before ClearBatchReference
                // blanks it, so the caller and the Post history entry both get the posted value.
                result = Reference;
                SaveBatchHistory(BatchHistoryAction.Post);
                if (ClearAfterPost)
                {
                    ClearBatchAfterPost();
                }
            }
            catch (Exception e)
            {
                try
                {
                    // IsLoading stays true while the reload runs, and the finally block clears it
                    // whether or not a batch row was found.
                    IsLoading = true;
                    string batchNmbr = record.cBatchNo;
                    record = new DBARAPBatches();
                    // After a failed post the in-memory record may no longer match the database,
                    // so the batch is reloaded by number and module; if no row matches, the record
                    // stays as a fresh empty one.
                    int id = DBARAPBatches.GetID(string.Format("cBatchNo = '{0}' and iDCModule = {1}", SqlQuote(batchNmbr), (int)DCModule));
                    if (id != -1)
                    {
                        record.Get(id);
                        detail = new BatchDetailCollection(this);
                    }
                    // The original exception is rethrown after the reload, so the caller still
                    // sees why posting failed.
                    throw e;
                }
                catch (Exception ea)
                {
                    throw ea;
                }
                finally
                {
                    IsLoading = false;
                }
            }
            finally
            {
                IsProcessing = false;
            }

            audit = Defaults.Audit;
            ClearBatchReference();
            return result;
        }

        #endregion
        #region ClearBatchAfterPost

        private void ClearBatchAfterPost()
        {
            // Only the lines are deleted after posting. The batch header remains.
            detail.Delete();
        }

        #endregion

        #region ClearBatchReference

        private void ClearBatchReference()
        {
            // Setting the action to Post sends the following Save down OnSave's other branch,
            // which blanks Reference and only updates the header row. BeforeSave, detail saving
            // and history recording are skipped there.
            action = BatchHistoryAction.Post;
            try
            {
                Save();
            }
            finally
            {
                action = BatchHistoryAction.Unknown;
            }
        }

        #endregion

        #region Detach

        protected virtual void Detach()
        {
            // Setting the ID to 0 makes the next save insert a new row.
            record.idARAPBatches = 0;
        }

        #endregion

        #region BeforePostDetail

        /// <summary>
        /// This function is for internal use only. This function is invoked before the detail records
        /// are posted to various modules in the database.
        /// </summary>
        protected virtual void BeforePostDetail(BatchBase batchBase, CancelEventArgs e) { }

        #endregion

        #region List

        public static DataTable List(string criteria)
        {
            throw new NotImplementedException("BatchBase.List needs to be overridden.");
        }

        #endregion

        #region SaveBatchHistory

        private void SaveBatchHistory(BatchHistoryAction action)
        {
            // An unsaved batch has ID 0 and gets no history row.
            if (LongID != 0)
            {
                // A single static history command is shared by all batches. Its fields are
                // overwritten before each Execute.
                createBatchHistory.BatchID = ID;
                createBatchHistory.iActionType = (int)action;
                createBatchHistory.iAgentID = CreatedAgentID;
                createBatchHistory.cBatchReference = Reference;
                createBatchHistory.Execute();
            }
        }

        #endregion

        #region ValidateCheckout

        internal void ValidateCheckOut(int id)
        {
            // validate for lock
            if (BatchCheckout.ValidateBatchCheckOut(this, id, BatchLockType.Application))
            {
                KeyValuePair<string, string> network = BatchLock.NetworkAgent(this, id, BatchLockType.Application);
                string agent = network.Key + @"\" + network.Value;
                throw new EvolutionException("Batch is already checked out to '{0}'", agent);
            }
        }

        #endregion

        #region DuplicateReferences

        private bool DuplicateReferences()
        {
            // Every reference is compared with every line, including its own, case-insensitively.
            // A count above 1 therefore means at least one other line has the same reference. For
            // example, "INV1" and "inv1" count as duplicates. The cost grows with the square of
            // the line count.
            string[] references = new string[Detail.Count];
            for (int i = 0; i < Detail.Count; i++)
            {
                int checkCount = 0;
                references[i] = Detail[i].Reference;
                foreach (BatchDetail rec in Detail)
                {
                    // The escaped pattern, anchored at both ends, makes this a whole-string
                    // equality test even when a reference holds regex metacharacters.
                    if (Regex.IsMatch(references[i], "^" + Regex.Escape(rec.Reference) + "$", RegexOptions.IgnoreCase))
                    {
                        checkCount++;
                    }
                }
                // When duplicates are allowed, the loop still runs but never returns true.
                if (!AllowDuplicateReferences && (checkCount > 1))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region SqlQuote

        /// <summary>
        /// Single quotes are doubled, so the value can sit inside a quoted SQL string literal. For
        /// example, O'Neil becomes O''Neil. A null value returns null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Clone

        internal virtual BatchBase Clone()
        {
            // A memberwise copy would share the record and the detail collection, so both are
            // cloned. The record's ID is reset to 0, which makes the clone save as a new batch.
            // The cloned lines are repointed at the new owner.
            BatchBase result = (BatchBase)this.MemberwiseClone();
            result.record = (DBARAPBatches)this.record.Clone();
            result.record.idARAPBatches = 0;
            result.detail = (BatchDetailCollection)this.detail.Clone();
            result.detail.updateOwner(result);

            return result;
        }

        #endregion

        // Event handlers
        protected abstract void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);
        protected abstract void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e);
    }
}
