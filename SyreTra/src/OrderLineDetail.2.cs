/*
 * Represents one detail row of an order line (lot, bin, unit and quantities) stored in a
 * DBInvoiceLineDetails record, and posts that row as an inventory or general ledger transaction
 * when it is processed. The owning OrderBase and OrderDetail are attached through
 * SetDocumentLineDetail, and most read-only values (item, warehouse, prices, tax, totals) are read
 * from that detail. Changes to ordered and reserved quantities are sent to the database as deltas
 * from the initQtyOrder and initQtyReserve baselines through a static InvoiceLinesUpdateOnSOPO
 * command that every instance shares. On save, OnSave runs Validate, UpdateOrderQuantity and
 * InitiateLotItem in that order before inserting or updating the record. Attribute items also keep
 * per-attribute quantities in an AttributeTxQuantityGroupCollection, which is rolled up into the
 * line totals and serialised into xAttribute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// AutoDual makes COM generate a dual class interface for this type, so its public members can
    /// also be reached through COM late or early binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class OrderLineDetail : BranchedRecordBase
    {
        /// <summary>
        /// The database row behind this line detail; nearly every property reads or writes its
        /// columns directly, and Clone gives the copy its own cloned record.
        /// </summary>
        internal DBInvoiceLineDetails record = new DBInvoiceLineDetails();
        private OrderBase document;
        private OrderDetail detail;
        private Lot lot;
        private InventoryBin bin;
        /// <summary>
        /// Cached stock bin location; the BinLocation setter clears it so the getter rebuilds it
        /// from the current item, warehouse and bin.
        /// </summary>
        private BinLocationContext binLocationContext;
        private Unit unit;
        private AttributeGroup _attributeGroup;
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        private static UpdateAttributesQuantities updateItemAttributeQty = new UpdateAttributesQuantities();
        /// <summary>
        /// Static, so every OrderLineDetail writes to the same command object; values set by one
        /// line's UpdateOrderQuantity stay on it and are read later by InitiateLotItem.
        /// </summary>
        private static readonly InvoiceLinesUpdateOnSOPO updateSOPOQty = new InvoiceLinesUpdateOnSOPO();
        /// <summary>
        /// Lot and bin location at the time of the last load or save, compared in OnSave to detect
        /// a move that must first reverse the old quantities.
        /// </summary>
        private int initLotID, initBinLocationID;
        /// <summary>
        /// Outstanding and reserved quantities already applied to the stock tables;
        /// UpdateOrderQuantity sends only the difference from these. Example: initQtyOrder 10 and
        /// Outstanding 12 gives a change of +2.
        /// </summary>
        internal double initQtyOrder, initQtyReserve;

        /// <summary>
        /// A new line starts with an empty attribute XML, an empty attribute quantity group and
        /// zero baselines, so its first save applies its full quantities.
        /// </summary>
        internal OrderLineDetail()
        {
            Initialise();
        }

        internal OrderLineDetail(double quantity) : this(string.Empty, string.Empty, string.Empty, quantity) { }

        internal OrderLineDetail(Lot lot) : this(lot.Code, string.Empty, string.Empty, 0) { }

        internal OrderLineDetail(InventoryBin bin) : this(String.Empty, bin.Name, String.Empty, 0) { }

        internal OrderLineDetail(Unit unit) : this(String.Empty, string.Empty, unit.Code, 0) { }

        internal OrderLineDetail(Lot lot, InventoryBin bin, Unit unit, double quantity) : this(lot.Code, bin.Name, unit.Code, quantity) { }

        /// <summary>
        /// Runs the parameterless constructor first, then resolves each non-empty code through a
        /// Find lookup; a code that is empty or not found leaves that property null. Quantity goes
        /// through its setter, so rounding and ToProcess syncing apply.
        /// </summary>
        internal OrderLineDetail(string lotNumber, string binName, string unitCode, double quantity) : this()
        {
            // Assign attribute lot number, if current inventory item exist
            string lotCriteria = String.Empty;
            // Single quotes in the lot number are doubled so it can sit inside the quoted SQL
            // literal of the criteria string.
            lotCriteria = !String.IsNullOrEmpty(lotNumber) ? String.Format("cLotDescription = '{0}' and iStockID = {1}", lotNumber.Replace("'", "''"), InventoryItemID) : String.Empty;
            
            this.Lot = !String.IsNullOrEmpty(lotNumber) ? Lot.Find(lotCriteria) != -1 ? new Lot(lotNumber) : null : null;
            this.BinLocation = !String.IsNullOrEmpty(binName) ? (InventoryBin.FindByName(binName) != -1 ? new InventoryBin(binName) : null) : null;
            this.Unit = !String.IsNullOrEmpty(unitCode) ? (Unit.FindByCode(unitCode) != -1 ? new Unit(unitCode) : null) : null;
            this.Quantity = quantity;
        }

        /// <summary>
        /// Loads an existing row and snapshots its outstanding, reserved, lot and bin as baselines,
        /// so a later save changes stock only by the difference. This constructor does not call
        /// Initialise.
        /// </summary>
        internal OrderLineDetail(long id)
        {
            record.Get(id);
            initQtyOrder = Outstanding;
            initQtyReserve = Reserved;
            initLotID = record.iLotID;
            initBinLocationID = BinLocationContext.FindBinLocationID(record.iStockBinLocationID);
            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }
        
        public override int ID
        {
            // The stored key is a long; TransitionIntDownCast narrows it for the int ID the base
            // class exposes, while LongID returns it unchanged.
            get { return Utils.TransitionIntDownCast(record.idInvoiceLineDetails); }
        }

        public override long LongID
        {
            get { return record.idInvoiceLineDetails; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
     
        internal OrderBase Document
        {
            get { return document; }
        }

        internal OrderDetail Detail
        {
            get { return detail; }
        }

        /// <summary>
        /// Auto-property flag with no logic here; UpdateToProcessQty checks the document's own
        /// IsLoading, not this one.
        /// </summary>
        internal bool IsLoading { get; set; }
        
        internal InventoryItem InventoryItem
        {
            get
            {
                if (detail == null) return null;
                return detail.InventoryItem;
            }
        }

        internal int InventoryItemID
        {
            get
            {
                // Returns 0 when either the detail or its item is missing, so callers can test for
                // 0 instead of handling null.
                return detail == null ? 0 : detail.InventoryItem == null ? 0 : detail.InventoryItem.ID;
            }
        }
        
        internal Warehouse Warehouse
        {
            get
            {
                if (detail == null) return null;
                return detail.Warehouse;
            }
        }
        
        internal int WarehouseID
        {
            get
            {
                return detail == null ? 0 : detail.Warehouse == null ? 0 : detail.Warehouse.ID;
            }
        }

        internal WarehouseContext WarehouseContext
        {
            get
            {
                if (detail == null) return null;
                return detail.WarehouseContext;
            }
        }
        
        /// <summary>
        /// Lazily builds the lot: by stored lot ID when positive, otherwise by stored lot number
        /// plus the item, copying the record's expiry date onto that lot. The result is cached in
        /// the lot field until set again.
        /// </summary>
        internal Lot Lot
        {
            get
            {
                if (this.lot == null)
                {
                    if (this.record.iLotID > 0)
                        this.lot = new Lot(this.record.iLotID);
                    else if (this.record.cLotNumber.Length > 0 && this.InventoryItem != null)
                    {
                        this.lot = new Lot(this.record.cLotNumber, this.InventoryItem);
                        this.lot.ExpiryDate = this.record.dLotExpiryDate;
                    }
                }

                return this.lot;
            }
            set
            {
                // Outside the Inventory module a lot is refused: GL lines may clear it (which also
                // blanks the stored ID and number), a non-null value throws, and a null on any
                // other module is ignored.
                if (this.Module != Module.Inventory)
                {
                    if (value == null && Module == Module.GL)
                    {
                        this.record.iLotID = 0;
                        this.record.cLotNumber = string.Empty;
                        this.lot = value;
                        return;
                    }

                    if (value != null)
                        throw new EvolutionException("Cannot set the Lot on a General Ledger order detail line.");
                    return;
                }

                if (value == null)
                {
                    this.record.iLotID = 0;
                    this.record.cLotNumber = string.Empty;
                }
                else
                {
                    // A lot with no item takes the line's item through FindExisting; a lot whose
                    // item differs from the line's item throws; with no item on the line, the line
                    // adopts the lot's item.
                    if (value.InventoryItemID == 0)
                    {
                        if (this.InventoryItemID != 0)
                            value.FindExisting(this.InventoryItemID);
                        else
                            throw new EvolutionException("An inventory item must be specified when specified a lot number on an inventory document.");
                    }
                    else if (this.InventoryItemID != 0)
                    {
                        if (value.InventoryItemID != this.InventoryItemID)
                            throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'", value.Code, value.InventoryItem.Code, this.detail.InventoryItem.Code);
                    }
                    else
                        this.detail.InventoryItemID = value.InventoryItemID;

                    // Checks only the document-type rules (existing lot required), since
                    // processing is false; stock, expiry and status checks run later in
                    // ProcessInventoryLine.
                    this.ValidateLot(value, false);

                    this.record.iLotID = value.ID;
                    this.record.cLotNumber = value.Code;

                    // Every serial number on the parent detail is moved to the new lot ID so
                    // serials and lot stay consistent.
                    foreach (SerialNumber serialNumber in this.detail.SerialNumbers)
                    {
                        serialNumber.LotID = value.ID;
                    }
                }

                this.lot = value;
            }
        }

        internal int LotID
        {
            get
            {
                return record.iLotID;
            }
            set
            {
                // Setting a different ID reloads the lot to copy its code into the record and
                // drops the cached lot, so the Lot getter reloads it by ID on next use.
                if (value != record.iLotID)
                {
                    record.iLotID = value;
                    record.cLotNumber = new Lot(value).Code;
                    lot = null;
                }
            }
        }

        internal string LotNumber
        {
            get
            {
                return this.record.cLotNumber;
            }
            // Writes only the text column; the stored lot ID and cached Lot object are left as
            // they are.
            set
            {
                this.record.cLotNumber = value;
            }
        }

        internal InventoryBin BinLocation
        {
            get
            {
                // Whenever a bin location ID is stored, the bin is looked up again on each read,
                // so the cached bin only matters when no ID is stored.
                if (record.iStockBinLocationID > 0)
                    bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);

                return bin;
            }

            set
            {
                if (this.Warehouse != null && RecordBase.AreEqual(this.Warehouse, value))
                    return;

                // Setting the bin that is already on the line changes nothing and keeps the cached
                // context.
                if (BinLocation != null && RecordBase.AreEqual(BinLocation, value))
                    return;

                if (value == null)
                    record.iStockBinLocationID = 0;
                else
                    record.iStockBinLocationID = BinLocationContext.ReturnStockBinLocation(this.InventoryItem, this.Warehouse, value).ID;

                binLocationContext = null;
                bin = value;
            }
        }

        internal int BinLocationID
        {
            get
            {
                if (record.iStockBinLocationID > 0)
                    bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);

                if (bin == null)
                    return 0;

                return bin.ID;
            }

            set
            {
                // Compares against the current bin ID from the getter; a positive value loads the
                // bin and a zero or negative value clears it, both through the BinLocation setter.
                if (value != BinLocationID)
                    BinLocation = value > 0 ? new InventoryBin(value) : null;
            }
        }

        internal BinLocationContext BinLocationContext
        {
            get
            {
                // Built only once item, warehouse and bin are all present; until then this returns
                // null, and OnSave then stores 0 as the stock bin location ID.
                if (null == this.binLocationContext
                    && null != this.detail.InventoryItem
                    && null != this.detail.Warehouse
                    && null != this.BinLocation)
                    this.binLocationContext = BinLocationContext.ReturnStockBinLocation(this.detail.InventoryItem, this.detail.Warehouse, this.BinLocation);
                
                return this.binLocationContext;
            }
 
            set
            {
                this.binLocationContext = value;
            }
        }
       
        internal Unit Unit
        {
            get
            {
                if (unit == null && record.iUnitsOfMeasureID > 0)
                    unit = new Unit(record.iUnitsOfMeasureID);
                return unit;
            }
            set
            {
                // RejectUnsaved and ValidateTransactionCompatibility run before any field is
                // changed, so a rejected unit leaves the stored unit ID untouched.
                RejectUnsaved(value);
                ValidateTransactionCompatibility(value, this);
                if (value == null)
                    record.iUnitsOfMeasureID = 0;
                else
                    record.iUnitsOfMeasureID = value.ID;
                unit = value;
            }
        }
        
        internal int UnitID
        {
            get
            {
                return record.iUnitsOfMeasureID;
            }
            set
            {
                // Loads the unit before writing the ID, so a failing lookup leaves the record
                // unchanged; unlike the Unit setter, no compatibility checks run.
                if (value != record.iUnitsOfMeasureID)
                {
                    Unit un = new Unit(value);
                    record.iUnitsOfMeasureID = value;
                    unit = un;
                }
            }
        }
        
        internal SerialNumberCollection SerialNumbers
        {
            get
            {
                if (detail == null)
                    return null;
                else
                    return detail.SerialNumbers;
            }
        }
        
        internal object xAttribute
        {
            get { return record.xAttribute; }
            // Null assignments are ignored, so the stored attribute XML can be replaced but not
            // cleared to null through this property.
            set { if (value != null) record.xAttribute = value; }
        }

        private AttributeGroup AttributeGroup
        {
            get
            {
                // Deserialised from the item's attribute XML on every read rather than cached; it
                // is null for a missing or non-attribute item.
                _attributeGroup = InventoryItem != null && InventoryItem.IsAttribute ? AttributesSerialization.DeserializeGroup((string)InventoryItem.xAttribute) : null;
                return _attributeGroup;
            }
        }
        
        internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            get { return attributeTxQuantityGroup; }
        }

        internal double Quantity
        {
            get
            {
                return record.fldQty;
            }
            set
            {
                // Rejects a quantity below what is already processed, with a 0.005 tolerance.
                // Example: processed 10, new value 9.996 passes (difference 0.004), 9.99 throws
                // (difference 0.01).
                if ((Processed > 0.0f) && ((Processed - value) > 0.005))
                    throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");

                // Rounded to the configured quantity decimals, e.g. 3.14159 becomes 3.14 with two
                // decimals; ToProcess is then resynced and Reserved is capped to the new quantity
                // when that quantity is positive.
                record.fldQty = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
                this.UpdateToProcessQty();
                if ((this.Quantity > 0.0f) && (this.Reserved > this.Quantity))
                    this.Reserved = this.Quantity;
            }
        }

        internal double Outstanding
        {
            // Ordered minus processed, rounded to the quantity decimals. Example: 10 ordered and 4
            // processed gives 6.
            get { return Math.Round(record.fldQty - record.fldQtyProcessed, (int)Defaults.STDefaults.QuantDec); }
        }

        internal double Processed
        {
            get { return record.fldQtyProcessed; }
        }

        internal double Reserved
        {
            get {
                return record.fldQtyReserved; 
            }
            set 
            {
                    // Reserved must lie between 0 and Outstanding. Example: Outstanding 6 allows 0
                    // to 6; 7 or -1 throws.
                    if (value < 0.0f)
                        throw new EvolutionException("Reserved quantity cannot be negative.");
                    if (value > Outstanding)
                        throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");
                    record.fldQtyReserved = value;
            }
        }

        internal double ToProcess
        {
            get { return record.fldQtyToProcess; }
            set
            {
                // For a negative outstanding (a return line) the value must lie between
                // Outstanding and 0; otherwise between 0 and Outstanding. Example: Outstanding 5
                // accepts 3 but rejects 6 and -1; Outstanding -4 accepts -2 but rejects -5 and 1.
                if (Outstanding < 0)
                {
                    if (InventoryTransaction.QtyCompare(value, Outstanding) < 0 || (value > 0))
                        throw new EvolutionException(string.Format("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
                }
                else
                {
                    if (InventoryTransaction.QtyCompare(value, Outstanding) > 0 || (value < 0))
                        throw new EvolutionException(string.Format("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value));
                }
                    // After storing, UpdateToProcessQty may set ToProcess again to Quantity when
                    // the document does not allow partial processing.
                    record.fldQtyToProcess = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
                    UpdateToProcessQty();
            }
        }

        internal double LastProcess
        {
            get { return record.fldQtyLastProcess; }
        }

        internal double QuantityRatio
        {
            // Share of the parent detail's quantity held by this row. Example: row quantity 3 of a
            // detail quantity 12 gives 0.25; a zero detail quantity gives 0 instead of dividing.
            get
            {
                if (detail == null) return 0;
                if (!detail.Quantity.Equals(0))
                    return (this.Quantity / detail.Quantity);
                return 0;
            }
        }

        internal double ToProcessRatio
        {
            // Share of the parent detail's to-process quantity held by this row, used to split the
            // detail's tax and totals; 0 when the detail has nothing to process.
            get
            {
                if (detail == null) return 0;
                if (!detail.ToProcess.Equals(0))
                    return (this.ToProcess / detail.ToProcess);
                return 0;
            }
        }

        private Module Module
        {
            get
            {
                // Without a parent detail the module is Unknown, which Process sends down the
                // general ledger path.
                if (detail == null) return Module.Unknown;
                return detail.Module;
            }
        }

        private string Description
        {
            get
            {
                if (detail == null) return null;
                return detail.Description;
            }
        }

        private int RepresentativeID
        {
            get
            {
                if (detail == null) return 0;
                return detail.RepresentativeID;
            }
        }

        private int ProjectID
        {
            get
            {
                if (detail == null) return 0;
                return detail.ProjectID;
            }
        }

        private GLAccount GLAccount
        {
            get
            {
                if (detail == null) return null;
                return detail.GLAccount;
            }
        }

        private TaxRate TaxType
        {
            get
            {
                if (detail == null) return null;
                return detail.TaxType;
            }
        }

        public QuantityEntryType QuantityEntryMethod
        {
            get
            {
                // Defaults to Line entry when the row is not attached to a detail.
                if (detail == null)
                    return QuantityEntryType.Line;
                else
                    return detail.QuantityEntryMethod;
            }
        }

        private double TotalToProcessTax
        {
            get
            {
                if (detail == null) return 0;
                // The detail's to-process tax scaled by this row's share and currency-rounded.
                // Example: detail tax 15.00 and ratio 0.4 gives 6.00.
                return Utils.CurrencyRound(detail.TotalToProcessTax * ToProcessRatio);
            }
        }

        private double TotalToProcessTaxForeign
        {
            get
            {
                if (detail == null) return 0;
                return Utils.CurrencyRound(detail.TotalToProcessTaxForeign * ToProcessRatio);
            }
        }

        private double TotalToProcessAfterDocumentDiscountExcl
        {
            get
            {
                if (detail == null) return 0;
                return Utils.CurrencyRound(detail.TotalToProcessAfterDocumentDiscountExcl * ToProcessRatio);
            }
        }

        private double TotalToProcessAfterDocumentDiscountExclForeign
        {
            get
            {
                if (detail == null) return 0;
                return Utils.CurrencyRound(detail.TotalToProcessAfterDocumentDiscountExclForeign * ToProcessRatio);
            }
        }

        private double UnitSellingPriceAfterDocumentDiscountExcl
        {
            get
            {
                if (detail == null) return 0;
                return detail.UnitSellingPriceAfterDocumentDiscountExcl;
            }
        }

        public double UnitSellingPriceExclAfterLineDiscount
        {
            get
            {
                if (detail == null) return 0;
                return detail.UnitSellingPriceExclAfterLineDiscount;
            }
        }

        private double UnitCostPrice
        {
            get
            {
                if (detail == null) return 0;
                return detail.UnitCostPrice;
            }
        }

        private double PurchaseOrderUnitCost
        {
            get
            {
                if (detail == null) return 0;
                return detail.PurchaseOrderUnitCost;
            }
        }

        private double UnitAdditionalCost
        {
            get
            {
                if (detail == null) return 0;
                return detail.UnitAdditionalCost;
            }
        }
        
        private double TotalAdditionalCost
        {
            get
            {
                if (detail == null) return 0;
                return detail.TotalAdditionalCost;
            }
        }
        
        private double TotalAdditionalCostForeign
        {
            get
            {
                if (detail == null) return 0;
                return detail.TotalAdditionalCostForeign;
            }
        }

        /// <summary>
        /// Zeroing the key makes the next OnSave insert a new row; the baselines are moved to the
        /// current quantities so that save does not add them to stock a second time.
        /// </summary>
        internal void Detach()
        {
            record.idInvoiceLineDetails = 0;
            initQtyOrder = Outstanding;
            initQtyReserve = Reserved;
        }

        internal void Initialise()
        {
            xAttribute = Utils.StringToSqlXML(string.Empty);
            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            // A new group is created and cleared so attribute quantities from any earlier state do
            // not carry over.
            attributeTxQuantityGroup.Clear();
            ResetInitQty();
            initLotID = initBinLocationID = 0;
        }

        /// <summary>
        /// Only a sales order on an Inventory line for a non-service item whose reserved quantity
        /// increased is checked; only the increase since the last save must be free.
        /// </summary>
        private void Validate()
        {
            if (document.Type == DocumentType.SalesOrder
                && this.Module == Module.Inventory
                && !detail.InventoryItem.IsServiceItem
                && Reserved - initQtyReserve > 0)
            {
                // Free quantity comes from the most specific level present: bin location, then
                // warehouse, then the whole item. Example: reserved going from 2 to 5 needs 3 free
                // at that level.
                double available = 0;

                if (detail.InventoryItem.IsLotTracked)
                {
                    if (lot == null) throw new EvolutionException(string.Format("No Lot specified for Lot Item '{0}'", this.InventoryItem.Code));
                    // For lot items only the increase is checked against the lot in this warehouse
                    // and bin. The increase must be covered by the lot's free quantity.
                    if (!Lot.CheckQtyAvailable(Reserved - initQtyReserve, this.detail.WarehouseID, this.detail.BinLocationID, out available))
                        throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' with lot '{1}' free for reservation.", this.InventoryItem.Code,
                        this.Lot.Code));
                }
                else
                {
                    if (this.BinLocationContext != null)
                        available = this.BinLocationContext.QtyFree;
                    else if (detail.WarehouseContext != null) available = this.WarehouseContext.QtyFree;
                    else available = detail.InventoryItem.QtyFree;

                    if (Reserved - initQtyReserve > available) throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' free for reservation.", this.InventoryItem.Code));
                }
            }
        }

        protected internal void SetDocumentLineDetail(OrderBase document, OrderDetail detail)
        {
            // A null argument keeps the current value, so either link can be updated alone.
            this.detail = detail ?? this.detail;
            this.document = document ?? this.document;
        }

        internal void DeleteFinal()
        {
            // Only a row with nothing processed can be deleted.
            if (record.fldQtyProcessed > 0)
                throw new EvolutionException("A confirmed (or partially cofirmed) line detail cannot be deleted.");

            record.Delete();
            // After the row is removed, the Delete branch of UpdateOrderQuantity reverses the
            // baseline ordered and reserved quantities from stock.
            if (InventoryItem != null) UpdateOrderQuantity(MethodType.Delete, QuantityDirection.Update);
        }
        

        private void UpdateToProcessQty()
        {
            // Applies only when the row is attached and the document does not allow partial
            // processing; then ToProcess is kept equal to Quantity. The ToProcess setter calls
            // back here, but the second call finds them equal and stops.
            if (detail != null
                && document != null
                && !document.IsPartialProcessingAllowed)
            {
                // While the document is processing or loading, ToProcess is left as set so that
                // the work in progress is not overwritten.
                if (document.IsProcessing || document.IsLoading) return;
                if (ToProcess != Quantity) ToProcess = Quantity;
            }
        }

        internal void ResetInitQty()
        {
            initQtyOrder = initQtyReserve = 0;
        }
        
        internal void Process(long archID)
        {
            // Lines in the Inventory module become inventory transactions; every other module,
            // including Unknown, becomes a general ledger transaction.
            if (this.Module == Module.Inventory)
                ProcessInventoryLine(archID);
            else
                ProcessGeneralLedgerLine(archID);
        }

        /// <summary>
        /// Builds one InventoryTransaction for this row, fills it per document type, posts it, then
        /// moves the order quantities and, for purchase orders, the last GRV cost.
        /// </summary>
        internal void ProcessInventoryLine(long archID)
        {
            InventoryTransaction tran = new InventoryTransaction();

            // Attach financial transaction event handlers
            tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);
            // The transaction's GL posting events are forwarded through this object's own
            // GLDebitPosting and GLCreditPosting events.
            tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);

            // Set Tax on transaction, if applicable.
            tran.TaxRate = TaxType;
            // The tax is the row's share of the detail's to-process tax, taken as an absolute
            // value and passed through the document's discount.
            tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));

            // Set the Debit/Credit account on the document to the account that is being invoiced / that we owe money to.
            tran.tran.DrCrAccount = (SqlInt32)document.AccountID;

            // If this is NOT a supplier document, change the DrCr-account to point to the main account of the ..
            // invoice contact, provided that value is non-zero.
            if (document is SalesDocumentBase)
            {
                // For sales documents the customer's main account replaces the document account
                // when it is set (greater than zero).
                int mainAccountID = ((SalesDocumentBase)document).Customer.MainAccountID;
                if (mainAccountID > 0)
                    tran.tran.DrCrAccount = (SqlInt32)mainAccountID;
            }

            switch (document.Type)
            {
                #region Sales Order

                case DocumentType.SalesOrder:
                    // Document Type
                    tran.ModID = ModuleID.OInv;
                    // Set inventory parameters
                    tran.Operation = InventoryOperation.Decrease;
                    // A sales order reduces stock at the item's current unit cost for the
                    // warehouse, not at a cost from the line.
                    tran.UnitCost = InventoryItem.GetItemUnitCost(this.WarehouseContext);
                    tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Sold;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Sold;
                    // Without a linked transaction code, or under periodic integration, the sales
                    // invoice code is used and the inventory transaction is not posted to GL.
                    if (Defaults.SalesInvoiceTransactionCode.LinkedTrCode == null
                        || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
                    {
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                        tran.PostToGL = false;
                    }
                    else
                    {
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode.LinkedTrCode;
                        // A cost of sales account already set on the detail is kept; otherwise the
                        // warehouse group's account is used, then the item group's; a zero ID at
                        // both leaves it unset and no override is passed.
                        if (detail.OverrideCostOfSalesAccount == null)
                        {
                            if (this.WarehouseContext != null
                                && this.WarehouseContext.Group != null
                                && this.WarehouseContext.Group.CostOfSalesAccountID != 0)
                            {
                                detail.OverrideCostOfSalesAccount = new GLAccount(WarehouseContext.Group.CostOfSalesAccountID);
                            }
                            else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)
                            {
                                detail.OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
                            }
                        }
                        // For a sale, cost of sales is the debit override and the stock account
                        // (same fallback order) the credit override.
                        if (detail.OverrideCostOfSalesAccount != null)
                            tran.OverrideDebitAccount = detail.OverrideCostOfSalesAccount;

                        if (detail.OverrideStockAccount == null)
                        {
                            if (this.WarehouseContext != null
                                && this.WarehouseContext.Group != null
                                && this.WarehouseContext.Group.StockAccountID != 0)
                            {
                                detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                            }
                            else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                            {
                                detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                            }
                        }
                        if (detail.OverrideStockAccount != null)
                            tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    }

                    tran.QuantityInvoiced = ToProcess;
                    if (InventoryItem.IsAttribute)
                    {
                        // The inverse attribute XML is used for the sales order's decrease, while
                        // credit notes and purchase orders use the non-inverse form.
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;
                #endregion

                #region Credit Note

                // A credit note returns goods to stock at the line's cost price, with the GL
                // accounts the reverse of a sale: stock as the debit override and cost of sales as
                // the credit override.
                case DocumentType.CreditNote:
                    tran.ModID = ModuleID.Crn;
                    // Set inventory parameters
                    tran.Operation = InventoryOperation.Increase;
                    tran.UnitCost = UnitCostPrice;
                    tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Credited;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Credited;
                    if (Defaults.SalesCreditNoteTransactionCode.LinkedTrCode == null
                        || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
                    {
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode;
                        tran.PostToGL = false;
                    }
                    else
                    {
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode.LinkedTrCode;
                        if (detail.OverrideStockAccount == null)
                        {
                            if (this.WarehouseContext != null
                                && WarehouseContext.Group != null
                                && WarehouseContext.Group.StockAccountID != 0)
                            {
                                detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                            }
                            else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                            {
                                detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                            }
                        }
                        if (detail.OverrideStockAccount != null)
                            tran.OverrideDebitAccount = detail.OverrideStockAccount;

                        if (detail.OverrideCostOfSalesAccount == null)
                        {
                            if (this.WarehouseContext != null
                                && this.WarehouseContext.Group != null
                                && this.WarehouseContext.Group.CostOfSalesAccountID != 0)
                            {
                                detail.OverrideCostOfSalesAccount = new GLAccount(this.WarehouseContext.Group.CostOfSalesAccountID);
                            }
                            else if (this.InventoryItem.Group != null && this.InventoryItem.Group.CostOfSalesAccountID != 0)
                            {
                                detail.OverrideCostOfSalesAccount = new GLAccount(this.InventoryItem.Group.CostOfSalesAccountID);
                            }
                        }
                        if (detail.OverrideCostOfSalesAccount != null)
                            tran.OverrideCreditAccount = detail.OverrideCostOfSalesAccount;
                    }

                    tran.QuantityInvoiced = ToProcess;
                    if (InventoryItem.IsAttribute)
                    {
                        // For attribute items the attribute transaction quantities are confirmed
                        // before they are serialised into the transaction.
                        ConfirmMaxTransactionQty();
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;
                #endregion

                #region Purchase Order
                case DocumentType.PurchaseOrder:
                    // GRV
                    if (!document.processLedger)
                    {
                        tran.TransactionCode = Defaults.PurchasesGrvTransactionCode;
                        tran.PostToGL = true;
                        tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
                    }
                    // Invoice
                    else
                    {
                        tran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode;
                        tran.PostToGL = false;
                    }

                    // If the detail has no stock account override, perpetual integration takes the
                    // stock account and periodic takes the purchases account, each from the
                    // warehouse group first and then the item group.
                    if (detail.OverrideStockAccount == null)
                    {
                        switch (Defaults.InventoryIntegrationMethod)
                        {
                            case InventoryIntegrationMethod.Perpetual:
                                if (this.WarehouseContext != null
                                    && this.WarehouseContext.Group != null
                                    && this.WarehouseContext.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.StockAccountID);
                                else if (this.InventoryItem.Group != null && this.InventoryItem.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.InventoryItem.Group.StockAccountID);
                                break;
                            case InventoryIntegrationMethod.Periodic:
                                if (this.WarehouseContext != null
                                    && this.WarehouseContext.Group != null
                                    && this.WarehouseContext.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.PurchasesAccountID);
                                else if (InventoryItem.Group != null && InventoryItem.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.PurchasesAccountID);
                                break;
                        }
                    }

                    // The debit override is the transaction code's credit account; the credit
                    // override is the detail's stock override when set, otherwise the code's debit
                    // account.
                    tran.OverrideDebitAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.CreditAccountID);
                    if (detail.OverrideStockAccount != null)
                        tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    else
                        tran.OverrideCreditAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.DebitAccountID);


                    tran.ModID = ModuleID.OGrv;
                    tran.Operation = InventoryOperation.Increase;
                    // Stock is received at the purchase unit cost plus the unit additional cost.
                    // Example: 20.00 plus 2.50 gives 22.50 per unit.
                    tran.UnitCost = PurchaseOrderUnitCost + UnitAdditionalCost;
                    tran.UnitSellingPrice = document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
                    tran.AdditionalCost = TotalAdditionalCost;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Purchased;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Purchased;
                    // With an invoice/GRV split that is not continuous, the inventory transaction
                    // carries no tax.
                    if (Defaults.PODefaults.bInvGrvSplit && !document.grvSplitContinuous)
                    {
                        tran.TaxRate = null;
                        tran.Tax = 0;
                    }

                    if (InventoryItem.IsAttribute)
                    {
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;

                #endregion

                #region Return to Supplier

                case DocumentType.ReturnToSupplier:

                    // A return to supplier picks the stock override account with the same
                    // perpetual/periodic rule as a purchase order, but only a credit override is
                    // set, falling back to the code's credit account.
                    if (detail.OverrideStockAccount == null)
                    {
                        switch (Defaults.InventoryIntegrationMethod)
                        {
                            case InventoryIntegrationMethod.Perpetual:
                                if (this.WarehouseContext != null
                                    && this.WarehouseContext.Group != null
                                    && this.WarehouseContext.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.StockAccountID);
                                else if (this.InventoryItem.Group != null && this.InventoryItem.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.InventoryItem.Group.StockAccountID);
                                break;
                            case InventoryIntegrationMethod.Periodic:
                                if (this.WarehouseContext != null && this.WarehouseContext.Group != null
                                    && this.WarehouseContext.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.WarehouseContext.Group.PurchasesAccountID);
                                else if (this.InventoryItem.Group != null
                                  && this.InventoryItem.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(this.InventoryItem.Group.PurchasesAccountID);
                                break;
                        }
                    }

                    tran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    tran.PostToGL = false;

                    tran.ModID = ModuleID.Rts;
                    tran.Operation = InventoryOperation.Decrease;
                    tran.UnitCost = PurchaseOrderUnitCost;
                    tran.UnitSellingPrice = document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
                    tran.AdditionalCost = TotalAdditionalCost;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Returned;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Returned;

                    if (detail.OverrideStockAccount != null)
                        tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    else
                        tran.OverrideCreditAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.CreditAccountID);

                    // Rts for attributes. Redefine transaction qty as negative qty.
                    if (InventoryItem.IsAttribute)
                    {
                        ConfirmMaxTransactionQty();
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);

                    break;
                #endregion

                default:
                    throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
            }

            // Runs the full processing checks (status, stock, expiry, purchase or sale rights) on
            // the lot before the transaction is built further; a null lot passes.
            ValidateLot(this.Lot, true);
            
            tran.InventoryItem = InventoryItem;
            // Keeps the transaction's manual cost flag only for sales orders and credit notes;
            // purchase orders and returns to supplier always turn it off.
            tran.UpdateManualCost = document.Type != DocumentType.PurchaseOrder && document.Type != DocumentType.ReturnToSupplier && tran.UpdateManualCost;
            tran.Unit = Unit;
            tran.Quantity = ToProcess;
            tran.Date = document.InvoiceDate;
            tran.Reference = document.Reference;
            tran.Reference2 = document.Reference2;
            // With line description posting on, the line's description must not be empty and the
            // document description goes to the GL description; otherwise the document description
            // is used.
            if (Defaults.Inventory.PostInventoryLineDescription)
            {
                if (Description.Length == 0)
                    throw new EvolutionException("Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
                tran.Description = Description;
                tran.GLDescription = document.Description;
            }
            else
            {
                tran.Description = document.Description;
            }
            
            tran.OrderNo = document.OrderNo;
            tran.ExtOrderNo = document.ExternalOrderNo;
            tran.RepresentativeID = RepresentativeID;
            // Set again for every document type, including sales orders and credit notes whose
            // branches did not set it.
            tran.AdditionalCost = TotalAdditionalCost;

            // Project ID
            tran.ProjectID = ProjectID;
            // Links the transaction to the archive passed into Process.
            tran.tran.InvNumKey = (SqlInt64)archID;
            if (WarehouseContext != null) tran.WarehouseID = WarehouseID;
            tran.SerialNumbers = SerialNumbers;
            
            tran.Lot = this.Lot;
            tran.BinLocation = BinLocation;

            // Transaction currency
            tran.Currency = document.Currency;

            // Exchange rate
            tran.ExchangeRate = document.ExchangeRate;

            tran.UserFields.Add(detail.UserFields, Module, UDFTableName.InvoiceLine);
            // Posting happens before the lot and order quantities below are updated, so a failed
            // post leaves them unchanged.
            tran.Post();

            // Lot
            if (Lot != null)
            {
                // The lot may have been created or given an ID during posting, so its ID and code
                // are copied back into the record.
                record.iLotID = Lot.ID;
                record.cLotNumber = Lot.Code;
            }

            // Order quantities are moved only for a row that exists in the database. The new
            // baseline is what remains after this run. Example: outstanding 10 and to-process 4
            // gives 6.
            if (LongID != 0)
            {
                UpdateOrderQuantity(MethodType.Process, QuantityDirection.Update);
                initQtyOrder = Outstanding - ToProcess;
            }

            // Only purchase orders update the item's last GRV cost.
            if (document.Type == DocumentType.PurchaseOrder)
                UpdateLastGRVCost();
        }

        /// <summary>
        /// Processes the current order line as a General Ledger line transaction.
        /// </summary>
        /// <param name="archID">The ID of the inventory archive in which all inventory transactions are stored.</param>
        internal void ProcessGeneralLedgerLine(long archID)
        {
            // Validate the input
            ValidateFinancialLine();
            GLTransaction tran = new GLTransaction();
            // This second transaction is only used for the GRV half of an invoice/GRV split
            // further down, where it is replaced by a clone.
            GLTransaction aicTran = new GLTransaction();

            // Attach financial transaction event handlers
            tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tran_GLCreditPosting);
            tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tran_GLDebitPosting);

            // Tax and foreign tax are the row's shares of the detail's to-process tax, taken as
            // absolute values and passed through the document discount.
            tran.TaxRate = TaxType;
            tran.Account = GLAccount;
            tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
            tran.ForeignTax = document.ApplyDiscount(Math.Abs(TotalToProcessTaxForeign));
            tran.Currency = document.Currency;

            // Exchange rate
            tran.ExchangeRate = document.ExchangeRate;

            switch (document.Type)
            {
                case DocumentType.SalesOrder:
                    tran.ModID = ModuleID.OInv;
                    // The amount is floored at 1.23e-09 for a non-negative to-process quantity and
                    // capped at it otherwise. Example: to-process 5 with total 0 gives 1.23e-09,
                    // with total 100 gives 100; to-process -2 with total -50 gives -50.
                    tran.Credit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
                    tran.ForeignCredit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
                    // A GL-module line on a sales order always uses the sales invoice code itself,
                    // not the linked code.
                    if (Defaults.SalesInvoiceTransactionCode.LinkedTrCode == null
                        || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic
                        || Module == Module.GL)
                    {
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                    }
                    else tran.TransactionCode = Defaults.SalesInvoiceTransactionCode.LinkedTrCode;
                    break;

                case DocumentType.CreditNote:
                    tran.ModID = ModuleID.Crn;
                    tran.Debit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
                    tran.ForeignDebit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
                    if (Defaults.SalesCreditNoteTransactionCode.LinkedTrCode == null
                        || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
                    {
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode;
                    }
                    else tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode.LinkedTrCode;
                    break;

                case DocumentType.PurchaseOrder:
                    tran.ModID = ModuleID.OGrv;
                    // Purchase lines are debited with the discounted total plus the additional
                    // cost. Example: 100.00 plus 10.00 gives 110.00, with the same floor and cap
                    // as the sales lines.
                    tran.Debit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExcl + TotalAdditionalCost, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl + TotalAdditionalCost, 1.23e-09);
                    tran.ForeignDebit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign + TotalAdditionalCostForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign + TotalAdditionalCostForeign, 1.23e-09);
                    if (document.processLedger)
                        tran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode;
                    else
                    {
                        // On the GRV side of a purchase order, an Inventory-module line carries no
                        // tax.
                        tran.TransactionCode = Defaults.PurchasesGrvTransactionCode;
                        //if using both inventory and gl as a sales invoice
                        if (Module == Module.Inventory || document.processLedger)
                        {
                            tran.Tax = 0;
                            tran.TaxRate = null;
                        }
                    }
                    //if using invoice\grv split the first part will be an invoice thus calling the code below..
                    if (Defaults.PODefaults.bInvGrvSplit && !document.grvSplitContinuous)
                    {
                        tran.Tax = 0;
                        tran.TaxRate = null;
                    }
                    break;
                case DocumentType.ReturnToSupplier:
                    tran.ModID = ModuleID.Rts;
                    tran.Credit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
                    tran.ForeignCredit = ToProcess >= 0 ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
                    tran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    break;
                default:
                    throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
            }

            tran.Date = document.InvoiceDate;
            tran.Reference = document.Reference;
            tran.Reference2 = document.Reference2;
            if (Defaults.Inventory.PostGLLineDescription)
            {
                if (Description.Length == 0)
                    throw new EvolutionException("Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
                tran.Description = Description;
            }
            else
            {
                tran.Description = document.Description;
            }
            tran.OrderNo = document.OrderNo;
            tran.ExtOrderNo = document.ExternalOrderNo;
            tran.Account = GLAccount;

            tran.ProjectID = ProjectID;
            tran.tran.DrCrAccount = (SqlInt32)document.AccountID;
            // Links the GL transaction to the parent detail row, not to this line detail's own ID.
            tran.tran.iInvLineID = (SqlInt64)detail.LongID;
            tran.IsSTGLDocLine = true;

            tran.UserFields.Add(detail.UserFields, Module, UDFTableName.InvoiceLine);

            //if not posting ledger by invoice only; Part1 of Invoice\GRV Split for POs
            if (document.Type != DocumentType.PurchaseOrder || Defaults.PODefaults.bInvGrvSplit)
            {
                tran.Post();
            }
            // Part2 of Invoice\GRV Split for POs
            if (!document.processLedger && document.Type == DocumentType.PurchaseOrder
                && Defaults.PODefaults.bInvGrvSplit && Module == Module.GL)
            {
                aicTran = (GLTransaction)tran.Clone();
                aicTran.Account = Defaults.PurchasesGrvTransactionCode.CreditAccount;
                aicTran.Invert();
                aicTran.iInvLineLongID = 0;
                aicTran.IsSTGLDocLine = false;
                aicTran.Tax = 0;
                aicTran.ForeignTax = 0;
                aicTran.TaxRate = null;
                document.glBatch.Add(aicTran, true, false);
            }
        }

        private void ValidateFinancialLine()
        {
            // A GL line with an account must have a tax type; RejectNull throws with the account
            // code in the message.
            if (Module == Module.GL && GLAccount != null)
                RejectNull(TaxType, string.Format("No Tax Type specified for ledger line. Account : '{0}'", GLAccount.Code));
        }

        /// <summary>
        /// Prepares lot data before the row is written, called from OnSave after the order
        /// quantities were updated: sets the item tracking flags on the detail, moves lot
        /// reservations and saves a new or changed lot.
        /// </summary>
        internal void InitiateLotItem()
        {
            if (this.Module == Module.Inventory)
            {
                Detail.record.bIsWhseItem = this.InventoryItem.IsWarehouseTracked;
                Detail.record.bIsLotItem = this.InventoryItem.IsLotTracked;
                // The serial flag is only ever set to true here, never cleared.
                if (this.InventoryItem.IsSerialTracked) Detail.record.bIsSerialItem = true;

                if (initQtyReserve > 0 && initLotID > 0 && LotID != initLotID)
                {
                    Lot lo = new Lot(initLotID);

                    // Return the quantity to the lot the quantity was previously reserved from; this
                    // to compensate before attempting to take the currently reserved quantity
                    // from the currently set lot.
                    lo.ReserveQty(initQtyReserve * -1, Detail.initWarehouseID, Detail.BinLocationID);
                }

                // If a lot was specified, save the details
                if (this.Lot != null)
                {
                    // A lot with the maximum expiry date is stored with the null date instead.
                    this.record.dLotExpiryDate = this.Lot.ExpiryDate == DateTime.MaxValue
                        ? Defaults.NullDate
                        : this.Lot.ExpiryDate;

                    // With the lot unchanged, only this line's reserved change, left on the shared
                    // static updateSOPOQty by OnSave or its UpdateOrderQuantity call, is applied
                    // to the lot.
                    if (initLotID == LotID)
                    {
                        if (!updateSOPOQty.fQtyReservedChange.IsNull
                                && Math.Abs(updateSOPOQty.fQtyReservedChange.Value) > 0)
                            this.Lot.ReserveQty(updateSOPOQty.fQtyReservedChange.Value, this.WarehouseID, this.BinLocationID);
                    }

                    // When the lot changed, the whole current reservation is taken from the new
                    // lot, after the earlier step released the old lot's baseline reservation.
                    if (initLotID != LotID && Reserved > 0)
                    {
                        // If the lot has been changed, reserve the complete quantity from the new lot.
                        Lot.ReserveQty(Reserved, WarehouseID, BinLocationID);
                    }

                    // The && binds tighter than ||, so this saves a dirty lot on any document, or
                    // an unsaved lot on a purchase order.
                    if (this.Lot.IsDirty || !this.Lot.IsSaved
                        && this.document.Type == DocumentType.PurchaseOrder) // special case: saving new PO within GRV
                    {
                        Lot.ExpiryDate = Lot.ExpiryDate;
                        Lot.LastGrvDate = document.InvoiceDate;
                        Lot.IsActive = true;
                        this.Lot.Save();
                        // Refetch the lot ID - it might have been generated during the save
                        this.LotID = this.Lot.ID;
                    }
                }
                else
                {   // If no lot specified, ensure the lot fields are blank
                    #region Blank out lot data fields
                    record.dLotExpiryDate = Defaults.NullDate;
                    #endregion
                }
            }
            else
            {   // If not Inventory order detail, ensure the lot fields are blank
                #region Blank out lot data fields
                record.dLotExpiryDate = Defaults.NullDate;
                #endregion
            }
        }

        /// <summary>
        /// Validate the lot.
        /// </summary>
        /// <param name="value">The lot.</param>
        /// <param name="processing">If <see langword="true" />, validates the context for processing.</param>
        private void ValidateLot(Lot value, bool processing)
        {
            if (value == null) return;

            // On documents that need an existing lot, an unsaved lot is refused in all cases, not
            // only when processing.
            if (!value.IsSaved && this.document != null && document.RequiresExistingLot)
                throw new EvolutionException("Lot '{0}' (inventory item '{1}') does not exist in the database and may therefore not be used on a document of type '{2}'",
                    value.Code, this.InventoryItem.Code, this.document.Type);

            if (processing)
            {
                // An unsaved lot without a status takes the item's initial lot status before the
                // status is required.
                if (!value.IsSaved && value.Status == null && InventoryItemID != 0) value.Status = this.InventoryItem.InitialLotStatus;
                if (value.Status == null) throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);

                if (ToProcess < 0) throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");

                if (document.RequiresExistingLot && document.RequiresLotStock)
                {
                    double lotQoh;
                    // Only the part of the to-process quantity not already reserved must be
                    // available in the lot. Example: to-process 8 with 5 reserved earlier checks
                    // 3; to-process 4 with 5 reserved checks 0.
                    double requiredQty = Utils.IsGreaterOrEqual(ToProcess, initQtyReserve)
                        ? ToProcess - initQtyReserve
                        : 0;
                    if (!value.CheckQtyAvailable(requiredQty, WarehouseID, BinLocationID, out lotQoh))
                        throw new EvolutionException("Insufficient quantity of Lot '{0}' (inventory item '{1}') available.  Required: {2}; available: {3}",
                        value.Code, this.InventoryItem.Code, ToProcess, lotQoh);
                }
                // Expiry is enforced only when the document requires it and the item's lots
                // expire; an invoice date after the lot's expiry date throws.
                if (document.RequiresUnexpiredLot && document.InvoiceDate > value.ExpiryDate && InventoryItemID != 0 && this.InventoryItem._LotsExpire)
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}; invoice date: {3:g}",
                        value.Code, InventoryItem.Code, value.ExpiryDate, document.InvoiceDate);

                if (document.RequiresPurchaseLot && !value.Status.AllowPurchases)
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be purchased while in the '{2}' status.",
                        value.Code, InventoryItem.Code, value.Status.Description);

                if (document.RequiresSellingLot && !value.Status.AllowSales)
                    throw new EvolutionException("Lot '{0}' (inventory item '{1}') cannot be sold while in the '{2}' status.",
                        Lot.Code, InventoryItem.Code, lot.Status.Description);
            }
        }

        /// <summary>
        /// Fills the shared static command with this row's document, units and lot, sets quantity
        /// changes by method and direction, and executes it to adjust item quantities in the
        /// database.
        /// </summary>
        private void UpdateOrderQuantity(MethodType methodType, QuantityDirection qtyDir)
        {
            SqlXml attributeXml = Utils.StringToSqlXML(string.Empty);
            SqlXml nullXml = Utils.StringToSqlXML(string.Empty);

            // Order Check
            updateSOPOQty.iInvoiceID = (SqlInt64)document.LongID;
            updateSOPOQty.DocType = (SqlInt32)(int)document.Type;
            updateSOPOQty.iUnitsOfMeasureStockingID = (SqlInt32)detail.record.iUnitsOfMeasureStockingID;
            updateSOPOQty.iUnitsOfMeasureID = (SqlInt32)record.iUnitsOfMeasureID;
            updateSOPOQty.iLotID = (SqlInt64)record.iLotID;

            switch (methodType)
            {
                case MethodType.Save:
                    if (InventoryItem.IsAttribute)
                        attributeXml = Utils.StringToSqlXML((string)xAttribute);
                    else
                        attributeXml = Utils.StringToSqlXML(string.Empty);

                    // Reset reverses the baseline quantities against the old item, warehouse, lot
                    // and bin from the baselines, before Update applies them to the new ones.
                    if (qtyDir == QuantityDirection.Reset)
                    {
                        updateSOPOQty.fQtyChange = (SqlDouble)(-initQtyOrder);
                        updateSOPOQty.fQtyReservedChange = (SqlDouble)(-initQtyReserve);
                        updateSOPOQty.InvDocState = (SqlInt32)(int)document.State;
                        updateSOPOQty.iStockCodeID = (SqlInt32)detail.initInventoryItemID;
                        updateSOPOQty.iWarehouseId = (SqlInt32)detail.initWarehouseID;
                        updateSOPOQty.iLotID = (SqlInt64)initLotID;
                        updateSOPOQty.iBinLocationID = (SqlInt32)initBinLocationID;
                        updateSOPOQty.xAttribute = attributeXml;

                        updateSOPOQty.Execute();
                    }

                    if (qtyDir == QuantityDirection.Update)
                    {
                        // Update sends only the change since the baseline. Example: outstanding 12
                        // against 10 gives +2 ordered; reserved 3 against 5 gives -2. Nothing is
                        // executed when both changes are zero.
                        updateSOPOQty.fQtyChange = (SqlDouble)(Outstanding - initQtyOrder);
                        updateSOPOQty.fQtyReservedChange = (SqlDouble)(Reserved - initQtyReserve);
                        updateSOPOQty.InvDocState = (SqlInt32)(int)DocumentState.PartiallyProcessed;
                        updateSOPOQty.iStockCodeID = (SqlInt32)InventoryItemID;
                        updateSOPOQty.iWarehouseId = (SqlInt32)WarehouseID;
                        updateSOPOQty.iLotID = (SqlInt64)LotID;
                        updateSOPOQty.iBinLocationID = (SqlInt32)BinLocationID;
                        updateSOPOQty.xAttribute = attributeXml;
                        if (updateSOPOQty.fQtyChange != 0 | updateSOPOQty.fQtyReservedChange != 0)
                            updateSOPOQty.Execute();
                    }
                    break;

                case MethodType.Delete:
                    // Delete removes the baseline ordered and reserved quantities from the current
                    // item, warehouse, lot and bin.
                    updateSOPOQty.fQtyChange = (SqlDouble)(-initQtyOrder);
                    updateSOPOQty.fQtyReservedChange = (SqlDouble)(-initQtyReserve);
                    updateSOPOQty.InvDocState = (SqlInt32)(int)document.State;
                    updateSOPOQty.iStockCodeID = (SqlInt32)InventoryItemID;
                    updateSOPOQty.iWarehouseId = (SqlInt32)WarehouseID;
                    updateSOPOQty.iLotID = (SqlInt64)LotID;
                    updateSOPOQty.iBinLocationID = (SqlInt32)BinLocationID;
                    updateSOPOQty.xAttribute = attributeXml;

                    updateSOPOQty.Execute();
                    break;

                case MethodType.Process:

                    // Processing removes the to-process quantity from the order and releases at
                    // most the reserved amount. Example: to-process 4 with 6 reserved releases 4;
                    // to-process 7 with 2 reserved releases 2; a zero or negative to-process
                    // releases none.
                    updateSOPOQty.fQtyChange = (SqlDouble)(-ToProcess);
                    if (ToProcess > 0)
                        updateSOPOQty.fQtyReservedChange = (SqlDouble)(-Math.Min(ToProcess, Reserved));
                    else
                        updateSOPOQty.fQtyReservedChange = (SqlDouble)0;
                    updateSOPOQty.InvDocState = (SqlInt32)(int)document.State;
                    updateSOPOQty.iStockCodeID = (SqlInt32)detail.initInventoryItemID;
                    updateSOPOQty.iWarehouseId = (SqlInt32)detail.initWarehouseID;
                    updateSOPOQty.iLotID = (SqlInt64)LotID;
                    updateSOPOQty.iBinLocationID = (SqlInt32)BinLocationID;
                    updateSOPOQty.xAttribute = nullXml;

                    updateSOPOQty.Execute();
                    break;
            }
        }

        /// <summary>
        /// Records the purchase unit cost as the last GRV cost, per warehouse when the item is
        /// warehouse tracked and costs are kept per warehouse, otherwise on the item, and notifies
        /// the linked supplier with the document's supplier and date.
        /// </summary>
        private void UpdateLastGRVCost()
        {
            bool costPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
            bool isWarehouseTracked = this.InventoryItem.IsWarehouseTracked;

            if (this.InventoryItem == null) return;
            // With per-warehouse costing for a warehouse-tracked item, no warehouse means there is
            // nothing to update.
            if (isWarehouseTracked & costPerWarehouse && this.Warehouse == null) return;

            if (!this.InventoryItem.IsSaved && this.document != null)
                throw new EvolutionException("Inventory item '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'",
                    this.InventoryItem.Code, this.document.Type);

            if (isWarehouseTracked && !this.Warehouse.IsSaved && this.document != null)
                throw new EvolutionException("Warehouse '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'",
                   this.Warehouse.Code, this.document.Type);
            
            if (isWarehouseTracked && costPerWarehouse)
            {
                InventoryItem.WarehouseContexts[Warehouse.Code].LastGrvCost = PurchaseOrderUnitCost;
                InventoryItem.WarehouseContexts[Warehouse.Code].LinkedSupplier.UpdateLastGRVCost(
                    InventoryItem,
                    Warehouse,
                    (Supplier)Document.Account,
                    PurchaseOrderUnitCost,
                    Document.InvoiceDate
                    );
                // The item is saved directly so the new cost is stored as part of processing.
                InventoryItem.Save();
            }
            else
            {
                InventoryItem.LastGrvCost = PurchaseOrderUnitCost;
                InventoryItem.LinkedSupplier.UpdateLastGRVCost(
                    InventoryItem, 
                    Warehouse,
                    (Supplier)Document.Account, 
                    PurchaseOrderUnitCost, 
                    Document.InvoiceDate
                    );
                InventoryItem.Save();
            }
        }

        /// <summary>
        /// Method that will use <see cref="AttributesHelper.ListAttributeQuantities"/> to list all attribute transaction
        /// quantities for the current quantity group (<see cref="AttributeTxQuantityGroup"/>).
        /// </summary>
        /// <returns><see cref="AttributeTxQuantityGroup"/></returns>
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            // Lists the group's quantities with the BatchLine group type, the same type
            // CommitDetailXml serialises with.
            return AttributesHelper.ListAttributeQuantities(AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Method that will use <see cref="AttributesHelper.ValidateNegativeAttributeQuantities(OrderLineDetail, out string[])"/> to determine if
        /// attribute quantity transactions will result in quantities below zero. <c>false</c> will be returned if the return result of
        /// <see cref="AttributesHelper.ValidateNegativeAttributeQuantities(OrderLineDetail, out string[])"/> return an array of attributes.
        /// </summary>
        /// <param name="arrayNegativeAttributes">Array of negative attributes if any.</param>
        /// <returns><c>false</c> if negative attributes exists, else <c>true</c>.</returns>
        public bool ValidateNegativeAttributeQuantities(out string[] arrayNegativeAttributes)
        {
            // A missing or non-attribute item returns false with an empty array; an attribute item
            // with no quantities returns true.
            bool retVal = true;
            arrayNegativeAttributes = new string[0];

            if (InventoryItem == null || InventoryItem.IsAttribute == false)
            {
                retVal = false;
                return retVal;
            }
            List<string> collNegativeAttributes = new List<string>();
            AttributeTxQuantityGroup attributeTxQuantityGroup = ListAttributeQuantities();
            if (attributeTxQuantityGroup != null
                && attributeTxQuantityGroup.AttributeTxQuantity.GetEnumerator().MoveNext())
            {
                int OrderStockID, OrderWhseID, OrderLotID, OrderBinLocID;
                string OrderAttributeTypeName, OrderAttributeValue;
                double OrderQty, OrderQtyToProcess;

                DataTable dTorderQty = AttributesHelper.DataTableTransactionAttributeQuantities();

                foreach (AttributeTxQuantity txAttrQty in attributeTxQuantityGroup.AttributeTxQuantity)
                {
                    OrderAttributeTypeName = OrderAttributeValue = string.Empty;
                    OrderQty = OrderQtyToProcess = 0;

                    OrderStockID = InventoryItemID;
                    OrderWhseID = WarehouseID;
                    OrderLotID = LotID;
                    OrderBinLocID = BinLocationID;

                    // Attributes are sorted by type name and underscores removed so the joined
                    // keys match the item's grouped rows. Example: Size=L and Colour=Red give
                    // "Colour;Size" and "Red;L".
                    foreach (Attribute attr in txAttrQty.Attribute.OrderBy(x => x.TypeName).ToArray<Attribute>())
                    {
                        OrderAttributeTypeName += attr.TypeName.Replace("_", "") + ";";
                        OrderAttributeValue += attr.Value.Replace("_", "") + ";";
                    }
                    // Removes the trailing semicolon left by the loop; empty strings stay empty.
                    OrderAttributeTypeName = OrderAttributeTypeName != String.Empty ? OrderAttributeTypeName.Remove(OrderAttributeTypeName.Length - 1) : OrderAttributeTypeName;
                    OrderAttributeValue = OrderAttributeValue != String.Empty ? OrderAttributeValue.Remove(OrderAttributeValue.Length - 1) : OrderAttributeValue;
                    OrderQty = txAttrQty.Qty;
                    OrderQtyToProcess = txAttrQty.QtyToProcess;

                    dTorderQty.Rows.Add(OrderStockID, OrderWhseID, OrderLotID, OrderBinLocID, OrderAttributeTypeName, OrderAttributeValue, OrderQty, OrderQtyToProcess);
                }

                // Every order row is compared with every item row; a row counts only when type
                // names, values, item, warehouse, lot and bin all match.
                DataTable dTitemAttrQty = InventoryItem.ListItemAttributeQuantitiesGrouped();
                string ItemAttributeTypeName, ItemAttributeValue;
                int ItemStockID, ItemWhseID, ItemLotID, ItemBinLocID;
                double ItemQtyOnHand, ItemQtyReserved, ItemQtyJCWIP, ItemQtyMFPWIP, ItemQtyFree;

                foreach (DataRow drOrder in dTorderQty.Rows)
                {
                    string OrderTypeName = drOrder["TypeName"].ToString();
                    string OrderValue = drOrder["Value"].ToString();
                    int OrderStkID = int.Parse(drOrder["StockID"].ToString());
                    int OrderWhlID = int.Parse(drOrder["WhseID"].ToString());
                    int OrderLotID_N = int.Parse(drOrder["LotID"].ToString());
                    int OrderBinLocID_N = int.Parse(drOrder["BinLocationID"].ToString());
                    OrderQty = double.Parse(drOrder["Qty"].ToString());
                    OrderQtyToProcess = double.Parse(drOrder["QtyToProcess"].ToString());

                    foreach (DataRow drItem in dTitemAttrQty.Rows)
                    {
                        ItemAttributeTypeName = drItem["TypeName"].ToString();
                        ItemAttributeValue = drItem["Value"].ToString();
                        ItemStockID = int.Parse(drItem["StockID"].ToString());
                        ItemWhseID = int.Parse(drItem["WhseID"].ToString());
                        ItemLotID = int.Parse(drItem["LotID"].ToString());
                        ItemBinLocID = int.Parse(drItem["BinLocationID"].ToString());
                        ItemQtyOnHand = double.Parse(drItem["QtyOnHand"].ToString());
                        ItemQtyReserved = double.Parse(drItem["QtyReserved"].ToString());
                        ItemQtyJCWIP = double.Parse(drItem["QtyJCWIP"].ToString());
                        ItemQtyMFPWIP = double.Parse(drItem["QtyMFPWIP"].ToString());
                        // Free stock is on hand less reserved and both work-in-progress
                        // quantities. Example: 20 - 5 - 2 - 1 gives 12.
                        ItemQtyFree = ItemQtyOnHand - ItemQtyReserved - ItemQtyJCWIP - ItemQtyMFPWIP;

                        if (ItemAttributeTypeName.Equals(OrderTypeName)
                            && ItemAttributeValue.Equals(OrderValue)
                            && ItemStockID.Equals(OrderStkID)
                            && ItemWhseID.Equals(OrderWhlID)
                            && ItemLotID.Equals(OrderLotID_N)
                            && ItemBinLocID.Equals(OrderBinLocID_N)
                            && OrderQtyToProcess > ItemQtyFree)
                        {
                            retVal = false;
                            string[] ArrayOrderTypeName = OrderTypeName.Split(';');
                            string[] ArrayOrderValue = OrderValue.Split(';');

                            string stringAttributePairs = string.Empty;
                            // Rebuilds type and value pairs for the message from the joined
                            // strings, e.g. "Colour: 'Red' Size: 'L'".
                            for (int i = 0; i < ArrayOrderTypeName.Count(); i++)
                            {
                                stringAttributePairs += ArrayOrderTypeName[i] + ": '" + ArrayOrderValue[i] + "' ";
                            }

                            string stringResult = string.Format("Attributes: [{0}] - Confirmed: {1} ; Available: {2}", stringAttributePairs.Trim(), OrderQtyToProcess, ItemQtyFree);

                            collNegativeAttributes.Add(stringResult);
                        }
                    }
                }
            }
            arrayNegativeAttributes = collNegativeAttributes.ToArray();
            return retVal;
        }

        /// <summary>
        /// Store the attribute transaction quantities for the line detail item.
        /// </summary>
        /// <param name="quantity">Transaction quantity.</param>
        /// <param name="toProcess">Transaction to process quantity.</param>
        /// <param name="reserved">Transaction reserved quantity.</param>
        /// <param name="args">The attribute type value pair array for the transaction.</param>
        public void SetAttributeQuantities(double quantity, double toProcess, double reserved, params AttributeTypeValue[] args)
        {
            if (InventoryItem == null)
                throw new EvolutionException("An Inventory Item needs to be set first.");
            if (InventoryItem.IsAttribute == false)
                throw new EvolutionException("Only Attribute Inventory Item can be set.");
            if (InventoryItem.IsAttribute && !InventoryItem.HasVariableAttributes)
                throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this Method. Set the OrderDetail Properties instead.");

            AttributesHelper.AttributeValidations(InventoryItem, args);

            int indexQty = ReturnTransactionQtyIndex(args);
            List<KeyValuePair<string, double>> prevQtyList = null;

            // True only for a negative index, i.e. the -1 returned when the combination was not
            // found: Abs(-1) is 1, not -1, so a new entry is added; 0 or above replaces that
            // entry.
            if (Math.Abs(indexQty) != indexQty)
            {
                AddTransactionQty(quantity, toProcess, reserved, args);
            }
            else
            {
                ResetTransactionQty(quantity, toProcess, reserved, indexQty, out prevQtyList);
            }
            ReCalcLineQuantity(prevQtyList, quantity, toProcess, reserved);

        }

        /// <summary>
        /// Store the attribute transaction quantities for the line detail item.
        /// </summary>
        /// <param name="quantity">Transaction quantity.</param>
        /// <param name="toProcess">Transaction to process quantity.</param>
        /// <param name="reserved">Transaction reserved quantity.</param>
        /// <param name="list">List of attribute type value pair for the transaction.</param>
        public void SetAttributeQuantities(double quantity, double toProcess, double reserved, List<AttributeTypeValue> list)
        {
            SetAttributeQuantities(quantity, toProcess, reserved, list.ToArray());
        }

        /// <summary>
        /// Locate the attribute transaction quantities for the given attribute values.
        /// </summary>
        /// <param name="args">The attribute type value pair array for the transaction.</param>
        /// <returns>
        /// Index of the attribute transaction quantities. Returns <b>-1</b> if transaction not found.
        /// </returns>
        private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
        {
            // Delegates the lookup to AttributesHelper; -1 means no entry matches the given
            // attribute values.
            return AttributesHelper.TransactionQtyIndex(AttributeTxQuantityGroup, args);
        }

        /// <summary>
        /// Replace the existing attribute transaction quantities.
        /// </summary>
        /// <param name="quantity">Transaction quantity.</param>
        /// <param name="toProcess">Transaction to process quantity.</param>
        /// <param name="reserved">Transaction reserved quantity.</param>
        /// <param name="index">Index of the attribute transaction quantities.</param>
        /// <param name="prevQtyList">List of previous quantities.</param>
        private void ResetTransactionQty(double quantity, double toProcess, double reserved, int index, out List<KeyValuePair<string, double>> prevQtyList)
        {
            AttributesHelper.ResetTransactionQty(AttributeTxQuantityGroup, quantity, toProcess, reserved, index, out prevQtyList);
        }

        /// <summary>
        /// Initialise and add attribute transaction quantities.
        /// </summary>
        /// <param name="quantity">Transaction quantity.</param>
        /// <param name="toProcess">Transaction to process quantity.</param>
        /// <param name="reserved">Transaction reserved quantity.</param>
        /// <param name="args">The attribute type value pair array for the transaction.</param>
        private void AddTransactionQty(double quantity, double toProcess, double reserved, params AttributeTypeValue[] args)
        {
            AttributeCollection attrTypeVal = new AttributeCollection();
            foreach (AttributeTypeValue attTypeVal in args)
            {
                Attribute attr = AttributesHelper.CreateAttribute(attTypeVal);
                attrTypeVal.Add(attr);
            }

            // A new quantity collection holding one attribute combination is added to the group
            // with the given three quantities.
            AttributeTxQuantityCollection attributeTxQuantity = new AttributeTxQuantityCollection(AttributeTxQuantityGroup)
            { Qty = quantity, QtyToProcess = toProcess, QtyReserved = reserved };
            attributeTxQuantity.Add(attrTypeVal);
            AttributeTxQuantityGroup.Add(attributeTxQuantity);
        }

        /// <summary>
        /// Prepare the order detail line quantity after attribute transaction quantity has been set.
        /// </summary>
        /// <param name="prevQtyList">List of previous quantities.</param>
        /// <param name="qty">Transaction quantity.</param>
        /// <param name="qtyToProcess">Transaction to process quantity.</param>
        /// <param name="qtyReserved">Transaction reserved quantity.</param>
        private void ReCalcLineQuantity(List<KeyValuePair<string, double>> prevQtyList, double qty, double qtyToProcess, double qtyReserved)
        {
            // The order matters: Quantity is set before ToProcess and Reserved because their
            // setters check against Outstanding, which is derived from Quantity. Each total is set
            // on this row and on the parent detail.
            detail.UseAttributeQtyMethod = true;

            detail.Quantity = this.Quantity = AttributeTxQuantityGroup.TotalQty;
            detail.ToProcess = this.ToProcess = AttributeTxQuantityGroup.TotalQtyToProcess;
            detail.Reserved = this.Reserved = AttributeTxQuantityGroup.TotalQtyReserved;
        }

        internal void ConfirmMaxTransactionQty()
        {
            // Runs only for attribute items with a quantity group.
            if (InventoryItem.IsAttribute && AttributeTxQuantityGroup != null)
            AttributesHelper.ConfirmMaxTransactionQty(AttributeTxQuantityGroup);
        }

        internal void ZeroizeTransactionQty(params QuantityType[] args)
        {
            // Zeroes the group's quantities once for each quantity type passed; an empty list
            // changes nothing.
            Array.ForEach(args, (qtyType) =>
            {
                AttributesHelper.ZeroizeTransactionQty(AttributeTxQuantityGroup, qtyType);
            });
        }

        internal void UpdateProcessedAttributes()
        {
            // Processed attribute quantities are updated only for sales orders and purchase
            // orders.
            if (document.Type == DocumentType.SalesOrder || document.Type == DocumentType.PurchaseOrder)
                foreach (AttributeTxQuantityCollection attrTxQty in AttributeTxQuantityGroup)
                {
                    attrTxQty.UpdateProcessed();
                }
        }

        internal void CommitDetailXml()
        {
            // Serialises the attribute group and quantities into the record's attribute XML; a
            // null result is ignored by the xAttribute setter.
            this.xAttribute = AttributesSerialization.OrderDetailAttribute(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.BatchLine);
        }
        
        internal static int Find(string criteria)
        {
            return 0;
        }
       
        /// <summary>
        /// Copies keys, lot, bin and unit into the record, validates, adjusts order quantities
        /// unless the document is a quote, prepares the lot, then resets the baselines and inserts
        /// or updates the row.
        /// </summary>
        protected internal override void OnSave()
        {
            record.iLDInvoiceID = document.LongID;
            record.iLDInvoiceLineID = detail.LongID;
            record.bMatrixEntry = detail.UseQtyMatrixEntry;
            record.iLotID = LotID;
            record.cLotNumber = (Lot != null) ? Lot.Code : string.Empty;
            // The stored stock bin location is 0 whenever item, warehouse or bin is missing.
            record.iStockBinLocationID = BinLocationContext != null
                ? BinLocationContext.ID
                : 0;
            record.iUnitsOfMeasureID = UnitID;

            // Non-attribute items are saved without an attribute group or attribute XML.
            if (InventoryItem != null && InventoryItem.IsAttribute == false)
            {
                record.iAttributeGroupID = 0;
                record.xAttribute = string.Empty;
            }

            Validate();
            // The shared command starts from this line's own reserved change (none for quotes), so
            // InitiateLotItem never applies another line's change when no update runs below.
            updateSOPOQty.fQtyReservedChange = document.State == DocumentState.Quote ? SqlDouble.Null : (SqlDouble)(Reserved - initQtyReserve);
            if (document.State != DocumentState.Quote)
            {
                // Quantities are moved while the document is unprocessed, partially processed or
                // not being processed.
                if (document.State == DocumentState.Unprocessed
                    || document.State == DocumentState.PartiallyProcessed
                    || !document.IsProcessing)
                {
                    if (LongID != 0)
                    {
                        // If instance is saved (ie it has a valid ID that isn't 0) and already detached.
                        // (Reset init values)
                        if (this.Module == Module.Inventory)
                        {
                            // When item, warehouse, lot or bin changed on a saved row, the old
                            // quantities are reversed and the baselines zeroed, so the Update
                            // below applies the full current quantities. Example: 5 reserved moved
                            // between warehouses releases 5 in the old one and reserves 5 in the
                            // new one.
                            if (detail.initInventoryItemID != InventoryItem.ID
                                || detail.initWarehouseID != WarehouseID
                                || initLotID != LotID || initBinLocationID != BinLocationID)
                            {
                                UpdateOrderQuantity(MethodType.Save, QuantityDirection.Reset);
                                detail.initInventoryItemID = InventoryItem.ID;
                                detail.initWarehouseID = WarehouseID;
                                initQtyOrder = initQtyReserve = 0;
                                initLotID = LotID;
                                initBinLocationID = BinLocationID;
                            }
                        }
                        else if (Module == Module.GL)
                        {
                            // GL rows copy the line's ledger account into the parent detail
                            // record.
                            detail.record.iLedgerAccountID = GLAccount.ID;
                        }
                    }

                    // Update the stock codes in the database (update Qty and Qty reserved on item).
                    if (Module == Module.Inventory) { UpdateOrderQuantity(MethodType.Save, QuantityDirection.Update); }
                }
            }
            InitiateLotItem();

            // After the quantities are applied, the current values become the baselines for the
            // next save.
            initQtyReserve = Reserved;
            initQtyOrder = Outstanding;

            // A zero key (new or detached row) inserts; any other key updates.
            if (record.idInvoiceLineDetails == 0)
                record.Insert();
            else
                record.Update();
        }

        internal DataTable List(string criteria)
        {
            return null;
        }

        protected internal override void OnDelete()
        {
            // Deletion is refused for a row not attached to a detail.
            if (detail == null)
                throw new EvolutionException("A line detail record cannot be deleted unless it belongs to a line detail collection.");
        }

        internal OrderLineDetail Clone()
        {
            // MemberwiseClone is shallow, so the copy shares document, detail, lot, bin, unit and
            // attribute group; only the record is cloned, so record edits on the copy do not reach
            // this row.
            OrderLineDetail tran = (OrderLineDetail)MemberwiseClone();
            tran.record = (DBInvoiceLineDetails)record.Clone();
            return tran;
        }

        public override string ToString()
        {
            if (this.InventoryItem == null) return base.ToString();
            // A missing warehouse shows as empty text in the result, because interpolating a null
            // value produces nothing.
            return $"{this.InventoryItem.Description} : {this.Warehouse?.Description} : {this.Quantity}";
        }

        internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
        internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

        /// <summary>
        /// Passed to the inventory and GL transactions in the Process methods and re-raised to this
        /// row's own subscribers; nothing happens when there are none.
        /// </summary>
        internal void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (GLDebitPosting != null)
            {
                GLDebitPosting(sender, e);
            }
        }

        internal void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (GLCreditPosting != null)
            {
                GLCreditPosting(sender, e);
            }
        }
    }
}
