using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Xml.Linq;


using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// API Class for managing stock at a warehouse bin location.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BinLocationContext : BranchedRecordBase
    {
        #region Member Variables
        private InventoryQtyCollection quantityData;
        private InventoryBin binLocation;
        private Warehouse warehouse;
        private InventoryItem stockItem;
        #endregion
        #region Internal Variables

        /// <summary>Determines whether this instance is loading.
        /// 
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLoading { get; internal set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the BinLocationContext class
        /// </summary>
        public BinLocationContext(InventoryItem item, Warehouse warehouse, InventoryBin bin)
            : this(item, warehouse.ID, bin.ID)
        {

        }

        #endregion

        #region Member Variables
        /// <summary>
        /// Internal database record that stores the stock details's data.
        /// </summary>
        private DBStockBinLocations @record = new DBStockBinLocations();
        #endregion

        /// <summary>
        /// Initializes the BinLocationContext class
        /// </summary>
        public BinLocationContext(InventoryItem item, int warehouseID, int binlocationID)
        {
            // Zero IDs are rejected up front, because a zero warehouse or bin could never match a
            // stored stock bin row.
            if (item == null || warehouseID.Equals(0) || binlocationID.Equals(0))
                throw new EvolutionException("One or more invalid arguments were passed to BinLocationContext constructor.");

            this.stockItem = item;

            warehouse = Warehouse.Get(string.Format("WhseLink = {0}", warehouseID));
            // Only the bin ID goes into the filter. The warehouse ID argument is not used by the
            // format string.
            binLocation = Evolution.InventoryBin.Get(string.Format("idBinLocation = {0}", binlocationID, warehouseID));

            // The lookup needs a stored item and warehouse. If either is unsaved, no existing row
            // is searched for.
            if ((item.ID > 0) && (warehouse != null) && (warehouse.ID > 0))
            {
                // Stock, warehouse and bin together identify one stock bin row, so any existing
                // row is loaded here.
                int ID = DBStockBinLocations.GetID(string.Format("StockID = {0} and WhseID = {1} and BinID = {2}", item.ID, warehouseID, binlocationID));
                if (ID != -1)
                {
                    @record.Get(ID);
                    // Only an existing row is saved here. A new combination stays unsaved until
                    // Save is called.
                    this.Save();
                }
            }
        }

        #region Properties

        /// <summary>
        /// ID.
        /// </summary>
        public override int ID
        {
            get { return Utils.TransitionIntDownCast(this.@record.idStockBinLocations); }
        }

        /// <summary>
        /// LongID.
        /// </summary>
        public override long LongID
        {
            get { return @record.idStockBinLocations; }
        }

        /// <summary>
        /// The Branch ID.
        /// </summary>
        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        /// <summary>
        /// The warehouse.
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                if (warehouse == null && @record.WhseID != 0)
                    warehouse = new Warehouse(@record.WhseID);
                return warehouse;
            }

        }

        /// <summary>
        /// Inventory Item of the bin stock.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get
            {
                if (stockItem == null && @record.StockID != 0)
                    stockItem = new InventoryItem(@record.StockID);
                return stockItem;
            }
        }

        /// <summary>
        /// The warehouse bin location.
        /// </summary>
        public InventoryBin BinLocation
        {
            get
            {
                if (binLocation == null && @record.BinID != 0)
                    binLocation = new InventoryBin(@record.BinID);
                return binLocation;
            }
            internal set
            {
                // A null value is ignored. The record's BinID changes only when the new bin
                // differs from the current one.
                if (value != null && (this.binLocation == null || !this.binLocation.Equals(value)))
                {
                    this.binLocation = value;
                    this.@record.BinID = value.ID;
                }
            }
        }

        /// <summary>
        /// The quantity free.
        /// </summary>
        public double QtyFree
        {
            get
            {
                // Service items carry no physical stock, so Int32.MaxValue stands in as an
                // unlimited free quantity.
                if (this.InventoryItem.IsServiceItem)
                    return Int32.MaxValue;
                else
                    return this.Quantity.QtyOnHand - this.Quantity.QtyReserved - this.Quantity.QtyWIP;
            }
        }

        /// <summary>
        /// The quantity on hand.
        /// </summary>
        public double QtyOnHand
        {
            get { return this.Quantity.QtyOnHand; }
        }

        /// <summary>
        /// The quantity on sales order.
        /// </summary>
        public double QtyOnSalesOrder
        {
            get { return this.Quantity.QtyOnSalesOrder; }
        }

        /// <summary>
        /// The quantity on purchase order.
        /// </summary>
        public double QtyOnPurchaseOrder
        {
            get { return this.Quantity.QtyOnPurchaseOrder; }
        }

        /// <summary>
        /// The quantity reserved.
        /// </summary>
        public double QtyReserved
        {
            get { return this.Quantity.QtyReserved; }
        }

        /// <summary>
        /// The quantity work in progess.
        /// </summary>
        public double QtyWIP
        {
            get { return this.Quantity.QtyWIP; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has not yet been issued.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTToIssue
        {
            get { return this.Quantity.QtyIBTToIssue; }
            internal set { this.Quantity.QtyIBTToIssue = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has not yet been received.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTToReceive
        {
            get { return this.Quantity.QtyIBTToReceive; }
            internal set { this.Quantity.QtyIBTToReceive = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has been issued.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTIssued
        {
            get { return this.Quantity.QtyIBTIssued; }
            internal set { this.Quantity.QtyIBTIssued = value; }
        }

        /// <summary>
        /// The quantity of Internal Branch Transfer quantity of this Stock object that has been received.
        /// </summary>
        /// <seealso cref="SalesOrder.GetIBTControlPoint()"/>
        /// <seealso cref="SalesOrder.ExecuteIBTControlPoint()"/>
        public double QtyIBTReceived
        {
            get { return this.Quantity.QtyIBTReceived; }
            internal set { this.Quantity.QtyIBTReceived = value; }
        }

        /// <summary>Obtain the object X-Attribute value.
        /// 
        /// </summary>
        /// <returns>The x-attribute value for the object.</returns>
        public object xAttribute
        {
            get { return this.Quantity.xAttribute; }
        }

        internal void AddWip(double qty)
        {
            // The WIP column is changed by qty, not overwritten, so a negative qty lowers it.
            this.@record.IncreaseValue("QtyJCWIP", qty);
        }

        /// <summary>Gets the user fields.
        /// 
        /// </summary>
        public FieldCollection UserFields
        {
            get { return this.@record.UserFields; }
        }
        #endregion

        #region Quantity Related

        /// <summary>Initiate a new warehouse bin quantity which is used to manage its quantities.
        /// 
        /// </summary>
        internal InventoryQtyCollection Quantity
        {
            get
            {
                // The quantity collection is built once from the item, warehouse and bin, and
                // reused for every Qty property.
                if (quantityData == null)
                    quantityData = new InventoryQtyCollection(this.InventoryItem, this.Warehouse, this.BinLocation);
                return quantityData;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Finds a stock bin location ID from the Api using the criteria specified.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>Always 0.</returns>
        public static int Find(string criteria)
        {
            // This always returns 0 and never queries the database.
            return 0;
        }

        /// <summary>
        /// Saves the current instance of the BinLocationContext .
        /// </summary>
        ///<remarks>If stock already exist at the bin, then the existing stock bin record is updated.</remarks>
        protected internal override void OnSave()
        {
           
            // A new object may still match a stored row for the same stock, warehouse and bin.
            // Adopting that row's ID turns the save into an update and avoids a duplicate row.
            if (@record.idStockBinLocations == 0)
            {
                @record.StockID = this.stockItem.ID;
                @record.WhseID = this.warehouse.ID;
                @record.BinID = this.binLocation.ID;
                // The IDs are copied before the unsaved check, but an unsaved item or warehouse
                // still stops the save before any write.
                RecordBase.RejectUnsaved(this.stockItem);
                RecordBase.RejectUnsaved(this.warehouse);


                int ID = DBStockBinLocations.GetID(string.Format("StockID = {0} and WhseID = {1} and BinID = {2}", @record.StockID, @record.WhseID, @record.BinID));
                if (ID != -1)
                {
                    @record.idStockBinLocations = ID;
                    @record.Update();
                }
                else
                {
                    @record.Insert();
                }
            }
            else
            {
                // Quantities are saved only on the update path, and only if they were loaded and
                // hold entries.
                if (quantityData != null && quantityData.Count > 0)
                    quantityData.Save();
                    
                @record.Update();
            }
        }

        /// <summary>Listing query for the specified criteria.
        /// 
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A collection of stock bin locations.</returns>
        public static DataTable List(string criteria)
        {
            return DBStockBinLocations.List(string.Empty, criteria);
        }

        /// <summary>Listing query for the specified criteria with additional join clause.
        /// 
        /// </summary>
        /// <param name="joins">The additional join clause.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A collection of stock objects.</returns>
        public static DataTable List(string joins, string criteria)
        {
            return DBStockBinLocations.List(joins, criteria);
        }

        /// <summary>Find the ID of the associated bin location .
        /// 
        /// </summary>
        /// <param name="stockBinLocationID">The stock bin location ID.</param>
        /// <returns>The bin location id.</returns>
        public static int FindBinLocationID(int stockBinLocationID)
        {
            InventoryBin bin = ReturnBinLocation(stockBinLocationID);
            if (bin == null)
                return 0;
            else
                return bin.ID;
        }

        /// <summary>Find the associated bin location .
        /// 
        /// </summary>
        /// <param name="stockBinLocationID">The stock bin location ID.</param>
        /// <returns>the bin location object.</returns>
        public static InventoryBin ReturnBinLocation(int stockBinLocationID)
        {
            int ReturnValue = 0;

            DataTable ds = BinLocationContext.List(string.Format("idStockBinLocations = {0}", stockBinLocationID));

            // If there are several rows, the last BinID wins. No rows leaves 0, so null is
            // returned.
            foreach (DataRow row in ds.Rows)
            {
                ReturnValue = (int)row["BinID"];
            }

            // Zero or a negative BinID means there is no bin.
            if (ReturnValue <= 0)
                return null;
            else
                return new InventoryBin(ReturnValue);
        }
        #endregion

        /// <summary>Returns the stock bin lcoation.
        /// 
        /// </summary>
        /// <param name="item">The inventory item.</param>
        /// <param name="warehouse">The warehouse.</param>
        /// <param name="bin">The bin location.</param>
        /// <returns>The bin location object.</returns>
        public static BinLocationContext ReturnStockBinLocation(InventoryItem item, Warehouse warehouse, InventoryBin bin)
        {
            return new BinLocationContext(item, warehouse, bin);
        }
    }

}
