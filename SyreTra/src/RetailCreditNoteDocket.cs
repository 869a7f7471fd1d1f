/*
 * Represents a retail credit note docket stored as an invoice-number record with DocType 9 and
 * DocState 1. It is stored as a return document type. Find and List restrict their queries to
 * DocType 9 in state 1 or 3. During ledger posting, the GL event handlers stamp inventory postings
 * with the docket's transaction code. They also split the customer debit across per-line sales
 * accounts and a rounding account, and add what remains as one entry. The docket allows no order
 * number, no lot stock and no partial processing, and rounds selling prices to the stock decimals
 * setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace SyreTra
{
   /// <summary>
   /// Represents a retail credit note docket.
   /// </summary>
   [ClassInterface(ClassInterfaceType.AutoDual)]
   internal class RetailCreditNoteDocket : RetailSalesDocketBase
   {
      /// <summary>
      /// Constructs a new initialised retail credit note docket.
      /// </summary>
      internal RetailCreditNoteDocket() : base()
      {
         // Both constructors turn off the order-number requirement, so a credit note can be
         // processed without one.
         base.RequiresOrderNo = false; 
      }
      /// <summary>
      /// Constructs a transaction based on an existing retail credit note docket.
      /// </summary>
      /// <param name="id">Retail credit note docket ID.</param>
      internal RetailCreditNoteDocket(long id) : base(id)
      {
         // The ID constructor repeats the setting, because only the parameterless constructor sets
         // it otherwise.
         base.RequiresOrderNo = false;
      }

      internal override bool RequiresLotStock
      {
         get
         {
            // Credit notes never require lot stock.
            return false;
         }
      }
      #region Static methods
      /// <summary>
      /// Searches for the first occurence of a retail credit note docket matching the specified criteria.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns the ID of the matching retail credit note docket, or -1 if no match is found.</returns>
      public static long Find(string criteria)
      {
         // The criteria text follows a trailing "and", so it must be a non-empty condition. For
         // example, "AccountID = 5" gives DocType = 9 and DocState in (1, 3) and AccountID = 5.
         return RetailDocketBase.Find(string.Format("DocType = {0} and DocState in (1, 3) and ", 9) + criteria);
      }

      /// <summary>
      /// Returns a System.Data.DataTable containing a list of retail credit note dockets matching the specified critera.
      /// </summary>
      /// <param name="criteria">Filter criteria.</param>
      /// <returns>Returns a System.Data.DataTable containing a list of retail credit note dockets matching the specified critera.</returns>
      public static DataTable List(string criteria)
      {
         // An empty criteria string leaves out the extra "and". The criteria must not be null,
         // because Length is read. The join adds the customer client row matched on AccountID.
         return  SyreTra.Internal.Database.DBInvNum.List("join client customer on AccountID = customer.dclink", "DocType = 9 and DocState in (1, 3) " + (criteria.Length == 0 ? string.Empty : "and " + criteria));
      } 
      #endregion

      /// <summary>
      /// See <see cref="RetailDocketBase.OriginalDocument"/>
      /// </summary>
      public override RetailDocketBase OriginalDocument
      {
         get
         {
            // Loaded on first access and then cached. A record whose OrigDocID is 0 or less yields
            // null every time.
            if (this.originalDocument == null)
            {
               if (this.record.OrigDocID > 0)
               {
                  // The original document is loaded as another credit note docket.
                  this.originalDocument = new RetailCreditNoteDocket(this.record.OrigDocID);
               }
            }
            return this.originalDocument;
         }
      }

      /// <summary>
      /// Gets/sets the referenced invoice number.
      /// </summary>
      public string InvoiceNumber
      {
         get
         {
            // The referenced invoice number is kept in the record's DeliveryNote field. Anything
            // else that writes DeliveryNote changes this value too.
            return this.record.DeliveryNote;
         }
         set
         {
            this.record.DeliveryNote = value;
         }
      }

      /// <summary>
      /// See <see cref="TransactionBase.initialise"/>
      /// </summary>
      protected internal override void initialise()
      {
         // The base initialisation runs first, so the values set below override whatever it
         // assigns to these fields.
         base.initialise();
         this.record.DocType = (int)DocumentType.RetailDocket;
         this.record.DocState = (int)DocumentState.Unprocessed;
         this.record.Description = "Retail Credit Note";
         this.retailDocumentType = SyreTra.RetailDocumentType.Return;
      }

      /// <summary>
      /// See <see cref="DocketBase.IsPartialProcessingAllowed"/>.
      /// </summary>
      public override bool IsPartialProcessingAllowed
      {
         // A credit note is processed in full or not at all.
         get { return false; }
      }
      
      #region GL Posting event handling

      /// <summary>
      /// Handles the GL Credit Posting event.
      /// </summary>
      protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
      {
         // Only postings raised by inventory transactions are handled here. Postings from other
         // senders are left unhandled and not marked as posted.
         if (sender is InventoryTransaction)
         {
            // The docket's transaction code is set on the event's transaction before cloning, so
            // the clone added to the batch carries it.
            e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
            this.glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
            e.Posted = true;
         }
      }

      /// <summary>
      /// Handles the GL Debit Posting event.
      /// </summary>
      protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
      {
         if (sender is InventoryTransaction)
         {
            e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
            this.glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
            e.Posted = true;
         }
         // Splits the customer debit: each line's share goes to its sales account, rounding goes
         // to its own account, and the remainder is posted last.
         if (sender is CustomerTransaction)
         {
            // Batch rounding is suspended while the split entries are added. The finally block
            // resumes it, even when an exception is thrown.
            glBatch.SuspendRounding();
            try
            {
               foreach (RetailDocketDetail d in detail)
               {
                  // A line with no sales account of its own takes one from its warehouse group
                  // first, then from its item's inventory group. An ID of 0 means the group has
                  // none.
                  if (d.OverrideSalesAccount == null)
                  {
                     if (d.Module == Module.Inventory)
                     {
                        if (d.WarehouseContext != null && d.WarehouseContext.Group != null && d.WarehouseContext.Group.SalesAccountID != 0)
                           d.OverrideSalesAccount = new GLAccount(d.WarehouseContext.Group.SalesAccountID);
                        else if (d.InventoryItem.Group != null && d.InventoryItem.Group.SalesAccountID != 0)
                           d.OverrideSalesAccount = new GLAccount(d.InventoryItem.Group.SalesAccountID);
                     }
                  }

                  if (d.OverrideSalesAccount != null)
                  {
                     // The clone takes over this line's amounts. For example, a debit of 1000 with
                     // a line of 400 sends 400 to that line's sales account and leaves 600 on the
                     // main transaction.
                     GLTransaction glTransaction = (GLTransaction)e.GLTransaction.Clone();
                     glTransaction.AccountID = d.OverrideSalesAccount.ID;
                     // For GL lines, the main transaction's transaction code is replaced by a new
                     // TransactionCode built from the same ID.
                     if (d.Module == Module.GL)
                     {
                        TransactionCode tc = new TransactionCode(e.GLTransaction.TransactionCode.AsTransactionCode.ID);
                        e.GLTransaction.TransactionCode = tc;
                     }
                     glTransaction.EffectiveDebit = d.TotalLastProcessExclAfterDocumentDiscount;
                     // Each line amount is taken off the main transaction after being copied to
                     // the clone, so the split entries plus the remainder still total the original
                     // debit.
                     e.GLTransaction.EffectiveDebit -= glTransaction.EffectiveDebit;
                     glTransaction.EffectiveForeignDebit = d.TotalLastProcessExclForeignAfterDocumentDiscount;
                     e.GLTransaction.EffectiveForeignDebit -= glTransaction.EffectiveForeignDebit;
                     glTransaction.Tax = d.TotalLastProcessTaxAfterDocumentDiscount;
                     e.GLTransaction.Tax -= glTransaction.Tax;
                     glTransaction.ForeignTax = d.TotalLastProcessTaxForeignAfterDocumentDiscount;
                     e.GLTransaction.ForeignTax -= glTransaction.ForeignTax;
                     // Every line is added to the batch, matching the amount taken off the main
                     // transaction above.
                     this.glBatch.Add(glTransaction, true, false);
                  }
               }
               if (this.ShouldApplyTotalRounding() && (InvTotRounding != 0.0))
               {
                  // Document rounding goes to the receivables rounding account. A rounding of 0.02
                  // gives a clone credit of -0.02 and raises the main credit by 0.02.
                  GLTransaction glTransaction = (GLTransaction)e.GLTransaction.Clone();
                  glTransaction.AccountID = Defaults.ARDefaults.iRoundingGLAccountID;
                  glTransaction.EffectiveCredit = (InvTotRounding * -1);
                  e.GLTransaction.EffectiveCredit -= glTransaction.EffectiveCredit;
                  glTransaction.EffectiveForeignCredit = (InvTotRoundingForeign * -1);
                  e.GLTransaction.EffectiveForeignCredit -= glTransaction.EffectiveForeignCredit;
                  // The rounding entry carries no tax. The tax subtractions below therefore leave
                  // the main transaction's tax unchanged.
                  glTransaction.Tax = 0.0;
                  e.GLTransaction.Tax -= glTransaction.Tax;
                  glTransaction.ForeignTax = 0.0;
                  e.GLTransaction.ForeignTax -= glTransaction.ForeignTax;
                  this.glBatch.Add(glTransaction, true, false);
               }
            }
            finally
            {
               glBatch.ResumeRounding();
            }
            // The remainder is posted only when it is non-zero, and only when the document total
            // is non-zero or, for a zero total, when no line has a sales group account.
            if (e.GLTransaction.EffectiveDebit != 0 && (this.TotalIncl != 0 || ((this.TotalIncl == 0 && this.Detail.NoSalesGroupLines))))
               this.glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
            // The customer posting is marked as posted, whether or not the remainder entry was
            // added.
            e.Posted = true;
            
         }
      }
      #endregion

      internal override double OnRoundSellingPrice(double value)
      {
         // Math.Round rounds half to even by default. With 2 decimals, 2.125 becomes 2.12.
         return Math.Round(value, (int)SyreTra.Defaults.STDefaults.Decimals);
      }

      /// <summary>
      /// This hook and the two below are empty, so a credit note never cancels posting to the
      /// ledger, GL batch or inventory at these points.
      /// </summary>
      protected override void BeforePostLedger(RetailDocketBase orderBase, System.ComponentModel.CancelEventArgs e)
      {
      }

      protected override void BeforePostGLBatch(RetailDocketBase orderBase, System.ComponentModel.CancelEventArgs e)
      {
      }

      protected override void BeforePostInventory(RetailDocketBase orderBase, System.ComponentModel.CancelEventArgs e)
      {
      }
   }
}
