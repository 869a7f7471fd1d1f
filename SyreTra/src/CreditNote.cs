/*
 * A customer credit note (an InvNum document of type CreditNote): OrderBase holds its processing
 * (transaction code, document number, stock and ledger postings); this class gives it its type,
 * lot rules and GL split. Written from its callers (OrderBase, OrderDetail, BatchLock) as the
 * counterpart of SalesOrder: where an invoice credits sales, a credit note debits them.
 */
using System;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// A customer credit note.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class CreditNote : SalesDocumentBase
	{
		public CreditNote(long id) : base(id)
		{
			setLotRequirements();
		}

		// Returned stock goes back into lots that exist; their expiry and selling status do not matter.
		private void setLotRequirements()
		{
			RequiresExistingLot = true;
			RequiresUnexpiredLot = false;
			RequiresSellingLot = false;
		}

		public override OrderBase OriginalDocument
		{
			get
			{
				if (originalDocument == null)
					if (record.OrigDocID > 0)
						originalDocument = new CreditNote(record.OrigDocID);
				return originalDocument;
			}
		}

		protected internal override void initialise()
		{
			base.initialise();
			record.DocType = (int)DocumentType.CreditNote;
			record.DocState = (int)DocumentState.Unprocessed;
			record.Description = "Credit Note";
		}

		internal override double OnRoundSellingPrice(double value)
		{
			return Math.Round(value, (int)Defaults.STDefaults.Decimals);
		}

		protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (sender is InventoryTransaction) // stock returned
			{
				e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				e.Posted = true;
			}
			if (sender is CustomerTransaction) // sales reversed, per line on its sales account
			{
				glBatch.SuspendRounding();
				try
				{
					foreach (OrderDetail item in detail)
					{
						if (item.OverrideSalesAccount == null)
						{
							if (item.Module == Module.Inventory)
							{
								if (item.WarehouseContext != null && item.WarehouseContext.Group != null && item.WarehouseContext.Group.SalesAccountID != 0)
									item.OverrideSalesAccount = new GLAccount(item.WarehouseContext.Group.SalesAccountID);
								else if (item.InventoryItem.Group != null && item.InventoryItem.Group.SalesAccountID != 0)
									item.OverrideSalesAccount = new GLAccount(item.InventoryItem.Group.SalesAccountID);
							}
							else
								item.OverrideSalesAccount = item.GLAccount;
						}
						if (item.OverrideSalesAccount == null || item.LastProcess == 0)
							continue;

						GLTransaction line = (GLTransaction)e.GLTransaction.Clone();
						line.AccountID = item.OverrideSalesAccount.ID;
						line.ProjectID = item.ProjectID;
						line.EffectiveDebit = item.TotalLastProcessExclAfterDocumentDiscount;
						e.GLTransaction.EffectiveDebit -= line.EffectiveDebit;
						line.EffectiveForeignDebit = item.TotalLastProcessExclForeignAfterDocumentDiscount;
						e.GLTransaction.EffectiveForeignDebit -= line.EffectiveForeignDebit;
						line.Tax = item.TotalLastProcessTaxAfterDocumentDiscount;
						e.GLTransaction.Tax -= line.Tax;
						line.ForeignTax = item.TotalLastProcessTaxForeignAfterDocumentDiscount;
						e.GLTransaction.ForeignTax -= line.ForeignTax;
						glBatch.Add(line, !(item.Module == Module.Inventory && Defaults.Inventory.PostProjectPerLine), false);
					}
				}
				finally
				{
					glBatch.ResumeRounding();
				}
				if (e.GLTransaction.EffectiveDebit != 0)
					glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				e.Posted = true;
			}
		}

		protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (sender is InventoryTransaction) // cost of sales reversed
			{
				e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				e.Posted = true;
			}
		}
	}
}
