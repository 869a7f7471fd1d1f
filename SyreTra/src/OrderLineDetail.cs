/*
 * Keeps one stored line detail of an order-type document in step with the stock order and
 * reservation totals, and posts it when the document is processed. A line is created on its own,
 * attached to its parent document and detail through SetDocumentLineDetail, and then saved through
 * OnSave. OnSave reverses any earlier effect under an old item, warehouse, lot or bin, applies the
 * change since the last save through the shared updateSOPOQty command, adjusts lot reservations
 * and writes the record. The init* fields hold what has already been applied, so each save or
 * process posts only the difference. Process sends inventory lines to an InventoryTransaction and
 * all other lines to a GLTransaction, configured per document type. Attribute items keep
 * per-attribute quantities whose totals are pushed back into the line and its detail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using SyreTra.Exceptions;
using SyreTra.Internal.Database;
using Math = System.Math;

namespace SyreTra
{
    /// <summary>
    /// A line within an order.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class OrderLineDetail : BranchedRecordBase
    {
        private OrderBase document;
        private OrderDetail detail;
        private Lot lot;
        private InventoryBin bin;
        private BinLocationContext binLocationContext;
        private Unit unit;
        private AttributeGroup _attributeGroup;
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        /// <summary>
        /// The stored row behind this line. Every quantity, lot, bin and unit property reads or
        /// writes its columns directly, and Clone copies it separately from the rest of the object.
        /// </summary>
        internal DBInvoiceLineDetails record = new DBInvoiceLineDetails();
        /// <summary>
        /// Outstanding quantity already counted on the stock order totals. UpdateOrderQuantity
        /// posts Outstanding minus this value on save, so a line saved at 10 outstanding and then
        /// changed to 7 posts -3 rather than re-adding 7.
        /// </summary>
        internal double initQtyOrder = 0;
        /// <summary>
        /// Reserved quantity already counted on the stock reservation totals. It is the baseline
        /// for the reserve change posted on save and for the extra-reservation check in Validate.
        /// </summary>
        internal double initQtyReserve = 0;
        private static UpdateAttributesQuantities updateItemAttributeQty = new UpdateAttributesQuantities();
        /// <summary>
        /// One command object shared by every line because it is static. UpdateOrderQuantity
        /// overwrites its parameters before each Execute, and InitiateLotItem later reads the
        /// fQtyReservedChange left on it by the last save, so that order of calls must be kept.
        /// </summary>
        private static readonly InvoiceLinesUpdateOnSOPO updateSOPOQty = new InvoiceLinesUpdateOnSOPO();
        /// <summary>
        /// Lot and bin IDs under which quantities were last posted. OnSave compares them with the
        /// current LotID and BinLocationID to decide whether the old posting must be reversed
        /// before the new one is applied.
        /// </summary>
        private int initLotID;
        private int initBinLocationID;

        #region Constructors
        /// <summary>
        /// Initialise sets empty attribute XML, a fresh attribute quantity collection and zero
        /// baselines, so a new line has nothing counted yet.
        /// </summary>
        internal OrderLineDetail()
        {
            Initialise();
        }
        /// <summary>
        /// Each of these overloads passes an empty string for the parts it does not supply, and the
        /// full constructor treats an empty string as "leave unset".
        /// </summary>
        internal OrderLineDetail(double quantity) : this(string.Empty, string.Empty, string.Empty, quantity) { }
        internal OrderLineDetail(Lot lot) : this(lot.Code, string.Empty, string.Empty, 0) { }
        internal OrderLineDetail(InventoryBin bin) : this(string.Empty, bin.Name, string.Empty, 0) { }
        internal OrderLineDetail(Unit unit) : this(string.Empty, string.Empty, unit.Code, 0) { }
        internal OrderLineDetail(Lot lot, InventoryBin bin, Unit unit, double quantity) : this(lot.Code, bin.Name, unit.Code, quantity) { }

        /// <summary>
        /// Each non-empty code is looked up first. A code that is not found leaves that property
        /// null instead of throwing, so a bad lot, bin or unit code is dropped without an error.
        /// </summary>
        internal OrderLineDetail(string lotNumber, string binName, string unitCode, double quantity)
            : this()
        {
            // The lot criteria filter on both description and stock item ID. Single quotes in the
            // lot number are doubled so the code can sit inside the quoted criteria text.
            var critLot = string.Empty;
            critLot = !string.IsNullOrEmpty(lotNumber) 
                ? string.Format("cLotDescription = '{0}' and iStockID = {1}" , lotNumber.Replace("'", "''"), InventoryItemID) 
                : string.Empty;
            
            if (!string.IsNullOrEmpty(lotNumber))
                Lot = SyreTra.Lot.Find(critLot) != -1 ? new Lot(lotNumber): null;
            else
                Lot = null;

            if (!string.IsNullOrEmpty(binName))
                BinLocation = InventoryBin.FindByName(binName) != -1 ? new InventoryBin (binName): null;                
            else 
                BinLocation = null;

            if (!string.IsNullOrEmpty(unitCode))
                this.Unit = SyreTra.Unit.FindByCode(unitCode) != -1 ? new Unit(unitCode) : null;
            else 
                this.Unit = null;
            
            // Goes through the Quantity setter, so the value is rounded and ToProcess and Reserved
            // may be adjusted with it.
            Quantity  = quantity;
        }

        /// <summary>
        /// Instantiate the object and use the specified record.
        /// </summary>
        /// <param name="id">The record to use.</param>
        internal OrderLineDetail(long id)
        {
            // Unlike the other constructors this one does not call Initialise. It loads the stored
            // row and takes its current outstanding, reserved, lot and bin as the baseline already
            // reflected on stock totals, so the first save after loading posts only later edits.
            record.Get(id);
            initQtyOrder = Outstanding;
            initQtyReserve = Reserved;
            initLotID = record.iLotID;
            // The row stores a link to a stock bin location record rather than the bin itself, so
            // the bin ID is resolved from that link through FindBinLocationID.
            initBinLocationID = BinLocationContext.FindBinLocationID(record.iStockBinLocationID);
            // The attribute collection is built only after the row is loaded, so it is created
            // with the stored data already in place.
            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// The ID number of this record (32-bit).
        /// </summary>
        public override int ID
        {
            // The 64-bit key is narrowed through Utils.TransitionIntDownCast; LongID returns the
            // key unchanged.
            get { return Utils.TransitionIntDownCast(record.idInvoiceLineDetails); }
        }

        /// <summary>
        /// The ID number of this record (64-bit).
        /// </summary>
        public override long LongID
        {
            get { return record.idInvoiceLineDetails; }
        }
        #endregion

        #region Internal properties
        internal override int getBranchID()
        {
            // The branch is kept on the row itself, so it is written with the line on insert or
            // update.
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// The document that this line belongs to.
        /// </summary>
        internal OrderBase Document
        {
            get { return document; }
        }

        /// <summary>
        /// The detail that this line belongs to.
        /// </summary>
        internal OrderDetail Detail
        {
            get { return detail; }
        }

        internal bool IsLoading { get; set; }

        /// <summary>
        /// The inventory item to which this line refers.
        /// </summary>
        internal InventoryItem InventoryItem
        {
            // Returns null until SetDocumentLineDetail has attached a detail, so every
            // item-dependent check in this class depends on the line being attached first.
            get
            {
                if (detail == null)
                    return null;

                return detail.InventoryItem;
            }
        }

        /// <summary>
        /// The ID of the inventory item to which this line refers.
        /// </summary>
        internal int InventoryItemID
        {
            // Gives 0 instead of null when no detail or item is set, which is why callers in this
            // class compare the item ID with 0.
            get
            {
                if (detail == null)
                    return 0;

                return detail.InventoryItem != null ? detail.InventoryItem.ID : 0;
            }
        }

        /// <summary>
        /// The warehouse under which this transaction is stored.
        /// </summary>
        internal Warehouse Warehouse
        {
            // Warehouse, WarehouseContext and their IDs all come from the parent detail, so
            // changing the warehouse on the detail changes it for every line under it.
            get
            {
                if (detail == null)
                    return null;

                return detail.Warehouse;
            }
        }

        /// <summary>
        /// The ID of the warehouse under which this transaction is stored.
        /// </summary>
        internal int WarehouseID
        {
            // 0 means no detail or no warehouse. UpdateOrderQuantity sends this value with each
            // quantity change.
            get
            {
                if (detail == null)
                    return 0;

                return detail.Warehouse != null ? detail.Warehouse.ID : 0;
            }
        }

        /// <summary>
        /// The warehouse context of this and the previous transaction.
        /// </summary>
        internal WarehouseContext WarehouseContext
        {
            get
            {
                if (detail == null)
                    return null;

                return detail.WarehouseContext;
            }
        }

        /// <summary>
        /// The lot associated with this line.
        /// </summary>
        internal Lot Lot
        {
            // Built lazily and cached: by stored lot ID when one is set, otherwise from the stored
            // lot number and the line's item with the stored expiry date, which covers a lot that
            // has no ID yet. It stays null when neither is known or no item is attached.
            get
            {
                if (lot == null)
                {
                    if (record.iLotID > 0)
                        lot = new Lot(record.iLotID);
                    else if ((record.cLotNumber.Length > 0) && InventoryItem != null)
                    {
                        lot = new Lot(record.cLotNumber, InventoryItem);
                        lot.ExpiryDate = record.dLotExpiryDate;
                    }
                }
                
                return lot;
            }
            // Only inventory lines accept a lot. GL lines may only clear it, and any other
            // non-null assignment throws. Module is Unknown until a detail is attached, so a lot
            // can only be assigned once the line belongs to an inventory detail.
            set
            {
                if (Module == Module.Inventory)
                {
                    if (value == null)
                    {
                        record.iLotID = 0;
                        record.cLotNumber = string.Empty;
                    }
                    else
                    {
                        // if lot doesn't have an item set, then assume that it belongs to the inventory item of this line >> FAIL throw exception if InventoryItemID = 0
                        if (value.InventoryItemID == 0)
                        {
                            // A lot with no item is tied to this line's item through FindExisting.
                            // If the line has no item either, there is nothing to tie it to and
                            // the assignment fails.
                            if (InventoryItemID != 0)
                                value.FindExisting(InventoryItemID);
                            else
                                throw new EvolutionException("An inventory item must be specified when specified a lot number on an inventory document.");
                        }
                        else
                        {
                            // if the lot specified belongs to a different item, then fail.
                            if (InventoryItemID != 0 )
                            {
                                //check the lot item belongs to the detail inventory item
                                if (!(value.InventoryItemID == InventoryItemID))
                                    throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'",
                                                                 value.Code, value.InventoryItem.Code, detail.InventoryItem.Code);
                            }
                            else
                            {
                                //If no Item has been entered but a lot is selected get item from lot.
                                detail.InventoryItemID = value.InventoryItemID;
                            }
                        }

                        // With processing false, ValidateLot only runs the existence check. An
                        // unsaved lot is rejected here when the document requires existing lots,
                        // while the stock, expiry and status checks wait until processing.
                        ValidateLot(value, false);
                        record.iLotID = value.ID;
                        record.cLotNumber = value.Code;

                        // Every serial number on the parent detail is moved to the new lot ID, so
                        // serials and lot stay together. This covers all serials of the detail,
                        // not only those of this line.
                        foreach (var serialNo in detail.SerialNumbers)
                        {
                            serialNo.LotID = value.ID;
                        }
                    }

					// Set the lot
					lot = value;
                }
                else if ((value == null) && Module == Module.GL)
                {
                    // Clearing the lot on a GL line only empties the lot columns. No validation
                    // runs and serials are left alone.
                    record.iLotID = 0;
                    record.cLotNumber = string.Empty;

					// Set the lot
					lot = value;
                }
                else if (value != null)
                {
                    // Also reached for a line whose module is not yet known, because only the
                    // Inventory and GL branches accept a value.
                    throw new EvolutionException("Cannot set the Lot on a General Ledger order detail line.");
                }

			}
		}

        internal int LotID
        {
            get { return record.iLotID; }
            set {
                // Acts only on a real change. It writes the ID, reads the code from the lot record
                // and clears the cached object so the Lot getter rebuilds from the new ID.
                // Assigning the same ID keeps the cached lot, including any unsaved edits.
                if ((value != record.iLotID))
                {
                    record.iLotID = value;
                    record.cLotNumber = new Lot(value).Code;
                    //reset object
                    lot = null;
                }
            }
        }

        internal string LotNumber
        {
            // Raw access to the lot number column, with no lookup or validation and no reset of
            // the cached lot.
            get { return record.cLotNumber;}
            set { record.cLotNumber = value;}
        }

        /// <summary>
        /// The bin location of this line.
        /// </summary>
        internal InventoryBin BinLocation
        {
            get 
            {
                // When a stock bin location link is stored, the bin is resolved again on every
                // read and replaces the cached one. The cached bin is returned as is only while
                // the link is 0.
                if (record.iStockBinLocationID > 0)
                    bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                return bin; 
            }
            set 
            {
                // Assigning a value that RecordBase.AreEqual matches with the current warehouse or
                // the current bin leaves the line unchanged.
                if (Warehouse != null && RecordBase.AreEqual(Warehouse, value))
                    return;

                if (BinLocation != null && RecordBase.AreEqual(BinLocation, value))
                    return;

                // Null clears the link. Otherwise the stock bin location for this item, warehouse
                // and bin is looked up and its ID stored, so the item and warehouse must be set
                // before the bin.
                binLocationContext = null;
                if (value == null)
                    record.iStockBinLocationID = 0;
                else
                    record.iStockBinLocationID = BinLocationContext.ReturnStockBinLocation(InventoryItem, Warehouse, value).ID;

                bin = value; 
            }
        }

        internal int BinLocationID
        {
            get
            {
                // Refreshes the cached bin from the stored link in the same way as BinLocation,
                // and returns 0 when there is no bin.
                if (record.iStockBinLocationID > 0)
                    bin = BinLocationContext.ReturnBinLocation(record.iStockBinLocationID);
                return bin != null ? bin.ID : 0;
            }
            set 
            {
                if (value != BinLocationID) 
                    BinLocation = value > 0 ? new InventoryBin(value) : null; }
        }
        /// <summary>
        /// Warehouse bin location context of this line. If this exists for an order line, then the bin location should have been taken from here and not directly from the bin location record.
        /// </summary>
        internal BinLocationContext BinLocationContext
        {
            get
            {
                // Resolved once, only when item, warehouse and bin are all known, then cached.
                // Assigning BinLocation clears it; later changes to the warehouse do not refresh it
                // unless it is assigned again. OnSave stores this context's ID as the line's bin link, so this cache
                // decides which bin is saved.
                if (binLocationContext == null)
                {
                    if ((detail.InventoryItem != null) && (detail.Warehouse != null) && (BinLocation != null))
                        binLocationContext = BinLocationContext.ReturnStockBinLocation(detail.InventoryItem, detail.Warehouse, BinLocation);
                }

                return binLocationContext;
            }

            set
            {
                binLocationContext = value;
            }
        }

        /// <summary>
        /// The unit associated with this line.
        /// </summary>
        internal Unit Unit
        {
            get
            {
                // Loaded lazily from the stored unit ID; 0 means no unit.
                if (unit == null)
                    if (record.iUnitsOfMeasureID > 0)
                        unit = new Unit(record.iUnitsOfMeasureID);
                return unit;
            }
            set
            {
                // The unit must already be saved and must pass the compatibility check before its
                // ID is stored; null clears the unit.
                RecordBase.RejectUnsaved(value);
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
            get { return record.iUnitsOfMeasureID; }
            set 
            {
                // The Unit is constructed before the record is changed, so if construction throws,
                // the stored ID stays as it was. Unlike the Unit setter, this path runs neither
                // the saved check nor the compatibility check.
                if (value != record.iUnitsOfMeasureID)
                {
                    Unit u = new Unit(value);
                    record.iUnitsOfMeasureID = value;
                    unit = u;
                }
            }
        }
    
        /// <summary>
        /// The serialized containers identified and specified for this transaction.
        /// </summary>
        internal SerialNumberCollection SerialNumbers
        {
            get
            {
                // Serial numbers belong to the detail, so every line of a detail sees the same
                // collection.
                if (detail == null)
                    return null;

                return detail.SerialNumbers;
            }
        }

        /// <summary>
        /// Attributes for an attribute inventory item.
        /// </summary>
        internal object xAttribute //xml in SQL
        {
            get
            {
                return record.xAttribute; //string in c#
            }
            set
            {
                // Null is ignored, so the stored attribute XML can be replaced but never cleared
                // to null through this setter.
                if (value != null)
                    record.xAttribute = value;
            }
        }

        /// <summary>
        /// AttributeGroup for an attribute inventory item. Obtained from InventoryItem since AttributeGroupID not available here.
        /// </summary>
        private AttributeGroup AttributeGroup
        {
            get
            {
                // Deserialized from the item's attribute XML on every read. The field is
                // overwritten each time, so it never holds an older group, and it is null for
                // non-attribute items.
                if (InventoryItem != null && InventoryItem.IsAttribute)
                    _attributeGroup = AttributesSerialization.DeserializeGroup((string)InventoryItem.xAttribute);
                else
                    _attributeGroup = null;

                return _attributeGroup;
            }
        }

        /// <summary>
        /// Attributes collection for an attribute inventory item.
        /// </summary>
        internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            // Created in Initialise or the ID constructor. SetAttributeQuantities and the
            // serialization calls in Process and CommitDetailXml all work on this collection.
            get { return attributeTxQuantityGroup; }
        }
        #endregion

        #region Properties pulled from of the product line

        /// <summary>
        /// The quantity of the line before processing.
        /// </summary>
        internal double Quantity
        {
            get { return record.fldQty; }
            set
            {
                // A drop below the processed quantity is allowed only within 0.005. With 5
                // processed, 4.996 is accepted (gap 0.004) but 4.99 throws (gap 0.01).
                if ((Processed > 0) && (Processed - value > 0.005))
                    throw new EvolutionException("Order quantity cannot be less than the quantity already processed.");
                // Rounded to the stock quantity decimals from the defaults before anything reads
                // it.
                record.fldQty = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
                // On documents without partial processing, this pulls ToProcess up or down to the
                // new quantity.
                UpdateToProcessQty();
                // The reservation is capped at the new quantity: lowering the quantity from 10 to
                // 8 with 10 reserved sets Reserved to 8 through its setter, which checks it
                // against Outstanding.
                if ((Quantity > 0.0) && (Reserved > Quantity))
                    Reserved = Quantity;
            }
        }

        /// <summary>
        /// The quantity of the line which is still outstanding.
        /// </summary>
        internal double Outstanding
        {
            // Computed on each read and rounded to the quantity decimals: 10 ordered with 3.5
            // processed gives 6.5.
            get { return Math.Round(record.fldQty - record.fldQtyProcessed, (int)Defaults.STDefaults.QuantDec); } // calculated; not stored
        }

        /// <summary>
        /// The amount processed so far. This is the sum of all the ToProcess amounts ti date.
        /// </summary>
        internal double Processed
        {
            // There is no setter here, so this class never changes the processed quantity itself;
            // Outstanding follows whatever is stored.
            get { return record.fldQtyProcessed; }
        }

        /// <summary>
        /// The quantity reserved.
        /// </summary>
        internal double Reserved
        {
            get { return record.fldQtyReserved; }
            set
            {
                // The reservation must lie between 0 and Outstanding. With 6.5 outstanding, 7
                // throws and 6.5 is accepted. Unlike Quantity and ToProcess, the value is stored
                // without rounding.
                if (value < 0)
                    throw new EvolutionException("Reserved quantity cannot be negative.");

                if (value > Outstanding)
                    throw new EvolutionException("Reserved quantity cannot exceed outstanding quantity.");

                record.fldQtyReserved = value;
            }
        }

        /// <summary>
        /// The amount that is to be processed.
        /// </summary>
        internal double ToProcess
        {
            get { return record.fldQtyToProcess; }
            set
            {
                // We should refuse to set the to Process if the quantity outstanding is zero.  It is after all nonsense to change the value at the time
                // Also refuse if the value is more than the quantity or if it is negative.
                if (Outstanding < 0)
                {
                    // A negative outstanding quantity only allows values between it and zero: with
                    // -4 outstanding, -2 and -4 are accepted, while -5 or any positive value
                    // throws.
                    if ((InventoryTransaction.QtyCompare(value, Outstanding) < 0) || (value > 0))
                        throw new EvolutionException("ToProcess quantity cannot be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value);
                }
                else
                {
                    // For a non-negative outstanding quantity the value must lie between 0 and
                    // Outstanding, compared through InventoryTransaction.QtyCompare.
                    if ((InventoryTransaction.QtyCompare(value, Outstanding) > 0) || (value < 0)) 
                        throw new EvolutionException("ToProcess quantity could not be set.  Currently outstanding: {0}; proposed value: {1}", Outstanding, value);
                }
                // Stored rounded, like Quantity.
                record.fldQtyToProcess = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
                // On documents without partial processing this may set ToProcess back to Quantity.
                // The nested assignment stops after one round because the two values then match.
                UpdateToProcessQty();
            }
        }

        /// <summary>
        /// The quantity that was processed in the previous process operation.
        /// </summary>
        internal double LastProcess
        {
            // Only read here; nothing in this class writes the last processed quantity.
            get { return record.fldQtyLastProcess; }
        }

        /// <summary>
        /// The quantity of the line expressed as a function of the quantity of the complete detail.
        /// </summary>
        internal double QuantityRatio
        {
            get
            {
                if (detail == null)
                    return 0;

                // The line's share of the detail quantity: 4 on a detail of 10 gives 0.4. A detail
                // quantity of exactly zero gives 0 instead of dividing by zero.
                return Equals(detail.Quantity, 0.0) ? 0.0 : Quantity / detail.Quantity;
            }
        }

        /// <summary>
        /// The to process quantity expressed as a function of the to process quantity of the complete detail.
        /// </summary>
        internal double ToProcessRatio
        {
            get
            {
                if (detail == null)
                    return 0;

                // Used to share the detail's to-process totals across its lines: a line with 3 of
                // the detail's 12 to process gets a ratio of 0.25. It is 0 when the detail has
                // nothing to process.
                return Equals(detail.ToProcess, 0.0) ? 0.0 : ToProcess/detail.ToProcess;
            }
        }
        #endregion

        #region Properties pulled from Detail (internal for now?)

        private Module Module
        {
            // Unknown until a detail is attached. Process treats every value other than Inventory
            // as a ledger line.
            get
            {
                if (detail == null)
                    return Module.Unknown;

                return detail.Module;
            }
        }

        private string Description
        {
            get
            {
                // Null when unattached. Process reads its Length when line description posting is
                // enabled, so a detail must be attached by then.
                if (detail == null)
                    return null;

                return detail.Description;
            }
        }

        /// <summary>
        /// The representative associated with this line.
        /// </summary>
        private int RepresentativeID
        {
            get
            {
                if (detail == null)
                    return 0;

                return detail.RepresentativeID;
            }
        }

        private int ProjectID
        {
            get
            {
                if (detail == null)
                    return 0;

                return detail.ProjectID;
            }
        }

        /// <summary>
        /// The GL account associated with this record.
        /// </summary>
        private GLAccount GLAccount
        {
            get
            {
                if (detail == null)
                    return null;

                return detail.GLAccount;
            }
        }

        /// <summary>
        /// The tax type applicable.
        /// </summary>
        private TaxRate TaxType
        {
            get
            {
                if (detail == null)
                    return null;

                return detail.TaxType;
            }
        }
        #endregion

        #region Properties pulled from detail tieback fields (internal for now?)

        /// <summary>
        /// The quantity entry method of this detail (line or inclusive price).
        /// </summary>
        public QuantityEntryType QuantityEntryMethod
        {
            get
            {
                // Defaults to Line entry when no detail is attached.
                if (detail == null)
                    return QuantityEntryType.Line;

                return detail.QuantityEntryMethod;
            }
        }

        /// <summary>
        /// Total to process tax.
        /// </summary>
        private double TotalToProcessTax
        {
            get
            {
                if (detail == null)
                    return 0;

                // The detail's to-process tax times this line's ToProcessRatio, rounded to
                // currency: 15.00 at a ratio of 0.4 gives 6.00. Each line is rounded separately,
                // so the line amounts can differ from the detail total by rounding.
                return Utils.CurrencyRound(detail.TotalToProcessTax * ToProcessRatio);
            }
        }

        /// <summary>
        /// Total to process tax (foreign).
        /// </summary>
        private double TotalToProcessTaxForeign
        {
            get
            {
                if (detail == null)
                    return 0;

                // Foreign-currency counterpart, shared across lines and rounded in the same way.
                return Utils.CurrencyRound(detail.TotalToProcessTaxForeign * ToProcessRatio);
            }
        }

        /// <summary>
        /// The total to process after document discount, excluding tax.
        /// </summary>
        private double TotalToProcessAfterDocumentDiscountExcl
        {
            get
            {
                if (detail == null)
                    return 0;

                // The line's share of the detail's to-process total after document discount,
                // excluding tax. This is the amount posted on GL lines.
                return Utils.CurrencyRound(detail.TotalToProcessAfterDocumentDiscountExcl * ToProcessRatio);
            }
        }

        /// <summary>
        /// Total to process after document discount, excluding tax (foreign).
        /// </summary>
        private double TotalToProcessAfterDocumentDiscountExclForeign
        {
            get
            {
                if (detail == null)
                    return 0;

                // Foreign-currency share, posted on the foreign side of GL lines.
                return Utils.CurrencyRound(detail.TotalToProcessAfterDocumentDiscountExclForeign * ToProcessRatio);
            }
        }

        /// <summary>
        /// The unit Selling Price after discount applied.
        /// </summary>
        private double UnitSellingPriceAfterDocumentDiscountExcl
        {
            get
            {
                if (detail == null)
                    return 0;

                // Per-unit figures such as this one are taken from the detail unchanged, not
                // scaled by a ratio.
                return detail.UnitSellingPriceAfterDocumentDiscountExcl;
            }
        }

        /// <summary>
        /// The unit Selling Price after discount applied.
        /// </summary>
        public double UnitSellingPriceExclAfterLineDiscount
        {
            get
            {
                if (detail == null)
                    return 0;

                return detail.UnitSellingPriceExclAfterLineDiscount;
            }
        }

        /// <summary>
        /// The unit cost price.
        /// </summary>
        private double UnitCostPrice
        {
            get
            {
                if (detail == null)
                    return 0;

                // Used as the unit cost on credit notes.
                return detail.UnitCostPrice;
            }
        }

        /// <summary>
        /// The unit cost price.
        /// </summary>
        private double PurchaseOrderUnitCost
        {
            get
            {
                if (detail == null) return 0;

                // Used as the unit cost on purchase orders and supplier returns, and as the new
                // last GRV cost.
                return detail.PurchaseOrderUnitCost;
            }
        }

        /// <summary>
        /// The unit additional cost.
        /// </summary>
        private double UnitAdditionalCost
        {
            get
            {
                if (detail == null)
                    return 0;

                // Added to the purchase order unit cost when a purchase line is posted to
                // inventory.
                return detail.UnitAdditionalCost;
            }
        }

        /// <summary>
        /// The total additional cost.
        /// </summary>
        private double TotalAdditionalCost
        {
            get
            {
                if (detail == null)
                    return 0;

                // This total comes from the detail without a ratio, so every line of a detail
                // reports the full detail amount.
                return detail.TotalAdditionalCost;
            }
        }

        /// <summary>
        /// The total additional cost (foreign).
        /// </summary>
        private double TotalAdditionalCostForeign
        {
            get
            {
                if (detail == null)
                    return 0;

                return detail.TotalAdditionalCostForeign;
            }
        }
        #endregion

        #region Logical methods
        /// <summary>
        /// Detach this record from the database.
        /// </summary>
        internal void Detach()
        {
            // A cleared ID makes the next save insert a new row. Setting the baselines to the
            // current outstanding and reserved quantities means that save skips the reversal and
            // posts a zero change, so the copy adds nothing to stock totals.
            record.idInvoiceLineDetails = 0;

            initQtyOrder = Outstanding;
            initQtyReserve = Reserved;
        }

        /// <summary>
        /// Initialise an invoice line detail.
        /// </summary>
        internal void Initialise()
        {
            // Starts the line with empty attribute XML instead of null.
            xAttribute = Utils.StringToSqlXML(string.Empty);

            //Attributes Quantity
            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            // The new collection is cleared straight away so it starts with no attribute entries.
            attributeTxQuantityGroup.Clear();

            //Initialize
            ResetInitQty();
            // A fresh line has nothing posted under any lot or bin, so OnSave sees any lot or bin
            // set later as a change and reverses only zero baselines.
            initLotID = 0;
            initBinLocationID = 0;
        }

        /// <summary>
        /// Validates the line.
        /// </summary>
        private void Validate()
        {
            // Checks only sales orders on non-service inventory lines, and only when the
            // reservation has grown since the last save. Lowering a reservation is never rejected.
            if (document.Type == DocumentType.SalesOrder)
            {
                if (Module == Module.Inventory && !detail.InventoryItem.IsServiceItem)
                {
                    if (Reserved - initQtyReserve > 0.0)
                    {
                        double quantityFree = 0.0;

                        // For lot items the lot must be set, and the lot is asked whether the
                        // added reservation is available in the detail's warehouse and bin. A
                        // failed availability check fails.
                        if (detail.InventoryItem.IsLotTracked)
                        {
                            if (lot == null)
                                throw new EvolutionException(string.Format("No Lot specified for Lot Item '{0}'", InventoryItem.Code));

                            if (!Lot.CheckQtyAvailable(Reserved - initQtyReserve,
                                detail.WarehouseID, detail.BinLocationID, out quantityFree))
                                throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' with lot '{1}' free for reservation.", InventoryItem.Code, Lot.Code));
                        }
                        else
                        {
                            // Non-lot items use the most specific free quantity available: the bin
                            // context first, then the warehouse context, then the item total. With
                            // 5 reserved before, 8 now and 2 free, the increase of 3 exceeds 2 and
                            // the save fails.
                            quantityFree = BinLocationContext != null ? BinLocationContext.QtyFree : detail.WarehouseContext != null ? WarehouseContext.QtyFree : detail.InventoryItem.QtyFree;
                            if ((Reserved - initQtyReserve) > quantityFree)
                                throw new EvolutionException(string.Format("Insufficient quantity of item '{0}' free for reservation.", InventoryItem.Code));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attach a document line detail to a document and a document detail for internal purposes.
        /// </summary>
        /// <param name="document">The document to attach.</param>
        /// <param name="detail">The detail to which it must be attached.</param>
        protected internal void SetDocumentLineDetail (OrderBase document, OrderDetail detail)
        {
            // A null argument keeps the current parent, so one side can be re-attached without
            // passing the other again.
            this.detail = detail ?? this.detail;
            this.document = document ?? this.document;
        }

        internal void DeleteFinal()
        {
            // Any processed quantity blocks deletion, since the processed part has already been
            // posted.
            if (record.fldQtyProcessed > 0)
                throw new EvolutionException("A confirmed (or partially cofirmed) line detail cannot be deleted.");
            // After the row is gone, the baselines still hold what this line had counted, and the
            // Delete path of UpdateOrderQuantity reverses exactly those amounts.
            record.Delete();
            if (InventoryItem != null)
            {
                // change back item order quantities for order documents only
                UpdateOrderQuantity(MethodType.Delete, QuantityDirection.Update);
            }
        }

        /// <summary>
        /// Update ToProcess qty to the full quantity on a document that does not allow partial processing
        /// </summary>
        private void UpdateToProcessQty()
        {
            // Applies only to attached lines on documents without partial processing. It is
            // skipped while the document is processing or loading, so those steps can hold
            // ToProcess at other values without it being pulled back to Quantity.
            if ((detail != null) && (document != null) && (!document.IsPartialProcessingAllowed))
            {
                if (document.IsProcessing || document.IsLoading) return;
                if (ToProcess != Quantity)
                    ToProcess = Quantity;
            }
        }

        /// <summary>
        /// Reset qty
        /// </summary>
        internal void ResetInitQty()
        {
            // Zero baselines make the next save post the full outstanding and reserved quantities
            // as new.
            initQtyOrder = initQtyReserve = 0;
        }

        /// <summary>
        /// Processes the record, creating a transaction.
        /// </summary>
        /// <param name="archID">The number of the archived document of which this line was a part.</param>
        internal void Process(long archID)
        {
            // Any module other than Inventory, including Unknown, goes to the ledger path.
            if (Module == Module.Inventory)
            {
                ProcessInventoryLine(archID);
            }
            else
                ProcessGeneralLedgerLine(archID);
        }

        /// <summary>
        /// Process an inventory line.
        /// </summary>
        internal void ProcessInventoryLine(long archID)
        {
            // Builds one inventory transaction: per-type settings first, then lot validation, then
            // common fields, then Post. After posting it reduces order totals for stored lines
            // and, for purchase orders, records the last GRV cost.
            InventoryTransaction tran = new InventoryTransaction();

            // The transaction's GL posting events are relayed through this line's own events, so
            // subscribers to the line see each posting.
            tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(this.tran_GLDebitPosting);
            tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(this.tran_GLCreditPosting);

            tran.TaxRate = TaxType;
            // Tax is sent as an absolute value after the document discount; the direction comes
            // from the operation set below.
            tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
            // The offset account defaults to the document's account and is replaced by the
            // customer's main account when the document is a sales document with one set.
            tran.tran.DrCrAccount = (SqlInt32)document.AccountID;
            if (document is SalesDocumentBase)
            {
                int customerGLAcc = ((SalesDocumentBase)document).Customer.MainAccountID;
                if (customerGLAcc > 0)
                    tran.tran.DrCrAccount = (SqlInt32) customerGLAcc;
            }
            switch (document.Type)
            {
                case DocumentType.SalesOrder:
                    // A sale decreases stock at the item's current unit cost for the warehouse
                    // context, while the selling price carries the document discount.
                    tran.ModID = ModuleID.OInv;
                    tran.Operation = InventoryOperation.Decrease;
                    tran.UnitCost = InventoryItem.GetItemUnitCost(WarehouseContext);
                    tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Sold;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Sold;

                    //If there is no linked code, then use the inventory transaction code.
                    if (Defaults.SalesInvoiceTransactionCode.LinkedTrCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
                    {
                        // With no linked transaction code, or with periodic integration, the
                        // invoice code is used and this transaction does not post to the GL.
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                        tran.PostToGL = false;
                    }
                    else //otherwise, ignore it because we are using GL lines.
                    {
                        // With a linked code, cost of sales and stock accounts come from the
                        // detail override, else the warehouse group, else the item group. The
                        // choice is stored on the detail, so other lines of the same detail reuse
                        // it.
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode.LinkedTrCode;
                        if (detail.OverrideCostOfSalesAccount == null)
                        {
                            if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.CostOfSalesAccountID != 0)
                                detail.OverrideCostOfSalesAccount = new GLAccount(WarehouseContext.Group.CostOfSalesAccountID);
                            else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)
                                detail.OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
                        }
                        // A sale debits cost of sales and credits stock, moving value out of
                        // stock.
                        if (detail.OverrideCostOfSalesAccount != null)
                            tran.OverrideDebitAccount = detail.OverrideCostOfSalesAccount;

                        if (detail.OverrideStockAccount == null)
                        {
                            if (WarehouseContext != null && WarehouseContext.Group != null && WarehouseContext.Group.StockAccountID != 0)
                                detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                            else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                                detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                        }
                        if (detail.OverrideStockAccount != null)
                            tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    }
                    // The invoiced quantity equals the processed quantity. Attribute items on
                    // sales are serialized with InventoryTransactionAttributeInverse, as on
                    // supplier returns, both stock decreases, while credit notes and receipts use
                    // InventoryTransactionAttribute.
                    tran.QuantityInvoiced = ToProcess;
                    
                    //Attributes
                    if (InventoryItem.IsAttribute)
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    // Lines that are not attribute items get empty attribute XML.
                    break;

                case DocumentType.CreditNote:
                    tran.ModID = ModuleID.Crn;
                    // A credit note puts stock back, valued at the detail's unit cost price.
                    tran.Operation = InventoryOperation.Increase;
                    tran.UnitCost = UnitCostPrice;
                    tran.UnitSellingPrice = UnitSellingPriceAfterDocumentDiscountExcl;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Credited;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Credited;

                    // If there is no linked code, then use the inventory transaction code.
                    if (Defaults.SalesCreditNoteTransactionCode.LinkedTrCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic)
                    {
                        // Same code choice as for sales: without a linked code or under periodic
                        // integration, the credit note code is used without GL posting.
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode;
                        tran.PostToGL = false;
                    }
                    else //otherwise, ignore it because we are using GL lines.
                    {
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode.LinkedTrCode;

                        if (detail.OverrideStockAccount == null)
                        {
                            if (WarehouseContext != null && WarehouseContext.Group != null &&
                                WarehouseContext.Group.StockAccountID != 0)
                                detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                            else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                                detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                        }
                        // The accounts are the reverse of a sale: stock is debited here and cost
                        // of sales is credited below.
                        if (detail.OverrideStockAccount != null)
                            tran.OverrideDebitAccount = detail.OverrideStockAccount;

                        if (detail.OverrideCostOfSalesAccount == null)
                        {
                            if (WarehouseContext != null && WarehouseContext.Group != null &&
                                WarehouseContext.Group.CostOfSalesAccountID != 0)
                                detail.OverrideCostOfSalesAccount = new GLAccount(WarehouseContext.Group.CostOfSalesAccountID);
                            else if (InventoryItem.Group != null && InventoryItem.Group.CostOfSalesAccountID != 0)
                                detail.OverrideCostOfSalesAccount = new GLAccount(InventoryItem.Group.CostOfSalesAccountID);
                        }
                        if (detail.OverrideCostOfSalesAccount != null)
                            tran.OverrideCreditAccount = detail.OverrideCostOfSalesAccount;
                    }
                    tran.QuantityInvoiced = ToProcess;

                    //Attributes
                    if (InventoryItem.IsAttribute)
                    {
                        // Attribute quantities are checked against their limits before they are
                        // written into the transaction.
                        ConfirmMaxTransactionQty();
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;

                case DocumentType.PurchaseOrder:

                    // processLedger selects the purchases invoice code without GL posting.
                    // Otherwise the GRV code posts to the GL, with tax set again to the discounted
                    // absolute to-process tax.
                    if (document.processLedger == true)
                    {
                        tran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode;
                        tran.PostToGL = false;
                    }
                    else
                    {
                        tran.TransactionCode = Defaults.PurchasesGrvTransactionCode;
                        tran.PostToGL = true;
                        tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
                    }

                    //set stock account
                    if (detail.OverrideStockAccount == null)
                    {
                        // When no override is set, perpetual integration uses the stock account
                        // and periodic integration uses the purchases account, each taken from the
                        // warehouse group first and then the item group.
                        switch (Defaults.InventoryIntegrationMethod)
                        {
                            case InventoryIntegrationMethod.Perpetual:
                                if (WarehouseContext != null && WarehouseContext.Group != null &&
                                    WarehouseContext.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                                else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                                break;
                            case InventoryIntegrationMethod.Periodic:
                                if (WarehouseContext != null && WarehouseContext.Group != null &&
                                    WarehouseContext.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount =
                                        new GLAccount(WarehouseContext.Group.PurchasesAccountID);
                                else if (InventoryItem.Group != null && InventoryItem.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.PurchasesAccountID);
                                break;
                        }
                    }
                    
                    //the credit account of the purchases transaction code should have the same amount, but switch these around
                    tran.OverrideDebitAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.CreditAccountID);
                    // Credits the stock or purchases account found above, or falls back to the
                    // transaction code's debit account when none was found.
                    if (detail.OverrideStockAccount != null)
                        tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    else
                        tran.OverrideCreditAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.DebitAccountID);
 
                    tran.ModID = ModuleID.OGrv;
                    tran.Operation = InventoryOperation.Increase;
                    // Unit cost includes the per-unit additional cost: 20.00 plus 1.50 gives
                    // 21.50, while the selling price is the discounted line price.
                    tran.UnitCost = PurchaseOrderUnitCost + UnitAdditionalCost;
                    tran.UnitSellingPrice = document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
                    tran.AdditionalCost = TotalAdditionalCost;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Purchased;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Purchased;

                    // If grv split enabled, remove tax information from inventory doc line.
                    if (Defaults.PODefaults.bInvGrvSplit && !document.grvSplitContinuous)
                    {
                        // With GRV split enabled and the document not marked grvSplitContinuous,
                        // the receipt carries no tax.
                        tran.TaxRate = null;
                        tran.Tax = 0;
                    }

                    //Attributes
                    if (InventoryItem.IsAttribute)
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;

                case DocumentType.ReturnToSupplier:
                    //set stock account
                    if (detail.OverrideStockAccount == null)
                    {
                        // Uses the same stock or purchases account rule as purchase orders.
                        switch (Defaults.InventoryIntegrationMethod)
                        {
                            case InventoryIntegrationMethod.Perpetual:
                                if (WarehouseContext != null && WarehouseContext.Group != null &&
                                    WarehouseContext.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(WarehouseContext.Group.StockAccountID);
                                else if (InventoryItem.Group != null && InventoryItem.Group.StockAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.StockAccountID);
                                break;
                            case InventoryIntegrationMethod.Periodic:
                                if (WarehouseContext != null && WarehouseContext.Group != null &&
                                    WarehouseContext.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount =
                                        new GLAccount(WarehouseContext.Group.PurchasesAccountID);
                                else if (InventoryItem.Group != null && InventoryItem.Group.PurchasesAccountID != 0)
                                    detail.OverrideStockAccount = new GLAccount(InventoryItem.Group.PurchasesAccountID);
                                break;
                        }
                    }

                    tran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    // A supplier return always uses the purchases credit note code without GL
                    // posting, and decreases stock at the purchase order unit cost without
                    // additional cost.
                    tran.PostToGL = false;
                    tran.ModID = ModuleID.Rts;
                    tran.Operation = InventoryOperation.Decrease;
                    tran.UnitCost = PurchaseOrderUnitCost;
                    tran.UnitSellingPrice = document.ApplyDiscount(UnitSellingPriceExclAfterLineDiscount);
                    tran.AdditionalCost = TotalAdditionalCost;
                    SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Returned;
                    tran.LotMovementParameters.Movement = LotTransaction.LotMovement.Returned;


                    // Credits the stock or purchases account when known, otherwise the credit note
                    // code's credit account.
                    if (detail.OverrideStockAccount != null)
                        tran.OverrideCreditAccount = detail.OverrideStockAccount;
                    else
                        tran.OverrideCreditAccount = new GLAccount(tran.TransactionCode.AsTransactionCode.CreditAccountID);

                    //Attributes
                    if (InventoryItem.IsAttribute)
                    {
                        ConfirmMaxTransactionQty();
                        tran.xAttribute = AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, AttributeTxQuantityGroup, QuantitySource.InventoryDocument, QuantityGroupType.InventoryTransaction);
                    }
                    else
                        tran.xattribute = Utils.StringToSqlXML(string.Empty);
                    break;

                default:
                    // Other document types fail before anything is posted.
                    throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
            }

            // Pre-processing validation
            ValidateLot(Lot, true);

            // By this point ValidateLot has run in processing mode, so a new lot has been given
            // its initial status and the stock, expiry and status checks have passed.
            tran.InventoryItem = this.InventoryItem;
            // updated manual cost to false if doc type is Purchase Order or ReturntoSupplier, because the SPs already update the manual cost on those documents automatically
            tran.UpdateManualCost = document.Type != DocumentType.PurchaseOrder && document.Type != DocumentType.ReturnToSupplier && tran.UpdateManualCost;
            tran.Unit = Unit;
            // The posted quantity is ToProcess in the line's unit.
            tran.Quantity = ToProcess;
            tran.Date = document.InvoiceDate;
            tran.Reference = document.Reference;
            tran.Reference2 = document.Reference2;

            //Description and GLDescription
            if (Defaults.Inventory.PostInventoryLineDescription)
            {
                // With line description posting enabled, a description is required. The line text
                // goes on the inventory transaction and the document text on its GL side.
                if (Description.Length == 0)
                    throw new EvolutionException(
                        "Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
                tran.Description = Description;
                tran.GLDescription = document.Description;
            }
            else
                tran.Description = document.Description;

            tran.OrderNo = document.OrderNo;
            tran.ExtOrderNo = document.ExternalOrderNo;
            tran.RepresentativeID = RepresentativeID;
            tran.AdditionalCost = TotalAdditionalCost;
            tran.ProjectID = ProjectID;
            tran.tran.InvNumKey = archID;
            // The warehouse ID is set only when a warehouse context exists.
            if (WarehouseContext != null)
                tran.WarehouseID = WarehouseID;
            tran.SerialNumbers = SerialNumbers;
            tran.Lot = Lot;
            tran.BinLocation = BinLocation;
            tran.Currency = document.Currency;
            tran.ExchangeRate = document.ExchangeRate;
            tran.UserFields.Add(detail.UserFields, Module, UDFTableName.InvoiceLine);
            // Stock moves only here. If posting throws, the order totals below are left unchanged.
            tran.Post();
            // Set the Lot object to ensure that the lot transaction specific fields get populated
            if (Lot != null)
            {
                // Copies whatever ID and code the lot holds after posting back into the row.
                record.iLotID = Lot.ID;
                record.cLotNumber = Lot.Code;
            }
            if (LongID != 0)
            {
                // Only stored lines have counted quantities, so only they reduce the order totals.
                UpdateOrderQuantity(MethodType.Process, QuantityDirection.Update);
                // The new baseline is the outstanding quantity that remains after this run: 10
                // outstanding with 4 to process leaves 6.
                initQtyOrder = Outstanding - ToProcess;
            }

            // Purchase orders also record the last GRV cost on the item.
            if (document.Type == DocumentType.PurchaseOrder)
                UpdateLastGRVCost();
        }

        /// <summary>
        /// Process an GL line.
        /// </summary>
        internal void ProcessGeneralLedgerLine(long archID)
        {
            // Pre-processing validation
            ValidateFinancialLine();

            // The second transaction is used only for the GRV split entry built at the end.
            GLTransaction tran = new GLTransaction();
            GLTransaction tranGRVSplit = new GLTransaction();
			tran.GLCreditPosting += new TransactionBase.GLPostingEventHandler(this.tran_GLCreditPosting);
			tran.GLDebitPosting += new TransactionBase.GLPostingEventHandler(this.tran_GLDebitPosting);

			tran.TaxRate = TaxType;
            tran.Account = GLAccount;
            // Tax and foreign tax are posted as absolute values after the document discount.
            tran.Tax = document.ApplyDiscount(Math.Abs(TotalToProcessTax));
            tran.ForeignTax = document.ApplyDiscount(Math.Abs(TotalToProcessTaxForeign));
            tran.Currency = document.Currency;
            tran.ExchangeRate = document.ExchangeRate;

            switch (document.Type)
            {
                case DocumentType.SalesOrder:
                    tran.ModID = ModuleID.OInv;                    
                    // With ToProcess zero or positive, the credit is never below 1.23e-09, so a
                    // total of 0 or -5 posts 1.23e-09. With negative ToProcess it is never above
                    // that value.
                    tran.Credit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
                    tran.ForeignCredit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
                    // The linked code is used only when one exists, integration is perpetual and
                    // the line is not a GL line.
                    if (Defaults.SalesInvoiceTransactionCode.LinkedTrCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic || Module == Module.GL)
                        //If there is no linked code, the integration is periodic or this is a GL line, then use the sales invoice transaction code.
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode;
                    else
                        //otherwise, use the linked transaction code.
                        tran.TransactionCode = Defaults.SalesInvoiceTransactionCode.LinkedTrCode;
                    break;

                case DocumentType.CreditNote:
                    tran.ModID = ModuleID.Crn;
					// A credit note posts on the debit side, with the same floor rule as sales.
					tran.Debit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
					tran.ForeignDebit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
					if (Defaults.SalesCreditNoteTransactionCode.LinkedTrCode == null || Defaults.InventoryIntegrationMethod == InventoryIntegrationMethod.Periodic) //if there is no linked account
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode; //then use the inventory line tran code.
                    else
                        tran.TransactionCode = Defaults.SalesCreditNoteTransactionCode.LinkedTrCode; //otherwise, use the GL line tran code.
                    break;

                case DocumentType.PurchaseOrder:
                    tran.ModID = ModuleID.OGrv;
                    // A purchase debit includes additional cost: 100.00 plus 12.00 posts 112.00,
                    // with the same floor rule.
                    tran.Debit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExcl + TotalAdditionalCost, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl + TotalAdditionalCost, 1.23e-09);
					tran.ForeignDebit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign + TotalAdditionalCostForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign + TotalAdditionalCostForeign, 1.23e-09);
					// processLedger selects the purchases invoice code; otherwise the GRV code is
					// used.
					if (document.processLedger == true)
                        tran.TransactionCode = Defaults.PurchasesInvoiceTransactionCode; //no inventory transaction code, so use GLTransactionCode
                    else
                    {
                        tran.TransactionCode = Defaults.PurchasesGrvTransactionCode;
                        if (Module == Module.Inventory || document.processLedger)
                        {
                            tran.Tax = 0; //ignore it if there is an inventory code, because it would be included on the inventory line.
                            tran.TaxRate = null;
                        }
                    }

                    // If grv split enabled, remove tax information from gl transaction code.
                    if (Defaults.PODefaults.bInvGrvSplit && !document.grvSplitContinuous)
                    {
                        // GRV split, unless the document is marked grvSplitContinuous, removes tax
                        // from this ledger entry as well.
                        tran.Tax = 0;
                        tran.TaxRate = null;
                    }
                    break;

                case DocumentType.ReturnToSupplier:
                    tran.ModID = ModuleID.Rts;
                    // A supplier return credits the line amount under the purchases credit note
                    // code.
                    tran.Credit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExcl, 1.23e-09);
					tran.ForeignCredit = (ToProcess >= 0) ? Math.Max(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09) : Math.Min(TotalToProcessAfterDocumentDiscountExclForeign, 1.23e-09);
                    tran.TransactionCode = Defaults.PurchasesCreditNoteTransactionCode;
                    break;

                default:
                    throw new EvolutionException("The document type specified ({0}) is not supported.", document.Type);
            }

            tran.Date = document.InvoiceDate;
            tran.Reference = document.Reference;
            tran.Reference2 = document.Reference2;

            //Description
            if (Defaults.Inventory.PostGLLineDescription)
            {
                // With GL line description posting enabled, a GL line without a description fails.
                if (Description.Length == 0)
                    throw new EvolutionException(
                        "Inventory document line description posting is enabled (Inventory Defaults), but no description was set.");
                tran.Description = Description;
            }
            else
                tran.Description = document.Description;

            tran.OrderNo = document.OrderNo;
            tran.ExtOrderNo = document.ExternalOrderNo;
            tran.Account = GLAccount;
            tran.ProjectID = ProjectID;
            // The document's account is used as the offset for every GL line; the customer account
            // replacement used on inventory lines does not apply here.
            tran.tran.DrCrAccount = (SqlInt32)document.AccountID; //each GL line uses the entire invoice accountd ID
            // Links the GL entry to the parent detail, not to this line detail.
            tran.tran.iInvLineID = detail.LongID;
            tran.IsSTGLDocLine = true;
            tran.UserFields.Add(detail.UserFields, Module, UDFTableName.InvoiceLine);

            // Purchase order ledger lines post only when GRV split is enabled; other document
            // types always post.
            if (document.Type != DocumentType.PurchaseOrder || Defaults.PODefaults.bInvGrvSplit)
                tran.Post();

            if (document.processLedger != true && document.Type == DocumentType.PurchaseOrder && Defaults.PODefaults.bInvGrvSplit && Module == Module.GL)
            {
                // For GL purchase lines under GRV split, a clone is moved to the GRV code's credit
                // account, inverted, unlinked from the line and cleared of tax, then added to the
                // document's GL batch rather than posted directly.
                tranGRVSplit = (GLTransaction)tran.Clone();
                tranGRVSplit.Account = Defaults.PurchasesGrvTransactionCode.CreditAccount;
                tranGRVSplit.Invert();
                tranGRVSplit.iInvLineLongID = 0;
                tranGRVSplit.IsSTGLDocLine = false;
                tranGRVSplit.Tax = 0;
                tranGRVSplit.ForeignTax = 0;
                tranGRVSplit.TaxRate = null;

                document.glBatch.Add(tranGRVSplit, true, false);
            }
        }

        /// <summary>
        /// Validate financial line
        /// </summary>
        private void ValidateFinancialLine()
        {
            // A GL line with an account must have a tax type.
            if (Module == Module.GL && GLAccount != null)
            {
                RecordBase.RejectNull(TaxType,
                    string.Format("No Tax Type specified for ledger line. Account : '{0}'", GLAccount.Code));
            }            
        }

        /// <summary>
        /// Initialise for a lot item
        /// /// </summary>
        internal void InitiateLotItem()
        {
            
            // Runs from OnSave after the quantity update, so it can read the reserve change left
            // on the shared command. It copies the item's tracking flags onto the detail row, and
            // the serial flag is only ever set to true here.
            if (this.Module == Module.Inventory)
            {
                Detail.record.bIsWhseItem = InventoryItem.IsWarehouseTracked;
                Detail.record.bIsLotItem  = InventoryItem.IsLotTracked;

                if (InventoryItem.IsSerialTracked)
                    Detail.record.bIsSerialItem = true;


                // When the lot changed while an earlier reservation existed, that reservation is
                // released on the old lot, using the detail's initial warehouse.
                if ((initQtyReserve > 0.0) && (initLotID > 0) && (LotID != initLotID))
                {
                    Lot tempLot = new Lot(initLotID);
                    tempLot.ReserveQty(initQtyReserve * (-1), Detail.initWarehouseID, Detail.BinLocationID);
                }

                // Set the expiry date for the line
                if (Lot != null)
                {
                    // An expiry of DateTime.MaxValue is stored as the null date.
                    if (Lot.ExpiryDate == System.DateTime.MaxValue)
                        record.dLotExpiryDate = Defaults.NullDate;
                    else
                        record.dLotExpiryDate = Lot.ExpiryDate;

                    // Update the reserved quantity on the lot
                    if ((initLotID == LotID) && !updateSOPOQty.fQtyReservedChange.IsNull)
                        if (Math.Abs(updateSOPOQty.fQtyReservedChange.Value) > 0.0)
                            Lot.ReserveQty(updateSOPOQty.fQtyReservedChange.Value, WarehouseID, BinLocationID);

                    // With an unchanged lot, the reserve change from the last command run is
                    // applied to the lot. With a changed lot, the full reservation moves to the
                    // new one: 5 reserved moved from lot A to lot B gives A -5 and B +5.
                    if ((initLotID != LotID) && (Reserved > 0.0))
                        Lot.ReserveQty(Reserved, WarehouseID, BinLocationID);

                    // Save the lot if it is dirty
					if ((Lot.IsDirty || ((!Lot.IsSaved) && (document.Type == DocumentType.PurchaseOrder))))
					{
						Lot.ExpiryDate = Lot.ExpiryDate;
						// A dirty lot, or a new lot on a purchase order, is saved active with the
						// invoice date as its last GRV date. LotID is refreshed afterwards so the
						// row holds the saved lot's ID.
						Lot.LastGrvDate = document.InvoiceDate;
						Lot.IsActive = true;
						Lot.Save();
						LotID = Lot.ID; //If Lot is a new Lot, Lot.save will update cLotDescription & iLotID is null.
					}
                }
                else
                {           
                    // No lot, or a non-inventory line, stores the null expiry date.
                    record.dLotExpiryDate = Defaults.NullDate;
                }
            }
            else
            {
                record.dLotExpiryDate = Defaults.NullDate;
            }
        }

        /// <summary>
        /// Validate that a specified lot is compatible with this document line detail - SCREEN, SAVE & PROCESS CHECKS ONLY
        /// </summary>
        /// <param name="value">The lot to validate.</param>
        /// <param name="processing">A bool to check if document is being processed or saved</param>
        private void ValidateLot(Lot value, bool processing)
        {
            // A null lot always passes. The existence check below runs in both save and process
            // modes.
            if (value == null)
                return;

            // Validate that the specified does lot not refer to a lot that does not exist if the document type requires it to exist.
            if ((!value.IsSaved) && (document != null) && document.RequiresExistingLot)
                throw new EvolutionException(
                    "Lot '{0}' (inventory item '{1}') does not exist in the database and may therefore not be used on a document of type '{2}'",
                    value.Code, InventoryItem.Code, document.Type.ToString());

            // The remaining checks run only when processing.
            if (processing == true)
            {
                // default lot status to initial if lot is new and lot status is not currently assigned
                if (!value.IsSaved && value.Status == null)
                {
                    // A new lot without a status takes the item's initial lot status. With no
                    // item, it stays null and the next check fails.
                    if (InventoryItemID != 0)
                        value.Status = InventoryItem.InitialLotStatus;
                }

                if (value.Status == null)
                    throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);

                // support only positive to-process quantities
                if (ToProcess < 0)
                    throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");

                // Only attempt to check stock quantities if the lot does lot not refer to a lot that does not exist and and a lot number is specified.  Check that the specified quantity is available
                if (document.RequiresExistingLot && document.RequiresLotStock)
                {
                    double qtyFree;
                    // Only the quantity beyond this line's own reservation is checked: 10 to
                    // process with 6 reserved checks 4, while 5 to process with 6 reserved checks
                    // 0.
                    double qtyReserved = Utils.IsGreaterOrEqual(ToProcess, initQtyReserve) ? ToProcess - initQtyReserve : 0;
                    if (!value.CheckQtyAvailable(qtyReserved, WarehouseID, BinLocationID, out qtyFree))
                        throw new EvolutionException(
                            "Insufficient quantity of Lot '{0}' (inventory item '{1}') available.  Required: {2}; available: {3}",
                            value.Code, InventoryItem.Code, ToProcess, qtyFree);
                }

                // Only attempt to check expiry date if the lot does lot not refer to a lot that does not exist.  Check that the specified transaction date is before the expiry date
                if (document.RequiresUnexpiredLot)
                {
                    // Expiry is enforced only when the item's lots expire and the invoice date
                    // falls after the lot's expiry.
                    if ((document.InvoiceDate > value.ExpiryDate) && (InventoryItemID != 0) &&
                        (InventoryItem._LotsExpire))
                        throw new EvolutionException(
                            "Lot '{0}' (inventory item '{1}') expired and cannot be invoiced.  Expiry date: {2:g}; invoice date: {3:g}",
                            value.Code, InventoryItem.Code, value.ExpiryDate, document.InvoiceDate);
                }

                // Only attempt to check the purchases flag if the lot does lot not refer to a lot that does not exist and this is a purchase document
                if (document.RequiresPurchaseLot)
                    if (!value.Status.AllowPurchases)
                        throw new EvolutionException(
                            "Lot '{0}' (inventory item '{1}') cannot be purchased while in the '{2}' status.",
                            value.Code, InventoryItem.Code, value.Status.Description);

                // Only attempt to check the sales flag if the lot does lot not refer to a lot that does not exist and this is a sales document
                if (document.RequiresSellingLot)
                    if (!value.Status.AllowSales)
                        throw new EvolutionException(
                            "Lot '{0}' (inventory item '{1}') cannot be sold while in the '{2}' status.",
                            Lot.Code, InventoryItem.Code, lot.Status.Description);
            }
        }

        /// <summary>
        /// Sets the shared command's document, unit and lot fields, then fills the rest per call
        /// type and executes it.
        /// </summary>
        private void UpdateOrderQuantity(MethodType methodType, QuantityDirection qtyDir)
        {
            // Only attribute items on a save send their XML; delete and process calls send empty
            // XML.
            SqlXml xmlTAttribute = Utils.StringToSqlXML(string.Empty);
            SqlXml xmlILAttribute = Utils.StringToSqlXML(string.Empty);
            updateSOPOQty.iInvoiceID = document.LongID;
            updateSOPOQty.DocType = (int)document.Type;
            updateSOPOQty.iUnitsOfMeasureStockingID = detail.record.iUnitsOfMeasureStockingID;
            updateSOPOQty.iUnitsOfMeasureID = record.iUnitsOfMeasureID;
            updateSOPOQty.iLotID = record.iLotID;

            switch (methodType)
            {
                case MethodType.Save:
                    if (InventoryItem.IsAttribute)
                        xmlTAttribute = Utils.StringToSqlXML((string)xAttribute);

                    if (qtyDir == QuantityDirection.Reset)
                    {
                        // Reset reverses the baselines under the previous item, warehouse, lot and
                        // bin, tagged with the current document state.
                        updateSOPOQty.fQtyChange = -initQtyOrder;
                        updateSOPOQty.fQtyReservedChange = -initQtyReserve;
                        updateSOPOQty.InvDocState = (int)document.State;
                        updateSOPOQty.iStockCodeID = detail.initInventoryItemID;
                        updateSOPOQty.iWarehouseId = detail.initWarehouseID;
                        updateSOPOQty.iLotID = initLotID;
                        updateSOPOQty.iBinLocationID = initBinLocationID;
                        updateSOPOQty.xAttribute = xmlTAttribute;
                        updateSOPOQty.Execute();
                    }

                    if (qtyDir == QuantityDirection.Update)
                    {
                        // Update posts the change since the last save under the current keys,
                        // always as Unprocessed: outstanding 7 against 10 and reserved 4 against 5
                        // post -3 and -1. Nothing executes when both changes are zero.
                        updateSOPOQty.fQtyChange = Outstanding - initQtyOrder;
                        updateSOPOQty.fQtyReservedChange = Reserved - initQtyReserve;
                        updateSOPOQty.InvDocState = (int)DocumentState.Unprocessed;
                        updateSOPOQty.iStockCodeID = InventoryItemID;
                        updateSOPOQty.iWarehouseId = WarehouseID;
                        updateSOPOQty.iLotID = LotID;
                        updateSOPOQty.iBinLocationID = BinLocationID;
                        updateSOPOQty.xAttribute = xmlTAttribute;
                        if ((updateSOPOQty.fQtyChange != 0.0) | (updateSOPOQty.fQtyReservedChange != 0.0)) //only update if values have changed
                            updateSOPOQty.Execute();
                    }
                    break;

                case MethodType.Delete:
                    // Delete reverses the baselines under the current keys.
                    updateSOPOQty.fQtyChange = -initQtyOrder;
                    updateSOPOQty.fQtyReservedChange = -initQtyReserve;
                    updateSOPOQty.InvDocState = (int)document.State;
                    updateSOPOQty.iStockCodeID = InventoryItemID;
                    updateSOPOQty.iWarehouseId = WarehouseID;
                    updateSOPOQty.iLotID = LotID;
                    updateSOPOQty.iBinLocationID = BinLocationID;
                    updateSOPOQty.xAttribute = xmlTAttribute;
                    updateSOPOQty.Execute();
                    break;

                case MethodType.Process:
                    // Processing removes the processed amount from ordered and the smaller of
                    // ToProcess and Reserved from reserved: 4 to process with 3 reserved posts -4
                    // and -3. A zero or negative ToProcess leaves the reservation unchanged.
                    updateSOPOQty.fQtyChange = (-1 * ToProcess);

                    if (ToProcess > 0)
                        updateSOPOQty.fQtyReservedChange = -Math.Min(ToProcess, Reserved);
                    else
                        updateSOPOQty.fQtyReservedChange = 0;

                    updateSOPOQty.InvDocState = (int)document.State;
                    // Uses the detail's initial item and warehouse, under which the quantities
                    // were last counted.
                    updateSOPOQty.iStockCodeID = detail.initInventoryItemID;
                    updateSOPOQty.iWarehouseId = detail.initWarehouseID;
                    updateSOPOQty.iLotID = LotID;
                    updateSOPOQty.iBinLocationID = BinLocationID;
                    updateSOPOQty.xAttribute = xmlILAttribute;
                    updateSOPOQty.Execute();
                    break;
            }
        }

        private void UpdateLastGRVCost()
        {
            bool multiwhseCostEnabled = Defaults.STDefaults.bCostPerWarehouse;
            bool inventoryItemWhseTracked = InventoryItem.IsWarehouseTracked;

            if (InventoryItem == null)
                return;

            // With per-warehouse costing and a warehouse-tracked item, no cost is recorded when
            // the line has no warehouse.
            if (inventoryItemWhseTracked && multiwhseCostEnabled && Warehouse == null)
                return;

            if (!InventoryItem.IsSaved && document != null)
                throw new EvolutionException(
                    "Inventory item '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'",
                    InventoryItem.Code, document.Type.ToString());

            if (inventoryItemWhseTracked && !Warehouse.IsSaved && document != null)
                throw new EvolutionException(
                    "Warehouse '{0}' does not exist in the database and may therefore not be used on a document of type '{1}'",
                    Warehouse.Code, document.Type.ToString());

            // Per-warehouse costing writes the cost to the warehouse context and its linked
            // supplier; otherwise it goes on the item and its linked supplier. Both paths cast the
            // document account to Supplier and save the item.
            if (inventoryItemWhseTracked && multiwhseCostEnabled)
            {
                InventoryItem.WarehouseContexts[Warehouse.Code].LastGrvCost = PurchaseOrderUnitCost;
                InventoryItem.WarehouseContexts[Warehouse.Code].LinkedSupplier.UpdateLastGRVCost(InventoryItem, Warehouse,
                    (Supplier) Document.Account, PurchaseOrderUnitCost, Document.InvoiceDate);
                InventoryItem.Save();
            }
            else
            {
                InventoryItem.LastGrvCost = PurchaseOrderUnitCost;
                InventoryItem.LinkedSupplier.UpdateLastGRVCost(InventoryItem, Warehouse, (Supplier)Document.Account,
                    PurchaseOrderUnitCost, Document.InvoiceDate);
                InventoryItem.Save();
            }
        }

        #endregion region

        #region Attributes Methods
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            // Lists this line's attribute quantities at batch line level.
            return AttributesHelper.ListAttributeQuantities(AttributeTxQuantityGroup,
                QuantitySource.InventoryDocument, QuantityGroupType.BatchLine);
        }

        /// <summary>
        /// Check if attribute quantities are valid.
        /// </summary>
        /// <param name="arrayNegativeAttributes"> out string list </param>
        /// <returns></returns>
        public bool ValidateNegativeAttributeQuantities(out string[] arrayNegativeAttributes)
        {
            // Also returns false, with an empty array, for a missing item or an item that has no
            // attributes, so false does not always mean a shortage.
            bool isValid = true;
            arrayNegativeAttributes = new string[] { };

            if (InventoryItem == null || !InventoryItem.IsAttribute)
            {
                isValid = false;
            }
            else
            {
                var listMessage = new List<string>();
                // Get Attributes Quantity collection
                var listAttributeQtyCollection = ListAttributeQuantities();

                // Calling MoveNext on a fresh enumerator checks that at least one attribute entry
                // exists.
                if (listAttributeQtyCollection != null && listAttributeQtyCollection.AttributeTxQuantity.GetEnumerator().MoveNext())
                {
                    // Data Table which contains the much in the same structure as the data table returned by ListItemAttributeQuantitiesGrouped()
                    DataTable dtTA = AttributesHelper.DataTableTransactionAttributeQuantities();

                    //Fill out the data table with the proper values.
                    foreach (var qtyCollection in listAttributeQtyCollection.AttributeTxQuantity)
                    {
                        string typeName = string.Empty;
                        string typeValue = string.Empty;
                        double qty = 0;
                        double qtyToProcess = 0;
                        int itemId = InventoryItemID;
                        int warehouseId = WarehouseID;
                        int lotId = LotID;
                        int binLocationId = BinLocationID;

                        // Type names are sorted and underscores are removed, so Size=L and
                        // Colour=Red become "Colour;Size" and "Red;L", matching the layout of the
                        // item's grouped table.
                        var list = qtyCollection.Attribute.OrderBy(x => x.TypeName).ToArray();

                        foreach (var attribute in list)
                        {
                            typeName += attribute.TypeName.Replace("_", string.Empty) + ";";
                            typeValue += attribute.Value.Replace("_", string.Empty) + ";";
                        }

                        // Drops the trailing separator.
                        typeName = typeName != String.Empty ? typeName.Remove(typeName.Length - 1) : typeName;
                        typeValue = typeValue != String.Empty ? typeValue.Remove(typeValue.Length - 1) : typeValue;
                        qty = qtyCollection.Qty;
                        qtyToProcess = qtyCollection.QtyToProcess;

                        dtTA.Rows.Add(itemId, warehouseId, lotId, binLocationId, typeName, typeValue, qty, qtyToProcess);
                    }

                    //Method to create DataTable of Attribute Qty St_Items contains.
                    DataTable dtSI = InventoryItem.ListItemAttributeQuantitiesGrouped();

                    // Compare the two DataTables for negative values.
                    foreach (DataRow drTA in dtTA.Rows)
                    {
                        string typeName = drTA["TypeName"].ToString();
                        string typeValue = drTA["Value"].ToString();
                        int itemId = int.Parse(drTA["StockID"].ToString());
                        int warehouseId = int.Parse(drTA["WhseID"].ToString());
                        int lotId = int.Parse(drTA["LotID"].ToString());
                        int binLocationId = int.Parse(drTA["BinLocationID"].ToString());
                        double qty = double.Parse(drTA["Qty"].ToString());
                        double qtyToProcess = double.Parse(drTA["QtyToProcess"].ToString());

                        foreach (DataRow drSI in dtSI.Rows)
                        {
                            string itemTypeName = drSI["TypeName"].ToString();
                            string itemTypeValue = drSI["Value"].ToString();
                            int itemItemId = int.Parse(drSI["StockID"].ToString());
                            int itemWarehouseId = int.Parse(drSI["WhseID"].ToString());
                            int itemLotId = int.Parse(drSI["LotID"].ToString());
                            int itemBinLocationId = int.Parse(drSI["BinLocationID"].ToString());
                            double itemQtyOnHand = double.Parse(drSI["QtyOnHand"].ToString());
                            double itemQtyReserved = double.Parse(drSI["QtyReserved"].ToString());
                            double itemQtyJCWIP = double.Parse(drSI["QtyJCWIP"].ToString());
                            double itemQtyMFPWIP = double.Parse(drSI["QtyMFPWIP"].ToString());
                            // Free quantity is on hand minus reserved, QtyJCWIP and QtyMFPWIP: 10
                            // - 3 - 1 - 0 gives 6, so 7 to process adds a message.
                            double itemQtyFree = itemQtyOnHand - itemQtyReserved - itemQtyJCWIP - itemQtyMFPWIP;

                            // A row matches only when every key field is equal, so the same
                            // attributes in another warehouse, lot or bin are not compared.
                            if (itemTypeName.Equals(typeName) && itemTypeValue.Equals(typeValue) && itemItemId.Equals(itemId) &&
                                itemWarehouseId.Equals(warehouseId) && itemLotId.Equals(lotId) && itemBinLocationId.Equals(binLocationId) && qtyToProcess > itemQtyFree)
                            {
                                isValid = false;

                                // Names and values are paired by position to build the message
                                // text.
                                var itemAttributeName = typeName.Split(';');
                                var itemAttributeValue = typeValue.Split(';');
                                var errorMessage = string.Empty;

                                for (int i = 0; i < itemAttributeName.Count(); i++)
                                {
                                    errorMessage += itemAttributeName[i] + ": '" + itemAttributeValue[i] + "' ";
                                }

                                var message = string.Format("Attributes: [{0}] - Confirmed: {1} ; Available: {2}", errorMessage.Trim(), qtyToProcess, itemQtyFree);
                                listMessage.Add(message);
                            }
                        }
                    }
                }
                arrayNegativeAttributes = listMessage.ToArray();
            }
            
            return isValid;
        }

        /// <summary>
        /// Sets the attribute quantities of the selected record (i.e. the record currently stored in tranAttributeQuantityGroup.SelectedAttributeTxQuantityRecord
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="toProcess"></param>
        /// <param name="reserved"></param>
        /// <param name="args"></param>
        public void SetAttributeQuantities(double quantity, double toProcess, double reserved, params AttributeTypeValue[] args)
        {
            //VALIDATION (see if an inventory item with or without variable attributes is set, or if the quantities are valid
            if (InventoryItem == null)
                throw new EvolutionException("An Inventory Item needs to be set first.");

            if (!InventoryItem.IsAttribute)
                throw new EvolutionException("Only Attribute Inventory Item can be set.");

            if (InventoryItem.IsAttribute && !InventoryItem.HasVariableAttributes)
                throw new EvolutionException(
                    "Only Inventory Item with Variable Attributes can be set with this Method. Set the OrderDetail Properties instead.");

            //Confirm all attributes have values
            AttributesHelper.AttributeValidations(InventoryItem, args);

            // A negative index means no matching entry exists. Math.Abs(index) != index is true
            // only for negative values, so a new entry is added; otherwise the existing one is
            // reset.
            int index = ReturnTransactionQtyIndex(args);
            List<KeyValuePair<string, double>> prevQtyList = null;

            //If index is negative, record does not exist. Create new record. Else, record exists. Reset it.
            if (Math.Abs(index) != index)
                AddTransactionQty(quantity, toProcess, reserved, args);
            else
                ResetTransactionQty(quantity, toProcess, reserved, index, out prevQtyList);

            // After the entry changes, the line and detail quantities are rebuilt from the
            // collection totals.
            ReCalcLineQuantity(prevQtyList, quantity, toProcess, reserved);
        }

        /// <summary>
        /// Sets the attribute quantities of the selected record (i.e. the record currently stored in tranAttributeQuantityGroup.SelectedAttributeTxQuantityRecord
        /// Overwritten to accept a list of attribute types and values
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="toProcess"></param>
        /// <param name="reserved"></param>
        /// <param name="list"></param>
        public void SetAttributeQuantities(double quantity, double toProcess, double reserved, List<AttributeTypeValue> list)
        {
            // Passes the list on as an array to the params overload.
            SetAttributeQuantities(quantity, toProcess, reserved, list.ToArray());
        }

        /// <summary>
        /// Checks if record exists. If it exists, index value exists. If not, index = -1.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>returns index if record exists. If not, index = -1</returns>
        private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
        {
            // The index is looked up in this line's collection.
            return AttributesHelper.TransactionQtyIndex(AttributeTxQuantityGroup, args);
        }

        /// <summary>
        /// Reset the qty
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="toProcess"></param>
        /// <param name="reserved"></param>
        /// <param name="index"></param>
        /// <param name="prevQtyList"></param>
        private void ResetTransactionQty(double quantity, double toProcess, double reserved, int index, out List<KeyValuePair<string, double>> prevQtyList)
        {
            // Replaces the quantities of the entry at the given index.
            AttributesHelper.ResetTransactionQty(AttributeTxQuantityGroup, quantity, toProcess, reserved, index,
                out prevQtyList);
        }

        /// <summary>
        /// Adds attribute transaction qty.
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="toProcess"></param>
        /// <param name="reserved"></param>
        /// <param name="args"></param>
        private void AddTransactionQty(double quantity, double toProcess, double reserved, params AttributeTypeValue[] args)
        {
            // A new entry is built from a fresh attribute collection holding one attribute per
            // type and value, then added to the group with the given quantities.
            AttributeCollection att = new AttributeCollection();
            //Build temporary attribute collection
            foreach (var type in args)
            {
                var newAtt = AttributesHelper.CreateAttribute(type);
                att.Add(newAtt);
            }

            var newAttQtyGp = new AttributeTxQuantityCollection(AttributeTxQuantityGroup)
            {
                Qty = quantity,
                QtyToProcess = toProcess,
                QtyReserved = reserved
            };

            //Add new Attributes to new Transaction Qty
            newAttQtyGp.Add(att);

            AttributeTxQuantityGroup.Add(newAttQtyGp);
        }


        /// <summary>
        /// Refresh OrderDetail Qty + QtyToProcess according to Attribute
        /// </summary>
        /// <param name="prevQtyList"></param>
        /// <param name="qty"></param>
        /// <param name="qtyToProcess"></param>
        /// <param name="qtyReserved"></param>
        private void ReCalcLineQuantity(List<KeyValuePair<string, double>> prevQtyList, double qty, double qtyToProcess, double qtyReserved)
        {
            //UPDATE qty & qty to process & Reserved qty in order detail
            this.detail.UseAttributeQtyMethod = true;

            // Detail and line both take the collection totals. Quantity is set before ToProcess
            // and Reserved so their setters check against the new quantity.
            detail.Quantity = Quantity = AttributeTxQuantityGroup.TotalQty;
            detail.ToProcess = ToProcess = AttributeTxQuantityGroup.TotalQtyToProcess;
            detail.Reserved = Reserved = AttributeTxQuantityGroup.TotalQtyReserved;
        }

        /// <summary>
        /// Ensures that transaction on qty does not exceed attribute qty (For Grv, Sales and Credit Notes)
        /// </summary>
        internal void ConfirmMaxTransactionQty()
        {
            // The check runs only for attribute items that have a collection.
            if (InventoryItem.IsAttribute && AttributeTxQuantityGroup != null)
                AttributesHelper.ConfirmMaxTransactionQty(AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Zeroize The attribute to-process and all the quantities of the SS/STA transaction qty - keep the qty for secondary source.
        /// </summary>
        internal void ZeroizeTransactionQty(params QuantityType[] args)
        {
            // Each quantity type passed in is zeroed in turn across the collection.
            Array.ForEach(args, qtyType => AttributesHelper.ZeroizeTransactionQty(AttributeTxQuantityGroup, qtyType));
        }

        /// <summary>
        /// Commited qty collection are updated to the Processed Qty on Process Completion
        /// </summary>
        internal void UpdateProcessedAttributes()
        {
            // Only sales and purchase orders move committed attribute quantities into processed.
            if (document.Type == DocumentType.SalesOrder || document.Type == DocumentType.PurchaseOrder)
            {
                foreach (var qtyCollection in AttributeTxQuantityGroup)
                    qtyCollection.UpdateProcessed();
            }
        }

        /// <summary>
        /// Commit Attribute Quantity Collection xml for inventory detail line
        /// </summary>
        internal void CommitDetailXml()
        {
            // Serializes the collection into the line's attribute XML; a null result leaves the
            // stored value unchanged.
            xAttribute = AttributesSerialization.OrderDetailAttribute(AttributeGroup, AttributeTxQuantityGroup,
                QuantitySource.InventoryDocument, QuantityGroupType.BatchLine);
        }
        #endregion

        #region Overriden methods
        internal static int Find(string criteria)
        {
            return 0;
        }

        /// <summary>
        /// Save the line detail and update the quantity fields as necessary.
        /// </summary>
        protected internal override void OnSave()
        {
            // Links the row to its document and detail, then writes lot, bin and unit. The bin
            // link comes from the cached BinLocationContext, so a stale context decides what is
            // saved.
            record.iLDInvoiceID = document.LongID;
            record.iLDInvoiceLineID = detail.LongID;
            record.bMatrixEntry = detail.UseQtyMatrixEntry;
            record.iLotID = LotID;
            record.cLotNumber = Lot != null ? Lot.Code : string.Empty;
            record.iStockBinLocationID = BinLocationContext != null ? BinLocationContext.ID : 0;
            record.iUnitsOfMeasureID = UnitID;

			//If the item is not an attribute item, clear the attribute values
			if (InventoryItem != null && !InventoryItem.IsAttribute)
            {
                // Non-attribute items have their attribute fields cleared.
                record.iAttributeGroupID = 0;
                record.xAttribute = string.Empty;
            }

            // Runs before any quantity is posted, so a failed reservation check leaves the totals
            // untouched.
            Validate();
            // The shared command starts from this line's own reserved change (none for quotes), so
            // InitiateLotItem never applies another line's change when no update runs below.
            updateSOPOQty.fQtyReservedChange = document.State == DocumentState.Quote ? SqlDouble.Null : (SqlDouble)(Reserved - initQtyReserve);

            // Quotes never change stock totals. Other states post when the document is unprocessed
            // or partially processed, or when it is not being processed.
            if ((document.State != DocumentState.Quote) && ((document.State == DocumentState.Unprocessed) || (document.State == DocumentState.PartiallyProcessed) || !document.IsProcessing))
            {
                // Reverse the quantities effects if the record exists
                if (LongID != 0)
                {
                    if (Module == Module.Inventory)
                    {
                        // When item, warehouse, lot or bin changed, the old posting is reversed
                        // under the old keys, the new keys are adopted and the baselines are
                        // zeroed, so the update posts the full amounts: 10 outstanding moved from
                        // warehouse A to B gives A -10 and B +10.
                        if ((detail.initInventoryItemID != InventoryItem.ID) || (detail.initWarehouseID != WarehouseID) || (initLotID != LotID) || (initBinLocationID != BinLocationID))
                        {
                            // reverse quantities
                            UpdateOrderQuantity(MethodType.Save, QuantityDirection.Reset);
                            detail.initInventoryItemID = InventoryItem.ID;
                            detail.initWarehouseID = WarehouseID;
                            initLotID = LotID;
                            initBinLocationID = BinLocationID;
                            initQtyOrder = initQtyReserve = 0;
                        }
                    }
                    else if (Module == Module.GL)
                        detail.record.iLedgerAccountID = GLAccount.ID;
                }
                // update quantities of item on order detail
                if (Module == Module.Inventory)
                {
                    // Posts the change since the last save under the current keys.
                    UpdateOrderQuantity(MethodType.Save, QuantityDirection.Update);
                }

            }
            // Must follow the quantity update, since it reads the reserve change left on the
            // shared command.
            InitiateLotItem();
            // The baselines now match what has been posted, so saving again without edits posts
            // nothing.
            initQtyReserve = Reserved;
            initQtyOrder = Outstanding;

            // An ID of 0 means the row is new and is inserted; otherwise it is updated.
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
            // Deleting requires an attached detail; this method makes no other change.
            if (detail == null)
                throw new EvolutionException(
                    "A line detail record cannot be deleted unless it belongs to a line detail collection.");

            
        }


        #endregion Overriden methods

        #region ICloneable methods
        /// <summary>
        /// Create a deep copy of this entity.
        /// </summary>
        /// <returns>A copy of this entity.</returns>
        internal OrderLineDetail Clone()
        {
            // MemberwiseClone shares the document, detail, lot, bin, unit and attribute collection
            // with the original; only the row is copied through its own Clone.
            OrderLineDetail result = (OrderLineDetail)MemberwiseClone();
            result.record = (DBInvoiceLineDetails)record.Clone();

            return result;
        }

        #endregion

        public override string ToString()
        {
            // Shows item description, warehouse description and quantity, for example "Bolt : Main
            // : 10", or the base text when no item is set.
            if (InventoryItem == null)
                return base.ToString();
            else
                return String.Format("{0} : {1} : {2}", InventoryItem.Description, Warehouse.Description, Quantity);
        }

        /// <summary>
        /// Raised from the relay handlers below when a transaction built by Process posts a debit
        /// or credit.
        /// </summary>
        internal event TransactionBase.GLPostingEventHandler GLDebitPosting;
        internal event TransactionBase.GLPostingEventHandler GLCreditPosting;

        /// <summary>
        /// Forwards a posting only when the line has subscribers; without any, the event is
        /// dropped.
        /// </summary>
        internal void tran_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            if (GLDebitPosting != null)
                GLDebitPosting(sender, e);
        }

        internal void tran_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            // Credit postings are forwarded the same way.
            if (GLCreditPosting != null)
                GLCreditPosting(sender, e);
        }
    }
}
