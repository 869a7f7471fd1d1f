/*
 * Processes a supplier return document. It sets the document type, state and description on
 * initialisation. On Process it first checks that line-level additional costs match the document's
 * cost allocations, then runs the base processing inside a database transaction. Before the ledger
 * is posted, each cost allocation is posted as its own supplier transaction whose GL legs come
 * back into this class's debit, credit and VAT handlers. Those handlers share the
 * processingAdditionalCosts flag, glBatch and dcTran, and use the flag to tell document postings
 * from additional-cost postings while the credit handler splits the supplier credit across
 * per-line accounts.
 */
namespace SyreTra
{
    /// <summary>
	/// A class that is able to process a "Return To Supplier" Purchases Document (CRN) against a particular Supplier.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ReturnToSupplier : PurchasesDocumentBase
    {
        #region Constructors

        public ReturnToSupplier()
		{
            // Returns are raised without an order number, so every constructor clears the
            // requirement.
            RequiresOrderNo = false;
		}

		public ReturnToSupplier( long id ) : base ( id )
		{
            RequiresOrderNo = false;
		}

        public ReturnToSupplier(string reference)
            : base(reference, DocumentType.ReturnToSupplier)
        {
            RequiresOrderNo = false;
        }
		
		#endregion

		#region Properties

        public Supplier Supplier 
		{
			// The as-cast yields null when the account is not a Supplier, so callers get null
			// instead of an exception.
			get { return Account == null ? null : Account as Supplier ; }
			set { Account = value ; }
		}

		#endregion
		
        #region Methods

        public new static long Find( string criteria )
		{
			// The DocType filter is joined to non-empty criteria with "and", the criteria kept in
			// parentheses so they stay narrowed to returns to supplier.
			return OrderBase.Find( string.Format( "DocType = {0}", (int) DocumentType.ReturnToSupplier ) + (string.IsNullOrEmpty(criteria) ? string.Empty : " and (" + criteria + ")") );
		}

		public new static System.Data.DataTable List( string criteria )
		{
			// Joins the vendor table so supplier columns can be used in criteria; with null or
			// empty criteria only the DocType filter applies.
			return Internal.Database.DBInvNum.List( "join vendor supplier on AccountID = Supplier.DCLink", string.Format( "DocType = {0}", (int) DocumentType.ReturnToSupplier ) + (string.IsNullOrEmpty(criteria) ? string.Empty : " and (" + criteria + ")") );
		}

        /// <summary>
        /// NB: If the record is lacking an OriginalDocumentID i.e. &lt; 1 this should return null.
        /// </summary>
        public override OrderBase OriginalDocument
        {
            get
            {
                // Lazy load: the linked document is read once and cached; a record with OrigDocID
                // of 0 or less keeps returning null.
                if( originalDocument == null )
                {
                    if( record.OrigDocID > 0 )
                        originalDocument = new ReturnToSupplier( record.OrigDocID );
                }
                return originalDocument;
            }
        }

        /// <summary>
        /// Serves as the linked Supplier Invoice number i.e. this points to our 'original document'.
        /// </summary>
        public string InvoiceNumber
        {
            // The supplier invoice number is kept in the record's DeliveryNote column.
            get { return record.DeliveryNote; }
            set { record.DeliveryNote = value; }
        }

		protected override internal void initialise()
		{
			// Base initialisation runs first so these values replace whatever defaults it wrote.
			base.initialise();
			record.DocType = (byte)DocumentType.ReturnToSupplier ;
			record.DocState = (int)DocumentState.Unprocessed ;
			record.Description = "Return to Supplier";
		}

        public override bool IsPartialProcessingAllowed
        {
            // A return is always processed in full.
            get { return false; }
        }

        #endregion

        #region Methods - event delegates

        protected override void glDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // Inventory legs take dcTran's transaction code, and a clone is queued so the sender's
            // own GL transaction object is not the one held by the batch.
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add( (GLTransaction) e.GLTransaction.Clone(), true, false );
                e.Posted = true;
            }

            if( sender is SupplierTransaction )
            {
                // Supplier debits are only taken over while additional costs are posted; for the
                // document's own supplier transaction Posted is left unset here.
                if( processingAdditionalCosts )
                {
                    glBatch.Add( (GLTransaction) e.GLTransaction.Clone(), false, false );
                    e.Posted = true;
                }
            }
        }

        protected override void glCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (sender is InventoryTransaction)
            {
                e.GLTransaction.TransactionCodeID = dcTran.TransactionCodeID;
                glBatch.Add( (GLTransaction) e.GLTransaction.Clone(), true, false );
                e.Posted = true;
            }
            else if( sender.ModID == ModuleID.Rts ) // control the flow of the layer
            {
                // Only supplier credits from Rts-module transactions are split here; other senders
                // leave Posted unset.
                if( sender is SupplierTransaction )
                {
                    // Rounding is suspended while the credit is split into per-line clones and
                    // resumed in the finally block, even when a line throws.
                    glBatch.SuspendRounding();
                    try
                    {
                        foreach (OrderDetail det in detail)
                        {
                            // Fills the line's target account when it is not already set.
                            setStockOverrideAccount( det );

                            if (det.OverrideStockAccount != null)
                            {
                                // Each line gets a copy of the supplier credit, re-pointed to its
                                // own account. Whatever is moved onto the copy is subtracted from
                                // the original, so copy plus original still equals the credit
                                // before the split.
                                GLTransaction glTranClone = (GLTransaction)e.GLTransaction.Clone();
                                glTranClone.AccountID = det.OverrideStockAccount.ID;

                                if (det.Module == Module.GL)
                                {   // keeps VAT on the correct tax account for GL lines
                                    glTranClone.TaxRate = det.TaxType;
                                    glTranClone.IsSTGLDocLine = true;
                                    glTranClone.iInvLineLongID = det.LongID;
                                }
                                if( Defaults.STDefaults.bPostProjectPerLine )
                                    glTranClone.ProjectID = det.ProjectID ;

                                if( processingAdditionalCosts )
                                {   
                                    glTranClone.ARAPAccountID = AccountID;
                                    glTranClone.Reference = Reference;
                                    glTranClone.Description = Description;
                                }

                                // During additional-cost posting the line's allocated cost and tax
                                // are used, with foreign amounts converted at the document
                                // exchange rate; otherwise the line's last-processed totals after
                                // document discount apply. Example: a credit of 100 over lines of
                                // 60 and 40 leaves the original at 0.
                                glTranClone.EffectiveCredit = processingAdditionalCosts ? det.TotalAdditionalCost                   : det.TotalLastProcessExclAfterDocumentDiscount ;
                                e.GLTransaction.EffectiveCredit -= glTranClone.EffectiveCredit;
                                glTranClone.EffectiveForeignCredit = processingAdditionalCosts ? Utils.ToCurrency(det.TotalAdditionalCost, ExchangeRate) : det.TotalLastProcessExclForeignAfterDocumentDiscount ;
                                e.GLTransaction.EffectiveForeignCredit -= glTranClone.EffectiveForeignCredit;

                                glTranClone.Tax = processingAdditionalCosts ? det.TotalAdditionalCostTax                      : det.TotalLastProcessTaxAfterDocumentDiscount ;
                                e.GLTransaction.Tax -= glTranClone.Tax;
                                glTranClone.ForeignTax = processingAdditionalCosts ? Utils.ToCurrency(det.TotalAdditionalCostTax, ExchangeRate) : det.TotalLastProcessTaxForeignAfterDocumentDiscount ;
                                e.GLTransaction.ForeignTax -= glTranClone.ForeignTax;

                                // The remaining credit is re-pointed to the debit account of the
                                // purchases credit note transaction code.
                                e.GLTransaction.AccountID = Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.DebitAccountID;
                                // GL-module lines still reduce the original amount for the
                                // document itself, but their clone is only queued during
                                // additional-cost posting.
                                if( processingAdditionalCosts || det.Module == Module.Inventory )
                                    glBatch.Add(glTranClone, true, true);
                            }
                        }

                        // The residual credit is queued only for additional costs and only when
                        // something is left, e.g. a cost of 100 with 90 taken by lines posts 10.
                        if( e.GLTransaction.EffectiveCredit != 0 )
                        {
                            if (processingAdditionalCosts)
                                glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                        }
                    }
                    finally
                    {
                        glBatch.ResumeRounding();
                    }

                    // Reached only when the split finished without an exception.
                    e.Posted = true;
                }
            }
        }

        protected void glVatPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // VAT on supplier transactions is always marked posted here, but it is queued only
            // during additional-cost posting and only when non-zero.
            if( sender is SupplierTransaction )
            {
                if( processingAdditionalCosts )
                {
                    if (e.GLTransaction.EffectiveCredit != 0 )
                        glBatch.Add((GLTransaction)e.GLTransaction.Clone(), true, false);
                }

                e.Posted = true;
            }
        }

        #endregion

        #region Methods - processing

        public override string Process()
        {
            try
            {
                // Validation runs before a transaction is opened, so a mismatch throws without
                // touching the database.
                validateAdditionalCosts();

                string result = string.Empty;

                // BeginTran returns whether this call started the transaction; only then is it
                // committed here, and an outer caller commits its own.
                bool localTran = DatabaseContext.BeginTran();

                result = base.Process();

                if (localTran)
                    DatabaseContext.CommitTran();

                return result;
            }
            catch (System.Exception ex)
            {
                // Any failure in validation or processing rolls the transaction back before the
                // exception is rethrown.
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        private void validateAdditionalCosts()
        {
            // With no document additional costs, lines must carry none either. Otherwise the line
            // total must match the document total at currency precision, e.g. 150.00 against
            // 150.00 passes and 149.00 against 150.00 throws.
            if (AdditionalCosts == null || AdditionalCosts.TotalAmount == 0)
            {
                if (lineAdditionalCostTotal != 0)
                    throw new EvolutionException( "Additional line costs have been specified even though the document does not contain any additional costs." );
            }
            else
            {
                if( !Utils.CurrencyEquals( lineAdditionalCostTotal, AdditionalCosts.TotalAmount) )
                    throw new EvolutionException("Document cannot be processed: additional costs allocated to lines ({0:N2}) differ from document total additional cost allocation ({1:N2}).", lineAdditionalCostTotal, AdditionalCosts.TotalAmount);
            }
        }

        private void postAdditionalCosts()
        {
            try
			{
                // control the flow of the layer
                processingAdditionalCosts = true;

                // Each cost allocation becomes a separate supplier transaction;
                // processingAdditionalCosts stays set for the whole loop, so the hooked GL
                // handlers treat these postings as additional costs.
                foreach( CostAllocation costAllocation in this.AdditionalCosts )
                {
                    SyreTra.SupplierTransaction suppTran = new SupplierTransaction();

                    suppTran.TransactionCode = dcTran.TransactionCode;
			        suppTran.Supplier = costAllocation.Supplier;
			        // The supplier is credited the gross amount, e.g. an allocation of 100 with
			        // tax of 15 posts 115, of which 15 is tax.
			        suppTran.Amount = costAllocation.Amount + costAllocation.Tax;
			        suppTran.TaxRate = costAllocation.TaxRate; 
			        suppTran.Tax = costAllocation.Tax;
			        suppTran.Currency = costAllocation.Currency;
			        suppTran.ExchangeRate = costAllocation.ExchangeRate; 
			        suppTran.Reference = costAllocation.Reference;
			        suppTran.Description = costAllocation.Description;
                    suppTran.OrderNo = OrderNo;

			        // default to Purchase/Returns to Supplier
                    suppTran.ModID = ModuleID.Rts;
            
			        // Hooking this document's handlers sends the transaction's GL legs through
			        // glDebitPosting, glCreditPosting and glVatPosting, which queue them into
			        // glBatch.
			        suppTran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(glDebitPosting);
			        suppTran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(glCreditPosting);
			        suppTran.GLVatPosting += new TransactionBase.GLPostingEventHandler(glVatPosting);
            
			        // Links the supplier transaction to this document's ID before it is posted.
			        suppTran.SetDocumentKey( ID );
			        suppTran.Post();
                }
            }
            finally
            {
                // Cleared in finally so that a failing allocation cannot leave later postings
                // treated as additional costs.
                processingAdditionalCosts = false;
            }
        }

        private static void setStockOverrideAccount( OrderDetail det )
        {
            // An account already set on the line is kept; only a missing one is chosen.
            if( det.OverrideStockAccount == null )
            {
                if( det.Module == Module.Inventory )
                {   // stock
                    // Perpetual uses a stock account and periodic a purchases account. Each tries
                    // the warehouse group, then the item group, then falls back to the purchases
                    // credit note code's credit account; a group account of 0 counts as unset, and
                    // other methods leave the line unset.
                    switch( Defaults.InventoryIntegrationMethod )
                    {
                        case InventoryIntegrationMethod.Perpetual:
                            if( det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.StockAccountID != 0 )
                                det.OverrideStockAccount = new GLAccount( det.WarehouseContext.Group.StockAccountID );
                            else if( det.InventoryItem.Group != null && det.InventoryItem.Group.StockAccountID != 0 )
                                det.OverrideStockAccount = new GLAccount( det.InventoryItem.Group.StockAccountID );
                            else
                                det.OverrideStockAccount = new GLAccount( Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.CreditAccountID );
                            break ;

                        case InventoryIntegrationMethod.Periodic:
                            if( det.WarehouseContext != null && det.WarehouseContext.Group != null && det.WarehouseContext.Group.PurchasesAccountID != 0 )
                                det.OverrideStockAccount = new GLAccount( det.WarehouseContext.Group.PurchasesAccountID );
                            else if( det.InventoryItem.Group != null && det.InventoryItem.Group.PurchasesAccountID != 0 )
                                det.OverrideStockAccount = new GLAccount( det.InventoryItem.Group.PurchasesAccountID );
                            else
                                det.OverrideStockAccount = new GLAccount( Defaults.PurchasesCreditNoteTransactionCode.AsTransactionCode.CreditAccountID );
                            break ;
                    }
                }
                else
                {
                    // Non-inventory lines post to the line's own GL account.
                    det.OverrideStockAccount = new GLAccount( det.GLAccount.ID );
                }
            }
        }
        
        #endregion

        #region Methods - abstract

        protected override void BeforePostLedger( OrderBase orderBase, System.ComponentModel.CancelEventArgs e )
        {
            // Additional costs are posted before the ledger, so their GL legs reach glBatch along
            // with the document's.
            postAdditionalCosts();
        }

        protected override void BeforePostGLBatch( OrderBase orderBase, System.ComponentModel.CancelEventArgs e )
        {
        }

        protected override void BeforePostInventory( OrderBase orderBase, System.ComponentModel.CancelEventArgs e )
        {
        }
        
        #endregion
    }
}
