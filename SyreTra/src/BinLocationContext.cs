/*
 * Ties one stock item, one warehouse and one bin to a row in the stock bin locations table, and
 * reads the quantities for that combination. Quantities come through an InventoryQtyCollection
 * built for the same item, warehouse and bin. The constructor resolves the warehouse and bin by ID
 * and loads a matching row when the item and warehouse are stored; any related object still
 * missing is loaded lazily from the IDs in the record. OnSave either writes a new row or adopts an
 * existing one for the same triple, and for a stored row it saves any loaded quantities before
 * updating. Static helpers list rows and map a stock bin location ID back to its bin.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Whenever bin locations are used, then this object will control all quantities for an inventory item. It is internally attached to a BinLocationContextCollection object attached to a warehouse context. It has been implemented as such because Evolution requires bin locations to have a parent or master in a sense against
    /// which quantities and transactions can be recorded against.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BinLocationContext : BranchedRecordBase
    {
        /// <summary>
        /// Cached related objects. The constructor sets stockItem directly and fills warehouse and
        /// binLocation by lookup; the properties below load any still-null one from the IDs in the
        /// record.
        /// </summary>
        private InventoryBin binLocation;
        private Warehouse warehouse;
        private InventoryItem stockItem;

        public bool IsLoading {
            get;
            internal set;
        }

        /// <summary>
        /// Initialises a new instance of <see cref="BinLocationContext"/> with the binlocation's database id and the warehouse stock link.
        /// </summary>
        /// <param name="item">Inventory item.</param>
        /// <param name="warehouse">Warehouse.</param>
        /// <param name="bin">Bin Location.</param>
        public BinLocationContext(InventoryItem item, Warehouse warehouse, InventoryBin bin) :
            this(item, warehouse.ID, bin.ID) { }

        /// <summary>
        /// Row in the stock bin locations table. idStockBinLocations stays 0 until the row is
        /// inserted or an existing row is found.
        /// </summary>
        private DBStockBinLocations record = new DBStockBinLocations();
        /// <summary>
        /// Built on the first use of Quantity. OnSave saves it only for a row that is already
        /// stored.
        /// </summary>
        private InventoryQtyCollection quantityData = null;

        /// <summary>
        /// Initialises a new instance of <see cref="BinLocationContext"/> with the binlocation's database id and the warehouse stock link.
        /// </summary>
        public BinLocationContext(InventoryItem item, int warehouseID, int binlocationID)
        {
            // An item must be given and both IDs must be non-zero; a zero ID is treated as no
            // warehouse or no bin.
            if ((item == null || warehouseID.Equals(0)) ||
                binlocationID.Equals(0))
                throw new EvolutionException("One or more invalid arguments were passed to BinLocationContext constructor.");

            this.stockItem = item;
            record.BinID = binlocationID;
            // The warehouse and bin are resolved through their Get lookups, which return null when
            // no row matches.
            this.warehouse = Warehouse.Get(string.Format("WhseLink = {0}", warehouseID));
            this.binLocation = InventoryBin.Get(string.Format("idBinLocation = {0}", binlocationID, warehouseID));

            // A matching row is sought only when both the item and the warehouse are stored. An
            // unsaved item with ID 0 leaves the record new.
            if (item.ID > 0 && this.warehouse != null && this.warehouse.ID > 0)
            {
                int recAddress = DBStockBinLocations.GetID(string.Format("StockID = {0} and WhseID = {1} and BinID = {2}", item.ID, warehouseID, binlocationID));

                if (recAddress != -1)
                {
                    // When the row for this item, warehouse and bin is found, it is loaded and
                    // Save is called before the constructor returns.
                    record.Get(recAddress);

                    this.Save();
                } 
            }
        }

        /// <summary>
        /// Database ID of wareshouse topic. Readonly.
        /// </summary>
        public override int ID
        {
            // The key is stored as a long. TransitionIntDownCast narrows it for the int ID, while
            // LongID returns the full value.
            get { return Utils.TransitionIntDownCast(record.idStockBinLocations); }
        }

        /// <summary>
        /// Returns warehouse topic's Business Logic object database ID
        /// </summary>
        public override long LongID
        {
            get { return record.idStockBinLocations; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets the warehouse.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // Loads lazily only when a warehouse ID is recorded. With WhseID 0 this returns
                // null.
                if (warehouse == null)
                    if (record.WhseID != 0) warehouse = new Warehouse(record.WhseID);
                return warehouse;
            }
        }

        /// <summary>
        /// Gets the inventory item.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (stockItem == null)
                    if (record.StockID != 0) stockItem = new InventoryItem(record.StockID);
                return stockItem;
            }
        }

        /// <summary>
        /// Gets the bin location.
        /// </summary>
        public InventoryBin BinLocation
        {
            get
            {
                if (binLocation == null)
                    if (record.BinID != 0)
                        binLocation = new InventoryBin(record.BinID);
                return binLocation;
            }

            internal set
            {
                // A null value, or one equal to the current bin, changes nothing. Otherwise the
                // cache and the record's BinID are both replaced, so OnSave matches and writes the
                // new bin.
                if (value != null && (binLocation == null || !binLocation.Equals(value)))
                {
                    binLocation = value;
                    record.BinID = value.ID;
                }
            }
        }

        /// <summary>
        /// Gets the qty free.
        /// </summary>
        public double QtyFree
        {
            // Free quantity is on hand minus reserved minus work in progress; for example, 10 on
            // hand, 3 reserved and 2 WIP give 5. Service items skip this sum and report
            // int.MaxValue, so they never look short of stock.
            get {
                /// Service items do not have a 'stored' quantity in the stock file.
                if (this.InventoryItem.IsServiceItem)
                    return int.MaxValue;

                return this.Quantity.QtyOnHand - this.Quantity.QtyReserved - this.Quantity.QtyWIP;
            }
        }

        /// <summary>
        /// Gets the qty on hand.
        /// </summary>
        /// <value>
        /// The qty on hand.
        /// </value>
        public double QtyOnHand
        {
            get { return Quantity.QtyOnHand; }
        }

        /// <summary>
        /// Gets the quantity on sales order.
        /// </summary>
        /// <value>
        /// The quantity on sales order.
        /// </value>
        public double QtyOnSalesOrder
        {
            get { return Quantity.QtyOnSalesOrder; }
        }

        /// <summary>
        /// Gets the quantity on purchase order.
        /// </summary>
        /// <value>
        /// The quantity on purchase order.
        /// </value>
        public double QtyOnPurchaseOrder
        {
            get { return Quantity.QtyOnPurchaseOrder; }
        }

        /// <summary>
        /// Gets the qty reserved.
        /// </summary>
        /// <value>
        /// The qty reserved.
        /// </value>
        public double QtyReserved
        {
            get { return Quantity.QtyReserved; }
        }

        /// <summary>
        /// Gets the qty WIP.
        /// </summary>
        /// <value>
        /// The qty WIP.
        /// </value>
        public double QtyWIP
        {
            get { return Quantity.QtyWIP; }
        }

        /// <summary>
        /// Gets the qty for stock to be issued (IBT).
        /// </summary>
        /// <value>
        /// The qty for stock to be issued (IBT).
        /// </value>
        public double QtyIBTToIssue
        {
            get { return Quantity.QtyIBTToIssue; }
            internal set { Quantity.QtyIBTToIssue = value; }
        }

        /// <summary>
        /// Gets the qty for stock to be received (IBT).
        /// </summary>
        /// <value>
        /// The qty for stock to be received (IBT).
        /// </value>
        public double QtyIBTToReceive
        {
            get { return Quantity.QtyIBTToReceive; }
            internal set { Quantity.QtyIBTToReceive = value; }
        }

        /// <summary>
        /// Gets the qty IBT issued.
        /// </summary>
        /// <value>
        /// The qty IBT issued.
        /// </value>
        public double QtyIBTIssued
        {
            get { return Quantity.QtyIBTIssued; }
            internal set { Quantity.QtyIBTIssued = value; }
        }

        /// <summary>
        /// Gets the qty IBT received.
        /// </summary>
        /// <value>
        /// The qty IBT received.
        /// </value>
        public double QtyIBTReceived
        {
            get { return Quantity.QtyIBTReceived; }
            internal set { Quantity.QtyIBTReceived = value; }
        }

        /// <summary>
        /// Gets the x attribute.
        /// </summary>
        /// <value>
        /// The x attribute.
        /// </value>
        public object xAttribute
        {
            get { return Quantity.xAttribute; }
        }

        /// <summary>
        /// Passes qty to the record's IncreaseValue for the QtyJCWIP column. QtyWIP reads the
        /// quantity collection, not this column.
        /// </summary>
        internal void AddWip(double qty)
        {
            record.IncreaseValue("QtyJCWIP", qty);
        }
        
        /// <summary>
        /// Gets the user fields.
        /// </summary>
        /// <value>
        /// The user fields.
        /// </value>
        public FieldCollection UserFields
        {
            get { return record.UserFields; }
        }

        /// <summary>
        /// Created once per context from the item, warehouse and bin, so all the Qty properties
        /// share one load. Reading it forces those three related objects to load.
        /// </summary>
        internal InventoryQtyCollection Quantity
        {
            get
            {
                if (quantityData == null)
                {
                    quantityData = new InventoryQtyCollection(InventoryItem, Warehouse, BinLocation);
                }

                return quantityData;
            }
        }

        /// <summary>
        /// Not supported. Always returns zero (0).
        /// </summary>
        public static int Find(string criteria)
        {
            // No lookup is done: the criteria is ignored and 0 is always returned.
            int address = 0;
            return address;
        }

        /// <summary>
        /// Override for <see cref="SyreTra.RecordBase.OnSave()"/> to commit changes.
        /// </summary>
        protected internal override void OnSave()
        {
            // A zero key means this object has not stored the row yet. The item and warehouse IDs
            // are copied in from the cached objects before both objects are passed to
            // RejectUnsaved.
            if (record.idStockBinLocations == 0)
            {
                record.StockID = stockItem.ID;
                record.WhseID = warehouse.ID;

                RejectUnsaved(stockItem);
                RejectUnsaved(warehouse);

                // This indicates that we are trying to create a new stock bin location.
                // However, another bin location could have been added by some other means.
                int recAddress = DBStockBinLocations.GetID(string.Format("StockID = {0} and WhseID = {1} and BinID = {2}", record.StockID, record.WhseID, record.BinID));

                // Adopting the found key turns the create into an update of that row, so this code
                // never writes a second row for the same item, warehouse and bin. The record's
                // current BinID is part of the match.
                if (recAddress != -1)
                {
                    record.idStockBinLocations = recAddress;
                    record.Update();
                }
                else
                {
                    record.Insert();
                }
            }
            else
            {
                // Quantities are saved only for a stored row, and only when the collection was
                // loaded and holds entries. The record update follows them.
                if (quantityData != null && quantityData.Count > 0)
                {
                    quantityData.Save();
                }

                record.Update();
            }
        }

        /// <summary>
        /// Not Supported. Override for <see cref="SyreTra.RecordBase.OnDelete()"/>.
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Lists the Bin Locations in the database matching the criteria.
        /// </summary>
        /// <param name="criteria">
        /// </param>
        public static DataTable List(string criteria)
        {
            return SyreTra.Internal.Database.DBStockBinLocations.List("", criteria);
        }

        /// <summary>
        /// Lists the Bin Locations in the database matching the criteria.
        /// </summary>
        /// <param name="joins">
        /// </param>
        /// <param name="criteria">
        /// </param>
        public static DataTable List(string joins, string criteria)
        {
            return SyreTra.Internal.Database.DBStockBinLocations.List(joins, criteria);
        }

        /// <summary>
        /// Finds the bin location database ID.
        /// </summary>
        /// <param name="stockBinLocationID">The stock bin location ID.</param>
        /// <returns>
        /// Returns the bin location id from the table of 'StockBinLocation'.
        /// </returns>
        /// <remarks>
        /// Returns 0 (zero) if not found.
        /// 
        /// As we are not in a position to modify the schema, we need to store the bin location data. Therefore this function will parse the datatable to find the required record.
        /// </remarks>
        public static int FindBinLocationID(int stockBinLocationID)
        {
            // For example, a stock bin location row with BinID 7 gives 7, and no matching row
            // gives 0.
            var bin = ReturnBinLocation(stockBinLocationID);

            return bin != null ? bin.ID : 0;
        }

        /// <summary>
        /// Returns the bin location linked to the given stock bin location.
        /// </summary>
        /// <param name="stockBinLocationID">The Stock Bin Location ID.</param>
        /// <returns>
        /// Returns the <see cref="InventoryBin"/>, <c>null</c> if not found.
        /// </returns>
        public static InventoryBin ReturnBinLocation(int stockBinLocationID)
        {
            int iBinLocationID = 0;

            // Each returned row overwrites the bin ID, so the last row wins. With no matching row
            // it stays 0 and null is returned.
            foreach (DataRow row in List(string.Format("idStockBinLocations = {0}", stockBinLocationID)).Rows)
            {
                iBinLocationID = (int)row["BinID"];
            }

            return (iBinLocationID > 0) ? new InventoryBin(iBinLocationID) : null;
        }

        /// <summary>
        /// Returns the Stock Bin Location
        /// </summary>
        /// <param name="item">Inventory Item</param>
        /// <param name="warehouse">Warehouse</param>
        /// <param name="bin">Bin Location</param>
        /// <returns></returns>
        public static BinLocationContext ReturnStockBinLocation(InventoryItem item, Warehouse warehouse, InventoryBin bin)
        {
            // Each call builds a new context, which runs the full constructor, including the
            // lookup and the immediate save of any matching row.
            return new BinLocationContext(item, warehouse, bin);
        }
    }
}
