/*
 * Models a purchase document that first receives goods and then becomes a supplier invoice, with
 * the current phase kept in the record's DocFlag. Process checks that the supplier invoice number
 * is unique and that additional costs are fully allocated, then opens a transaction and takes one
 * of three paths. An invoice is posted to the ledger only. When GRV and invoice are split, stock
 * is received first, and a separate supplier invoice is saved, reloaded through sinvID and
 * processed. Otherwise the document is processed in full. During posting, the hooks glDebitPosting
 * and BeforePostGLBatch rework the general ledger batch. They share the flags processStock,
 * processLedger, processingAdditionalCosts and grvSplitContinuous, which earlier steps set.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.ComponentModel;
using System.Reflection;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
  /// <summary>PurchaseOrder encapsulates the concepts related to the purchase order and goods receiving note document.</summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class PurchaseOrder : PurchasesDocumentBase {
		#region Fields
		/// <summary>
		/// ID of the supplier invoice document that onProcessStockOnly saves; Process reloads it by
		/// this ID to post the ledger side of a split receipt.
		/// </summary>
		private long sinvID;
		#endregion

		#region Constructors
		/// <summary>Default constructor</summary>
		public PurchaseOrder() {
			// New documents start in the GRV phase; the ID-based constructors keep whatever flag
			// is stored, and the order-number constructors pass 1 or 2, matching GrvPhase.GRV or
			// GrvPhase.SupplierInvoice.
			record.DocFlag = (int)GrvPhase.GRV;
			setLotRequirements();
			setUniqueDocumentVerify();
		}
		/// <summary>Constructor allows a new PurchaseOrder document to be created with the specified ID.</summary>
		/// <param name="id">ID to identify the PurchaseOrder record by.</param>
		public PurchaseOrder(long id) : base(id) {
			setLotRequirements();
			setUniqueDocumentVerify();
		}
		/// <summary>
		/// Used only by Process to load the saved supplier invoice together with the archive of the
		/// GRV just received, whose LastProcess quantities feed SetSupplierInvoiceQuanities.
		/// </summary>
		private PurchaseOrder(long id, OrderBase ArchiveDoc) : base(id, ArchiveDoc) {
			setLotRequirements();
			setUniqueDocumentVerify();
		}
		#endregion

		#region PurchaseOrder Constructors
		/// <summary>Constructor allows a new PurchaseOrder record to be created with the specified order number.</summary>
		/// <param name="orderNo">Order number to use for record.</param>
		public PurchaseOrder(string orderNo) : base(orderNo, DocumentType.PurchaseOrder, String.Empty, 1) {
			setLotRequirements();
			setUniqueDocumentVerify();
			verifyExchangeRate();
		}

		/// <summary>
		/// Lot-tracked purchases must name a lot, but the lot may be new or expired, so only the
		/// purchase-lot requirement is switched on.
		/// </summary>
		private void setLotRequirements() {
			RequiresUnexpiredLot = false;
			RequiresExistingLot = false;
			RequiresPurchaseLot = true;
		}

		/// <summary>
		/// Marks both numbers as not yet confirmed unique; the checks in BeforeSave and
		/// validateUniqueInvNum run only while an entry is false, and their out parameter replaces
		/// the whole uniqDocNum dictionary.
		/// </summary>
		private void setUniqueDocumentVerify() {
			uniqDocNum.Add(UniqueDocumentNumber.ExtOrdNum, false);
			uniqDocNum.Add(UniqueDocumentNumber.SupInvNum, false);
		}

      private void verifyExchangeRate()
      {
         // Acts only on a saved foreign-currency document that is an invoice, or a GRV with no
         // original document, and only when the defaults ask for the new rate. For example, a
         // stored rate of 15.20 with a buying rate of 15.35 on InvoiceDate becomes 15.35.
         if (IsSaved && Account.IsForeignCurrencyAccount && (GrvState == GrvPhase.SupplierInvoice
            || (GrvState == GrvPhase.GRV && OriginalDocument == null)) && Defaults.PODefaults.bUseNewCurrencyRate)
            if (this.ExchangeRate != Account.Currency.Rates[InvoiceDate].BuyingRate)
               this.ExchangeRate = Account.Currency.Rates[InvoiceDate].BuyingRate;		
      }

      internal override bool RequiresLotStock {
         get { return false; }
      }

		/// <summary>Constructor allows a new PurchaseOrder document to be created with the specified order number.</summary>
		/// <param name="orderNumber">Order number to use for record.</param>
		/// <param name="grvNumber">GRV number or supplier invoice number.</param>
		public PurchaseOrder(string orderNumber, string grvNumber) : base(orderNumber, DocumentType.PurchaseOrder, grvNumber, 2) {
			setLotRequirements();
			setUniqueDocumentVerify();
			verifyExchangeRate();
		}
		#endregion

		#region Properties
		/// <summary>Returns the Supplier specific account object.</summary>
		public Supplier Supplier {
			// Returns null both when no account is set and when the account is not a Supplier,
			// because the as cast yields null.
			get {
				if (this.Account == null)
					return null;
				return this.Account as Supplier;
			}
			set { this.Account = value; }
		}
		#endregion

		#region Process Methods
		/// <summary>Processes the document.</summary>
		protected internal override void OnSave() {
			// update the state of the record so the correct purchase order is reported:
			if (!Defaults.PODefaults.bInvGrvSplit) {
				// With split disabled, the phase follows the state: a partially processed order
				// with lines still outstanding reverts to GRV, a fully processed archive is
				// flagged as an invoice, and any other state leaves the flag unchanged.
				if (State == DocumentState.PartiallyProcessed && detailRemainsOutstanding())
					GrvState = GrvPhase.GRV;
				else if (State == DocumentState.Archived) // purchase order has all lines fully processed
					GrvState = GrvPhase.SupplierInvoice;
			}
			// Runs after the phase adjustment, so the base save sees the updated DocFlag.
			base.OnSave();
		}

		/// <summary>Called before the record is saved.</summary>
		protected internal override void BeforeSave() {
			// the uniqueness of the ext order no and invoice no is only checked for unprocessed documents:
			if (State == DocumentState.Unprocessed) {
				// The external order number is checked when GRV and invoice are not split, or when
				// a split document is still in the GRV phase.
				if (!Defaults.PODefaults.bInvGrvSplit || GrvState == GrvPhase.GRV) {
					// The database lookup runs only while the uniqDocNum entry is still false.
					if (Defaults.UniqueExtOrdNum && uniqDocNum[UniqueDocumentNumber.ExtOrdNum].Equals(false)) {
						if (Defaults.ExtOrdNumExists(this, Account, ExternalOrderNo, out uniqDocNum))
							throw new EvolutionException(String.Format("External order number: '{0}' already exist for account: '{1}'", ExternalOrderNo, Account.Code));
					}
				}

				// Only saved split documents already in the invoice phase are checked; unsaved
				// inventory lines cause a rejection, while new general ledger lines are allowed.
				if (IsSaved && Defaults.PODefaults.bInvGrvSplit && GrvState == GrvPhase.SupplierInvoice) {
					if (IsInventoryAddedToExistingSuppliersInvoice())
						throw new EvolutionException("New detail records cannot be added to a goods receiving document flagged as a supplier invoice unless the accounts on the detail record is a general ledger account.");
				}
			}
		}

		/// <summary>Processes the document.</summary>
		/// <returns>Posting reference ID.</returns>
		public override string Process(string reference) {
			// Both validations run before the transaction opens, so a failure raises an exception
			// and triggers the rollback in the catch block without any posting having started.
			try {
				validateUniqueInvNum();
				validateAdditionalCosts();

				string result = String.Empty;
				// BeginTran reports whether this call started the transaction. Only the starter
				// commits, so nested calls such as ProcessStock, which calls Process again, share
				// one outer transaction.
				bool useTransaction = DatabaseContext.BeginTran();

				// An invoice skips stock movement and posts only the ledger.
				if (GrvState == GrvPhase.SupplierInvoice) {
					processStock = false;
					result = base.Process(reference);
				}
				else if (Defaults.PODefaults.bInvGrvSplit && processLedger) {
					grvSplitContinuous = true;
					ProcessStock(reference);

					// The invoice was saved with a nonzero ID, so SetSupplierInvoiceQuanities
					// takes its second branch and sets each line's ToProcess to its full quantity.
					PurchaseOrder supInv = new PurchaseOrder(sinvID, ArchiveDoc);
					SetSupplierInvoiceQuanities(supInv);
					supInv.grvSplitContinuous = true;
					// The loaded document carries DocFlag 2, so its Process takes the invoice-only
					// branch; its ledger transaction is copied back so callers of this document
					// see the posting.
					result = supInv.Process();
					ledgerTransaction = supInv.LedgerTransaction;
				}
				else {
					if (!Defaults.PODefaults.bInvGrvSplit) {
						// We need to set the GrvState to SupplierInvoice so that the correct detail record state
						// is committed to the database (ie DocumentState.Unprocessed or DocumentState.Archived)
						GrvState = GrvPhase.SupplierInvoice;
					}
					result = base.Process(reference);
				}


				if (useTransaction)
					DatabaseContext.CommitTran();

				return result;
			}
			catch (Exception rethrow) {
				// Any failure in any branch rolls back, including work done inside nested Process
				// and ProcessStock calls.
				DatabaseContext.RollbackTran();
				throw rethrow;
			}
		}
		/// <summary>Processes the stock.</summary>
		/// <returns></returns>
		public string ProcessStock() {
			// Receives stock with an empty posting reference.
			return ProcessStock(String.Empty);
		}

		/// <summary>Processes the stock.</summary>
		/// <returns></returns>
		public string ProcessStock(string reference) {
			try {
				// Uses the same nested-transaction pattern as Process: only the call that began
				// the transaction commits it.
				bool useTransaction = DatabaseContext.BeginTran();
				string result = onProcessStockOnly(reference);

            if (useTransaction)
					DatabaseContext.CommitTran();

				return result;
			}
			catch (Exception rethrow) {
				DatabaseContext.RollbackTran();
				throw rethrow;
			}
		}

		/// <summary>
		/// Gives this instance its own copy of the additional cost allocations, re-owned by it, so
		/// that it no longer shares the collection it held before detaching.
		/// </summary>
		protected override void Detach() {
			base.Detach();
			if ( additionalCosts != null ) {
				additionalCosts = additionalCosts.Clone();
				additionalCosts.updateOwner(this);
			}
		}

		/// <summary>
		/// Receives stock and then creates the matching supplier invoice. It requires split mode
		/// and the GRV phase, and throws otherwise.
		/// </summary>
		private string onProcessStockOnly(string reference) {
			if ( !Defaults.PODefaults.bInvGrvSplit )
				throw new EvolutionException("Stock cannot be received outside of a supplier invoice since separation of GRV and supplier invoice is not enabled in purchase order defaults.");
				
			if ( GrvState == GrvPhase.GRV )
				processLedger = false;
			else
				throw new EvolutionException("Stock cannot be received on a GRV flagged as a supplier invoice.");

			// processLedger is false here, so this nested Process runs the base processing of the
			// GRV without creating an invoice itself.
			string result = Process(reference);

			// Clearing AutoIndex makes the clone save as a new record rather than overwriting the
			// GRV.
			PurchaseOrder supInv = this.Clone() as PurchaseOrder;
			supInv.record.AutoIndex = 0;

			// The clone has LongID 0, so each line's quantity becomes what was just received. For
			// example, if 8 of 10 ordered units arrive, the invoice line quantity is 8.
			SetSupplierInvoiceQuanities(supInv);

			supInv.Detail.Detach(false);
			supInv.record.DocState = (int)DocumentState.Unprocessed;
			supInv.record.DocFlag = (int)GrvPhase.SupplierInvoice;
			supInv.record.InvNumber = string.Empty;
			supInv.record.GrvNumber = ArchiveDoc.Reference;
			// When an archive was created, the invoice points to it both as the GRV and as its
			// original document, which OriginalDocument loads; otherwise it points to this
			// document's ID.
			if ( archID != 0 )
				supInv.record.GrvID = supInv.record.OrigDocID = archID;
			else
				supInv.record.GrvID = LongID;

			supInv.Save();
			// Process reads this ID to reload and post the invoice.
			sinvID = supInv.LongID;

			return result;
		}

		/// <summary>
		/// Lines are matched by index, so supInv.Detail and ArchiveDoc.Detail must have the same
		/// count and order. A new invoice copies the quantities, tax and attribute quantities last
		/// received on the archive and records the GRV line ID that BeforePostGLBatch uses for
		/// lookups. A saved invoice instead marks each full line quantity, and the attribute
		/// quantities last processed, as to be processed.
		/// </summary>
		private void SetSupplierInvoiceQuanities(PurchaseOrder supInv) {
			if ( supInv.LongID == 0 ) {
				for ( int i = 0; i < supInv.Detail.Count; i++ ) {
					supInv.Detail[i].ResetProcessed();
					supInv.Detail[i].record.fQuantity = supInv.Detail[i].record.fQuantityUR = ArchiveDoc.Detail[i].LastProcess;
					supInv.Detail[i].TotalTax = ArchiveDoc.Detail[i].TotalLastProcessTax;
					supInv.Detail[i].record.iGrvLineID = ArchiveDoc.Detail[i].LongID;
					supInv.Detail[i].LineDetail.Single.record.fldQty = ArchiveDoc.Detail[i].LineDetail.Single.LastProcess;
					for ( int j = 0; j < supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup.Count; j++ ) {
						supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyProcessed = 0;
						supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].Qty = ArchiveDoc.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed;
						supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed = 0;
					}
				}
			}
			else {
				for ( int i = 0; i < supInv.Detail.Count; i++ ) {
					supInv.Detail[i].UseAttributeQtyMethod = true;
					supInv.Detail[i].ToProcess = supInv.Detail[i].Quantity;
					supInv.Detail[i].LineDetail.Single.ToProcess = ArchiveDoc.Detail[i].LineDetail.Single.LastProcess;
					for ( int j = 0; j < supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup.Count; j++ ) {
						supInv.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyToProcess = ArchiveDoc.Detail[i].LineDetail.Single.AttributeTxQuantityGroup[j].QtyLastProcessed;
					}
				}
			}
		}

		private void validateAdditionalCosts() {
			// Allocated line costs must match the document total within currency precision. For
			// example, a total of 100.00 with lines of 60.00 and 40.00 passes, while 60.00 and
			// 30.00 throws; with no document total, any line allocation throws.
			if ( AdditionalCosts == null || AdditionalCosts.TotalAmount == 0 ) {
				if ( lineAdditionalCostTotal != 0 )
					throw new EvolutionException("Additional line costs have been specified even though the document does not contain any additional costs.");
			}
			else {
				if ( !Utils.CurrencyEquals(lineAdditionalCostTotal, AdditionalCosts.TotalAmount) )
					throw new EvolutionException("Document cannot be processed: additional costs allocated to lines ({0:N2}) differ from document total additional cost allocation ({1:N2}).", lineAdditionalCostTotal, AdditionalCosts.TotalAmount);
			}
		}

		private void validateUniqueInvNum() {
			// Unlike the external order number, this runs on every Process call rather than only
			// when an unprocessed document is saved, and the out parameter replaces uniqDocNum.
			if ( Defaults.UniqueSupInvNum && uniqDocNum[UniqueDocumentNumber.SupInvNum].Equals(false) ) {
				if ( Defaults.SupInvNumExists(this, Account, SupplierInvoiceNo, out uniqDocNum) )
					throw new EvolutionException(String.Format("Supplier invoice number: '{0}' already exist for account: '{1}'", SupplierInvoiceNo, Account.Code));
			}
		}

		/// <summary>
		/// Posts one supplier transaction per allocation, with the amount including tax. Because
		/// the GL handlers are wired in, and processingAdditionalCosts is set, glDebitPosting
		/// spreads each debit over the lines' additional cost amounts instead of their goods
		/// values. The finally block clears the flag even when a post fails.
		/// </summary>
		private void postAdditionalCosts() {
			try {
				processingAdditionalCosts = true;
				foreach ( CostAllocation allocation in AdditionalCosts ) {
					SupplierTransaction transaction = new SupplierTransaction();
					transaction.TransactionCode = dcTran.TransactionCode;
					transaction.Date = dcTran.Date;
					transaction.Supplier = allocation.Supplier;
					transaction.Currency = allocation.Currency;
					transaction.ExchangeRate = allocation.ExchangeRate;
					transaction.Amount = allocation.Amount + allocation.Tax;
					transaction.TaxRate = allocation.TaxRate;
					transaction.Tax = allocation.Tax;
					transaction.ForeignAmount = allocation.ForeignAmount + allocation.ForeignTax;
					transaction.Reference = allocation.Reference;
					transaction.Description = allocation.Description;
					transaction.OrderNo = OrderNo;
					transaction.ModID = ModuleID.OGrv;
					transaction.Project = dcTran.Project;
					transaction.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
					transaction.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
					// Links each posted cost transaction to this document's key.
					transaction.SetDocumentKey(ID);

					transaction.Post();
				}
			}
			finally { processingAdditionalCosts = false; }
		}
		#endregion

		#region Complete Methods
		/// <summary>Processes the stock.</summary>
		/// <returns></returns>
		public string CompleteStock() {
			// Receives all outstanding quantities with an empty posting reference.
			return CompleteStock(String.Empty);
		}

		/// <summary>Processes the stock.</summary>
		/// <returns></returns>
		public string CompleteStock(string reference) {
			// Sets every outstanding quantity to be processed, then receives it, which requires
			// the split setting and the GRV phase.
			_SetFullQtyToProcess();
			return ProcessStock(reference);
		}
		#endregion

		#region Properties
		/// <summary>Allows the accessing and setting of whether the GRV is processed or not.</summary>
		public GrvPhase GrvState {
			// The phase shares the DocFlag column: 1 is GRV and 2 is supplier invoice.
			get { return (GrvPhase)record.DocFlag; }
			internal set { record.DocFlag = (int)value; }
		}
		#endregion

		#region Other Properties

		/// <summary>Stores the original document (in a split GRV/invoice). Should this order be a GRV, then the original document is the processed order (if any).</summary>
		/// <remarks>If the document is a GRV and has no original document, <code>null</code> will be returned.</remarks>
		public override OrderBase OriginalDocument {
			get {
				// Loaded lazily from OrigDocID; while OrigDocID is 0 the result stays null, and
				// the check repeats on each read.
				if ( originalDocument == null ) {
					if ( record.OrigDocID > 0 )
						originalDocument = new PurchaseOrder(record.OrigDocID);
				}

				return originalDocument;
			}
		}

		#endregion

		#region Vendor Specific Fields
		/// <summary>Specifies the supplier invoice number from the external supplier. Same as <see cref="OrderBase.OrderNo2"/>.</summary>
		public string SupplierInvoiceNo {
			// Stored in the record's DeliveryNote column.
			get { return record.DeliveryNote; }
			set { record.DeliveryNote = value; }
		}
		#endregion

		#region Find & List Methods
		/// <summary>Returns the next suitable ID for a matching document.</summary>
		/// <param name="criteria">Criteria that defines the search for the document.</param>
		/// <returns>ID found for the document.</returns>
		public static long Find(string criteria) {
			// The caller's criteria is appended as raw filter text after fixed conditions on
			// document type and the document states 1 and 3.
			return OrderBase.Find("DocType = " + (int)DocumentType.PurchaseOrder + " and DocState in (1, 3) " + (string.IsNullOrEmpty(criteria) ? string.Empty : "and " + criteria));
		}
		/// <summary>Returns a table of PurchaseOrder documents.</summary>
		/// <param name="criteria">Criteria used to list certain PurchaseOrder documents.</param>
		/// <returns>DataTable with PurchaseOrder documents, according to the criteria.</returns>
		public static DataTable List(string criteria) {
			// Joins the supplier table so that supplier columns can be filtered and returned; an
			// empty criteria adds no extra condition.
			return DBInvNum.List("join vendor supplier on AccountID = Supplier.DCLink", "DocType = " + (int)DocumentType.PurchaseOrder + " and DocState in (1, 3) " + (criteria.Length == 0 ? String.Empty : "and " + criteria));
		}

		/// <summary>Returns a table of archived PurchaseOrder documents.</summary>
		/// <param name="criteria">Criteria used to list archived purchase order documents.</param>
		/// <returns>DataTable with PurchaseOrder documents, according to the criteria.</returns>
		public static DataTable ListArchived(string criteria) {
			// Same as List, but restricted to the archived document state.
			return DBInvNum.List("join vendor Supplier on AccountID = Supplier.DCLink", "DocType = " + (int)DocumentType.PurchaseOrder + " and DocState = " + (int)DocumentState.Archived + " " + (criteria.Length == 0 ? String.Empty : "and " + criteria));
		}
		#endregion

		/// <summary>Called by the constructors to initialise the base objects.</summary>
		protected internal override void initialise() {
			base.initialise();

			// Applied after base initialisation, so these values replace any the base sets.
			record.DocType = (int)DocumentType.PurchaseOrder;
			record.DocState = (int)DocumentState.Unprocessed;
			record.Description = "Purchase Order";
		}

		/// <summary>
		/// Inventory debits go straight into the batch. A supplier debit, when processStock is on,
		/// is split into one line per detail, posted to that detail's stock override account and
		/// carrying that line's amount. Each piece is subtracted from the original, and rounding is
		/// suspended while the pieces are added. For example, a debit of 1,000 with lines of 600
		/// and 400 becomes two lines, and the zero remainder is not posted.
		/// </summary>
		protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e) {
			if (sender is InventoryTransaction) {
				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				e.Posted = true;
			}
			else if (sender is SupplierTransaction) {
				bool stockPosted = false;

				if ( processStock ) {
					glBatch.SuspendRounding();

					try {
						foreach ( OrderDetail det in detail ) {
							setStockOverrideAccount(det);

							if ( det.OverrideStockAccount != null ) {
								GLTransaction glTran = (GLTransaction)e.GLTransaction.Clone();

								glTran.AccountID = det.OverrideStockAccount.ID;

								// added for ST distribution accounts:
								if ( det.Module == Module.GL ) {
									glTran.TaxRate = det.TaxType;
									glTran.IsSTGLDocLine = true;
									glTran.iInvLineLongID = det.LongID;
								}

								if ( Defaults.STDefaults.bPostProjectPerLine )
									glTran.ProjectID = det.ProjectID;

								glTran.EffectiveDebit = processingAdditionalCosts ? det.TotalAdditionalCost : det.TotalLastProcessExclAfterDocumentDiscount;
								e.GLTransaction.EffectiveDebit -= glTran.EffectiveDebit;
								// Additional costs are held only in local currency, so their
								// foreign share is converted with the document rate; goods use
								// their own foreign line totals.
								glTran.EffectiveForeignDebit = processingAdditionalCosts ? Utils.ToCurrency(det.TotalAdditionalCost, ExchangeRate) : det.TotalLastProcessExclForeignAfterDocumentDiscount;
								e.GLTransaction.EffectiveForeignDebit -= glTran.EffectiveForeignDebit;
								glTran.Tax = processingAdditionalCosts ? det.TotalAdditionalCostTax : det.TotalLastProcessTaxAfterDocumentDiscount;
								e.GLTransaction.Tax -= glTran.Tax;
								glTran.ForeignTax = processingAdditionalCosts ? Utils.ToCurrency(det.TotalAdditionalCostTax, ExchangeRate) : det.TotalLastProcessTaxForeignAfterDocumentDiscount;
								e.GLTransaction.ForeignTax -= glTran.ForeignTax;

								glBatch.Add(glTran, true, true);
								stockPosted = true;
							}
						}
					}
					finally { glBatch.ResumeRounding(); }
				}

				// The remainder is posted in the document currency when something is left over, or
				// when no line was split off, in which case the whole original debit goes through.
				if ( e.GLTransaction.EffectiveDebit != 0 || !stockPosted ) {
					e.GLTransaction.Currency = Currency;
					e.GLTransaction.ExchangeRate = ExchangeRate;
					glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				}

				// Set whether or not the remainder was added, because the handler has already
				// placed the debit side in the batch itself.
				e.Posted = true;
			}
		}
		/// <summary>
		/// Only inventory credits are taken over here; credits from other senders are left with
		/// Posted unset.
		/// </summary>
		protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e) {
			if (sender is InventoryTransaction) {
				glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
				e.Posted = true;
			}
		}

		protected override void BeforePostLedger(OrderBase orderBase, CancelEventArgs e) {
			// Additional costs are posted before the document's own ledger entries, so their
			// debits pass through glDebitPosting while processingAdditionalCosts is set.
			postAdditionalCosts();
		}
      
		protected override void BeforePostGLBatch(OrderBase orderBase, CancelEventArgs e) {
			// Only split supplier invoices are reworked. For these, the single purchases accrual
			// line is replaced by one accrual credit per line, valued at the GRV cost, plus a cost
			// variance line where invoice and GRV values differ. Finally rounding is applied and
			// the batch must still balance.
			if ( GrvState == GrvPhase.GRV || !Defaults.PODefaults.bInvGrvSplit )
				return;

			// Totals taken before any change, so that the balance of the rebuilt batch can be
			// compared with them at the end.
			double totDr = glBatch.TotalDebit;
			double totCr = glBatch.TotalCredit;
			double totRounding = 0;
			double totImbalance = 0;
			GLTransaction paGlTran = null;
			GLTransaction crTran = null;
			GLTransaction drTran = null;
			PurchaseOrder grv;

			#region Locate the purchases accrual transaction for the split supplier invoice:
			// Takes the first line posted to the purchases invoice debit account as the template
			// for every per-line accrual line.
			foreach ( GLTransaction glTran in glBatch ) {
				if ( glTran.AccountID == Defaults.PurchasesInvoiceTransactionCode.DebitAccountID ) {
					paGlTran = glTran;
					break;
				}
			}

			if ( paGlTran == null )
				throw new EvolutionException("No pending purchases accrual transaction could be located while processing the supplier invoice document.");

			glBatch.Remove(paGlTran);
			#endregion

			// The GRV is loaded by its ID to read the cost each line had when it was received.
			grv = new PurchaseOrder(record.GrvID);
         
			foreach ( OrderDetail detail in detail ) {
				#region "processed supplier invoice" accumulators and state variables:
				bool efficientRounding = false;
				double accrualVariance = 0; // we need to recognise the accrual variance in local and foreign currency
				double ratio = 1;
				double lineRounding = 0;
				double accrualVarianceForeign = 0;
				double ratioForeign = 1;
				double lineRoundingForeign = 0;
				#endregion

				// Detail not processed - this was the case for Sinvs
				if ( detail.ToProcess == 0 )
					continue;

				crTran = (GLTransaction)paGlTran.Clone();
				OrderDetail grvDetail = grv.Detail.getByID(detail.record.iGrvLineID);

				// A general ledger line with no GRV counterpart was added on the invoice itself,
				// so its debit is taken from its own amounts and a balancing pair is posted by
				// AddFinancialLineLedgerPostingsForUnprocessedSINV.
				if ( grvDetail == null && detail.Account is GLAccount ) {
					crTran.Debit = detail.TotalToProcessAfterDocumentDiscountExcl + detail.TotalAdditionalCost;
					crTran.ForeignDebit = detail.TotalToProcessAfterDocumentDiscountExclForeign + detail.TotalAdditionalCostForeign;
					GLTransaction accrualLine = (GLTransaction)crTran.Clone();
					AddFinancialLineLedgerPostingsForUnprocessedSINV(accrualLine, detail);
				}
				else {
					// Any other line must match a GRV line through iGrvLineID; RejectNull stops
					// processing if none is found.
					RecordBase.RejectNull(grvDetail, "Could not find GRV detail record (ID: {0}) in GRV document {1}", detail.record.iGrvLineID, grv.Reference);

					// calculate and apply accrual account transaction amounts:
					crTran.Debit = CalcGRVLineAccrual(detail, grvDetail, out accrualVariance, out ratio, out lineRounding);

					// We need to check the value of account accrual because we cannot allow a rounding difference in LC to be carried through 
					if ( Utils.CurrencyRound(System.Math.Abs(accrualVariance)) >= 0.01 ) {
						// With a local-currency variance of at least one cent, the foreign accrual
						// is valued at the GRV cost.
						efficientRounding = false;
						crTran.ForeignDebit = CalcGRVLineAccrualForeign(detail, grvDetail, out accrualVarianceForeign, out ratioForeign, out lineRoundingForeign, efficientRounding);
					}
					else {
						// With no meaningful local-currency variance, the foreign accrual uses the
						// invoice's own foreign value, so that foreign rounding does not create a
						// mismatch.
						efficientRounding = true;
						crTran.ForeignDebit = CalcGRVLineAccrualForeign(detail, grvDetail, out accrualVarianceForeign, out ratioForeign, out lineRoundingForeign, efficientRounding);
					}

					// totalize rounding across all order detail lines:
					totRounding += lineRounding;
				}

				if ( !grvSplitContinuous ) {
					crTran.TaxRate = detail.TaxType;
				}
				// Tax is split by ratio: the accrual line gets the ratio share and any variance
				// line the rest. For example, an accrual of 90 against an invoice value of 100
				// gives a ratio of 0.9, so tax of 15 splits into 13.5 and 1.5.
				crTran.Tax = detail.TotalToProcessTaxRaw * ratio;
				crTran.ForeignTax = detail.TotalToProcessTaxForeignRaw * ratioForeign;
				crTran.ARAPAccountID = this.AccountID;
				glBatch.Add(crTran, true, true);


				// Check the variance totals because we can not have a rounding by 1 cent in LC or FC to be carried through 
				if ( Utils.CurrencyRound(System.Math.Abs(accrualVariance)) >= 0.01 ) {
					drTran = (GLTransaction)paGlTran.Clone();
					if ( detail.Module == Module.GL ) {
						if ( Defaults.STDefaults.bPostCostVarianceGLLine )
							drTran.AccountID = detail.GLAccountID;
						else
							drTran.AccountID = Defaults.PurchasesCostVarianceAccountID;
					}
					else
						drTran.AccountID = detail.InventoryItem.GetItemPurchasesCostVarianceAccountID(detail.WarehouseContext);

					// Clear the foreign amount posted to the debit account since the variance is a LC item.
					drTran.ForeignDebit = 0;

					drTran.Credit = accrualVariance;
					drTran.ForeignCredit = accrualVarianceForeign;

					drTran.TaxRate = detail.TaxType;
					drTran.Tax = detail.TotalToProcessTaxRaw * (1 - ratio);
					drTran.ForeignTax = detail.TotalToProcessTaxForeignRaw * (1 - ratioForeign);
					glBatch.Add(drTran, true, true);
				}

				// Without stock processing no inventory step marks lines processed, so it is done
				// here. ToProcess and the attribute quantities are zeroed, and the attribute XML
				// is committed.
				if ( !processStock ) {
					detail.UpdateProcessed();
					detail.ToProcess = 0;

					if ( detail.InventoryItem != null && detail.InventoryItem.IsAttribute ) {
						detail.LineDetail.Single.UpdateProcessedAttributes();

						foreach ( AttributeTxQuantityCollection lineAttribute in detail.LineDetail.Single.AttributeTxQuantityGroup ) {
							lineAttribute.QtyToProcess = 0;
						}
						detail.LineDetail.Single.CommitDetailXml();
					}
				}
			}

			// apply accrual rounding
			totRounding = Utils.CurrencyRound(totRounding);

			// do all distributions have matching rounding (both credit and debit)
			totImbalance = Utils.CurrencyRound((totDr - totCr) - (glBatch.TotalDebit - glBatch.TotalCredit));

			// adjust the accrual account with cost variance distribution imbalances:
			ApplyCostAccrualRounding(totRounding, totImbalance);

			// ensure balanced journal:
			if ( Utils.CurrencyRound(totDr - totCr) != Utils.CurrencyRound(glBatch.TotalDebit - glBatch.TotalCredit ) )
				throw new EvolutionException("Supplier invoice document could not be processed due to an unbalanced purchases cost variance distribution.");
		}

		/// <summary>
		/// Credits the accrual under the GRV transaction code with tax cleared, then adds an
		/// inverted copy against the line's GL account, so the pair is posted through both
		/// accounts.
		/// </summary>
		private void AddFinancialLineLedgerPostingsForUnprocessedSINV(GLTransaction accrualLine, OrderDetail det) {
			accrualLine.ARAPAccountID = this.AccountID;
			accrualLine.TransactionCode = Defaults.PurchasesGrvTransactionCode;
			accrualLine.TaxRate = null;
			accrualLine.Tax = accrualLine.ForeignTax = 0;
			accrualLine.TaxAccount = null;
			accrualLine.Credit = det.TotalToProcessAfterDocumentDiscountExcl + det.TotalAdditionalCost;
			accrualLine.ForeignCredit = det.TotalToProcessAfterDocumentDiscountExclForeign + det.TotalAdditionalCostForeign;
			glBatch.Add(accrualLine, true, true);

			GLTransaction drNomLine = (GLTransaction)accrualLine.Clone();
			drNomLine.Account = det.GLAccount;
			drNomLine.Invert();
			glBatch.Add(drNomLine, false, false);
		}

		/// <summary>
		/// Acts only when the imbalance is at least one cent and equals the accumulated rounding in
		/// size. It shifts the first accrual account line by that amount and recalculates its
		/// foreign debit at the line's rate. For example, if the rebuilt batch has 0.01 more credit
		/// than before, the imbalance is +0.01 and that line's debit rises by 0.01; in any other
		/// case BeforePostGLBatch throws.
		/// </summary>
		private void ApplyCostAccrualRounding(double totRounding, double totImbalance) {
			if ( System.Math.Abs(totImbalance) >= 0.01 ) {

				if ( System.Math.Abs(totImbalance) == System.Math.Abs(totRounding) ) {
					foreach ( GLTransaction glt in glBatch) {
						if ( glt.AccountID == Defaults.PurchasesInvoiceTransactionCode.DebitAccountID ) {
							glt.Debit += totImbalance < 0 ? -System.Math.Abs(totRounding) : System.Math.Abs(totRounding);
							glt.ForeignDebit = Utils.ToCurrency(glt.Debit, glt.ExchangeRate);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// No action runs before inventory posting.
		/// </summary>
		protected override void BeforePostInventory(OrderBase orderBase, CancelEventArgs e) {
		}

		internal override void BeforeAddDetail(OrderDetail detailRecord, CancelEventArgs e) {
			// The base checks run first; the purchase-specific rules below can still reject the
			// line after them.
			base.BeforeAddDetail(detailRecord, e);

			// An invoice cannot gain new stock lines, because those goods were never received; GL
			// lines may still be added.
			if ( GrvState == GrvPhase.SupplierInvoice )
				if ( !detailRecord.IsSaved && detailRecord.Account is InventoryItem ) {
					e.Cancel = true;
					throw new EvolutionException("New detail records cannot be added to a goods receiving document flagged as a supplier invoice.");
				}

			// In split mode, negative quantities are rejected, whatever the phase.
			if ( detailRecord.Quantity < 0 && Defaults.PODefaults.bInvGrvSplit )
				throw new EvolutionException("Negative quantity cannot be added to a purchase order when the GRV and supplier invoice is split.");
		}

		internal override OrderBase Clone() {
			PurchaseOrder clone = (PurchaseOrder)base.Clone();
			// The clone is given its own copy of the allocations, owned by the clone, so that
			// processing the clone does not change the original's costs.
			if ( clone.additionalCosts != null ) {
				clone.additionalCosts = additionalCosts.Clone();
				clone.additionalCosts.updateOwner(clone);
			}
			return clone;
		}

		private static void setStockOverrideAccount(OrderDetail det) {
			// An override already set is kept. Stock lines look first at the warehouse group and
			// then at the item group, taking the stock account under perpetual integration or the
			// purchases account under periodic integration. GL lines use their own account. If
			// nothing is found the override stays null, and glDebitPosting leaves that line's
			// value in the remainder.
			if ( det.OverrideStockAccount == null ) {
				if ( det.Module == Module.Inventory ) {
					switch ( Defaults.InventoryIntegrationMethod ) {
						case InventoryIntegrationMethod.Perpetual:
							if ( det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.StockAccountID != 0 )
								det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.StockAccountID);
							else if ( det.InventoryItem.Group != null && det.InventoryItem.Group.StockAccountID != 0 )
								det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.StockAccountID);
							break;
						case InventoryIntegrationMethod.Periodic:
							if ( det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.PurchasesAccountID != 0 )
								det.OverrideStockAccount = new GLAccount(det.WarehouseContext.Group.PurchasesAccountID);
							else if ( det.InventoryItem.Group != null && det.InventoryItem.Group.PurchasesAccountID != 0 )
								det.OverrideStockAccount = new GLAccount(det.InventoryItem.Group.PurchasesAccountID);
							break;
					}
				}
				else
					det.OverrideStockAccount = new GLAccount(det.GLAccount.ID);
			}
		}

      private static double computeRatio(double baseValue, double derivedValue) {
			// Returns 0 when both values are 0, -1 when only derivedValue is 0, 0 when only
			// baseValue is 0, and otherwise baseValue/derivedValue, for example 90/100 = 0.9.
			if ( derivedValue == 0 ) {
				if ( baseValue == 0 ) // no change
					return 0;
				else // no ratio
					return -1;
			}
			else if ( baseValue == 0 ) // change over period
				return 0;

			return baseValue / derivedValue;
		}

		private static double CalcGRVLineAccrual(OrderDetail det, OrderDetail grvDetail, out double lineVar, out double lineVarRatio, out double lineVarRounding) {
			// The unit cost at receipt is the GRV goods value plus its additional cost, divided by
			// the quantity received. For example, 100.00 plus 5.00 for 10 units gives 10.50; 4
			// invoiced units then accrue 42.00, and with an invoice value of 40.00 the variance is
			// 2.00 and the ratio 1.05.
			double grvLineUnAccrAmt = (grvDetail.TotalLastProcessExclAfterDocumentDiscount / grvDetail.LastProcess) + (grvDetail.TotalAdditionalCost / grvDetail.LastProcess);
			double sinvLineAccrAmt = Utils.CurrencyRound(grvLineUnAccrAmt * det.ToProcess);
			lineVar = sinvLineAccrAmt - (det.TotalToProcessAfterDocumentDiscountExcl + det.TotalAdditionalCost);
			lineVarRatio = computeRatio(sinvLineAccrAmt, det.TotalToProcessAfterDocumentDiscountExcl);
			// Rounded minus unrounded accrual; for example, 3 units at 3.33333 gives 10.00 −
			// 9.99999 = 0.00001, which is summed over lines and later applied by
			// ApplyCostAccrualRounding.
			lineVarRounding = sinvLineAccrAmt - (grvLineUnAccrAmt * det.ToProcess);

			return sinvLineAccrAmt;
		}

		private double CalcGRVLineAccrualForeign(OrderDetail det, OrderDetail grvDetail, out double fLineVar, out double fLineVarRatio, out double fLineVarRounding, bool calcSinvAccrual) {
			// A local-currency supplier has no separate foreign additional cost, so its local
			// total stands in.
			double grvLineAdditionalCostTotal = !Account.IsForeignCurrencyAccount ? grvDetail.TotalAdditionalCost : grvDetail.TotalAdditionalCostForeign;
			double grvLineUnAccrAmt = (grvDetail.TotalLastProcessExclForeignAfterDocumentDiscount / grvDetail.LastProcess) + (grvLineAdditionalCostTotal / grvDetail.LastProcess);
			double sinvLineUnAccrAmt = (det.TotalToProcessAfterDocumentDiscountExclForeign / det.ToProcess) + (grvLineAdditionalCostTotal / grvDetail.LastProcess);
			// Both the invoice-based and the GRV-based foreign accruals are computed, but the
			// variance, ratio and rounding always come from the GRV-based one; the flag only
			// chooses which accrual is returned.
			double sinvLineAccrAmt = Utils.CurrencyRound(sinvLineUnAccrAmt * det.ToProcess);
			double grvLineAccrAmt = Utils.CurrencyRound(grvLineUnAccrAmt * det.ToProcess);
			fLineVar = grvLineAccrAmt - (det.TotalToProcessAfterDocumentDiscountExclForeign + det.TotalAdditionalCostForeign);
			fLineVarRatio = computeRatio(grvLineAccrAmt, det.TotalToProcessAfterDocumentDiscountExclForeign);
			fLineVarRounding = grvLineAccrAmt - (grvLineUnAccrAmt * det.ToProcess);

			// We want to compare this value not the total raw amount
			if ( !calcSinvAccrual )
				return grvLineAccrAmt;
			else
				return sinvLineAccrAmt;
		}
      
		private bool IsInventoryAddedToExistingSuppliersInvoice() {
			// Returns true as soon as one unsaved detail line is an inventory item; an empty or
			// null detail list returns false.
			if ( detail != null && detail.Count > 0 ) {
				foreach ( OrderDetail det in detail ) {
					if ( !det.IsSaved && det.Account is InventoryItem )
						return true;
				}
			}

			return false;
		}
		#region GrvPhase Enumeration
		/// <summary>Identifies the phase of GRV or supplier invoice processing the document detail line is in.</summary>
		public enum GrvPhase : int {
			/// <summary>Stock has been received into inventory.</summary>
			GRV = 1,
			/// <summary>Stock was processed and the invoice was recorded against the supplier. In this mode, the <see cref="PurchaseOrder"/> record becomes a supplier invoice record.</summary>
			SupplierInvoice = 2,
		}
		#endregion
	}
}
