/*
 * Models a return-to-supplier purchases document built on PurchasesDocumentBase, with a fixed
 * document type and no order number requirement. Processing first checks that the additional costs
 * allocated to lines add up to the document total, then runs the base processing inside a
 * transaction. Before the ledger step, each additional cost allocation is posted as a
 * SupplierTransaction whose GL posting events come back to this class. The shared
 * processingAdditionalCosts flag switches those handlers between normal and additional-cost
 * behaviour, and the credit handler splits the supplier credit across per-line stock override
 * accounts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a return to supplier document.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ReturnToSupplier : PurchasesDocumentBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReturnToSupplier"/> class.
        /// </summary>
        public ReturnToSupplier()
        {
            // Each constructor clears this, so a return can be created and processed without an
            // order number.
            RequiresOrderNo = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReturnToSupplier"/> class
        /// and links it to the <see cref="ReturnToSupplier"/> with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the <see cref="ReturnToSupplier"/> to link to.</param>
        public ReturnToSupplier(long id)
            : base(id)
        {
            RequiresOrderNo = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReturnToSupplier"/> class
        /// and links it to the <see cref="ReturnToSupplier"/> with the specified reference.
        /// </summary>
        /// <param name="reference">The reference of the return to supplier to link to.</param>
        public ReturnToSupplier(string reference) : base(reference, DocumentType.ReturnToSupplier)
        {
            RequiresOrderNo = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the supplier.
        /// </summary>
        /// <value>The suppliers for this return to supplier.</value>
        public Supplier Supplier
        {
            // The as cast yields null when the account is not a Supplier, and the setter stores
            // the Supplier as the general Account.
            get { return (Account == null) ? null : Account as Supplier; }
            set { this.Account = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Retrieves the ID of the return to supplier matching the specified criteria.
        /// </summary>
        /// <param name="criteria"><c>WHERE</c> criteria for the search, exclude the <c>WHERE</c> keyword.</param>
        public static long Find(string criteria)
        {
            // The caller's criteria are wrapped in parentheses after the DocType filter, so "a or
            // b" becomes "DocType = N and (a or b)" and cannot match other document types.
            return OrderBase.Find(String.Format("DocType = {0}", (int)DocumentType.ReturnToSupplier) + (String.IsNullOrEmpty(criteria) ? String.Empty : " and (" + criteria + ")"));
        }

        /// <summary>
        /// Returns a list of returns to supplier matching the specified criteria.
        /// </summary>
        /// <param name="criteria"><c>WHERE</c> criteria for the search, exclude the <c>WHERE</c> keyword.</param>
        public static DataTable List(string criteria)
        {
            // The join exposes vendor columns under the alias supplier, so criteria can filter on
            // supplier fields.
            return DBInvNum.List(@"join vendor supplier on AccountID = Supplier.DCLink",
                String.Format("DocType = {0}", (int)DocumentType.ReturnToSupplier) + (String.IsNullOrEmpty(criteria) ? String.Empty : " and (" + criteria + ")"));
        }

        public override OrderBase OriginalDocument
        {
            get
            {
                // Loaded once when OrigDocID is positive and cached in originalDocument; the
                // linked document is always read as a ReturnToSupplier.
                if (originalDocument == null && record.OrigDocID > 0)
                    originalDocument = new ReturnToSupplier(record.OrigDocID);

                return originalDocument;
            }
        }

        public string InvoiceNumber
        {
            // The supplier's invoice number is kept in the row's DeliveryNote column.
            get { return record.DeliveryNote; }
            set { record.DeliveryNote = value; }
        }

        #endregion

        #region OrderBase Overrides

        internal protected override void initialise()
        {
            // The base runs first, so the document type, state and description below override
            // whatever it sets in those fields.
            base.initialise();

            record.DocType = (int)DocumentType.ReturnToSupplier;
            record.DocState = (int)DocumentState.Invoiced;
            record.Description = "Return to Supplier";
        }

        public override bool IsPartialProcessingAllowed
        {
            // A return is always processed in full; partial processing is never offered.
            get { return false; }
        }

        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // Inventory postings take the supplier transaction code from dcTran. A clone is queued
            // rather than the event's own object, and Posted marks the entry as handled here.
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }

            // Supplier debits are taken over only while additional costs are being posted;
            // otherwise Posted is left as it was.
            if (sender is SupplierTransaction && processingAdditionalCosts)
            {
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), false, false);
                e.Posted = true;
            }
        }

        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
                return;
            }

            // Only supplier transactions tagged with the Rts module reach this branch, which
            // includes the ones built in postAdditionalCosts.
            if (sender.ModID == ModuleID.Rts && sender is SupplierTransaction)
            {
                // Rounding stays suspended while the credit is split across lines and is resumed
                // in the finally block even if a line throws.
                glBatch.SuspendRounding();
                
                try
                {
                    foreach (OrderDetail detail in this.detail)
                    {
                            //Always cater for Rts and also cater for order behaviour if this is additional processing
                            setStockOverrideAccount(detail);
                           
                            // Lines with no override account, such as inventory lines under an
                            // integration method that setStockOverrideAccount does not handle, are
                            // skipped and their amount stays on the original credit.
                            if (detail.OverrideStockAccount != null)
                            {
                                GLTransaction debitGl = (GLTransaction)e.GLTransaction.Clone();
                                debitGl.AccountID = detail.OverrideStockAccount.ID;

                                // GL-module lines carry their tax type and line link on the split
                                // entry, though the queueing check below adds them only while
                                // additional costs are posted.
                                if (detail.Module == Module.GL)
                                {
                                    debitGl.TaxRate = detail.TaxType;
                                    debitGl.IsSTGLDocLine = true;
                                    debitGl.iInvLineLongID = detail.LongID;
                                }

                                if (Defaults.STDefaults.bPostProjectPerLine)
                                    debitGl.ProjectID = detail.ProjectID;

                                if (processingAdditionalCosts)
                                {
                                    debitGl.ARAPAccountID = this.AccountID;
                                    debitGl.Reference = this.Reference;
                                    debitGl.Description = this.Description;
                                }

                                // Each line's share is subtracted from the event's credit. For
                                // example, a 100 credit split over inventory lines of 60 and 40
                                // leaves 0 on the original.
                                debitGl.EffectiveCredit = processingAdditionalCosts ? detail.TotalAdditionalCost :
                                    detail.TotalLastProcessExclAfterDocumentDiscount;
                                
                                e.GLTransaction.EffectiveCredit -= debitGl.EffectiveCredit;
                                debitGl.EffectiveForeignCredit = processingAdditionalCosts ?
                                    Utils.ToCurrency(detail.TotalAdditionalCost, this.ExchangeRate) : detail.TotalLastProcessExclForeignAfterDocumentDiscount;
                                e.GLTransaction.EffectiveForeignCredit -= debitGl.EffectiveForeignCredit;

                                debitGl.Tax = processingAdditionalCosts ? detail.TotalAdditionalCostTax : detail.TotalLastProcessTaxAfterDocumentDiscount;
                                e.GLTransaction.Tax -= debitGl.Tax;
                                debitGl.ForeignTax = processingAdditionalCosts ? Utils.ToCurrency(detail.TotalAdditionalCostTax, this.ExchangeRate) :
                                    detail.TotalLastProcessTaxForeignAfterDocumentDiscount;
                                e.GLTransaction.ForeignTax -= debitGl.ForeignTax;
                                // The remaining credit is moved to the debit account of the
                                // purchases credit note transaction code.
                                e.GLTransaction.AccountID = Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.DebitAccountID;

                                // During normal processing only inventory lines are queued. GL
                                // lines still reduce the remainder above without being queued by
                                // this loop.
                                if (processingAdditionalCosts || detail.Module == Module.Inventory)
                                    glBatch.Add(debitGl, true, true);
                            }
                    }

                    // Any unallocated remainder is queued only for additional costs; in normal
                    // processing it is neither queued nor restored.
                    if (e.GLTransaction.EffectiveCredit != 0 && processingAdditionalCosts)
                        glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                }
                finally
                {
                    glBatch.ResumeRounding();
                }

                // Reached only after the finally block has run without an exception, so a failed
                // split leaves Posted unset.
                e.Posted = true;
            }
        }

        protected void glVatPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is SupplierTransaction)
            {
                // The VAT entry is queued only for a non-zero additional-cost posting. Every
                // supplier VAT posting is still flagged as handled, even when nothing is queued.
                if (processingAdditionalCosts && e.GLTransaction.EffectiveCredit != 0)
                {
                    glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                }

                e.Posted = true;
            }
        }

        public override string Process()
        {
            try
            {
                // Validation runs before BeginTran, so an allocation mismatch throws before
                // base.Process starts.
                validateAdditionalCosts();

                string ret = String.Empty;
                bool inTransaction = DatabaseContext.BeginTran();
                ret = base.Process();

                // The commit happens only when BeginTran returned true, following the same pattern
                // as RecordBase.Save.
                if (inTransaction)
                    DatabaseContext.CommitTran();

                return ret;
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        private void validateAdditionalCosts()
        {
            // With no additional costs, or a zero total, any amount allocated to lines is an
            // error; for example, a 25.00 line allocation against a zero total throws.
            if (this.AdditionalCosts == null || this.AdditionalCosts.TotalAmount == 0)
            {
                if (this.lineAdditionalCostTotal != 0)
                    throw new EvolutionException(@"Additional line costs have been specified even though the document " +
                        "does not contain any additional costs.");
            }
            else if (!Utils.CurrencyEquals(lineAdditionalCostTotal, AdditionalCosts.TotalAmount))
            {
                // Otherwise the line allocations must match the document total as judged by
                // Utils.CurrencyEquals; the message shows both values to two decimals.
                throw new EvolutionException(@"Document cannot be processed: additional costs allocated to lines " +
                    "({0:N2}) differ from document total additional cost allocation ({1:N2}).", lineAdditionalCostTotal, AdditionalCosts.TotalAmount);
            }
        }

        private void postAdditionalCosts()
        {
            try
            {
                // Switches the posting handlers into additional-cost mode. The finally block turns
                // it off again even if a post throws, so later postings are not misrouted.
                processingAdditionalCosts = true;

                foreach (CostAllocation alloc in AdditionalCosts)
                {
                    // Amount is the gross figure, so an allocation of 100 with 15 tax posts 115.
                    // ModID Rts routes its credit through the split in glCreditPosting.
                    SupplierTransaction dcTrans = new SupplierTransaction
                    {
                        TransactionCode = dcTran.TransactionCode,
                        Supplier = alloc.Supplier,
                        Amount = alloc.Amount + alloc.Tax,
                        TaxRate = alloc.TaxRate,
                        Tax = alloc.Tax,
                        Currency = alloc.Currency,                        
                        ExchangeRate = alloc.ExchangeRate,
                        Reference = alloc.Reference,
                        Description = alloc.Description,
                        OrderNo = this.OrderNo,
                        ModID = ModuleID.Rts
                    };

                    // The handlers are attached before Post, so the GL entries raised during
                    // posting come back to this document.
                    dcTrans.GLDebitPosting += new TransactionBase.GLPostingEventHandler(this.glDebitPosting);
                    dcTrans.GLCreditPosting += new TransactionBase.GLPostingEventHandler(this.glCreditPosting);
                    dcTrans.GLVatPosting += new TransactionBase.GLPostingEventHandler(this.glVatPosting);
                    
                    // Links the supplier transaction to this document's ID before it is posted.
                    dcTrans.SetDocumentKey(this.ID);
                    dcTrans.Post();
                }
            }
            finally
            {
                processingAdditionalCosts = false;
            }
        }

        /// <summary>
        /// Sets the stock override account for the order detail.
        /// </summary>
        /// <param name="det">The order detail.</param>
        private static void setStockOverrideAccount(OrderDetail det)
        {
            // Sets the Override Stock Account that is required for inventory debit/credit updates
            if (det.OverrideStockAccount == null)
            {
                // An existing override account is kept. Inventory lines derive one from the
                // integration method, and other lines use their own GL account.
                if (det.Module == Module.Inventory)
                {
                    switch (Defaults.InventoryIntegrationMethod)
                    {
                        // Perpetual uses stock accounts: the warehouse group first, then the
                        // item's group, and finally the credit account of the purchases credit
                        // note transaction code. A zero ID counts as not set.
                        case InventoryIntegrationMethod.Perpetual:
                            if (det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.StockAccountID != 0)
                                det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.StockAccountID);
                            else if (det.InventoryItem.Group != null && det.InventoryItem.Group.StockAccountID != 0)
                                det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.StockAccountID);
                            else
                                det.OverrideStockAccount = new GLAccount(Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.CreditAccountID);

                            break;
                        // Periodic follows the same fallback order but uses the groups' purchases
                        // accounts instead.
                        case InventoryIntegrationMethod.Periodic:
                            if (det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.PurchasesAccountID != 0)
                                det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.PurchasesAccountID);
                            else if (det.InventoryItem.Group != null && det.InventoryItem.Group.PurchasesAccountID != 0)
                                det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.PurchasesAccountID);
                            else
                                det.OverrideStockAccount = new GLAccount(Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.CreditAccountID);

                            break;
                        // Any other method leaves the override null, so glCreditPosting skips the
                        // line.
                        default:
                            break;
                    }
                }
                else
                {
                    det.OverrideStockAccount = new GLAccount(det.GLAccount.ID);
                }
            }
        }

        protected override void BeforePostLedger(OrderBase orderBase, System.ComponentModel.CancelEventArgs e)
        {
            // Additional costs are posted as supplier transactions before the base ledger step
            // runs.
            postAdditionalCosts();
        }

        /// <summary>
        /// These empty overrides replace the base GL batch and inventory hooks with no action for
        /// returns.
        /// </summary>
        protected override void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
        {
        }

        protected override void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
        {}

        #endregion
    }
}
