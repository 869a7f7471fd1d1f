/*
 * Holds the lines of one retail docket in a list tied to a single RetailDocketBase owner, reading
 * them from the invoice-lines table when the owner already has a database ID. Add checks each line
 * against the owner's tax mode, warehouse tracking, ownership and state. It then lets the owner
 * veto through BeforeAddDetail, binds the line to the owner, fills its tax type, docket mode and
 * unit from the document type, and raises CollectionChanged. Remove puts saved lines in a deleted
 * queue that Save finalises only after saving the remaining lines, so deletions reach the database
 * only when Save runs. The Total properties add up the matching per-line value over the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal.SqlQueryBuilder;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SyreTra
{
    /// <summary>
    /// A collection of orderDetail objects
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailDocketDetailCollection : System.Collections.CollectionBase, ICloneable
    {
        /// <summary>
        /// The document whose tax mode, state, loading flag and document type drive every check in
        /// Add; a collection made by the empty constructor keeps this null until updateOwner sets
        /// it, and Add reads it on every call.
        /// </summary>
        private RetailDocketBase owner;
        /// <summary>
        /// Indicates the change made to the collection
        /// </summary>
        public enum RetailDocketDetailChangeAction
        {
            /// <summary>
            /// Sent by Add once the line is in the list and has its Index.
            /// </summary>
            Added,
            /// <summary>
            /// Sent by Remove after the line has left the list and the remaining lines have been
            /// renumbered.
            /// </summary>
            Deleted
        }

        /// <summary>
        /// List of deleted items to do final delete on save
        /// </summary>
        private ArrayList deletedItems = new ArrayList();
      
     

        /// <summary>
        /// Carries the affected line and whether it was added or deleted to CollectionChanged
        /// subscribers.
        /// </summary>
        public class RetailDocketDetailCollectionChangedEventArgs : EventArgs
        {
            public RetailDocketDetail DetailRecord;
            public RetailDocketDetailChangeAction Action;

            public RetailDocketDetailCollectionChangedEventArgs(RetailDocketDetail detailRecord,
                RetailDocketDetailChangeAction action)
            {
                this.DetailRecord = detailRecord;
                this.Action = action;
            }
        }

        /// <summary>
        /// Raised by Add and Remove, and therefore also by RemoveAt and Clear, which go through
        /// Remove; replacing an entry through the int indexer raises nothing.
        /// </summary>
        public event RetailDocketDetailChangedEventHandler CollectionChanged;

        // Delegate for event.  
        public delegate void RetailDocketDetailChangedEventHandler(object sender, RetailDocketDetailCollectionChangedEventArgs e);

        /// <summary>
        /// Calls subscribers at once on the caller's thread, before Add or Remove returns; with no
        /// subscribers it does nothing.
        /// </summary>
        public void OnCollectionChanged(RetailDocketDetailCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null) CollectionChanged(this, e);
        }
      
  /// <summary>
        /// Empty constructor.  Used when a document object is cloned.  Cannot have any
        /// public access, since order is able to generate it's own collection of This type.
        /// </summary>
        internal RetailDocketDetailCollection()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentDocument">The document that owns the collection</param>
        internal RetailDocketDetailCollection(RetailDocketBase parentDocument)
        {
            // The owner has to be set before loading, because Add reads owner.TaxMode,
            // owner.IsLoading and owner.State for every loaded line; an owner ID of 0 reads
            // nothing and the collection starts empty.
            this.owner = parentDocument;

            // Populate the collection based on the orders ID values
            if (this.owner.ID != 0)
                this.loadOrderDetail();
        }

        /// <summary>
        /// To update the collection owner after cloning an order object.
        /// </summary>
        internal void updateOwner(RetailDocketBase newOwner)
        {
            // Points every existing line at the new document through SetDocument as well, so the
            // lines and the collection refer to the same owner.
            owner = newOwner;
            foreach (RetailDocketDetail row in this.InnerList)
            {
                row.SetDocument(newOwner);
            }
        }

        /// <summary>
        /// Loads the collection's data (using the owner's state and ID for clarification)
        /// </summary>
        private void loadOrderDetail()
        {
            // Load the detail's orders..
            try
            {
                // Clearing InnerList directly bypasses OnClear and Remove, so a reload does not
                // push existing lines into deletedItems or raise Deleted events.
                this.InnerList.Clear();
                // The filter is built from the numeric owner ID; Select then sorts the rows by
                // iLineID, so list order, and the Index values Add hands out, follow line number.
                DataTable detail = DBInvoiceLines.List(string.Empty, string.Format("iInvoiceID = {0}", this.owner.ID), "core.iLineID");

                DataRow[] detailRows = detail.Select(string.Empty, "iLineID");
                foreach (DataRow row in detailRows)
                {
                    // Each line is rebuilt from its own database ID rather than from the row's
                    // columns; only idInvoiceLines is read from the row.
                    RetailDocketDetail detailRecord = new RetailDocketDetail((long)row["idInvoiceLines"]);
                    // The line's own loading flag is raised only for the duration of Add; Add's
                    // relaxed checks for loading test owner.IsLoading, so the owner must be in its
                    // loading state as well.
                    detailRecord.IsLoading = true;
                    Add(detailRecord);
                    detailRecord.IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Retrieves an item based on a databse ID
        /// </summary>
        internal RetailDocketDetail getByID(long id)
        {
            // Linear scan returning the first line with the given LongID, or null when none
            // matches; since unsaved lines have LongID 0, asking for 0 returns the first unsaved
            // line.
            foreach (RetailDocketDetail row in this)
                if (row.LongID == id)
                    return row;
            return null;
        }

        /// <summary>
        /// Default indexer
        /// </summary>
        public RetailDocketDetail this[int index]
        {
            get
            {
                return (RetailDocketDetail)this.InnerList[index];
            }
            set
            {
                // Writes straight to InnerList, so the replacement gets none of Add's checks or
                // defaults and no CollectionChanged event; reIndex then renumbers all lines from
                // 1.
                this.InnerList[index] = value;
                reIndex();
            }
        }

        /// <summary>
        /// State based indexer
        /// </summary>
        /// <param name="state"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public RetailDocketDetail this[DocumentState state, int index]
        {
            get
            {
                // The state of each line is derived on every call from Quantity and Outstanding
                // rather than stored.
                DocumentState lineState;

                int i = 0;
                foreach (RetailDocketDetail row in this)
                {
                    // Nonzero quantity with nothing outstanding is Archived, any other mismatch is
                    // PartiallyProcessed, equal values are Unprocessed: Quantity 5 and Outstanding
                    // 0 gives Archived, 5 and 2 gives PartiallyProcessed, 5 and 5 or 0 and 0 gives
                    // Unprocessed.
                    if (row.Quantity != 0 && row.Outstanding == 0)
                        lineState = DocumentState.Archived;
                    else if (row.Quantity != row.Outstanding)
                        lineState = DocumentState.PartiallyProcessed;
                    else
                        lineState = DocumentState.Unprocessed;

                    // The index counts only lines in the requested state, so [Archived, 1] is the
                    // second archived line in list order; fewer matches than index + 1 gives null.
                    if (lineState == state)
                    {
                        if (i == index)
                            return row;
                        i++;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the total value of outstanding quantity...
        /// </summary>
        public double TotalOutstandingQuantity
        {
            get
            {
                // A plain sum, so lines with negative outstanding values offset positive ones; an
                // empty collection gives 0.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.Outstanding;
                }
                return result;
            }
        }


        /// <summary>
        /// Adding a detail record to the collection (after confirming it's valid)
        /// </summary>
        public void Add(RetailDocketDetail detailRecord)
        {
            // Null is rejected before any property of the record is read.
            RecordBase.RejectNull(detailRecord, "Null detail reference passed to order detail collection Add method.");

            // While the owner is loading, a differing tax mode is quietly set to the document's;
            // otherwise it throws, which is why the item-based Add overloads build lines with
            // owner.TaxMode.
            if (detailRecord.TaxMode != owner.TaxMode)
            {
                if (owner.IsLoading)
                    detailRecord.TaxMode = owner.TaxMode;
                else
                    throw new EvolutionException("Detail records cannot be added to a document with a different tax mode.  Document: {0}; detail record: {1}",
                        this.owner.TaxMode, detailRecord.TaxMode);
            }

       


            // Only lines with an inventory item are checked here: the item must be warehouse
            // tracked and the line must carry a nonzero WarehouseID.
            if (detailRecord.InventoryItem != null)
            {
                if (!detailRecord.InventoryItem.IsWarehouseTracked)
                    throw new EvolutionException("Inventory item : Code '{0}' is not a warehouse item.", detailRecord.InventoryItem.Code);

                if (detailRecord.InventoryItem.IsWarehouseTracked && detailRecord.WarehouseID.Equals(0))
                    throw new EvolutionException("No warehouse specified for inventory item : Code '{0}'", detailRecord.InventoryItem.Code);
            }

            // Outside loading, a saved line already in this list gets the duplicate message; any
            // other saved line is refused by the LongID check a few steps later.
            if (detailRecord.LongID != 0 && (! owner.IsLoading))
               if (this.InnerList.Contains(detailRecord))
                    throw new System.InvalidOperationException("The detail record is already part of the collection.");

            // A line bound to any document, this one included, is refused, and SetDocument binds
            // it further down, so one unsaved line object can be added only once.
            if (detailRecord.Document != null)
                throw new System.InvalidOperationException("The detail record already belongs to another document.");

            if (detailRecord.LongID != 0  && (!  owner.IsLoading))
                throw new System.InvalidOperationException("Only unsaved detail records can be added to an inventory document.");

            // Archived documents take no new lines, except during loading, when their stored lines
            // must still be rebuilt.
            if (owner.State == DocumentState.Archived  && (!  owner.IsLoading))
                throw new System.InvalidOperationException("Detail records cannot be added to an archived inventory document.");

            if (!owner.IsLoading)
            {
                // Outside loading the owner may veto the line; a cancelled add returns quietly
                // with the line still unbound and unchanged, so it can be added elsewhere.
                CancelEventArgs e = new CancelEventArgs();
                owner.BeforeAddDetail(detailRecord, e);
                if (e.Cancel) return;
            }

            // Binding happens only after the veto, so a cancelled line never refers to this
            // document.
            detailRecord.SetDocument(owner);

            // Tax type, docket mode and unit defaults are applied only to lines with an Account;
            // lines without one keep whatever was set on them.
            if (detailRecord.Account != null)
            {
                // A tax type already set on the line is kept, and during loading no tax type is
                // assigned at all.
                if (detailRecord.TaxType == null && (!owner.IsLoading))
                {
                    // A customer account that does not charge tax forces the zero rate from
                    // Defaults; with no customer account, or one that charges tax, the choice is
                    // made by document type.
                    if (owner.Account != null && !owner.Account.ChargeTax)
                    {
                        detailRecord.TaxType = Defaults.DebtorsZeroTaxRate;
                    }
                    else
                    {
                        // Every supported type hands over to LoadRetailLineDefaults, which picks
                        // the tax type itself; any other type throws at this point, after the line
                        // has already been bound to the owner but before it joins the list.
                        switch (this.owner.RetailDocumentType)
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

                // Docket mode is set from the document type on every add with an Account, loading
                // included: Quote gives Quote, Invoice gives Invoice, Return gives CreditNote.
                switch (this.owner.RetailDocumentType)
                {
                    case RetailDocumentType.Quote:
                    detailRecord.LineDocketMode = DocketMode.Quote;
                            break;
                        case RetailDocumentType.Invoice:
                            detailRecord.LineDocketMode = DocketMode.Invoice;
                            break;
                        case RetailDocumentType.Return:
                            detailRecord.LineDocketMode = DocketMode.CreditNote;
                            break;
                        default:
                            throw new EvolutionException("The retail document type specified is not supported.");
                    }

                // Runs after tax type and docket mode are in place on the line.
                detailRecord.SetDefaultUnit();
            }

            // Finally, add to the collection and notify the owner that the collection has been modified...
            this.InnerList.Add(detailRecord);
            // Index is 1-based and equals the new count, so the first line gets 1; reIndex keeps
            // the same numbering after removals.
            detailRecord.Index = this.InnerList.Count;
            // Fires for loaded lines too, since loadOrderDetail goes through Add.
            OnCollectionChanged(new RetailDocketDetailCollectionChangedEventArgs(detailRecord,
                RetailDocketDetailChangeAction.Added));
        }

        /// <summary>
        /// Takes the tax type from detailRecord.InventoryItem when the line has one; a line
        /// without an inventory item keeps its tax type unset here.
        /// </summary>
        private void LoadRetailLineDefaults(RetailDocketDetail detailRecord)
        {
            switch (this.owner.RetailDocumentType)
            {
                case RetailDocumentType.Quote:
                    // Quotes and invoices both take the item's invoicing tax type.
                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultInvoicingTaxType;
                    break;
                case RetailDocumentType.Invoice:
                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultInvoicingTaxType;
                    break;
                case RetailDocumentType.Return:
                    // Return quantities are negated only here, which runs only when a tax type is
                    // being defaulted: 4 becomes -4. A return line that arrives with a tax type,
                    // or whose customer does not charge tax, keeps the sign it was given.
                    detailRecord.Quantity = -detailRecord.Quantity;
                    if (detailRecord.InventoryItem != null)
                        detailRecord.TaxType = detailRecord.InventoryItem.DefaultCreditNoteTaxType;
                    break;
                default:
                    throw new EvolutionException("The retail document type specified is not supported.");
            }

        }



        /// <summary>
        /// Creates a fully specified record based on an item and a warehouse, and adds it to the collection.
        /// </summary>
        public RetailDocketDetail Add(InventoryItem item, string warehouseCode, double quantity, double price)
        {
            // The new line is built with the owner's tax mode, so Add's tax-mode check passes.
            RetailDocketDetail detailRecord = new RetailDocketDetail(item, warehouseCode, quantity, price, this.owner.TaxMode);
            Add(detailRecord);
            return detailRecord;
        }

        /// <summary>
        /// Creates a fully specified record based on an item's code and a warehouse, and adds it to the collection.
        /// </summary>
        public RetailDocketDetail Add(string itemCode, string warehouseCode, double quantity, double price)
        {
            // Builds an InventoryItem from the code and delegates, so the same checks and defaults
            // apply as for the item overload.
            return Add(new InventoryItem(itemCode), warehouseCode, quantity, price);
        }

        /// <summary>
        /// Returns the total amount due of all line items, excl tax, after discount but before layaway/deposit
        /// </summary>
        internal double TotalExclAfterDiscount
        {
            // Sums each line's figure after its own discounts; a document-level discount is not
            // applied here, unlike TotalExclAfterDocumentDiscount.
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalExclAfterDiscount;
                }
                return result;
            }
        }


        /// <summary>
        /// Sums each line's share after the document discount as well as line discounts.
        /// </summary>
        internal double TotalExclAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalAfterDocumentDiscountExcl;
                }
                return result;
            }
        }


        /// <summary>
        /// Foreign-currency counterpart of TotalExclAfterDocumentDiscount, summing each line's
        /// foreign after-document-discount figure.
        /// </summary>
        internal double TotalExclAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalAfterDocumentDiscountExclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Calculates total excl after after individual line discounts only, but not document discounts.
        /// </summary>
        internal double TotalExclAfterDiscountForeign
        {
            get
            {
                // Foreign-currency counterpart of TotalExclAfterDiscount; the document discount is
                // not applied.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalExclAfterDiscountForeign;
                }
                return result;
            }
        }


        /// <summary>
        /// Indicated the number of outstanding lines in the collection
        /// </summary>
        public int OutstandingCount
        {
            get
            {
                // Counts lines, not quantity: one line with Outstanding 3 and another with -2 give
                // 2, and fully processed lines are left out.
                int processedCount = 0;
                foreach (RetailDocketDetail line in this)
                    if (line.Outstanding != 0)
                        processedCount++;
                return processedCount;
            }
        }

        /// <summary>
        /// Indicated the number of processed lines in the collection
        /// </summary>
        public int LastProcessCount
        {
            get
            {
                // Counts lines whose LastProcess quantity is nonzero, in either direction.
                int processedCount = 0;
                foreach (RetailDocketDetail line in this)
                    if (line.LastProcess != 0)
                        processedCount++;
                return processedCount;
            }
        }

        /// <summary>
        /// Indicated the number of lines to be processed in the collection
        /// </summary>
        public int ToProcessCount
        {
            get
            {
                // Counts lines with a nonzero ToProcess quantity; after _SetMaxQtyToProcess this
                // is the number of lines that will move.
                int toProcessCount = 0;
                foreach (RetailDocketDetail line in this)
                    if (line.ToProcess != 0)
                        toProcessCount++;
                return toProcessCount;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessExcl
        {
            get
            {
                // Excludes tax and ignores the document discount; the AfterDocumentDiscount
                // variants below sum the discounted per-line figures instead.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessExcl;
                }
                return result;
            }
        }


        public double TotalToProcessExclAfterDocumentDiscount
        {
            get
            {
                // Sums the per-line to-process amount after the document discount, excluding tax.
                double result = 0;
                foreach (RetailDocketDetail row in this)
                {
                    result += row.TotalToProcessAfterDocumentDiscountExcl;
                }
                return result;
            }
        }

        public double TotalToProcessExclForeignAfterDocumentDiscount
        {
            get
            {
                // Foreign-currency counterpart of TotalToProcessExclAfterDocumentDiscount.
                double result = 0;
                foreach (RetailDocketDetail row in this)
                {
                    result += row.TotalToProcessAfterDocumentDiscountExclForeign;
                }
                return result;
            }
        }



        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessExclForeign
        {
            get
            {
                // Foreign-currency counterpart of TotalToProcessExcl, still before the document
                // discount.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessExclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessTax
        {
            get
            {
                // Tax on the to-process quantities before the document discount;
                // TotalToProcessTaxAfterDocumentDiscount gives the discounted figure.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessTax;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessTaxAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessTaxAfterDocumentDiscount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessTaxForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessTaxForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessTaxForeignAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessTaxForeignAfterDocumentDiscount;
                }
                return result;
            }
        }


        public double TotalToProcessIncl
        {
            get
            {
                // Tax-inclusive to-process amount before the document discount.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessIncl;
                }
                return result;
            }
        }


        public double TotalToProcessInclAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessInclAfterDocumentDiscount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessInclAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessInclAfterDocumentDiscountForeign;
                }
                return result;
            }
        }


        /// <summary>
        /// Returns the total value to be processed
        /// </summary>
        public double TotalToProcessInclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalToProcessInclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total outstanding value
        /// </summary>
        public double TotalOutstandingExcl
        {
            get
            {
                // Outstanding amounts exclude tax and ignore the document discount; the
                // AfterDocumentDiscount variants apply it per line.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingExcl;
                }
                return result;
            }
        }

        public double TotalOutstandingExclAfterDocumentDiscount
        {
            get
            {
                // Outstanding amount after the document discount, excluding tax.
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingExclAfterDocumentDiscount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total outstanding value
        /// </summary>
        public double TotalOutstandingExclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingExclForeign;
                }
                return result;
            }
        }

        public double TotalOutstandingExclAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingExclAfterDocumentDiscountForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total outstanding tax
        /// </summary>
        public double TotalOutstandingTax
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Outstanding tax before the document discount.
                    result += line.TotalOutstandingTax;
                }
                return result;
            }
        }

        public double TotalOutstandingTaxAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingTaxAfterDocumentDiscount;
                }
                return result;
            }
        }



        public double TotalOutstandingTaxForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingTaxForeign;
                }
                return result;
            }
        }

        public double TotalOutstandingTaxAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingTaxAfterDocumentDiscountForeign;
                }
                return result;
            }
        }


        public double TotalOutstandingIncl
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Tax-inclusive outstanding amount in home currency.
                    result += line.TotalOutstandingIncl;
                }
                return result;
            }
        }


        public double TotalOutstandingInclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalOutstandingInclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total amount due of all line items, excl tax
        /// </summary>
        public double TotalExcl
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Sums each line's TotalExcl with no rounding of the total.
                    result += line.TotalExcl;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total amount of all line items before discount, excl tax
        /// </summary>
        public double TotalExclBeforeDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Sums the per-line amounts before any discount, excluding tax.
                    result += line.TotalExclBeforeDiscount;
                }
                return result;
            }
        }



        /// <summary>
        /// Returns the total amount of all line items, excl tax
        /// </summary>
        public double TotalExclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalExclForeign;
                }
                return result;
            }
        }


        /// <summary>
        /// Returns the total amount of all line items before discount, excl tax
        /// </summary>
        public double TotalExclBeforeDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalExclBeforeDiscountForeign;
                }
                return result;
            }
        }




        /// <summary>
        /// Returns the total tax of all line items
        /// </summary>
        public double TotalTax
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Tax of all lines before the document discount; the next two properties give
                    // the discounted figures.
                    result += line.TotalTax;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total tax of all line items
        /// </summary>
        public double TotalTaxForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalTaxForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total tax of all line items after document discount
        /// </summary>
        public double TotalTaxAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalTaxAfterDocumentDiscount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total tax of all line items after document discount
        /// </summary>
        public double TotalTaxAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalTaxAfterDocumentDiscountForeign;
                }
                return result;
            }
        }



        /// <summary>
        /// Returns the total amount due of all line items, incl tax
        /// </summary>
        public double TotalIncl
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Tax-inclusive total before the document discount;
                    // TotalInclAfterDocumentDiscount gives the discounted figure.
                    result += line.TotalIncl;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total amount due of all line items, incl tax, after document discount
        /// </summary>
        internal double TotalInclAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Sums each line's tax-inclusive amount after the document discount.
                    result += line.TotalAfterDocumentDiscountIncl;
                }
                return result;
            }
        }

        internal double TotalInclAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalAfterDocumentDiscountInclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total quantity of all line items
        /// </summary>
        public double TotalQuantity
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Adds raw quantities, so negated return quantities subtract: lines of 3 and
                    // -1 give 2.
                    result += line.Quantity;
                }
                return result;
            }
        }




        /// <summary>
        /// Returns the total amount due of all line items, incl tax
        /// </summary>
        public double TotalInclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalInclForeign;
                }
                return result;
            }
        }


        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessExcl
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Amounts for the quantities moved by the last processing run, excluding tax.
                    result += line.TotalLastProcessExcl;
                }
                return result;
            }
        }

        public double TotalLastProcessQuantity
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Adds the LastProcess quantities themselves, not their values.
                    result += line.LastProcess;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessExclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalLastProcessExclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessTax
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalLastProcessTax;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessTaxAfterDocumentDiscount
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Tax on the last processed quantities after the document discount.
                    result += line.TotalLastProcessTaxAfterDocumentDiscount;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessTaxForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalLastProcessTaxForeign;
                }
                return result;
            }
        }


        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessTaxAfterDocumentDiscountForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Sums the line property whose name puts Foreign before AfterDocumentDiscount,
                    // which differs in word order from this property's own name.
                    result += line.TotalLastProcessTaxForeignAfterDocumentDiscount;
                }
                return result;
            }
        }




        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessIncl
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalLastProcessIncl;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total value of processed lines
        /// </summary>
        public double TotalLastProcessInclForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalLastProcessInclForeign;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total additional cost of all lines
        /// </summary>
        public double TotalAdditionalCost
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    // Plain sum of each line's additional cost, with no rounding.
                    result += line.TotalAdditionalCost;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the total sales cost of all lines
        /// </summary>
        public double TotalSalesCost
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.TotalSalesCost;
                }
                // Rounded once with Utils.CurrencyRound after summing, so per-line fractions count
                // before the final rounding rather than each line being rounded.
                return Utils.CurrencyRound(result);
            }
        }

        /// <summary>
        /// Returns the total discount adjustment
        /// </summary>
        internal double TotalDiscountAdjustment
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.DiscountAdjustment;
                }
                // Rounded the same way, once after summing all lines.
                return Utils.CurrencyRound(result);
            }
        }

        internal double TotalDiscountAdjustmentForeign
        {
            get
            {
                double result = 0;
                foreach (RetailDocketDetail line in this)
                {
                    result += line.DiscountAdjustmentForeign;
                }
                // Foreign counterpart of TotalDiscountAdjustment, likewise rounded once after
                // summing.
                return Utils.CurrencyRound(result);
            }
        }

        /// <summary>
        /// Removes a DetailRecord from the collection
        /// </summary>
        public void Remove(RetailDocketDetail detailRecord)
        {
            RecordBase.RejectNull(detailRecord, "Null detail record reference passed to order detail collection Remove method.");
            // A line with any quantity already processed is refused: Quantity 5 with Outstanding 3
            // cannot be removed, 5 with 5 can. Absolute values let the same rule hold for negative
            // lines, so -5 with -3 is refused.
            if (Math.Abs(detailRecord.Outstanding) < Math.Abs(detailRecord.Quantity))
                throw new EvolutionException("A confirmed (or partially confirmed) line cannot be deleted.");
            // A line that is not in the list is ignored, so it is never queued for deletion.
            if (!this.InnerList.Contains(detailRecord))
                return;
            // reIndex renumbers the remaining lines so Index stays 1 to Count without gaps.
            this.InnerList.Remove(detailRecord);
            reIndex();
            // Only saved lines are queued for database deletion by Save; an unsaved line is simply
            // dropped from the list, and neither kind is unbound from its document.
            if (detailRecord.LongID > 0)
                deletedItems.Add(detailRecord);
            OnCollectionChanged(new RetailDocketDetailCollectionChangedEventArgs(detailRecord,
                RetailDocketDetailChangeAction.Deleted));
        }

        /// <summary>
        /// Overrides the Clear method so that it behaves correctly.  By using remove, we
        /// ensure that the ID fields are properly cleared.  If not, if a sinlge item is 
        /// removed from the collection, it will call remove AND THEN removeAt on the last item
        /// (after moving it to the removed entry), and will not really delete that item.
        /// </summary>
        protected override void OnClear()
        {
            // Removing from the front until empty sends every line through Remove, so each gets
            // the processed-quantity check, the deleted queue and a Deleted event; a processed
            // line makes Clear throw partway, with the earlier lines already removed.
            while (this.InnerList.Count > 0)
                this.RemoveAt(0);   // Call RemoveAt directly.  Otherwise we delete the wrong rows.
        }

        /// <summary>
        /// Re-indexes all the collection items
        /// </summary>
        private void reIndex()
        {
            // Numbering starts at 1, matching the Index that Add assigns.
            int count = 1;
            foreach (RetailDocketDetail detail in this.InnerList)
            {
                detail.Index = count;
                count++;
            }
        }

        /// <summary>
        /// Removes an item from the collection based on its index in the collection
        /// </summary>
        public void RemoveAt(int index)
        {
            // Goes through Remove, so the processed-line rule and deletion queue apply; it hides
            // rather than overrides CollectionBase.RemoveAt, so calls made through a
            // CollectionBase or IList reference reach the base method instead.
            this.Remove(this[index]);
        }

        /// <summary>
        /// Detaches all lines from the order/document, and erases its DBRow
        /// to ensure that nothing is saved to disk.
        /// </summary>
        internal void Detach()
        {
            // Detaches each line; deletedItems is left untouched.
            foreach (RetailDocketDetail line in this.InnerList)
            {
                line.Detach();
            }
        }

        /// <summary>
        /// Saves all the current detail records in the collection
        /// </summary>
        internal void Save()
        {
            // Live lines are saved before queued deletions are finalised; the queue is emptied
            // only after all deletions succeed, so if any save or delete throws the queue is kept
            // for the next Save.
            foreach (RetailDocketDetail line in this.InnerList)
            {
                line.Save();
            }
            foreach (RetailDocketDetail deletedLine in deletedItems)
            {
                deletedLine.DeleteFinal();
            }
            deletedItems.Clear();
        }

        /// <summary>
        /// Processes all lines of the document
        /// </summary>
        public void Process(long archID)
        {
            // Passes the same archID to every line in list order; there are no lines without an
            // inventory item to skip.
            foreach (RetailDocketDetail line in this.InnerList)
            {
                line.Process(archID);
            }
        }

        /// <summary>
        /// Returns true if the collection contains any item line without a group sales account
        /// </summary>
        internal bool NoSalesGroupLines
        {
            get
            {
                foreach (RetailDocketDetail item in this.InnerList)
                {
                    // True as soon as one line has an inventory item with no group or whose group
                    // has no sales account; lines without an item are ignored, and an empty
                    // collection gives false.
                    if (item.InventoryItem != null && (item.InventoryItem.Group == null || item.InventoryItem.Group.SalesAccount == null || item.InventoryItem.Group == null))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// ICloneable Implementation, creates an new collection for the new order
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy comes from the empty constructor, so it has no owner and an empty deleted
            // queue; cloned lines go into InnerList directly, skipping Add's checks and events.
            // Add on the copy reads owner, so updateOwner has to be called first.
            RetailDocketDetailCollection result = new RetailDocketDetailCollection();
          
            // Clone the detail objects as well
            foreach (RetailDocketDetail i in this)
            {
                result.InnerList.Add(i.Clone());
            }
            return result;
        }
    }
}
