using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{

    /// <summary>
    /// Collection of instances of the <see cref="RetailDocketDetail"/> class, which can be added to, removed from, and enumerated to retrieve the collection contents.
    /// </summary>
    /// <remarks>
    /// This class is automatically instantiated for <see cref="RetailDocketBase.Lines"/> property if one doesn't exist yet when getting the property value.
    /// <para>
    /// There is normally no need to create instances of this class in client applications.  Use this class to access, print or manipulate existing detail records on a retail docket.
    /// </para>
    /// </remarks>
    /// <example>The example below will print all the detail records on a retail docket with docket number 0000014 to the console.
    /// <code>
    /// RetailDocket docket = new RetailDocket("0000014");
    /// foreach(RetailDocketDetail detail in docket.Lines)
    /// {
    ///      System.Console.WriteLine("Detail line with inventory Code = "+detail.InventoryItem.Code.ToString()+" and Quantity = "+detail.Quantity.ToString());
    /// }
    /// 
    /// </code>
    /// </example>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailDocketDetailCollection : CollectionBase, ICloneable
    {
 
        /// <summary>
        /// Lines with a saved ID that were removed are kept here so that Save can delete them from
        /// the database after the remaining lines are saved.
        /// </summary>
        ArrayList deletedItems = new ArrayList();
        /// <summary>
        /// The docket these lines belong to; Add reads its tax mode, state, account and document
        /// type, so it must be set before any line is added.
        /// </summary>
        RetailDocketBase owner = null;


        /// <summary>
        /// Occurs when the collection contents are about to change because details are added or deleted.
        /// </summary>
        public event RetailDocketDetailChangedEventHandler CollectionChanged = null;

        /// <summary>
        /// Raises the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">Provides event data for the <see cref="CollectionChanged"/> event.</param>
        public void OnCollectionChanged(RetailDocketDetailCollectionChangedEventArgs e)
        {
            // The handler is only invoked when at least one subscriber is attached.
            if (CollectionChanged != null)
                CollectionChanged(this, e);

        }


        /// <summary>
        /// Event data for <see cref="CollectionChanged"/> event.
        /// </summary>
        public class RetailDocketDetailCollectionChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The detail record which has been added or deleted.
            /// </summary>
            public RetailDocketDetail DetailRecord;

            /// <summary>
            /// Specifies the action which triggered the event.
            /// </summary>
            public RetailDocketDetailChangeAction Action;

            /// <summary>
            /// A new instance of the RetailDocketDetailCollectionChangedEventArgs data type.
            /// </summary>
            /// <param name="detailRecord">A <see cref="RetailDocketDetail"/> object representing the detail record which has been added or deleted.</param>
            /// <param name="action">A <see cref="RetailDocketDetailChangeAction"/> instance specifying the action which triggered the event.</param>
            public RetailDocketDetailCollectionChangedEventArgs(RetailDocketDetail detailRecord, RetailDocketDetailChangeAction action)
            {
                DetailRecord = detailRecord;
                Action = action;
            }
        }

        /// <summary>
        /// Specifies an event type.
        /// </summary>
        /// <remarks>
        /// This type is used to specify what type of event occurred in the <see cref="RetailDocketDetailCollection.CollectionChanged"/> event.
        /// </remarks>
        public enum RetailDocketDetailChangeAction
        {
            /// <summary>
            /// Indicates a detail record has been added to the collection.
            /// </summary>
            Added,
            /// <summary>
            /// Indicates a detail record has been deleted from the collection.
            /// </summary>
            Deleted
        }



        /// <summary>
        /// A method to handle the <see cref="RetailDocketDetailCollection.CollectionChanged"/> event.
        /// </summary>
        /// <param name="sender">Object which originated the event.</param>
        /// <param name="e">A <see cref="RetailDocketDetailCollectionChangedEventArgs"/> instance containing the event data.</param>
        public delegate void RetailDocketDetailChangedEventHandler(object sender, RetailDocketDetailCollectionChangedEventArgs e);

        /// <summary>
        /// This constructor leaves the owner null, so Add on such an instance throws on its first
        /// owner access; Clone fills InnerList directly for that reason.
        /// </summary>
        internal RetailDocketDetailCollection()
        {


        }

        /// <summary>
        /// A docket with ID 0 has not been saved yet, so there are no stored lines to load.
        /// </summary>
        internal RetailDocketDetailCollection(RetailDocketBase parentDocument)
        {
            owner = parentDocument;
            if (owner.ID != 0)
            {
                loadOrderDetail();
            }

        }

        /// <summary>
        /// Every line is pointed at the new owner so that line-level lookups and the collection
        /// agree on which docket they belong to.
        /// </summary>
        internal void updateOwner(RetailDocketBase newOwner)
        {
            owner = newOwner;
            foreach (Object o in this.InnerList)
            {

                ((RetailDocketDetail)o).SetDocument(newOwner);
            }


        }

        /// <summary>
        /// Loads up a set of order detail records from the database.
        /// </summary>
        void loadOrderDetail()
        {
            try
            {
                InnerList.Clear();
                // The lines are fetched filtered by invoice ID; only the table of the view is used
                // below.
                DataView dvDetails = new DataView(DBInvoiceLines.List(String.Empty, string.Format("iInvoiceID = {0}", owner.ID), "core.iLineID"));

                // The rows are re-sorted by iLineID so that lines keep their stored order and
                // their reindexed positions match it.
                foreach (DataRow detailRow in dvDetails.Table.Select(String.Empty, "iLineID"))
                {

                    // Each line is constructed from its stored ID and loads its own record.
                    RetailDocketDetail newDetail = new RetailDocketDetail((long)detailRow["idInvoiceLines"]);
                    // While IsLoading is set on the line, Add is expected to skip the checks and
                    // defaulting meant for new user-entered lines; the flag is cleared again
                    // straight after the add.
                    newDetail.IsLoading = true;
                    this.Add(newDetail);
                    newDetail.IsLoading = false;
                }
            }

            catch (Exception e)
            {
                // Rethrowing this way replaces the original stack trace with this frame.
                throw e;
            }
        }
  
        /// <summary>
        /// This is a linear search by stored line ID; it returns null when no line matches,
        /// including for unsaved lines whose ID is 0.
        /// </summary>
        internal RetailDocketDetail getByID(long id)
        {
            foreach (RetailDocketDetail detail in this)
            {
                if (detail.LongID == id)
                    return detail;
            }
            return null;
        }


        /// <summary>
        /// Gets or sets a detail record within the collection, using an integer index.
        /// </summary>
        /// <remarks>
        /// Use the Item property to access a specific detail record by specifying an integer index into the collection (0-based, standard .NET convention).
        /// When setting an item, the detail record will be replaced by the new value which is being set.
        /// </remarks>
        public RetailDocketDetail this[int index]
        {
            get
            {
                return (RetailDocketDetail)this.InnerList[index];
            }
            set
            {
                // Replacing a line goes straight to the inner list, so none of the checks in Add
                // run and no CollectionChanged event is raised.
                this.InnerList[index] = value;
                // Renumbering keeps Index equal to the 1-based position after the swap.
                reIndex();
            }
        }

        /// <summary>
        /// This returns the index-th line (0-based) among only the lines whose derived processing
        /// state equals the state asked for, or null if there are fewer such lines.
        /// </summary>
        public RetailDocketDetail this[DocumentState state, int index]
        {
            get
            {
                DocumentState derivedState;
                int matchIndex = 0;
            
                foreach (RetailDocketDetail detail in this)
                {

                    // The state is derived per line: for example Quantity 5 with Outstanding 0 is
                    // Archived, with Outstanding 2 it is PartiallyProcessed, and with Outstanding
                    // 5 it is Unprocessed. A zero-quantity line always counts as Unprocessed.
                    if (detail.Quantity != 0 && detail.Outstanding == 0) //completely processed
                        derivedState = DocumentState.Archived;
                    else
                        if (detail.Quantity != detail.Outstanding)            //partially processed
                        derivedState = DocumentState.PartiallyProcessed;
                    else                                                    //totally outstanding
                        derivedState = DocumentState.Unprocessed;

                    if (derivedState == state)
                    {
                        if (matchIndex == index)
                            return detail;

                        matchIndex++;
                    }


                }
                // This is reached when fewer than index+1 lines are in the requested state.
                return null;
            }
        }

        /// <summary>
        /// Gets the total outstanding quantity for all lines on the docket.
        /// </summary>
        /// <value>
        /// The total outstanding quantity for all lines on the docket.
        /// </value>
        public double TotalOutstandingQuantity
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.Outstanding;
                }
                return _total;
            }
        }

        /// <summary>
        /// Adds an detail record to a retail document and recalculates the detail reference numbers.
        /// </summary>
        /// <param name="detailRecord">The <see cref="RetailDocketDetail"/> object instance being added.</param>
        public void Add(RetailDocketDetail detailRecord)
        {
            // The argument is null-checked first because every later check dereferences the line.
            RecordBase.RejectNull(detailRecord, "Null detail reference passed to order detail collection Add method.");
            bool isLoading = owner.IsLoading || detailRecord.IsLoading;

            //must have correct tax mode 
            if (detailRecord.TaxMode != owner.TaxMode)
            {
                // When a stored docket is loading, a tax mode mismatch is corrected silently
                // rather than rejected, so stored lines always load.
                if (isLoading)
                {
                    detailRecord.TaxMode = owner.TaxMode;
                }
                else
                {
                    // Outside loading, a tax mode mismatch is a caller error because line totals
                    // would be computed on a different basis from the document.
                    throw new EvolutionException("Detail records cannot be added to a document with a different tax mode.  Document: {0}; detail record: {1}",owner.TaxMode,detailRecord.TaxMode);
                }
            }

            // Lines without an inventory item skip the warehouse checks entirely.
            if (detailRecord.InventoryItem != null)
            {
                // Only warehouse-tracked items are accepted on a retail docket; any other item is
                // rejected here before any state changes.
                if (!detailRecord.InventoryItem.IsWarehouseTracked)
                    throw new EvolutionException("Inventory item : Code '{0}' is not a warehouse item.", detailRecord.InventoryItem.Code);


                // After the check above this condition is always true; it guards the requirement
                // that every stocked line carries a non-zero warehouse ID.
                if (detailRecord.InventoryItem.IsWarehouseTracked)
                {
                    if (detailRecord.WarehouseID.Equals(0))
                        throw new EvolutionException("No warehouse specified for inventory item : Code '{0}'", detailRecord.InventoryItem.Code);

                }
            }

            //don't allow adding the same detail record twice
            if ((detailRecord.LongID != 0) && (!isLoading) && InnerList.Contains(detailRecord))
                throw new System.InvalidOperationException("The detail record is already part of the collection.");

            //don't allow detail records which already belong to other documents
            if (detailRecord.Document != null)
                throw new System.InvalidOperationException("The detail record already belongs to another document.");

            //only allow new detail records
            if ((detailRecord.LongID != 0) && (!isLoading))
                throw new System.InvalidOperationException("Only unsaved detail records can be added to an inventory document.");

            //don't allow adding detail records to archived documents
            if ((owner.State == DocumentState.Archived && !isLoading))
                throw new System.InvalidOperationException("Detail records cannot be added to an archived inventory document.");

            //event handlers may cancel the adding
            if (!isLoading) //with all events!
            {
                // The owner can veto the add through e.Cancel, in which case the line is not
                // attached or changed at all. Loading skips this so stored lines are never vetoed.
                CancelEventArgs e = new CancelEventArgs();
                owner.BeforeAddDetail(detailRecord, e);
                if (e.Cancel)
                    return;
            }

            //set its document to this document
            detailRecord.SetDocument(owner);

            // Tax type, line mode and unit defaults are only applied when the line has an account.
            if (detailRecord.Account != null)
            {
                //set its account's tax type to the invoice's account's tax type
                if (detailRecord.TaxType == null && !isLoading)
                {
                    // A tax-exempt customer forces the zero rate on every new line, whatever the
                    // item's default tax type is.
                    if (owner.Account != null && !owner.Account.ChargeTax) //if this account is tax exempt, so are its lines
                    {
                        detailRecord.TaxType = Defaults.DebtorsZeroTaxRate;
                    }
                    else
                    {
                        // Each document type draws its default tax type from the item's matching
                        // invoicing or credit note default.
                        switch (owner.RetailDocumentType)
                        {
                            case RetailDocumentType.Quote:
                                LoadRetailLineDefaults(detailRecord);
                                break;
                            case RetailDocumentType.Invoice:
                                LoadRetailLineDefaults(detailRecord);
                                break;
                            case RetailDocumentType.Return:
								LoadRetailLineDefaults(detailRecord);
                                break;
                            default:
                                throw new EvolutionException("The document type specified is not supported.");
                        }
                    }
                }

                // The line mode always follows the owner's document type, including while loading.
                switch (owner.RetailDocumentType)
                {
                    case RetailDocumentType.Quote:
                        detailRecord.LineDocketMode = (int)RetailDocketMode.Quote;
                        break;
                    case RetailDocumentType.Invoice:
                        detailRecord.LineDocketMode = (int)RetailDocketMode.Invoice;
                        break;
                    case RetailDocumentType.Return:
                        detailRecord.LineDocketMode = (int)RetailDocketMode.Return;
                        break;
                    default:
                        throw new EvolutionException("The retail document type specified is not supported.");
                }

                detailRecord.SetDefaultUnit();
            }

            // The line is appended only after every check has passed and it has been attached to
            // the owner, so a rejected line never enters the list.
            InnerList.Add(detailRecord);

            //re-index the records
            detailRecord.Index = InnerList.Count;

            OnCollectionChanged(new RetailDocketDetailCollectionChangedEventArgs
                (detailRecord, RetailDocketDetailChangeAction.Added));
        }

        /// <summary>
        /// Each branch reads a default tax type from detailRecord.InventoryItem when the line has
        /// one; otherwise the tax type is left unset.
        /// </summary>
        private void LoadRetailLineDefaults(RetailDocketDetail detailRecord)
        {
            switch (owner.RetailDocumentType)
            {
                case RetailDocumentType.Quote:

                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultInvoicingTaxType;
                    break;
                case RetailDocumentType.Invoice:
                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultInvoicingTaxType;
                    break;
                case RetailDocumentType.Return:
					// On a return the entered quantity is negated, for example 3 becomes -3. This
					// runs only when the tax type is still unset, so it does not repeat for a line
					// that already has a tax type.
					detailRecord.Quantity = -detailRecord.Quantity;
                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultCreditNoteTaxType ;
                    break;
                default:
                    throw new EvolutionException("The retail document type specified is not supported.");
            }
        }

        /// <summary>
        /// Overload.
        /// Adds a detail record to a retail document and recalculates the detail reference numbers, using an inventory item instance.
        /// </summary>
        /// <param name="item">The inventory item instance associated with the line</param>
        /// <param name="warehouseCode">The warehouse for the line</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="price">The price.</param>
        public RetailDocketDetail Add(InventoryItem item, string warehouseCode, double quantity, double price)
        {

            // The line is built with the owner's tax mode so that the tax mode check in Add
            // passes.
            RetailDocketDetail detail = new RetailDocketDetail(item, warehouseCode, quantity, price, this.owner.TaxMode);
            Add(detail);
            return detail;
        }

        /// <summary>
        /// Overload.
        /// Adds a detail record to a retail document and recalculates the detail reference numbers, using an item code.
        /// </summary>
        /// <param name="itemCode">The inventory item code of the item on the line.</param>
        /// <param name="warehouseCode">The warehouse for the line</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="price">The price.</param>
        public RetailDocketDetail Add(string itemCode, string warehouseCode, double quantity, double price)
        {
            // A new InventoryItem is created from the code; Add then applies the same warehouse
            // checks as for an existing item instance.
            return this.Add(new InventoryItem(itemCode), warehouseCode, quantity, price);

        }

        internal double TotalExclAfterDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalExclAfterDiscount;
                }
                return _total;
            }
        }

        internal double TotalExclAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalAfterDocumentDiscountExcl;
                }
                return _total;
            }
        }

        internal double TotalExclAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalAfterDocumentDiscountExclForeign;
                }
                return _total;
            }
        }

        internal double TotalExclAfterDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalExclAfterDiscountForeign;
                }
                return _total;
            }
        }
		/// <summary>
        /// Gets the count of detail entries which have outstanding quantities.
        /// </summary>
        /// <value>
        /// This property gets the count of detail entries which have outstanding quantities.
        /// A detail entry is considered to have an outstanding quantity if its outstanding qunatity is nonzero.
        /// </value>
        public int OutstandingCount
        {
            get
            {
                int count = 0;
                foreach (Object ord in this)
                {
                    // Both positive and negative outstanding amounts count, so return lines with
                    // negative quantities are included.
                    if (((RetailDocketDetail)ord).Outstanding != 0)
                        count++;
                }
                return count;
            }
        }


        /// <summary>
        /// Gets the count of detail entries which were (in the last operation) processed.
        /// </summary>
        /// <value>
        /// This property gets the count of detail entries which were (in the last operation) processed.
        /// A detail entry is considered to have been processed if its <see cref="RetailDocketDetail.LastProcess"/> property is nonzero.
        /// </value>
        public int LastProcessCount
        {
            get
            {
                int count = 0;
                foreach (Object ord in this)
                {
                    if (((RetailDocketDetail)ord).LastProcess != 0)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Gets the count of detail entries that have non-zero values in their <see cref="RetailDocketDetail.ToProcess"/> property.
        /// </summary>
        /// <value>
        /// This property gets the count of detail entries that have non-zero values in their <see cref="RetailDocketDetail.ToProcess"/> property.
        /// </value>
        public int ToProcessCount
        {
            get
            {
                int count = 0;
                foreach (Object ord in this)
                {
                    if (((RetailDocketDetail)ord).ToProcess != 0)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Gets the total excl. value of all detail records that are selected to be processed.
        /// </summary>
        /// <value>
        /// This property gets the total excl. value of all detail records that are selected to be processed (without change to the base/foreign precentages).
        /// </value>
        public double TotalToProcessExcl
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessExcl;
                }
                return _total;
            }
        }

        public double TotalToProcessExclAfterDocumentDiscount
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessAfterDocumentDiscountExcl;
                }
                return _total;
            }
        }

        public double TotalToProcessExclForeignAfterDocumentDiscount
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessAfterDocumentDiscountExclForeign;
                }
                return _total;
            }
        }

        /// <summary>
        /// Gets the total excl. value of all detail records that are selected to be processed.
        /// </summary>
        /// <value>
        /// This property gets the total excl. value of all detail records that are selected to be processed (assuming all percentages were multiplied as for the foreign value).
        /// </value>
        public double TotalToProcessExclForeign
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessExclForeign;
                }
                return _total;
            }
        }
        /// <summary>
        /// Gets the total amount of tax on all detail records that are selected to be processed (total incl. minus total excl.).
        /// </summary>
        /// <value>
        /// This property gets the total amount of tax on all detail records that are selected to be processed (total incl. minus total excl.).
        /// (Without changing the base/foreign percentages for the tax value)
        /// </value>
        public double TotalToProcessTax
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessTax;
                }
                return _total;
            }
        }

        public double TotalToProcessTaxAfterDocumentDiscount
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessTaxAfterDocumentDiscount;
                }
                return _total;
            }
        }

        /// <summary>
        /// Gets the total amount of tax on all detail records that are selected to be processed (total incl. minus total excl.).
        /// </summary>
        /// <value>
        /// This property gets the total amount of tax on all detail records that are selected to be processed (total incl. minus total excl.).
        /// (Assuming all percentages were multiplied as for the foreign value)
        /// </value>
        public double TotalToProcessTaxForeign
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessTaxForeign;
                }
                return _total;
            }
        }

        public double TotalToProcessTaxForeignAfterDocumentDiscount
        {
            get
            {
                double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalToProcessTaxForeignAfterDocumentDiscount;
                }
                return _total;
            }
        }
	    /// <summary>
	    /// Gets the total incl. value of all detail records that are selected to be processed.
	    /// </summary>
	    /// <value>
	    /// This property gets the total incl. value of all detail records that are selected to be processed (without change to the base/foreign precentages).
	    /// </value>
		public double TotalToProcessIncl
		{
			get
			{
				Double _total = 0;
				foreach (RetailDocketDetail detail in this)
				{
					_total = _total + detail.TotalToProcessIncl;
				}
				return _total;
			}
		}
        /// <summary>
        /// Gets the total incl. value of all detail records that are selected to be processed.
        /// </summary>
        /// <value>
        /// This property gets the total incl. value of all detail records that are selected to be processed after the document discounts.
        /// </value>
        public double TotalToProcessInclAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalToProcessInclAfterDocumentDiscount;
                }
                return _total;
            }
        }

        public double TotalToProcessInclAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalToProcessInclAfterDocumentDiscountForeign;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the total incl. value of all detail records that are selected to be processed.
	    /// </summary>
	    /// <value>
	    /// This property gets the total incl. value of all detail records that are selected to be processed (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalToProcessInclForeign
		{
			get
			{
				Double _total = 0;
				foreach (RetailDocketDetail detail in this)
				{
					_total = _total + detail.TotalToProcessInclForeign;
				}
				return _total;
			}
		}

	    /// <summary>
	    /// Gets the total outstanding excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the total outstanding excl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalOutstandingExcl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalOutstandingExcl;
			}
				return _total;
			}
		}

        public double TotalOutstandingExclAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalOutstandingExclAfterDocumentDiscount;
                }
                return _total;
            }
        }
	    /// <summary>
	    /// Gets the total outstanding excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the total outstanding excl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		  public double TotalOutstandingExclForeign
		{
			get
			{
				Double _total = 0;
				foreach (RetailDocketDetail detail in this)
				{
					_total = _total + detail.TotalOutstandingExclForeign;
				}
				return _total;
			}
		}

        public double TotalOutstandingExclAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalOutstandingExclAfterDocumentDiscountForeign;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the total amount of tax on all detail records which have outstanding quantities (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total amount of tax on all detail records which have outstanding quantities (total incl. minus total excl.).
	    /// (Without changing the base/foreign percentages for the tax value)
	    /// </value>
		public double TotalOutstandingTax
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalOutstandingTax;
			}
				return _total;
			}
		}

        public double TotalOutstandingTaxAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalOutstandingTaxAfterDocumentDiscount;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the total amount of tax on all detail records which have outstanding quantities (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total amount of tax on all detail records which have outstanding quantities (total incl. minus total excl.).
	    /// (Assuming all percentages were multiplied as for the foreign value)
	    /// </value>
		public double TotalOutstandingTaxForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalOutstandingTaxForeign;
			}
				return _total;
			}
		}
        public double TotalOutstandingTaxAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalOutstandingTaxAfterDocumentDiscountForeign;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the total outstanding incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the total outstanding incl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalOutstandingIncl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalOutstandingIncl;
			}
				return _total;
			}
		}
	    /// <summary>
	    /// Gets the total outstanding incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the total outstanding incl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalOutstandingInclForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalOutstandingInclForeign;
			}
				return _total;
			}
		}

	    /// <summary>
	    /// Gets the grand total excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) excl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalExcl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalExcl;
			}
				return _total;
			}
		}

        public double TotalExclBeforeDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalExclBeforeDiscount;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the grand total excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) excl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalExclForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalExclForeign;
			}
				return _total;
			}
		}

        public double TotalExclBeforeDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalExclBeforeDiscountForeign;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the total amount of tax on all detail records (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total amount of tax on all detail records (total incl. minus total excl.).
	    /// (Without changing the base/foreign percentages for the tax value)
	    /// </value>
		public double TotalTax
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalTax;
			}
				return _total;
			}
		}
	    /// <summary>
	    /// Gets the total amount of tax on all detail records (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total amount of tax on all detail records (total incl. minus total excl.).
	    /// (Assuming all percentages were multiplied as for the foreign value)
	    /// </value>
		public double TotalTaxForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalTaxForeign;
			}
				return _total;
			}
		}

        public double TotalTaxAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalTaxAfterDocumentDiscount;
                }
                return _total;
            }
        }

        public double TotalTaxAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalTaxAfterDocumentDiscountForeign;
                }
                return _total;
            }
        }
	    /// <summary>
	    /// Gets the grand total incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) incl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalIncl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalIncl;
			}
				return _total;
			}
		}

        internal double TotalInclAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalAfterDocumentDiscountIncl;
                }
                return _total;
            }
        }

        internal double TotalInclAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.TotalAfterDocumentDiscountInclForeign;
                }
                return _total;
            }
        }


        /// <summary>
        /// Gets the total quantity count of all detail records.
        /// </summary>
        /// <value>
        /// This property gets the total quantity count of all detail records.
        /// </value>
        public double TotalQuantity
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total += detail.Quantity;
                }
                return _total;
            }
        }

	    /// <summary>
	    /// Gets the grand total incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) incl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalInclForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalInclForeign;
			}
				return _total;
			}
		}
	
	    /// <summary>
	    /// Gets the total process excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) last process excl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalLastProcessExcl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessExcl;
			}
				return _total;
			}
		}
	    /// <summary>
	    /// Gets the total amount of the quantity processed on all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the total  amount of the quantity processed on all detail records.
	    /// </value>
		public double TotalLastProcessQuantity
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total += detail.LastProcess;
			}
				return _total;
			}
		}
	    /// <summary>
	    /// Gets the total process excl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) last process excl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalLastProcessExclForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessExclForeign;
			}
				return _total;
			}
		}

	    /// <summary>
	    /// Gets the total process amount of tax on all detail records (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total process amount of tax on all detail records (total incl. minus total excl.).
	    /// (Without changing the base/foreign percentages for the tax value)
	    /// </value>
		public double TotalLastProcessTax
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessTax;
			}
				return _total;
			}
		}

	    /// <summary>
	    /// Gets the total process amount of tax on all detail records (total incl. minus total excl.).
	    /// </summary>
	    /// <value>
	    /// This property gets the total process amount of tax on all detail records (total incl. minus total excl.).
	    /// (Assuming all percentages were multiplied as for the foreign value)
	    /// </value>
		public double TotalLastProcessTaxForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessTaxForeign;
			}
				return _total;
			}
		}
	    /// <summary>
	    /// Gets the total process incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) last process incl. value of all detail records (without change to the base/foreign precentages).
	    /// </value>
		public double TotalLastProcessIncl
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessIncl;
			}
				return _total;
			}
		}

        public double TotalLastProcessTaxAfterDocumentDiscount
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalLastProcessTaxAfterDocumentDiscount;
                }
                return _total;
            }
        }

        public double TotalLastProcessTaxAfterDocumentDiscountForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.TotalLastProcessTaxForeignAfterDocumentDiscount;
                }
                return _total;
            }
        }
	    /// <summary>
	    /// Gets the total process incl. value of all detail records.
	    /// </summary>
	    /// <value>
	    /// This property gets the grand (total) last process incl. value of all detail records (assuming all percentages were multiplied as for the foreign value).
	    /// </value>
		public double TotalLastProcessInclForeign
		{
			get
			{
			Double _total = 0;
			foreach (RetailDocketDetail detail in this)
			{
				_total = _total + detail.TotalLastProcessInclForeign;
			}
				return _total;
			}
		}

		/// <summary>
		/// Gets the grand total (A) Additional Cost on all lines.
		/// </summary>
		/// <value>
		/// This property gets the grand (total) (A) Additional Cost of all detail records.
		/// </value>
		public double TotalAdditionalCost
		{
			get
			{
				Double _total = 0;
				foreach (RetailDocketDetail detail in this)
				{
					_total = _total + detail.TotalAdditionalCost;
				}
				return _total;
			}
		}

		/// <summary>
		/// Gets the grand total (B) Sales Cost on all lines.
		/// </summary>
		/// <value>
		/// This property gets the grand (total) (B) Sales Cost of all detail records.
		/// </value>
		public double TotalSalesCost
		{
			get
			{
				Double _total = 0;
				foreach (RetailDocketDetail detail in this)
				{
					_total = _total + detail.TotalSalesCost;
				}
				// Only this total and the discount adjustment totals are currency-rounded after
				// summing; the other totals return the raw sum.
				return Utils.CurrencyRound(_total);
			}
		}

        internal double TotalDiscountAdjustment
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.DiscountAdjustment;
                }
                return Utils.CurrencyRound(_total);
            }
        }

        internal double TotalDiscountAdjustmentForeign
        {
            get
            {
                Double _total = 0;
                foreach (RetailDocketDetail detail in this)
                {
                    _total = _total + detail.DiscountAdjustmentForeign;
                }
                return Utils.CurrencyRound(_total);
            }
        }

		/// <summary>
        /// Removes an detail record instance from the retail document.
		/// </summary>
        /// <param name="detailRecord">The <see cref="RetailDocketDetail"/> object instance to be removed.</param>
		/// <remarks>
        /// This method removes a detail record instance from the retail document.  The detail record is deleted from the database permanently
		/// the next time the retail document is saved.
		/// </remarks>
        public void Remove(RetailDocketDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to order detail collection Remove method.");

            //don't allow removing linked detail records
            if (System.Math.Abs(detailRecord.Outstanding) < System.Math.Abs(detailRecord.Quantity))
            {
                throw new EvolutionException("A confirmed (or partially confirmed) line cannot be deleted.");
            }

            // A line that is not in the list is ignored, so it is never queued for deletion.
            if (!InnerList.Contains(detailRecord))
                return;
            InnerList.Remove(detailRecord);

            //re-index the remaining records
            reIndex();


            // Unsaved lines (ID 0) are simply dropped because there is nothing in the database to
            // delete.
            if (detailRecord.LongID > 0)
                deletedItems.Add(detailRecord);

            OnCollectionChanged(new RetailDocketDetailCollectionChangedEventArgs
                (detailRecord, RetailDocketDetailChangeAction.Deleted));
        }

        /// <summary>
        /// Override for clearing the list of detail records.
        /// </summary>
        /// <remarks>
        /// This method will remove all detail records from the collection one at a time using the <see cref="RemoveAt"/> method.
        /// </remarks>
        protected override void OnClear()
        {
            // Each line goes through RemoveAt and so through Remove; a processed line therefore
            // throws partway through, leaving the earlier lines already removed.
            while (InnerList.Count > 0)
                RemoveAt(0);
        }

		/// <summary>
		/// Re-indexes the detail lines after deletes or inserts.
		/// </summary>
        private void reIndex()
        {
            // Indexes are 1-based and follow list order.
            int index = 1;
            foreach (Object ord in InnerList)
            {
                ((RetailDocketDetail)ord).Index = index;
                index++;
            }

        }

		/// <summary>
        /// Removes a detail record from the retail docket.
		/// </summary>
        /// <param name="index">An integer representing the 0-based index of the detail record to be removed.</param>
		/// <remarks>
        /// This method removes a detail record instance from the retail document, using an integer index as a specifier.  The detail record is deleted from the
        /// database permanently the next time the retail document is saved.
		/// </remarks>
        public void RemoveAt(int index)
        {

            // An out-of-range index throws from the indexer before anything is removed.
            Remove(this[index]);

        }

        /// <summary>
        /// Detaches the document from the detail records within and makes sure the reference don't persis.
        /// </summary>
        /// <remarks>
        /// This method is used by the .NET runtime and should never be called directly.
        /// </remarks>
        internal void Detach()
        {
            foreach (RetailDocketDetail detail in this)
            {
                detail.Detach();
            }
        }
        /// <summary>
        /// Finalizes the detail records within the collection.
        /// </summary>
        /// <remarks>
        /// This method is used by the .NET runtime and should never be called directly.
        /// </remarks>
        internal void Save()
        {
            // Current lines are saved before removed lines are deleted, and the deleted list is
            // cleared only after every delete has been attempted.
            foreach (RetailDocketDetail detail in this)
            {
                detail.Save();
            }

            foreach (RetailDocketDetail detail in deletedItems)
            {
                detail.DeleteFinal();
            }
            // Clearing prevents a second save from deleting the same lines again; if a delete
            // throws, the list is not cleared.
            deletedItems.Clear();
        }

        /// <summary>
        /// Performs the intelligent processing on all detail records in the collection.
        /// </summary>
        /// <param name="archID">The long integer value of the document which now represents these processed items in the database.</param>
        /// <remarks>
        /// This method is used by the .NET runtime and should never be called directly.
        /// </remarks>
        public void Process(long archID)
        {

            // Every line is processed against the same archive document ID.
            foreach (RetailDocketDetail detail in InnerList)
            {
                detail.Process(archID);
            }
        }

        internal bool NoSalesGroupLines
        {
            get
            {
                foreach (RetailDocketDetail line in this.InnerList)
                {
                    if (line.InventoryItem != null)
                    {
                        // This returns true as soon as any stocked line has no group, or has a
                        // group without a sales account. Lines without an item are ignored.
                        if ((line.InventoryItem.Group != null
                            && line.InventoryItem.Group.SalesAccount == null) ||
                            line.InventoryItem.Group == null)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy is created without an owner, and the lines are placed directly in InnerList
            // so the owner-dependent checks in Add are bypassed.
            RetailDocketDetailCollection lines = new RetailDocketDetailCollection();
            foreach (RetailDocketDetail line in this)
            {
                lines.InnerList.Add(line.Clone());
            }
            return lines;
        }

        #endregion

    }
}
