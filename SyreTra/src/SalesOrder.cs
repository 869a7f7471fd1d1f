/*
 * Represents a sales order: it creates and loads order documents, lists open, partially processed
 * or archived orders, sets line quantities from free stock, and checks the order before it is
 * saved. Every constructor runs through the base class and then sets the lot flags and the
 * external order number check. CompleteMax first sets each line's quantity to process and then
 * calls the base Process. While processing, the base class raises debit and credit posting events
 * for each transaction. glCreditPosting splits the customer credit into one ledger entry per sales
 * account and a rounding entry. Any amount left over is posted as a single entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Summary description for SalesOrder.
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SalesOrder : SalesDocumentBase
    {
        #region Constructors

        /// <summary>
        /// Each constructor calls the base constructor first, so the record is loaded or
        /// initialised before the order-specific settings are applied on top of it.
        /// </summary>
        public SalesOrder()
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        public SalesOrder(long id)
            : base(id)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        public SalesOrder(string orderNumber)
            : base(orderNumber, DocumentType.SalesOrder)
        {
            setLotRequirements();
            setUniqueDocumentVerify();
        }

        /// <summary>
        /// Sets all three lot requirement flags to true for every sales order, whichever
        /// constructor created it.
        /// </summary>
        private void setLotRequirements()
        {
            RequiresUnexpiredLot = true;
            RequiresExistingLot = true;
            RequiresSellingLot = true;
        }

        /// <summary>
        /// Adds an ExtOrdNum entry set to false to uniqDocNum. BeforeSave runs the duplicate
        /// external order number check only while this entry is still false.
        /// </summary>
        private void setUniqueDocumentVerify()
        {
            uniqDocNum.Add(UniqueDocumentNumber.ExtOrdNum, false);
        }

        #endregion

        #region Static methods

        /// <summary>
        /// The caller's criteria is joined to the filter with "and" only when it is not empty.
        /// Criteria must not be null, because its Length is read.
        /// </summary>
        public static long Find(string criteria)
        {
            // Orders have the doctype SalesOrder, and the doc state orderOpen or partiallyProcessed
            return OrderBase.Find(String.Format("DocType = {0} and DocState in (1, 3) ", 4) + (criteria.Length == 0 ? String.Empty : "and " + criteria));
        }

        /// <summary>
        /// The client table is joined under the alias "customer", so criteria may refer to customer
        /// columns. An empty criteria returns every open or partially processed order. Criteria
        /// must not be null, because its Length is read.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return DBInvNum.List("join client customer on AccountID = customer.dclink",
                                  "DocType = 4" +
                                  //Doc state of 1 = open, 3 = partially processed
                                  " and DocState in (1, 3) " + (criteria.Length == 0 ? String.Empty : "and " + criteria));
        }   

        /// <summary>
        /// List all archived sales orders based on the specified criteria
        /// </summary>
        /// <param name="criteria">
        /// The criteria by which to filter the sales orders.
        /// </param>
        /// <returns>
        /// Returns a DataTable containing all sales orders that comply with the specified criteria.
        /// </returns>
        public static DataTable ListArchived(string criteria)
        {
            // Uses the same join and empty-criteria rule as List, but filters on the Archived
            // state instead of states 1 and 3.
            return DBInvNum.List("join client customer on AccountID = customer.dclink", 
                                  "DocType = 4" +
                                  " and DocState = " + (int)DocumentState.Archived + 
                                  " " + (criteria.Length == 0 ? String.Empty : "and " + criteria));
        }    
       
        #endregion
        #region Properties

        public override OrderBase OriginalDocument
        {
            get
            {
                // Loads the source document once and caches it. When OrigDocID is zero or less,
                // null is returned and the lookup is tried again on the next call.
                if (originalDocument == null)
                {
                    if (record.OrigDocID > 0)
                        originalDocument = new SalesOrder(record.OrigDocID);
                }
                return originalDocument;
            }
        }

        public string DeliveryNote
        {
            get
            {
                return record.DeliveryNote;
            }
            set
            {
                record.DeliveryNote = value;
            }
        }

        internal bool OrderFromQuote
        {
            get
            {
                return orderFromQuote;
            }
            set
            {
                orderFromQuote = value;
            }
        }

        #endregion

        /// <summary>
        /// Base initialisation runs first, and these assignments then override its values. DocType
        /// 4 is the same value that Find and List filter on, so a new order shows up in those
        /// searches.
        /// </summary>
        protected internal override void initialise()
        {
            base.initialise();
            record.DocType = 4;
            record.DocState = (int)DocumentState.OrderOpen;
            record.Description = "Sales Order";
        }

        /// <summary>
        /// If no line has stock, _SetMaxQtyToProcess throws and Process is never called, so nothing
        /// is posted.
        /// </summary>
        public string CompleteMax()
        {
            _SetMaxQtyToProcess();

            return Process();
        }

        /// <summary>
        /// Set the qty to process for each detail line equal to the maximum that can be fulfilled based on quantity on hand.
        /// </summary>
        public void _SetMaxQtyToProcess()
        {
            // Calculate the maximum quantities to process for each detail line.
            foreach (OrderDetail line in detail)
            {
                // Uses the warehouse's free quantity when the line has a warehouse context, and
                // the item-level free quantity otherwise.
                // Lines without an inventory item process the full outstanding quantity.
                double availableStock = line.InventoryItem == null ? line.Outstanding : line.WarehouseContext == null
                    ? line.InventoryItem.QtyFree : line.WarehouseContext.QtyFree;

                // Processes as much of the outstanding quantity as stock allows. For example, 10
                // outstanding with 4 free gives 4, and 10 outstanding with 15 free gives 10.
                line.ToProcess = Math.Min(line.Outstanding, availableStock);
            }

            // Throws when no line ended up with a quantity to process. The ToProcess values
            // already assigned stay on the lines.
            if (!detailToProcess())
                throw new EvolutionException("No stock was available for processing");
        }
        
        #region Methods

        /// <summary>
        /// Handles only inventory transactions. It stamps the document's transaction code on a
        /// copy, adds the copy to the batch and marks the event as posted. Events from other
        /// senders are left untouched.
        /// </summary>
        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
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
            }
            // The customer credit arrives as one GL transaction for the whole document. Each
            // line's share is cloned onto its own sales account and subtracted from the original,
            // so only the remainder is left on it. For example, a credit of 1000 with lines of 600
            // and 390 leaves 10.
            if (sender is CustomerTransaction)
            {
                // Batch rounding is paused while the credit is split and is resumed in the finally
                // block, even if an exception is thrown.
                glBatch.SuspendRounding();
                // Sales credit appears for processed stock items
                try
                {
                    foreach (OrderDetail detail in this.detail)
                    {
                        // The account chosen here is stored on the line's OverrideSalesAccount, so
                        // later postings of the same line reuse it. For inventory lines the
                        // warehouse group's sales account comes first, then the item group's.
                        // Non-inventory lines use their own GL account.
                        if (detail.OverrideSalesAccount == null)
                        {
                            // Line processed with no override on transaction level
                            if (detail.Module == Module.Inventory)
                            {
                                if (detail.WarehouseContext != null && detail.WarehouseContext.Group != null 
                                        && detail.WarehouseContext.Group.SalesAccountID != 0)
                                    detail.OverrideSalesAccount = new GLAccount(detail.WarehouseContext.Group.SalesAccountID);
                                else if (detail.InventoryItem.Group != null
                                        && detail.InventoryItem.Group.SalesAccountID != 0)
                                    detail.OverrideSalesAccount = new GLAccount(detail.InventoryItem.Group.SalesAccountID);
                            }
                            else
                            {
                                // Service (GL)
                                detail.OverrideSalesAccount = detail.GLAccount;
                            }
                        }

                        // Lines that processed nothing in this run (LastProcess of 0) are skipped.
                        // Amounts are the last-process totals after the document discount, in both
                        // home and foreign currency, together with their tax.
                        if (detail.OverrideSalesAccount != null && detail.LastProcess != 0)
                        {
                            GLTransaction newTransRec = (GLTransaction)e.GLTransaction.Clone();

                            newTransRec.AccountID = detail.OverrideSalesAccount.ID;
                            newTransRec.ProjectID = detail.ProjectID;
                            newTransRec.EffectiveCredit = detail.TotalLastProcessExclAfterDocumentDiscount;
                            e.GLTransaction.EffectiveCredit -= newTransRec.EffectiveCredit;
                            newTransRec.EffectiveForeignCredit = detail.TotalLastProcessExclForeignAfterDocumentDiscount;
                            e.GLTransaction.EffectiveForeignCredit -= newTransRec.EffectiveForeignCredit;
                            newTransRec.Tax = detail.TotalLastProcessTaxAfterDocumentDiscount;
                            e.GLTransaction.Tax -= newTransRec.Tax;
                            newTransRec.ForeignTax = detail.TotalLastProcessTaxForeignAfterDocumentDiscount;
                            e.GLTransaction.ForeignTax -= newTransRec.ForeignTax;

                            // The amounts are subtracted for every matched line, but the clone is
                            // added to the batch only for inventory lines. With PostProjectPerLine
                            // on, the line's project is kept and false is passed as the second
                            // argument instead of true.
                            if (detail.Module == Module.Inventory)
                            {                    
                                if (Defaults.Inventory.PostProjectPerLine && detail.LastProcess != 0)
                                {
                                    newTransRec.ProjectID = detail.ProjectID;
                                    glBatch.Add(newTransRec, false, false);
                                }
                                else
                                    glBatch.Add(newTransRec, true, false);
                            }
                        }
                        else if (Defaults.Inventory.PostProjectPerLine
                            && detail.LastProcess != 0)
                        {
                            // A line with no sales account still gets its own entry when projects
                            // are posted per line. The entry goes to Account2ID of the document's
                            // transaction code and carries the line's project.
                            GLTransaction newTransRec = (GLTransaction)e.GLTransaction.Clone();

                            newTransRec.AccountID = dcTran.tranCode.AsTransactionCode.Account2ID;
                            newTransRec.ProjectID = detail.ProjectID;
                            newTransRec.EffectiveCredit = detail.TotalLastProcessExclAfterDocumentDiscount;
                            e.GLTransaction.EffectiveCredit -= newTransRec.EffectiveCredit;
                            newTransRec.EffectiveForeignCredit = detail.TotalLastProcessExclForeignAfterDocumentDiscount;
                            e.GLTransaction.EffectiveForeignCredit -= newTransRec.EffectiveForeignCredit;
                            newTransRec.Tax = detail.TotalLastProcessTaxAfterDocumentDiscount;
                            e.GLTransaction.Tax -= newTransRec.Tax;
                            newTransRec.ForeignTax = detail.TotalLastProcessTaxForeignAfterDocumentDiscount;
                            e.GLTransaction.ForeignTax -= newTransRec.ForeignTax;

                            if (detail.Module == Module.Inventory)
                                glBatch.Add(newTransRec, true, false);
                        }
                    }

                    // The document's total rounding is credited to the receivables rounding GL
                    // account with zero tax. The same amount is taken off the remaining credit.
                    if (ShouldApplyTotalRounding() && InvTotRounding != 0)
                    {
                        // Add rounding to appropriate GL account
                        GLTransaction newTransRec = (GLTransaction)e.GLTransaction.Clone();

                        newTransRec.AccountID = Defaults.ARDefaults.iRoundingGLAccountID;
                        newTransRec.EffectiveCredit = InvTotRounding;
                        e.GLTransaction.EffectiveCredit -= newTransRec.EffectiveCredit;
                        
                        if (this.Project == null)
                        {
                            // When the document has no project, the rounding entry uses the first
                            // line's project, so at least one detail line must exist.
                            newTransRec.ProjectID = detail[0].ProjectID;
                        }

                        newTransRec.EffectiveForeignCredit = InvTotRoundingForeign;
                        e.GLTransaction.EffectiveForeignCredit -= newTransRec.EffectiveForeignCredit;
                        newTransRec.Tax = 0;
                        e.GLTransaction.Tax -= newTransRec.Tax;
                        newTransRec.ForeignTax = 0;
                        e.GLTransaction.ForeignTax -= newTransRec.ForeignTax;

                        glBatch.Add(newTransRec, true, false);
                    }
                }
                finally
                {
                    glBatch.ResumeRounding();
                }

                // check for rounds
                if (e.GLTransaction.EffectiveCredit != 0
                        && !e.Posted)
                    glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);

                // Posted is always set for customer transactions. The remainder is added only when
                // it is non-zero and nothing else has marked it as posted. In the 1000 example, a
                // rounding entry of 10 leaves 0, so no remainder entry is added.
                e.Posted = true;
            }
        }

        /// <summary>
        /// Validation runs in a fixed order: prospect without an opportunity, then duplicate
        /// external order number, then the opportunity link. The first failure throws.
        /// </summary>
        protected internal override void BeforeSave()
        {
            // Don't validate when record is a quote or archived
            if (State == DocumentState.Quote || State == DocumentState.Archived) return;

            
            // Sales orders must have a sales opportunity if associated with a prospect
            if (Prospect != null && SalesOpportunity == null)
                throw new EvolutionException(String.Format("No sales opportunity specified for prospect : '{0}'.", Prospect.CompanyName));

            // External order number must be unique for specific customer or prospect
            if (Defaults.UniqueExtOrdNum && uniqDocNum[UniqueDocumentNumber.ExtOrdNum].Equals(false)
                && this.State != DocumentState.PartiallyProcessed)
            {
                // ExtOrdNumExists replaces uniqDocNum through its out parameter. The check is
                // skipped for partially processed orders. When IgnoreDupExtOrderNo is set, a
                // duplicate is allowed through.
                if (Defaults.ExtOrdNumExists(this, Account, ExternalOrderNo, out uniqDocNum) && !IgnoreDupExtOrderNo)
                    throw new EvolutionException(String.Format("External order number: '{0}' already exist for account: '{1}'", ExternalOrderNo, Account != null ? Account.Code : Prospect.CompanyName));
            }

            // Validate sales opportunity
            if (SalesOpportunity != null)
            {
                if (!IsValidSalesOppotunity(SalesOpportunity))
                {
                    // The message names the customer when Account is set, and otherwise names the
                    // prospect.
                    if (this.Account != null)
                        throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to customer : '{1}'.",
                            SalesOpportunity.Reference, Account.Code));
                    else
                        throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to prospect : '{1}'.",
                    SalesOpportunity.Reference, Prospect.CompanyName));
                }
            }
        }

        /// <summary>
        /// Math.Round rounds a midpoint to the even digit. With 2 decimals, 2.125 becomes 2.12 and
        /// 12.3456 becomes 12.35.
        /// </summary>
        internal override double OnRoundSellingPrice(double value)
        {
            return Math.Round(value, (int)Defaults.STDefaults.Decimals);
        }

        /// <summary>
        /// This and the next two overrides are empty, so a sales order never sets Cancel on these
        /// events.
        /// </summary>
        protected override void BeforePostLedger(OrderBase orderBase, CancelEventArgs e)
        {

        }

        protected override void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
        {

        }

        protected override void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
        {

        }

        #endregion
    }
}
