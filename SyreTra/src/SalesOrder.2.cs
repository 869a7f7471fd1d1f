using System;
using System.ComponentModel;
using System.Data;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents a sales order document.
	/// </summary>
	/// <remarks>
	/// <para>A sales order is either unprocessed or partially processed. This is evident from the value of the <see cref="DocumentState">state</see> property.</para>
	/// <para>The <see cref="Process"/> method processes the sales order.</para>
	/// </remarks>
	/// <seealso cref="SalesInvoice"/>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SalesOrder : SalesDocumentBase
	{
		/// <summary>Creates a new sales order.</summary>
		/// <remarks>The document type and state of the order are set accordingly upon creation.</remarks>
		public SalesOrder()
		{
			// Orders require lots that exist, are unexpired and are selling lots.
			setLotRequirements();
			setUniqueDocumentVerify();
		}
		/// <summary>Creates a new instance with the sales order specified by the identifier.</summary>
		/// <param name="id">The identifier.</param>
		public SalesOrder(long id) : base(id) {
			setLotRequirements();
			setUniqueDocumentVerify();
		}

		/// <summary>Creates a new instance with the sales order specified by the order number.</summary>
		/// <param name="orderNumber"></param>
		public SalesOrder(string orderNumber) : base(orderNumber, DocumentType.SalesOrder)
		{
			setLotRequirements();
			setUniqueDocumentVerify();
		}

		private void setLotRequirements()
		{
			RequiresUnexpiredLot = true;
			RequiresExistingLot = true;
			RequiresSellingLot = true;
		}

		private void setUniqueDocumentVerify()
		{
			// ExtOrdNum starts unverified, so BeforeSave checks external order number uniqueness.
			uniqDocNum.Add(UniqueDocumentNumber.ExtOrdNum, false);
		}

		/// <summary>Searches for a <see cref="SalesOrder"/> based on the criteria specified.</summary>
		/// <returns>An identifier of the first matching record or negative one if nothing is found.</returns>
		public static long Find(string criteria)
		{
			// The criteria are appended after "and" only when they are not empty.
			return OrderBase.Find(string.Format("DocType = {0} and DocState in ({1}, {2})", (int)DocumentType.SalesOrder, (int)DocumentState.Unprocessed, (int)DocumentState.PartiallyProcessed) + (criteria.Length == 0 ? string.Empty : " and " + criteria));
		}

		/// <summary>Searches for sales orders based the criteria specified in the <paramref name="criteria"/> argument.</summary>
		/// <returns>A data table containing all the found records.</returns>
		public static DataTable List(string criteria)
		{
			// This is an inner join, so orders without a customer row, such as prospect documents,
			// are excluded.
			return DBInvNum.List("join client customer on AccountID = customer.dclink",
				"DocType = 4 and DocState in (" + (int) DocumentState.Unprocessed + ", " + (int) DocumentState.PartiallyProcessed + ") " +
				(criteria.Length == 0 ? string.Empty : "and " + criteria));
		}

		/// <summary>Searches for archived sales orders based the criteria specified in the <paramref name="criteria"/> argument.</summary>
		/// <returns>A data table containing all the found records.</returns>
		public static DataTable ListArchived(string criteria)
		{
			return DBInvNum.List("join client customer on AccountID = customer.dclink",
			"DocType = 4 and DocState = 4 " + (criteria.Length == 0 ? string.Empty : "and " + criteria));
		}

		/// <summary>Gets any document that is the reference of this document.</summary>
		public override OrderBase OriginalDocument
		{
			get
			{
				if (originalDocument == null)
					if (record.OrigDocID > 0)
						originalDocument = new SalesOrder(record.OrigDocID);
				return originalDocument;
			}
		}

		#region DeliveryNote

		/// <summary>Returns the delivery note</summary>
		public string DeliveryNote
		{
			get { return record.DeliveryNote; }
			set { record.DeliveryNote = value; }
		}

		#endregion

		#region OrderFromQuote
		internal bool OrderFromQuote
		{
			get { return orderFromQuote; }
			set { orderFromQuote = value; }
		}
		#endregion

		/// <summary>Initializes the fields of the record.</summary>
		protected internal override void initialise()
		{
			base.initialise();
			record.DocType = (int)DocumentType.SalesOrder;
			record.DocState = (int)DocumentState.Unprocessed;
			record.Description = "Sales Order";
		}

		/// <summary>
		/// Shortcut function for processing the maximum available quantity from stock on all the detail lines.
		/// </summary>
		/// <returns>The result of <see cref="Process"/>.</returns>
		/// <remarks>See <see cref="Process"/> for more details.</remarks>
		/// <exception cref="EvolutionException">
		/// If no stock was available for processing.</exception>
		public string CompleteMax()
		{
			_SetMaxQtyToProcess();

			return Process();
		}
		/// <summary>Sets the maximum available quantity to process on all the detail lines, without processing the sales order.</summary>
		/// <exception cref="EvolutionException">If no stock was available for processing.</exception>
		public void _SetMaxQtyToProcess()
		{
			foreach (OrderDetail od in detail)
			{
				// The processed quantity is capped by the outstanding quantity and by the free
				// stock, taken from the warehouse when there is one and otherwise from the item.
				// Lines without an inventory item process the full outstanding quantity.
				od.ToProcess = (od.InventoryItem == null) ? od.Outstanding : Math.Min(od.Outstanding, ((od.WarehouseContext == null) ? od.InventoryItem.QtyFree : od.WarehouseContext.QtyFree));
			}

			// Throws when every line ends up with nothing to process; the quantities set above
			// remain on the lines.
			if (!detailToProcess())
				throw new EvolutionException("No stock was available for processing");
		}

		#region Ledger and GLBatch posting Overrides

		/// <summary>Maps the posting to the batch equally.</summary>
		protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (sender is InventoryTransaction)
			{
				// The document's transaction code is used so the cost posting does not map onto a
				// transaction-code line.
				e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;

				// A clone is added so that later changes to the event's transaction do not alter
				// the batch entry.
				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), /*overrideDefaultAccount*/true, /*applyReferences*/ false);

				e.Posted = true;
			}
		}

		/// <summary>Maps the posting to the batch equally.</summary>
		protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			if (sender is InventoryTransaction)  //Cost of Sales
			{
				//default the detail transaction code on the above tran so it does
				//not map to a trancode line...it may be on an override sales acc
				e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;

				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), /*overrideDefaultAccount*/true, /*applyReferences*/ false);

				e.Posted = true;
			}
			if (sender is CustomerTransaction) //Sales)
			{
				// Rounding is suspended while the credit is split into per-line entries, and the
				// finally block always resumes it.
				glBatch.SuspendRounding();
				try
				{
					foreach (OrderDetail item in detail)
					{
						// The sales account is resolved from the warehouse group first, then the
						// item group, and non-inventory lines use their own GL account.
						if (item.OverrideSalesAccount == null)
						{
							if (item.Module == Module.Inventory)
							{
								if (item.WarehouseContext != null && item.WarehouseContext.Group != null
									 && item.WarehouseContext.Group.SalesAccountID != 0)
									item.OverrideSalesAccount = new GLAccount(item.WarehouseContext.Group.SalesAccountID);
								else if (item.InventoryItem.Group != null && item.InventoryItem.Group.SalesAccountID != 0)
									item.OverrideSalesAccount = new GLAccount(item.InventoryItem.Group.SalesAccountID);
							}
							else
							{
								item.OverrideSalesAccount = item.GLAccount;
							}
						}

						// Each split is subtracted from the event's transaction so the remainder
						// posts to the default account; lines with no last-processed quantity are
						// skipped.
						if (item.OverrideSalesAccount != null && item.LastProcess != 0)
						{
							var lineGLAcc = (GLTransaction)e.GLTransaction.Clone();
							lineGLAcc.AccountID = item.OverrideSalesAccount.ID;
							lineGLAcc.ProjectID = item.ProjectID;
							lineGLAcc.EffectiveCredit = item.TotalLastProcessExclAfterDocumentDiscount;
							e.GLTransaction.EffectiveCredit -= lineGLAcc.EffectiveCredit;
							lineGLAcc.EffectiveForeignCredit = item.TotalLastProcessExclForeignAfterDocumentDiscount;
							e.GLTransaction.EffectiveForeignCredit -= lineGLAcc.EffectiveForeignCredit;
							lineGLAcc.Tax = item.TotalLastProcessTaxAfterDocumentDiscount;
							e.GLTransaction.Tax -= lineGLAcc.Tax;
							lineGLAcc.ForeignTax = item.TotalLastProcessTaxForeignAfterDocumentDiscount;
							e.GLTransaction.ForeignTax -= lineGLAcc.ForeignTax;

							// Only inventory lines are added to the batch, but the amounts of
							// every line are still subtracted above.
							if (item.Module == Module.Inventory)
							{
								if (Defaults.Inventory.PostProjectPerLine && item.LastProcess != 0)
								{
									lineGLAcc.ProjectID = item.ProjectID;
									glBatch.Add(lineGLAcc, /*overrideDefaultAccount*/false, /*applyReferences*/ false);
								}
								else
								{
									glBatch.Add(lineGLAcc, /*overrideDefaultAccount*/true, /*applyReferences*/ false);
								}
							}
						}
						else if (Defaults.Inventory.PostProjectPerLine && item.LastProcess != 0)
						{
							var glTran = (GLTransaction)e.GLTransaction.Clone();
							glTran.AccountID = dcTran.tranCode.AsTransactionCode.Account2ID;
							glTran.ProjectID = item.ProjectID;
							glTran.EffectiveCredit = item.TotalLastProcessExclAfterDocumentDiscount;
							e.GLTransaction.EffectiveCredit -= glTran.EffectiveCredit;
							glTran.EffectiveForeignCredit = item.TotalLastProcessExclForeignAfterDocumentDiscount;
							e.GLTransaction.EffectiveForeignCredit -= glTran.EffectiveForeignCredit;
							glTran.Tax = item.TotalLastProcessTaxAfterDocumentDiscount;
							e.GLTransaction.Tax -= glTran.Tax;
							glTran.ForeignTax = item.TotalLastProcessTaxForeignAfterDocumentDiscount;
							e.GLTransaction.ForeignTax -= glTran.ForeignTax;

							if (item.Module == Module.Inventory)
							{
								glBatch.Add(glTran, /*overrideDefaultAccount*/true, /*applyReferences*/ false);
							}
						}

					}
					// Total rounding goes to the AR rounding account and carries no tax.
					if ( ShouldApplyTotalRounding() && InvTotRounding != 0d )
					{
						var lineGLAcc = (GLTransaction)e.GLTransaction.Clone();
						lineGLAcc.AccountID = Defaults.ARDefaults.iRoundingGLAccountID;
						lineGLAcc.EffectiveCredit = InvTotRounding;
						e.GLTransaction.EffectiveCredit -= lineGLAcc.EffectiveCredit;
						if (Project == null)
							lineGLAcc.ProjectID = detail[0].ProjectID;
						lineGLAcc.EffectiveForeignCredit = InvTotRoundingForeign;
						e.GLTransaction.EffectiveForeignCredit -= lineGLAcc.EffectiveForeignCredit;
						lineGLAcc.Tax = 0;
						e.GLTransaction.Tax -= lineGLAcc.Tax;
						lineGLAcc.ForeignTax = 0;
						e.GLTransaction.ForeignTax -= lineGLAcc.ForeignTax;

						glBatch.Add(lineGLAcc, true, false);
					}
				}
				finally
				{
					glBatch.ResumeRounding();
				}

				// The remainder is posted only when something is left and nothing else has posted
				// the event.
				if (e.GLTransaction.EffectiveCredit != 0 && !e.Posted)
					glBatch.Add((GLTransaction)e.GLTransaction.Clone(), /*overrideDefaultAccount*/true, /*applyReferences*/ false);

				e.Posted = true;
			}
		}

		#endregion

		/// <summary>Checks if it is valid to save the record.</summary>
		/// <exception cref="EvolutionException">
		/// If a prospect is specified and a sales opportunity was not specified.
		/// If a duplicate external sales order number is detected.
		/// If the sales opportunity is unsuitable for the specified AR account.
		/// </exception>
		protected internal override void BeforeSave()
		{
			if (State == DocumentState.Quote || State == DocumentState.Archived)
				return;

			if (this.Prospect != null && SalesOpportunity == null)
				throw new EvolutionException(string.Format("No sales opportunity specified for prospect : '{0}'.", this.Prospect.CompanyName));

			if (Defaults.UniqueExtOrdNum)
			{
				// Duplicates are checked only while the number is unverified and the order is not
				// partially processed; ExtOrdNumExists also refreshes uniqDocNum.
				if (uniqDocNum[UniqueDocumentNumber.ExtOrdNum].Equals(false) &&
					State != DocumentState.PartiallyProcessed &&
					Defaults.ExtOrdNumExists(this, Account, ExternalOrderNo, out uniqDocNum) &&
					!IgnoreDupExtOrderNo)
					throw new EvolutionException(string.Format("External order number: '{0}' already exist for account: '{1}'", ExternalOrderNo, Account.Code));
			}

			if (SalesOpportunity != null && !IsValidSalesOppotunity(SalesOpportunity))
			{
				if (Account != null)
					throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to customer : '{1}'.", SalesOpportunity.Reference, Account.Code));
				throw new EvolutionException(string.Format("Sales opportunity : '{0}' not linked to prospect : '{1}'.", SalesOpportunity.Reference, this.Prospect.CompanyName));
			}
		}

		internal override double OnRoundSellingPrice(double value)
		{
			// Selling prices are rounded to the decimals set in the ST defaults.
			return Math.Round(value, (int)Defaults.STDefaults.Decimals);
		}
		
		#region Events from OrderBase

		/// <summary>
		/// Called before the ledger is posted.
		/// </summary>
		protected override void BeforePostLedger(OrderBase orderBase, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Called before the GL batch is posted.
		/// </summary>
		protected override void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Called before the inventory is posted.
		/// </summary>
		protected override void BeforePostInventory(OrderBase orderBase, CancelEventArgs e)
		{

		}

		#endregion
	}
}
