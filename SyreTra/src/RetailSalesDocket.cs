/*
 * Implements the retail sale docket. Each constructor applies the same lot rules, and initialise
 * stamps new records with the retail docket type, Confirmed state and the Invoice retail type.
 * CompleteMax sizes each line's processing to the stock that is free and then calls Process.
 * During posting, the GL hooks reroute inventory postings into the document's batch under the
 * customer transaction's code. They also split the customer-side credit into per-line sales-group
 * or project lines plus a rounding line, with whatever credit remains posted as one line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Data;
using System.ComponentModel;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailSalesDocket : RetailSalesDocketBase
    {
        public RetailSalesDocket():base()
        {
            SetLotRequirements();
        }

        private void SetLotRequirements()
        {
            // All three constructors set these after the base constructor has run.
            this.RequiresUnexpiredLot = true;
            this.RequiresExistingLot = true;
            this.RequiresSellingLot = true;
        }



        public RetailSalesDocket(long id)
            : base(id)
        {
            SetLotRequirements();
        }

        /// <summary>
        /// Constructor based on an invoice number
        /// </summary>
        /// <param name="invNumber">The invoice number to reference</param>
        public RetailSalesDocket(string invNumber)
            : base(invNumber, DocumentType.RetailDocket, RetailDocumentType.Invoice)
        {
            SetLotRequirements();
        }

        public static long Find(string criteria)
        {
            // The criteria always follow "and", so callers have to pass a non-empty condition.
            return RetailDocketBase.Find(string.Format("DocType = {0} and DocState in (1, 3) and ", (int)DocumentType.RetailDocket) + criteria);
        }

        public static DataTable List(string criteria)
        {
            // The inner join leaves out dockets with no matching customer row.
            return SyreTra.Internal.Database.DBInvNum.List("join client customer on AccountID = customer.dclink",
                "DocType = 9 and DocState in (1, 3) " + (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }


        public static DataTable ListArchived(string criteria)
        {
            return SyreTra.Internal.Database.DBInvNum.List("join client customer on AccountID = customer.dclink",
                "DocType = 9 and DocState = 4 " + (criteria.Length == 0 ? string.Empty : "and " + criteria));
        }


        public override RetailDocketBase OriginalDocument
        {
            get
            {
                // Loaded once, on first read, from OrigDocID; with no positive ID it stays null
                // and is checked again on the next read.
                if (originalDocument == null)
                {
                    if (record.OrigDocID > 0)
                        originalDocument = new RetailSalesDocket(record.OrigDocID);
                }

                return originalDocument;
            }
        }

        /// <summary>
        /// Reference to the delivery note
        /// </summary>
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

        protected internal override void initialise()
        {
            // Base initialisation runs first so these values replace whatever it set.
            base.initialise();
            record.DocType = (Int32)DocumentType.RetailDocket;
            record.DocState = (Int32)DocumentState.Confirmed;

            record.Description = "Retail Docket";
            retailDocumentType = RetailDocumentType.Invoice;
          
        }

     

        /// <summary>
        /// Process all uncompleted lines to their maximum
        /// </summary>
        public string CompleteMax()
        {
            // Quantities must be sized before Process reads them.
            _SetMaxQtyToProcess();
            return this.Process();
        }

        /// <summary>
        /// Uses the maximum possible quantities for the to_process increment
        /// </summary>
        public void _SetMaxQtyToProcess()
        {
            foreach (OrderDetail line in detail)
            {
                // Each line is capped at its outstanding quantity and at free stock, read from the
                // warehouse context when there is one and otherwise from the item: Outstanding 10
                // with 4 free gives 4. A line without an inventory item processes its full
                // outstanding quantity.
                line.ToProcess = line.InventoryItem == null ? line.Outstanding : Math.Min(line.Outstanding, line.WarehouseContext == null ? line.InventoryItem.QtyFree : line.WarehouseContext.QtyFree);
            }
            // Throws when no line ended up with anything to process, so CompleteMax never calls
            // Process in that case.
            if (! detailToProcess())
                    throw new EvolutionException("No stock was available for processing");
        }

        /// <summary>
        /// Overrides the base debit glTransaction.
        /// </summary>
        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // Only inventory postings are taken over: they are re-coded to the customer
            // transaction's code, added to glBatch as a clone and flagged as posted.
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }
        }

        /// <summary>
        /// Overrides the base Cost of sales credit glTransaction. This is supposed to be overriden when hiding a
        /// debit glTransaction to the cost of sales account (for merchandise sales). 
        /// </summary>
        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // First remove the default glTransaction when required
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }
            if (sender is CustomerTransaction)
            {
                // Rounding is suspended while the credit is split into many lines, and the finally
                // block resumes it even if a split throws.
                glBatch.SuspendRounding();
                try
                {
                    // Then, see if we need to add any alternate lines to the document...
                    foreach (RetailDocketDetail line in this.detail)
                    {
                        // Set an override account if none exists:
                        if (line.OverrideSalesAccount == null)
                        {
                            // An inventory line without an override takes its warehouse group's
                            // sales account, or else its item group's, only when that account ID
                            // is nonzero; the chosen account stays on the line afterwards.
                            if (line.Module == Module.Inventory)
                            {
                                if (line.WarehouseContext != null && line.WarehouseContext.Group != null && line.WarehouseContext.Group.SalesAccountID != 0)
                                    line.OverrideSalesAccount = new GLAccount(line.WarehouseContext.Group.SalesAccountID);
                                else if (line.InventoryItem.Group != null && line.InventoryItem.Group.SalesAccountID != 0)
                                    line.OverrideSalesAccount = new GLAccount(line.InventoryItem.Group.SalesAccountID);
                            }
                        }

                        // Post from group
                        if (line.OverrideSalesAccount != null && line.LastProcess != 0)
                        {
                            // Each split moves the line's last-processed amounts after the
                            // document discount from the main credit to the clone: a main credit
                            // of 100 and a line of 30 give a clone of 30 and leave 70. Tax and
                            // foreign amounts move the same way.
                            GLTransaction clonedTran = (GLTransaction)e.GLTransaction.Clone();
                            clonedTran.AccountID = line.OverrideSalesAccount.ID;
                            clonedTran.ProjectID = line.ProjectID;
                            clonedTran.EffectiveCredit = line.TotalLastProcessExclAfterDocumentDiscount;
                            e.GLTransaction.EffectiveCredit -= clonedTran.EffectiveCredit;
                            clonedTran.EffectiveForeignCredit = line.TotalLastProcessExclForeignAfterDocumentDiscount;
                            e.GLTransaction.EffectiveForeignCredit -=
                                clonedTran.EffectiveForeignCredit;
                            clonedTran.Tax = line.TotalLastProcessTaxAfterDocumentDiscount;
                            e.GLTransaction.Tax -= clonedTran.Tax;
                            clonedTran.ForeignTax = line.TotalLastProcessTaxForeignAfterDocumentDiscount;
                            e.GLTransaction.ForeignTax -= clonedTran.ForeignTax;
                            // Every line that reached this branch is added to the batch, matching
                            // the amount taken off the main credit.
                            glBatch.Add(clonedTran, true, false);
                        }
                        else if (Defaults.Inventory.PostProjectPerLine && line.LastProcess != 0)
                        {
                            // Without a sales account, and only when project-per-line posting is
                            // on, the line is split to the transaction code's second account
                            // carrying the line's project.
                            GLTransaction clonedTran = (GLTransaction)e.GLTransaction.Clone();
                            clonedTran.AccountID = this.dcTran.tranCode.AsTransactionCode.Account2ID;
                            clonedTran.ProjectID = line.ProjectID;
                            clonedTran.EffectiveCredit = line.TotalLastProcessExclAfterDocumentDiscount;
                            e.GLTransaction.EffectiveCredit -= clonedTran.EffectiveCredit;
                            clonedTran.EffectiveForeignCredit = line.TotalLastProcessExclForeignAfterDocumentDiscount;
                            e.GLTransaction.EffectiveForeignCredit -=
                                clonedTran.EffectiveForeignCredit;
                            clonedTran.Tax = line.TotalLastProcessTaxAfterDocumentDiscount;
                            e.GLTransaction.Tax -= clonedTran.Tax;
                            clonedTran.ForeignTax = line.TotalLastProcessTaxForeignAfterDocumentDiscount;
                            e.GLTransaction.ForeignTax -= clonedTran.ForeignTax;
                            glBatch.Add(clonedTran, true, false);
                        }
                    }

                    // The rounding line is a credit of InvTotRounding to the AR rounding account
                    // with zero tax, so the main transaction's tax is unchanged by it.
                    if (ShouldApplyTotalRounding())
                    {
                        if (InvTotRounding != 0)
                        {
                            GLTransaction clonedTran = (GLTransaction)e.GLTransaction.Clone();
                            clonedTran.AccountID = Defaults.ARDefaults.iRoundingGLAccountID;
                            clonedTran.EffectiveCredit = InvTotRounding;
                            e.GLTransaction.EffectiveCredit -= clonedTran.EffectiveCredit;
                            if (this.Project == null)
                            {
                                // With no document project the rounding line borrows the first
                                // line's project, which needs the docket to have at least one
                                // line.
                                clonedTran.ProjectID = detail[0].ProjectID;
                            }
                            clonedTran.EffectiveForeignCredit = InvTotRoundingForeign;
                            e.GLTransaction.EffectiveForeignCredit -= clonedTran.EffectiveForeignCredit;
                            clonedTran.Tax = 0;

                            e.GLTransaction.Tax -= clonedTran.Tax;
                            clonedTran.ForeignTax = 0;
                            e.GLTransaction.ForeignTax -= clonedTran.ForeignTax;

                            glBatch.Add(clonedTran, true, false);
                        }
                    }

                   
                }
                finally
                {
                    glBatch.ResumeRounding();
                }

                // Whatever credit is left on the main transaction is posted once when nonzero and
                // not already posted; the event is then flagged as posted either way.
                if (e.GLTransaction.EffectiveCredit != 0 && !e.Posted)
                    glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                e.Posted = true;
            }
        }

        internal override double OnRoundSellingPrice(double value)
        {
            // Rounds to the decimal places in Defaults.STDefaults using Math.Round's default
            // round-half-to-even: 2.125 to two places gives 2.12.
            return Math.Round(value, (int)Defaults.STDefaults.Decimals);
        }




        protected override void BeforePostLedger(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        protected override void BeforePostGLBatch(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }

        protected override void BeforePostInventory(RetailDocketBase orderBase, CancelEventArgs e)
        {
        }



    }
}
