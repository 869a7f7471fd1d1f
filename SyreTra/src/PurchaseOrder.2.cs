/*
 * Purchase order whose processing can run as one pass or as two phases, with the phase kept in
 * GrvState (record.DocFlag). When the purchase-order defaults split the two phases, ProcessStock
 * receives stock with ledger posting switched off. It then saves a cloned, unprocessed
 * supplier-invoice document linked back to the processed one. Processing that invoice later
 * rewrites the pending purchases accrual into per-line accrual and cost variance postings in
 * BeforePostGLBatch. Without the split, Process goes straight to the supplier-invoice phase and
 * posts everything at once. Process and ProcessStock commit only a transaction they began, and
 * roll back on any exception.
 */
namespace SyreTra
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.InteropServices;
    using SyreTra.Internal.Database;

    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PurchaseOrder : PurchasesDocumentBase
    {
        /// <summary>
        /// LongID of the supplier-invoice document saved by onProcessStockOnly. It stays 0 until
        /// stock has been processed on this instance, and Process reloads the invoice by this ID
        /// when split processing runs both phases in one call.
        /// </summary>
        long sinvID = 0; // GrvState.SuppierInvoice

        /// <summary>
        /// Values are stored directly in record.DocFlag, so their numbers must match what saved
        /// documents hold.
        /// </summary>
        public enum GrvPhase
        {
            GRV = 1,
            SupplierInvoice = 2,
        }

        #region Constructors

        public PurchaseOrder()
        {
            // Only a brand-new document is forced into the GRV phase; the loading constructors
            // keep the flag read from storage or passed to the base.
            record.DocFlag = (int)GrvPhase.GRV;
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        public PurchaseOrder(long id)
            : base(id)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        /// <summary>
        /// Loads a document together with ArchiveDoc; Process uses it to reopen the supplier
        /// invoice saved during stock processing.
        /// </summary>
        PurchaseOrder(long id, OrderBase ArchiveDoc)
            : base(id, ArchiveDoc)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        /// <summary>
        /// Looks the order up with the GRV phase flag, while the two-number overload below uses the
        /// SupplierInvoice flag with the GRV number.
        /// </summary>
        public PurchaseOrder(string orderNo)
            : base(orderNo, DocumentType.PurchaseOrder, string.Empty, (int)GrvPhase.GRV)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        public PurchaseOrder(string orderNumber, string grvNumber)
            : base(orderNumber, DocumentType.PurchaseOrder, grvNumber, (int)GrvPhase.SupplierInvoice)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        /// <summary>
        /// Lines must carry purchase lots, but the lots need not already exist or be unexpired.
        /// </summary>
        private void setLotRequirements()
        {
            RequiresUnexpiredLot = false;
            RequiresExistingLot = false;
            RequiresPurchaseLot = true;
        }

        /// <summary>
        /// A false entry means the uniqueness check for that number has not yet passed. BeforeSave
        /// and validateUniqueInvNum test these entries, and the Exists calls replace the whole
        /// dictionary through their out parameter.
        /// </summary>
        private void setUniqueDocumentVerify()
        {
            uniqDocNum.Add(UniqueDocumentNumber.ExtOrdNum, false);
            uniqDocNum.Add(UniqueDocumentNumber.SupInvNum, false);
        }

        internal override bool RequiresLotStock { get { return false; } }

        #endregion

        #region Public properties

        public Supplier Supplier
        {
            get
            {
                if (Account == null)
                    return null;
                return Account as Supplier;
            }
            set
            {
                Account = value;
            }
        }

        /// <summary>
        /// Without the split, the phase follows the state. A partially processed order with
        /// outstanding lines returns to GRV, and an archived one becomes SupplierInvoice, all
        /// before the base save writes DocFlag.
        /// </summary>
        protected internal override void OnSave()
        {
            if(!Defaults.PODefaults.bInvGrvSplit)
            {
                if (State == DocumentState.PartiallyProcessed && detailRemainsOutstanding())
                    GrvState = GrvPhase.GRV;

                if (State == DocumentState.Archived)
                    GrvState = GrvPhase.SupplierInvoice;
            }

            // Save also copies (calls Save() inside) the AdditionalCost
            base.OnSave();
        }

        /// <summary>
        /// Checks run only while the document is unprocessed. The external order number must be
        /// unique in the GRV phase, or at any time when there is no split. A saved supplier-invoice
        /// document may gain new lines only if they are not inventory items.
        /// </summary>
        protected internal override void BeforeSave()
        {
            if (State == DocumentState.Unprocessed)
            {
                if (!Defaults.PODefaults.bInvGrvSplit || GrvState == GrvPhase.GRV)
                {
                    if (Defaults.UniqueExtOrdNum)
                        if (uniqDocNum[UniqueDocumentNumber.ExtOrdNum].Equals(false))
                            if (Defaults.ExtOrdNumExists(this, Account, ExternalOrderNo, out uniqDocNum))
                                throw new EvolutionException( // external ordernum not unique
                                    string.Format("External order number: '{0}' already exist for account: '{1}'",
                                        ExternalOrderNo, Account.Code));
                }

                if (IsSaved && Defaults.PODefaults.bInvGrvSplit && GrvState == GrvPhase.SupplierInvoice && IsInventoryAddedToExistingSuppliersInvoice())
                    throw new EvolutionException("New detail records cannot be added to a goods receiving document flagged as a supplier invoice unless the accounts on the detail record is a general ledger account.");
            }
        }

        /// <summary>
        /// Checks the supplier invoice number and the additional cost allocation before any
        /// database work, so validation failures throw before a transaction is begun.
        /// </summary>
        public override string Process(string reference)
        {
            try
            {
                // Run pre-processing validation.
                validateUniqueInvNum();

                validateAdditionalCosts();

                string retVal = string.Empty;

                // True only when this call opened the transaction; nested calls (ProcessStock
                // calling Process) leave the commit to the outermost caller.
                bool startedTran = DatabaseContext.BeginTran();


                // On a supplier invoice the stock was already received, so only the ledger part of
                // the base processing runs.
                if (GrvState == GrvPhase.SupplierInvoice)
                {
                    // ProcessStockOnly was run, so clear stock processing part 
                    processStock = false;

                    retVal = base.Process(reference);
                }
                else
                {
                    // Trace for split processing. ProcessStock sets processLedger to false and
                    // re-enters Process. That inner call falls to the plain base.Process branch,
                    // so it only receives stock. It also saves the invoice and sets sinvID. The
                    // invoice is then reloaded here, given quantities to process and processed for
                    // the ledger. Its ledger transaction is adopted as this document's own.
                    if (Defaults.PODefaults.bInvGrvSplit && processLedger)
                    {
                        // Only do the following if both are TRUE
                        //      GRV split is TRUE
                        //      PO.Process() called
                        grvSplitContinuous = true;
                        ProcessStock(reference);

                        PurchaseOrder supInvDoc = new PurchaseOrder(sinvID, ArchiveDoc);
                        // The reloaded invoice has a nonzero LongID, so this takes the branch that
                        // sets ToProcess rather than rewriting quantities.
                        SetSupplierInvoiceQuanities(supInvDoc);

                        supInvDoc.grvSplitContinuous = true;
                        retVal = supInvDoc.Process();
                        ledgerTransaction = supInvDoc.LedgerTransaction;
                    }
                    else
                    {
                        // A single pass covers stock and invoice together, so the phase is set to
                        // SupplierInvoice before posting; BeforePostGLBatch returns early in this
                        // mode anyway.
                        if (!Defaults.PODefaults.bInvGrvSplit)
                            GrvState = GrvPhase.SupplierInvoice;

                        retVal = base.Process(reference);
                    }
                }

                if (startedTran)
                    DatabaseContext.CommitTran();
                return retVal;
            }
            catch (Exception exception)
            {
                // Rolls back even when an outer caller began the transaction, then rethrows to
                // that caller.
                DatabaseContext.RollbackTran();
                throw exception; 
            }
        }

        public string ProcessStock()
        {
            return ProcessStock(string.Empty);
        }

        public string ProcessStock(string reference)
        {
            try
            {
                // Same transaction pattern as Process: commit only when this call began it.
                bool startedTran = DatabaseContext.BeginTran();
                string retVal = onProcessStockOnly(reference);

                if (startedTran)
                    DatabaseContext.CommitTran();
                return retVal;
            }
            catch (Exception exception)
            {
                DatabaseContext.RollbackTran();
                throw exception; 
            }
        }
        #endregion

        #region Internal methodes

        /// <summary>
        /// The detached document gets its own copy of the cost allocations, owned by it, so later
        /// edits do not reach the source document's collection.
        /// </summary>
        protected override void Detach()
        {
            base.Detach();

            if (additionalCosts != null)
            {
                additionalCosts = additionalCosts.Clone();
                additionalCosts.updateOwner(this);
            }
        }

        #endregion

        #region Private methodes

        /// <summary>
        /// Precondition: the split must be enabled and the document must be in the GRV phase,
        /// otherwise it throws before anything is processed. Clearing processLedger makes the
        /// nested Process receive stock only.
        /// </summary>
        string onProcessStockOnly(string reference)
        {
            if (!Defaults.PODefaults.bInvGrvSplit)
                throw new EvolutionException("Stock cannot be received outside of a supplier invoice since separation of GRV and supplier invoice is not enabled in purchase order defaults.");
            if (GrvState == GrvPhase.GRV)
                processLedger = false;
            else
                throw new EvolutionException("Stock cannot be received on a GRV flagged as a supplier invoice.");

            string retVal = Process(reference);

            // The clone starts from this document after processing, so ArchiveDoc holds the
            // quantities just received. Clearing AutoIndex precedes saving it as the new supplier
            // invoice.
            PurchaseOrder supInvDoc = Clone() as PurchaseOrder;
            supInvDoc.record.AutoIndex = 0;
            // The clone has LongID 0 here, so its quantities are set to each archived line's last
            // processed amounts.
            SetSupplierInvoiceQuanities(supInvDoc);
            supInvDoc.Detail.Detach(false);

            // The invoice starts unprocessed in the SupplierInvoice phase and carries the
            // processed document's reference as its GRV number.
            supInvDoc.record.DocState = (int)DocumentState.Unprocessed;
            supInvDoc.record.DocFlag = (int)GrvPhase.SupplierInvoice;
            supInvDoc.record.InvNumber = string.Empty; // clear the doc number as the new number must be assigned
            supInvDoc.record.GrvNumber = ArchiveDoc.Reference;

            // GrvID is what BeforePostGLBatch later loads to find the GRV lines. It points to the
            // archived copy when one was made (also recorded as the original document), else to
            // this document.
            if (archID != 0)
                supInvDoc.record.GrvID = supInvDoc.record.OrigDocID = archID;
            else
                supInvDoc.record.GrvID = LongID;
            supInvDoc.Save();
            // Read after Save so Process can reopen the invoice by ID.
            sinvID = supInvDoc.LongID;

            return retVal;
        }

        /// <summary>
        /// Lines are paired with ArchiveDoc lines by index, so both must have the same count and
        /// order. For an unsaved invoice (LongID 0), if the archive line last processed 8 of 10
        /// units, the invoice line gets quantity 8 and that process's tax. Its processed totals are
        /// reset and it links to the archive line through iGrvLineID. For a saved invoice, the
        /// whole line quantity becomes ToProcess and attribute quantities come from the archive's
        /// last process.
        /// </summary>
        void SetSupplierInvoiceQuanities(PurchaseOrder supInv)
        {
            if (supInv.LongID == 0)
            {
                for (int i = 0; i < supInv.Detail.Count; ++i)
                {
                    supInv.Detail[i].ResetProcessed();
                    supInv.Detail[i].record.fQuantity =
                    supInv.Detail[i].record.fQuantityUR = ArchiveDoc.Detail[i].LastProcess;
                    supInv.Detail[i].TotalTax = ArchiveDoc.Detail[i].TotalLastProcessTax;
                    supInv.Detail[i].record.iGrvLineID = ArchiveDoc.Detail[i].LongID;

                    supInv.Detail[i].LineDetail.Single.record.fldQty = ArchiveDoc.Detail[i].LineDetail.Single.LastProcess;

                    // Per-attribute quantities are rebuilt the same way: processed amounts
                    // cleared, and the quantity set to what the archive line last processed.
                    for (int j = 0; j < supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup.Count; ++j)
                    {
                        supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyProcessed = 0;
                        supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].Qty = ArchiveDoc.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed;
                        supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed = 0;
                    }
                }
                return;
            }

            // UseAttributeQtyMethod is set before ToProcess is assigned.
            for (int i = 0; i < supInv.Detail.Count; ++i)
            {
                supInv.Detail[i].UseAttributeQtyMethod = true;
                supInv.Detail[i].ToProcess = supInv.Detail[i].Quantity;

                supInv.Detail[i].LineDetail.Single.ToProcess = ArchiveDoc.Detail[i].LineDetail.Single.LastProcess;

                for (int j = 0; j < supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup.Count; ++j)
                {
                    supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyToProcess =
                    ArchiveDoc.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed;
                }
            }
        }

        /// <summary>
        /// If there are no document additional costs (missing or total 0), the lines must carry
        /// none. Otherwise the line allocations must equal the document total under currency
        /// comparison. For example, a document total of 100.00 against line allocations of 99.50
        /// throws.
        /// </summary>
        void validateAdditionalCosts()
        {
            if (AdditionalCosts == null ||
                AdditionalCosts.TotalAmount == 0)
            {
                if (lineAdditionalCostTotal != 0)
                    throw new EvolutionException("Additional line costs have been specified even though the document does not contain any additional costs.");
            }
            else if (!Utils.CurrencyEquals(lineAdditionalCostTotal, AdditionalCosts.TotalAmount))
                throw new EvolutionException("Document cannot be processed: additional costs allocated to lines ({0:N2}) differ from document total additional cost allocation ({1:N2}).",
                    lineAdditionalCostTotal, AdditionalCosts.TotalAmount);
        }

        /// <summary>
        /// Only checks when the defaults demand unique supplier invoice numbers and the check has
        /// not already passed; a duplicate for the same account throws.
        /// </summary>
        private void validateUniqueInvNum()
        {
            if (Defaults.UniqueSupInvNum)
                if (uniqDocNum[UniqueDocumentNumber.SupInvNum].Equals(false))
                    if (Defaults.SupInvNumExists(this, Account, SupplierInvoiceNo, out uniqDocNum))
                        throw new EvolutionException(
                            string.Format("Supplier invoice number: '{0}' already exist for account: '{1}'",
                                SupplierInvoiceNo, Account.Code));
        }

        /// <summary>
        /// Posts each cost allocation as its own supplier transaction, using the amount plus tax.
        /// Date, transaction code and project come from dcTran. The flag set during posting makes
        /// glDebitPosting split additional-cost totals over lines instead of received line totals.
        /// The finally block clears it even when a post throws.
        /// </summary>
        void postAdditionalCosts()
        {
            try
            {
                processingAdditionalCosts = true;
                foreach (CostAllocation alloc in AdditionalCosts)
                {
                    SupplierTransaction st = new SupplierTransaction();
                    st.TransactionCode = dcTran.TransactionCode;
                    st.Date = dcTran.Date;
                    st.Supplier = alloc.Supplier;
                    st.Currency = alloc.Currency;
                    st.ExchangeRate = alloc.ExchangeRate;
                    st.Amount = alloc.Amount + alloc.Tax;
                    st.TaxRate = alloc.TaxRate;
                    st.Tax = alloc.Tax;
                    st.ForeignAmount = alloc.ForeignAmount + alloc.ForeignTax;
                    st.Reference = alloc.Reference;
                    st.Description = alloc.Description;
                    st.OrderNo = OrderNo;
                    st.ModID = ModuleID.OGrv;
                    st.Project = this.dcTran.Project;
                    // Hooks this document's handlers so each transaction's GL postings go into
                    // glBatch rather than being posted independently.
                    st.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
                    st.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
                    st.SetDocumentKey(ID);
                    st.Post();
                }
            }
            finally
            {
                processingAdditionalCosts = false;
            }
        }

        public string CompleteStock()
        {
            return CompleteStock(string.Empty);
        }

        /// <summary>
        /// Marks every line's full outstanding quantity for processing, then receives it through
        /// the normal stock path, so the same split preconditions apply.
        /// </summary>
        public string CompleteStock(string reference)
        {
            _SetFullQtyToProcess();
            return ProcessStock(reference);
        }

        public GrvPhase GrvState
        {
            get
            {
                // The phase is a cast of DocFlag, so setting it changes the stored flag directly.
                return (GrvPhase)record.DocFlag;
            }
            internal set
            {
                record.DocFlag = (int)value;
            }
        }

        public override OrderBase OriginalDocument 
		{ 
			get 
			{
                // Loaded lazily and cached; 0 or a negative OrigDocID means there is no original
                // and null is returned.
                if (originalDocument == null && record.OrigDocID > 0)
                    originalDocument = new PurchaseOrder(record.OrigDocID);

				return originalDocument;
			}
		} 

        public string SupplierInvoiceNo
        {
            // The supplier invoice number is kept in the record's DeliveryNote column.
            get { return record.DeliveryNote; }
            set { record.DeliveryNote = value; }
        }

        /// <summary>
        /// Restricts matches to open purchase orders (unprocessed or partially processed).
        /// Non-empty criteria is appended as " and " plus the raw fragment, e.g. "X" yields
        /// "DocType = … and DocState in (…, …) and X".
        /// </summary>
        public static long Find(string criteria)
        {
            return OrderBase.Find(string.Format("DocType = {0} and DocState in ({1}, {2}){3}",
                (int)DocumentType.PurchaseOrder, (int)DocumentState.Unprocessed, (int)DocumentState.PartiallyProcessed,
                string.IsNullOrEmpty(criteria) ? string.Empty : " and " + criteria));
        }

        /// <summary>
        /// criteria must not be null because its Length is read; an empty string adds no filter.
        /// Rows are joined to the supplier through AccountID.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return DBInvNum.List("join vendor supplier on AccountID = Supplier.DCLink", "DocType = " +
                                        (int)DocumentType.PurchaseOrder + " and DocState in (" +
                                        (int)DocumentState.Unprocessed + ", " + (int)DocumentState.PartiallyProcessed + ") " +
                                        (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }
        /// <summary>
        /// Same as List but only archived purchase orders.
        /// </summary>
        public static DataTable ListArchived(string criteria)
        {
            return DBInvNum.List("join vendor Supplier on AccountID = Supplier.DCLink", "DocType = " +
                                        (int)DocumentType.PurchaseOrder + " and DocState = " + (int)DocumentState.Archived + " " +
                                        (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }
        #endregion

        #region Internal property overrides
        protected internal override void initialise()
        {
            base.initialise();
            record.DocType = (int)DocumentType.PurchaseOrder;
            record.DocState = (int)DocumentState.Unprocessed;
            record.Description = "Purchase Order";
        }

        #endregion

        #region Posting overrides

        /// <summary>
        /// Inventory debits are added to the batch as they come. Supplier debits are split when
        /// stock is being processed. Each line with an override stock account takes its share out
        /// of the supplier's GL transaction. The share is the received amount after document
        /// discount, or the additional cost while additional costs are posted. Only the remainder
        /// is added for the supplier. Marking e.Posted tells the sender the posting was handled
        /// here.
        /// </summary>
        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }
            else if (sender is SupplierTransaction)
            {
                bool stockAccountPosted = false;
                if (processStock)
                {
                    // Rounding is suspended while the lines are split and is resumed in finally,
                    // so a throwing line cannot leave it suspended.
                    glBatch.SuspendRounding();
                    try
                    {
                        foreach (OrderDetail det in detail)
                        {
                            // Lines without an override account get one if the group or GL
                            // settings provide it. Lines still without one keep their amount in
                            // the supplier remainder.
                            setStockOverrideAccount(det);

                            if (det.OverrideStockAccount != null)
                            {
                                GLTransaction purchTran = (GLTransaction)e.GLTransaction.Clone();
                                purchTran.AccountID = det.OverrideStockAccount.ID;

                                if (det.Module == Module.GL)
                                {
                                    purchTran.TaxRate = det.TaxType;
                                    purchTran.IsSTGLDocLine = true;
                                    purchTran.iInvLineLongID = det.LongID;
                                }

                                if (Defaults.STDefaults.bPostProjectPerLine)
                                    purchTran.ProjectID = det.ProjectID;

                                // For example, a supplier debit of 300 split over lines of 100 and
                                // 200 leaves 0, and the check below then skips the empty
                                // remainder.
                                purchTran.EffectiveDebit = processingAdditionalCosts ?
                                                           det.TotalAdditionalCost :
                                                          (det.TotalLastProcessExclAfterDocumentDiscount);
                                e.GLTransaction.EffectiveDebit -= purchTran.EffectiveDebit;

                                purchTran.EffectiveForeignDebit = processingAdditionalCosts ?
                                                                  Utils.ToCurrency(det.TotalAdditionalCost, ExchangeRate) :
                                                                  det.TotalLastProcessExclForeignAfterDocumentDiscount;
                                e.GLTransaction.EffectiveForeignDebit -= purchTran.EffectiveForeignDebit;

                                purchTran.Tax = processingAdditionalCosts ?
                                                det.TotalAdditionalCostTax :
                                                det.TotalLastProcessTaxAfterDocumentDiscount;
                                e.GLTransaction.Tax -= purchTran.Tax;

                                purchTran.ForeignTax = processingAdditionalCosts ?
                                                       Utils.ToCurrency(det.TotalAdditionalCostTax, ExchangeRate) :
                                                       det.TotalLastProcessTaxForeignAfterDocumentDiscount;
                                e.GLTransaction.ForeignTax -= purchTran.ForeignTax;

                                glBatch.Add(purchTran, true, true);
                                stockAccountPosted = true;
                            }
                        }
                    }
                    finally
                    {
                        glBatch.ResumeRounding();
                    }
                }

                // There are no detail lines, do not create a zero transaction
                if (e.GLTransaction.EffectiveDebit != 0 || !stockAccountPosted)
                {
                    // Any remaining or unsplit supplier debit is posted in the document's currency
                    // and exchange rate.
                    e.GLTransaction.Currency = Currency;
                    e.GLTransaction.ExchangeRate = ExchangeRate;
                    glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                }

                e.Posted = true;
            }
        }

        /// <summary>
        /// Only inventory credits are taken over; supplier credits leave e.Posted unchanged.
        /// </summary>
        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }
        }

        #endregion

        #region Events

        protected override void BeforePostLedger(OrderBase orderBase, CancelEventArgs e)
        {
            // Additional costs are posted before the ledger so their GL postings join the same
            // batch.
            postAdditionalCosts();
        }

        /// <summary>
        /// Runs only for a supplier invoice with the split enabled. The single pending purchases
        /// accrual line is replaced by one accrual line per invoice line, valued at the GRV cost,
        /// plus a variance line for any difference from the invoice amount. The batch's net balance
        /// must come out unchanged.
        /// </summary>
        protected override void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
        {
            if (GrvState == GrvPhase.GRV || !Defaults.PODefaults.bInvGrvSplit)
                return;

            // Totals taken before rewriting, for the final balance comparison and the rounding
            // correction.
            double totDebits = glBatch.TotalDebit;
            double totCredits = glBatch.TotalCredit;

            double varRounding = 0;
            double lineVarRounding = 0;

            // Search and extract pending purchases accrual control account
            GLTransaction pendPurchAccrual = null;
            // Only the first line on the purchases invoice debit account is used as the accrual
            // template; it throws if there is none.
            foreach (GLTransaction gltran in glBatch)
            {
                if (gltran.AccountID == Defaults.PurchasesInvoiceTransactionCode.DebitAccountID) // get the debit account
                {
                    pendPurchAccrual = gltran;
                    break;
                }
            }
            if (pendPurchAccrual == null)
                throw new EvolutionException("No pending purchases accrual transaction could be located while processing the supplier invoice document.");
            glBatch.Remove(pendPurchAccrual);


            // Get hold of GRV document, as we are the supplier document
            PurchaseOrder grvDoc = new PurchaseOrder(record.GrvID);


            // Loop all supplier detail lines, find matching GRV detail line and 
            // post variance between GRV line totals and SINV line totals.  
            foreach (OrderDetail det in detail)
            {
                // Lines with nothing to process produce no accrual or variance.
                if (det.ToProcess == 0)
                    continue;
                
                // Create clone to avoid potential of re-initializing global copy of pendPurchAccrual
                GLTransaction accrualLine = (GLTransaction)pendPurchAccrual.Clone();

                double cost, ratio, lineVarRnd;
                // Returns null when the invoice line has no matching GRV line.
                OrderDetail grvDetail = grvDoc.Detail.getByID(det.record.iGrvLineID);
                // A GL line added only on the invoice has no GRV cost. Its accrual is the invoice
                // amount with ratio 1 and no variance, and extra postings move that amount onto
                // the line's GL account.
                if (grvDetail == null && det.Account is GLAccount)
                {
                    // New line detail in supplier document
                    cost = 0;
                    lineVarRnd = 0;
                    ratio = 1;

                    accrualLine.Debit = det.TotalToProcessAfterDocumentDiscountExcl + det.TotalAdditionalCost;
                    accrualLine.ForeignDebit = det.TotalToProcessAfterDocumentDiscountExclForeign + det.TotalAdditionalCostForeign;

                    GLTransaction glLine = (GLTransaction)accrualLine.Clone();
                    AddFinancialLineLedgerPostingsForUnprocessedSINV(glLine, det);
                }
                else
                {
                    // Any other line must have a GRV line, or this throws.
                    RecordBase.RejectNull(grvDetail, "Could not find GRV detail record (ID: {0}) in GRV document {1}", det.record.iGrvLineID, grvDoc.Reference);

                    accrualLine.Debit = CalcGRVLineAccrual(det, grvDetail, out cost, out ratio, out lineVarRnd);
                    accrualLine.ForeignDebit = CalcGRVLineAccrualForeign(det, grvDetail);
                }

                varRounding += lineVarRnd; // used to compare debit and credit totals

                if (!grvSplitContinuous) // Don't do this if we are a supplier invoice & processing stock on one system
                    accrualLine.TaxRate = det.TaxType;
                // ratio splits the line tax. The accrual takes tax × ratio and the variance line
                // takes tax × (1 − ratio), so both together carry the full line tax.
                accrualLine.Tax = det.TotalToProcessTax * ratio;
                accrualLine.ForeignTax = Utils.ToCurrency(accrualLine.Tax, ExchangeRate);
                accrualLine.ARAPAccountID = AccountID;
                glBatch.Add(accrualLine, true, true);

                // Variances under one cent after rounding are not posted.
                if (Utils.CurrencyRound(Math.Abs(cost)) >= 0.01)
                {
                    GLTransaction varLine = (GLTransaction)pendPurchAccrual.Clone();
                    // GL lines use either their own account or the default cost variance account,
                    // depending on the defaults. Inventory lines use the item's variance account
                    // for the line's warehouse.
                    if (det.Module == Module.GL)
                    {
                        if (Defaults.STDefaults.bPostCostVarianceGLLine)
                            varLine.AccountID = det.GLAccountID;
                        else
                            varLine.AccountID = Defaults.PurchasesCostVarianceAccountID;
                    }
                    else
                        varLine.AccountID = det.InventoryItem.GetItemPurchasesCostVarianceAccountID(det.WarehouseContext);
                    varLine.Credit = cost;
                    varLine.ForeignCredit = Utils.ToCurrency(cost, ExchangeRate);
                    varLine.TaxRate = det.TaxType;
                    varLine.Tax = det.TotalToProcessTax * (1 - ratio);
                    varLine.ForeignTax = Utils.ToCurrency(varLine.Tax, ExchangeRate);
                    glBatch.Add(varLine, true, true);
                }

                // When stock is not processed in this pass, the lines are marked processed here
                // and ToProcess is cleared. Attribute items also update their attribute quantities
                // and write their detail XML.
                if (!processStock)
                {
                    det.UpdateProcessed();
                    det.ToProcess = 0;

                    if (det.InventoryItem != null && det.InventoryItem.IsAttribute)
                    {
                        det.LineDetail.Single.UpdateProcessedAttributes();

                        foreach (AttributeTxQuantityCollection attTx in det.LineDetail.Single.AttributeTxQuantityGroup)
                            attTx.QtyToProcess = 0;

                        det.LineDetail.Single.CommitDetailXml();
                    }
                }
            }

            // totRounding is how far the rewrite moved the net balance. If the balance was 0
            // before and is −0.01 after, it is 0.01.
            varRounding = Utils.CurrencyRound(varRounding);
            double totRounding = Utils.CurrencyRound(totDebits - totCredits - (glBatch.TotalDebit - glBatch.TotalCredit));

            // Apply cost accrual account rounding, if required
            ApplyCostAccrualRounding(varRounding, totRounding);

            // Throws if the rewritten batch's net balance differs from the original after currency
            // rounding.
            if (Utils.CurrencyRound(totDebits - totCredits) != Utils.CurrencyRound(glBatch.TotalDebit - glBatch.TotalCredit))
                throw new EvolutionException("Supplier invoice document could not be processed due to an unbalanced purchases cost variance distribution.");
        }

        /// <summary>
        /// Credits the line's invoice amount on the accrual line, using the GRV transaction code
        /// with tax cleared. An inverted copy debits the same amount to the line's GL account.
        /// </summary>
        private void AddFinancialLineLedgerPostingsForUnprocessedSINV(GLTransaction accrualLine, OrderDetail det)
        {
            accrualLine.ARAPAccountID = AccountID;
            accrualLine.TransactionCode = Defaults.PurchasesGrvTransactionCode; // Supplier debit transaction
            accrualLine.TaxRate = null;
            accrualLine.Tax = accrualLine.ForeignTax = 0;
            accrualLine.TaxAccount = null;
            accrualLine.Credit = det.TotalToProcessAfterDocumentDiscountExcl + det.TotalAdditionalCost;
            accrualLine.ForeignCredit = det.TotalToProcessAfterDocumentDiscountExclForeign + det.TotalAdditionalCostForeign;

            glBatch.Add(accrualLine, true, true);

            GLTransaction glLine = (GLTransaction)accrualLine.Clone();
            glLine.Account = det.GLAccount;
            glLine.Invert();
            glBatch.Add(glLine, false, false);
        }

        /// <summary>
        /// The correction applies only when the imbalance is at least one cent and equals, in size,
        /// the accumulated per-line rounding. The first accrual debit line is then adjusted with
        /// the imbalance's sign, e.g. an imbalance of +0.01 adds 0.01 to its debit.
        /// </summary>
        private void ApplyCostAccrualRounding(double totRounding, double totImbalance)
        {
            if (Math.Abs(totImbalance) >= 0.01 && Math.Abs(totImbalance) == Math.Abs(totRounding))
            {
                foreach (GLTransaction gltran in glBatch)
                {
                    if (gltran.AccountID == Defaults.PurchasesInvoiceTransactionCode.DebitAccountID) // get the debit account
                    {
                        gltran.Debit += (totImbalance < 0 ? -Math.Abs(totRounding) : Math.Abs(totRounding));
                        gltran.ForeignDebit = Utils.ToCurrency(gltran.Debit, gltran.ExchangeRate);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for purchase orders.
        /// </summary>
        protected override void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Once a document is in the supplier-invoice phase, new unsaved inventory lines are
        /// refused. With the split enabled, negative quantities are refused in every phase.
        /// </summary>
        internal override void BeforeAddDetail(OrderDetail detailRecord, CancelEventArgs e)
        {
            base.BeforeAddDetail(detailRecord, e);

            if (GrvState == GrvPhase.SupplierInvoice && !detailRecord.IsSaved && detailRecord.Account is InventoryItem)
            {
                e.Cancel = true;
                throw new EvolutionException("New detail records cannot be added to a goods receiving document flagged as a supplier invoice.");
            }

            if (detailRecord.Quantity < 0 && Defaults.PODefaults.bInvGrvSplit)
                throw new EvolutionException("Negative quantity cannot be added to a purchase order when the GRV and supplier invoice is split.");
        }
        #region ICloneable members

        /// <summary>
        /// The copy gets its own cost allocation collection, owned by the copy, so the two
        /// documents do not share allocations.
        /// </summary>
        internal override OrderBase Clone()
        {
            PurchaseOrder document = (PurchaseOrder) base.Clone();

            if (document.additionalCosts != null)
            {
                document.additionalCosts = additionalCosts.Clone();
                document.additionalCosts.updateOwner(document);
            }
            return document;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Fills only an empty override. Inventory lines prefer the warehouse group's account and
        /// fall back to the item group's. That is the stock account for perpetual integration, or
        /// the purchases account for periodic. Any other integration method, or no configured
        /// account, leaves the override null. Other lines use their own GL account.
        /// </summary>
        private static void setStockOverrideAccount(OrderDetail det)
        {
            if (det.OverrideStockAccount == null)
            {
                if (det.Module == Module.Inventory)
                {
                    switch (Defaults.InventoryIntegrationMethod)
                    {
                        case InventoryIntegrationMethod.Perpetual:
                            if (det.WarehouseContext != null &&
                                det.WarehouseContext.Group != null &&
                                det.WarehouseContext.Group.StockAccountID != 0)
                            {
                                det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.StockAccountID);
                            }
                            else if (det.InventoryItem.Group != null &&
                                     det.InventoryItem.Group.StockAccountID != 0)
                            {
                                det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.StockAccountID);
                            }
                            break;
                        case InventoryIntegrationMethod.Periodic:
                            if (det.WarehouseContext != null &&
                                det.WarehouseContext.Group != null &&
                                det.WarehouseContext.Group.PurchasesAccountID != 0)
                            {
                                det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.PurchasesAccountID);
                            }
                            else if (det.InventoryItem.Group != null &&
                                     det.InventoryItem.Group.PurchasesAccountID != 0)
                            {
                                det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.PurchasesAccountID);
                            }
                            break;
                    }
                }
                else
                {
                    det.OverrideStockAccount = new GLAccount(det.GLAccount.ID);
                }
            }
        }

        /// <summary>
        /// Returns 0 when baseValue is 0, −1 when only derivedValue is 0, and otherwise baseValue /
        /// derivedValue; for example, (60, 55) gives about 1.0909.
        /// </summary>
        static double computeRatio(double baseValue, double derivedValue)
        {
            if (derivedValue == 0)
            {
                if (baseValue == 0)
                    return 0;

                return -1;
            }

            if (baseValue == 0)
                return 0;

            return baseValue / derivedValue;
        }

        /// <summary>
        /// Unit cost comes from the GRV line's last receipt, including additional cost. For
        /// example, 10 units at 100 plus 20 additional cost give 12 per unit. Invoicing 5 units at
        /// 55 gives a total of 60, lineVar 60 − 55 = 5, ratio 60/55, and lineVarRounding 0.
        /// </summary>
        static double CalcGRVLineAccrual(OrderDetail det, OrderDetail grvDetail, out double lineVar, out double lineVarRatio, out double lineVarRounding)
        {
            double cost = grvDetail.TotalLastProcessExclAfterDocumentDiscount / grvDetail.LastProcess +
                          grvDetail.TotalAdditionalCost / grvDetail.LastProcess;

            double total = Utils.CurrencyRound(cost * det.ToProcess);
            lineVar = total - (det.TotalToProcessAfterDocumentDiscountExcl + det.TotalAdditionalCost);
            lineVarRatio = computeRatio(total, det.TotalToProcessAfterDocumentDiscountExcl);
            lineVarRounding = total - (cost * det.ToProcess);

            return total;
        }

        /// <summary>
        /// Uses the GRV line's foreign additional cost for foreign-currency accounts and its
        /// home-currency additional cost otherwise, scaled to the invoice's ToProcess like the
        /// home-currency accrual.
        /// </summary>
        double CalcGRVLineAccrualForeign(OrderDetail det, OrderDetail grvDetail)
        {
            double factor = Account.IsForeignCurrencyAccount ? grvDetail.TotalAdditionalCostForeign : grvDetail.TotalAdditionalCost;
            
            return Utils.CurrencyRound(
                (grvDetail.TotalLastProcessExclForeignAfterDocumentDiscount / grvDetail.LastProcess +
                 factor / grvDetail.LastProcess)
                * det.ToProcess);
        }

        /// <summary>
        /// True when any unsaved line is an inventory item; an empty or null detail list gives
        /// false.
        /// </summary>
        private bool IsInventoryAddedToExistingSuppliersInvoice()
        {
            if (detail != null && detail.Count > 0)
            {
                foreach (OrderDetail det in detail)
                {
                    if (!det.IsSaved && det.Account is InventoryItem)
                        return true;
                }
            }
            return false;
        }

        #endregion
    }
}
