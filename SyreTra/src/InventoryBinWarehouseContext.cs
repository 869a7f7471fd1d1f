/*
 * Links one bin location to one warehouse, with warehouse id 0 standing for a link to no
 * particular warehouse, and carries the bin's flags for that warehouse. The id constructor looks
 * the link up by bin and warehouse, builds a new row with default flags when none exists, and
 * saves at once, so building a context always leaves a row in the database. OnSave checks again
 * for an existing link before inserting, so a pair that already has a row is updated rather than
 * inserted again. Find and List give static access to the link rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;



namespace SyreTra
{
    /// <summary>
    /// A structure for linking bin locations to warehouses. 
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryBinWarehouseContext : BranchedRecordBase
    {
        /// <summary>
        /// Cached objects and ids; binID and warehouseID are refreshed from the record whenever
        /// their properties are read.
        /// </summary>
        private InventoryBin bin;
        private Warehouse warehouse;
        private int binID;
        private int warehouseID;

        public bool IsLoading { get; internal set; }

        /// <summary>
        /// Generaly linked to all warehouses for each new stock item.
        /// </summary>
        public InventoryBinWarehouseContext(InventoryBin bin, Warehouse warehouse) : this(bin.ID, warehouse.ID) { }


        /// <summary>
        /// The link row that every property reads and writes.
        /// </summary>
        SyreTra.Internal.Database.DBBinLocationWhseLinks record = new SyreTra.Internal.Database.DBBinLocationWhseLinks();
        
        /// <summary>
        /// Link a bin location to a warehouse object
        /// </summary>
        public InventoryBinWarehouseContext(int binID, int warehouseID)
        {
            // A bin id of 0 is rejected, while a warehouse id of 0 is allowed.
            if (binID.Equals(0))
                throw new EvolutionException("One or more invalid arguments were passed to BinWarehouseContext constructor.");

            bin = new InventoryBin(binID);
            
            // Warehouse 0 leaves the warehouse object null, meaning a link with no warehouse.
            if (warehouseID.Equals(0))
                warehouse = null;
            else
                warehouse = new Warehouse(warehouseID);

            // Only a bin with a positive id gets a link row.
            if (bin.ID > 0)
            {
                int linkID = 0;

                linkID = SyreTra.Internal.Database.DBBinLocationWhseLinks.GetID(String.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", bin.ID, warehouseID));

                // A new link has all ten level values at zero and is active, with AlwaysAdd,
                // AlwaysAddToExistingItems and AllowSales off.
                if (linkID == -1)
                {
                    record.iBinLevelWarehouseID = warehouseID;
                    record.iBinLevel0ValueID = record.iBinLevel1ValueID = record.iBinLevel2ValueID =
                    record.iBinLevel3ValueID = record.iBinLevel4ValueID = record.iBinLevel5ValueID =
                    record.iBinLevel6ValueID = record.iBinLevel7ValueID = record.iBinLevel8ValueID =
                    record.iBinLevel9ValueID = 0;

                    record.bActiveBin = true;
                    record.bAlwaysAdd = record.bAlwaysAddToExistingItems = record.bAllowSales = false;
                    record.iBinLocationID = bin.ID;
                    // The link takes the branch of its warehouse; a warehouse-0 link keeps
                    // whatever branch it already had.
                    if (warehouseID != 0)
                        this.setBranchID(Warehouse.Get(string.Format("WhseLink = {0}",warehouseID)).BranchID);
                }
                else
                    record.Get(linkID);

                // Saves straight away, whether the link was found or newly built.
                Save();
            }
        }
        
        #region [ Properties ]

        public override int ID
        {
            // The long row id is narrowed to int for ID, while LongID keeps the full value.
            get { return Utils.TransitionIntDownCast(record.idBinLocationWhseLinks); }
        }


        public override long LongID
        {
            get { return record.idBinLocationWhseLinks; }
        }


        internal override int getBranchID()
        {
            return record.BranchID;
        }


        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }


        public InventoryBin InventoryBin
        {
            get
            {
                // Loaded from the stored bin id on first read when the constructor did not set it.
                if (bin == null)
                    if (record.iBinLocationID != 0)
                        bin = new InventoryBin(record.iBinLocationID);

                return bin;
            }
        }


        public int InventoryBinID
        {
            get
            {
                binID = record.iBinLocationID;
                return binID;
            }
            internal set
            {
                binID = record.iBinLocationID = value;
            }
        }


        public Warehouse Warehouse
        {
            get
            {
                // Built from the stored warehouse id whenever nothing is cached; links made with
                // warehouse id 0 have no warehouse.
                if (warehouse == null && record.iBinLevelWarehouseID != 0)
                {
                    warehouse = new Warehouse(record.iBinLevelWarehouseID);
                }

                return warehouse;
            }
        }


        public int WarehouseID
        {
            get
            {
                warehouseID = record.iBinLevelWarehouseID;
                return warehouseID;
            }
            internal set
            {
                warehouseID = record.iBinLevelWarehouseID = value;
            }
        }


        public bool Active
        {
            // The flags map straight onto the link row and are stored when the context is saved.
            get { return record.bActiveBin; }
            set { record.bActiveBin = value; }
        }


        public bool AllowSales
        {
            get { return record.bAllowSales; }
            set { record.bAllowSales = value; }
        }


        public bool AllowPurchases
        {
            get { return record.bAllowPurchases; }
            set { record.bAllowPurchases = value; }
        }
       
        public bool AlwaysAdd
        {
            get { return record.bAlwaysAdd; }
            set { record.bAlwaysAdd = value; }
        }

        public bool AlwaysAddToExistingItems
        {
            get { return record.bAlwaysAddToExistingItems; }
            set { record.bAlwaysAddToExistingItems = value; }
        }

        #endregion
        #region [ Static queries ]

        /// <summary>
        /// Returns the id of the BinWarehouseContext linking the bin with the warehouse
        /// </summary>
        public static int Find(int binID, int warehouseID)
        {
            // Returns the link row id for the pair, or -1 when there is none, which the bin flag
            // properties rely on.
            return SyreTra.Internal.Database.DBBinLocationWhseLinks.GetID(String.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", binID, warehouseID));
        }

        #endregion


        #region [ BusinessRecord Members ]

        /// <summary>
        /// Database OnSave implementation.
        /// </summary>
        protected internal override void OnSave()
        {
            int linkID;

            // An id of 0 means this object has not written its row yet.
            if (record.idBinLocationWhseLinks.Equals(0))
            {
                // The bin id is copied from the bin object, and the bin must already be saved.
                record.iBinLocationID = bin.ID;
                RecordBase.RejectUnsaved(bin);

                // Another object may already have written the row for this pair, so it is looked
                // up and updated rather than inserted again.
                linkID = SyreTra.Internal.Database.DBBinLocationWhseLinks.GetID(String.Format("iBinLocationID = {0} and iBinLevelWarehouseID = {1}", record.iBinLocationID, record.iBinLevelWarehouseID));
                if (!(linkID == -1))
                {
                    record.idBinLocationWhseLinks = linkID;
                    record.Update();
                }
                else
                {
                    record.Insert();
                }
            }
            else
            {
                record.Update();
            }
        }


        private void ValidateWarehouse()
        {
            if (this.Warehouse != null)
            {
                if (!warehouse.AllowMultipleBins)
                    throw new EvolutionException("Multiple bins disabled for warehouse '{0}'.", this.Warehouse.Code);
            }
        }


        public static System.Data.DataTable List(string criteria)
        {
            // Runs with no joins and passes the criteria unchanged.
            return SyreTra.Internal.Database.DBBinLocationWhseLinks.List("", criteria);
        }

        public static System.Data.DataTable List(string joins, string criteria)
        {
            return SyreTra.Internal.Database.DBBinLocationWhseLinks.List(joins, criteria);
        }
        #endregion
    }
}
