/*
 * Models a retail credit note (return) docket on top of RetailSalesDocketBase. The static Find and
 * List methods filter docket rows by fixed DocType and DocState values before applying the
 * caller's criteria. During posting, the GL hooks route inventory transactions to the docket's
 * transaction code and split the customer debit into per-line sales-account postings plus an
 * optional total-rounding posting. The remainder is added only when something is left to post.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using System.ComponentModel;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    internal class RetailCreditNoteDocket : RetailSalesDocketBase
    {
        /// <summary>
        /// Credit notes never ask for an order number, whether they are new or loaded.
        /// </summary>
        internal RetailCreditNoteDocket()
            : base()
        {
            RequiresOrderNo = false;
        }

        internal RetailCreditNoteDocket(long id)
            : base(id)
        {
            RequiresOrderNo = false;
        }

        /// <summary>
        /// Lot stock is never required for this docket type.
        /// </summary>
        internal override bool RequiresLotStock
        {
            get
            {
                return false;
            }
        }

        #region Public methods

        new public static long Find(string criteria)
        {
            // The caller's criteria are joined with "and", so they must be a complete condition.
            return RetailDocketBase.Find(string.Format("DocType = {0} and DocState in ({1}, {2}) and {3}", 9, 1, 3, criteria));
        }

        new public static DataTable List(string criteria)
        {
            // Joins the client table on AccountID; an empty criteria adds no extra clause, and
            // criteria must not be null because its Length is read.
            return DBInvNum.List("join client customer on AccountID = customer.dclink", 
                string.Format("DocType = {0} and DocState in ({1}, {2}) {3}",  
                                9, 
                                1,
                                3,
                                (criteria.Length == 0) ? string.Empty : "and " + criteria));
        }

        #endregion

        #region Properties
        public override RetailDocketBase OriginalDocument
        {
            get
            {
                // Loaded once and then cached in originalDocument; when OrigDocID is 0 or less it
                // returns whatever is cached, which starts out null.
                if (originalDocument == null && record.OrigDocID > 0)
                    originalDocument = new RetailCreditNoteDocket(record.OrigDocID);
                return originalDocument;
            }
        }

        /// <summary>
        /// Stored in the record's DeliveryNote field.
        /// </summary>
        public string InvoiceNumber
        {
            get { return record.DeliveryNote; }
            set { record.DeliveryNote = value; }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Runs the base set-up first, then marks the record as an unprocessed retail docket of the
        /// Return kind.
        /// </summary>
        protected internal override void initialise()
        {
            base.initialise();
            record.DocType = (int)DocumentType.RetailDocket;
            record.DocState = (int)DocumentState.Unprocessed;
            record.Description = "Retail Credit Note";
            retailDocumentType = RetailDocumentType.Return;
        }

        /// <summary>
        /// Credit notes are always processed as a whole.
        /// </summary>
        public override bool IsPartialProcessingAllowed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only inventory transactions are posted here; for any other sender e.Posted is left
        /// untouched.
        /// </summary>
        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                // all inventory transactions against cogs account
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)(e.GLTransaction.Clone()),
                    true, // entire batch will (should) balance
                    false); // perform batch balance (round off when necessary)
                e.Posted = true;
                return;
            }
        }

        /// <summary>
        /// Inventory transactions take the docket's transaction code and are posted as they are;
        /// customer transactions are split in the block below.
        /// </summary>
        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                // all inventory transactions against cogs account
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)(e.GLTransaction.Clone()),
                    true, // entire batch will (should) balance
                    false); // perform batch balance (round off when necessary)
                e.Posted = true;
                return;
            }

            // Suspends rounding so each line's share can be taken off the customer debit without
            // the batch rounding in between; the finally block restores it even if a line throws.
            if (sender is CustomerTransaction)
            {
                // resolve sales accounts (group or override) for each packed line
                glBatch.SuspendRounding();
                try
                {
                    foreach (RetailDocketDetail line in detail)
                    {
                        // For inventory lines without an override, the warehouse group's sales
                        // account wins over the item group's, and a SalesAccountID of 0 counts as
                        // not set.
                        if (line.OverrideSalesAccount == null && line.Module == Module.Inventory)
                        {
                            if (line.WarehouseContext != null && line.WarehouseContext.Group != null && line.WarehouseContext.Group.SalesAccountID != 0)
                                line.OverrideSalesAccount = new GLAccount(line.WarehouseContext.Group.SalesAccountID);
                            else if (line.InventoryItem.Group != null && line.InventoryItem.Group.SalesAccountID != 0)
                                line.OverrideSalesAccount = new GLAccount(line.InventoryItem.Group.SalesAccountID);
                        }

                        if (line.OverrideSalesAccount != null)
                        {
                            // Each line's split starts as a copy of the customer transaction and
                            // then gets its own account and amounts.
                            GLTransaction glDebitTran = (GLTransaction)(e.GLTransaction.Clone());
                            glDebitTran.AccountID = line.OverrideSalesAccount.ID;

                            if (line.Module == Module.GL)
                            {
                                // This replaces the code on the customer transaction after this
                                // line's copy was made, so it affects the remainder and any later
                                // copies, not the current one.
                                TransactionCode newTransCode = new TransactionCode(e.GLTransaction.TransactionCode.AsTransactionCode.ID);
                                e.GLTransaction.TransactionCode = newTransCode;
                            }

                            // Moves the line's after-discount amount from the main debit to the
                            // split: with a debit of 300 and two overridden lines of 100 each, the
                            // remainder keeps 100.
                            glDebitTran.EffectiveDebit = line.TotalLastProcessExclAfterDocumentDiscount;
                            e.GLTransaction.EffectiveDebit -= glDebitTran.EffectiveDebit;

                            glDebitTran.EffectiveForeignDebit = line.TotalLastProcessExclForeignAfterDocumentDiscount;
                            e.GLTransaction.EffectiveForeignDebit -= glDebitTran.EffectiveForeignDebit;

                            glDebitTran.Tax = line.TotalLastProcessTaxAfterDocumentDiscount;
                            e.GLTransaction.Tax -= glDebitTran.Tax;

                            glDebitTran.ForeignTax = line.TotalLastProcessTaxForeignAfterDocumentDiscount;
                            e.GLTransaction.ForeignTax -= glDebitTran.ForeignTax;

                            // Every line's share is added to the batch, matching the amount
                            // taken off the debit.
                            glBatch.Add(glDebitTran,
                                        true, // entire batch will (should) balance
                                        false); // perform batch balance (round off when necessary)
                        }
                    }

                    // if total rounding apply the difference gl transaction
                    if (ShouldApplyTotalRounding() && InvTotRounding != 0)
                    {
                        // The rounding copy posts the negated InvTotRounding as a credit to the AR
                        // rounding account; with rounding 0.02 it credits -0.02 and the
                        // remainder's credit rises by 0.02.
                        GLTransaction glRoundCreditTran = (GLTransaction)(e.GLTransaction.Clone());
                        glRoundCreditTran.AccountID = Defaults.ARDefaults.iRoundingGLAccountID;
                        glRoundCreditTran.EffectiveCredit = InvTotRounding * -1;
                        e.GLTransaction.EffectiveCredit -= glRoundCreditTran.EffectiveCredit;
                        glRoundCreditTran.EffectiveForeignCredit = InvTotRoundingForeign * -1;
                        e.GLTransaction.EffectiveForeignCredit -= glRoundCreditTran.EffectiveForeignCredit;
                        // Rounding carries no tax, so the two tax subtractions below leave the
                        // remainder's tax unchanged.
                        glRoundCreditTran.Tax = 0;
                        e.GLTransaction.Tax -= glRoundCreditTran.Tax;
                        glRoundCreditTran.ForeignTax = 0;
                        e.GLTransaction.ForeignTax -= glRoundCreditTran.ForeignTax;

                        glBatch.Add(glRoundCreditTran,
                                    true, // entire batch will (should) balance
                                    false); // perform batch balance (round off when necessary)
                    }
                }
                finally
                {
                    // Restores batch rounding whether or not the split finished.
                    glBatch.ResumeRounding();
                }

                // Once the splits are taken off, a zero remainder adds no posting.
                if (e.GLTransaction.EffectiveDebit != 0)
                {
                    if (TotalIncl != 0 || (TotalIncl == 0 && Detail.NoSalesGroupLines)) // if no lines have been packed still process debtor trans else lines can be transfers which is ok
                        glBatch.Add((GLTransaction)(e.GLTransaction.Clone()),
                            true, // entire batch will (should) balance
                            false); // perform batch balance (round off when necessary)
                }
                // The customer transaction counts as handled even when no remainder was added.
                e.Posted = true;
                return;
            }
        }

        /// <summary>
        /// Rounds to the configured number of decimals, so 12.3456 becomes 12.35 with two decimals.
        /// </summary>
        internal override double OnRoundSellingPrice(double value)
        {
            return Math.Round(value, (int)Defaults.STDefaults.Decimals);
        }

        /// <summary>
        /// Empty override: nothing here sets Cancel, so the ledger step goes ahead.
        /// </summary>
        protected override void BeforePostLedger(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Empty override: the GL batch step is not cancelled here.
        /// </summary>
        protected override void BeforePostGLBatch(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Empty override: the inventory step is not cancelled here.
        /// </summary>
        protected override void BeforePostInventory(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }
        #endregion
    }
}
