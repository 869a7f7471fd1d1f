/*
 * A lot of a lot-tracked inventory item: one _etblLotTracking row (lot number, item, status,
 * expiry, active flag, last GRV date) with its per-warehouse and per-bin quantities in
 * _etblLotTrackingQty. Written from its callers (order, job, IBT and inventory transaction lines).
 * A lot number is unique per item, so a lot made from a number alone is tied to its item later
 * by FindExisting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A lot (batch) of a lot-tracked inventory item.
    /// </summary>
    public class Lot : BranchedRecordBase
    {
        private DBLotTracking record = new DBLotTracking();
        private LotStatus status = null;
        private bool isDirty = false;

        /// <summary>
        /// Loads the lot with the given ID.
        /// </summary>
        public Lot(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// A lot with the given number, not yet tied to an item.
        /// </summary>
        public Lot(string code)
        {
            record.cLotDescription = code;
            isDirty = true;
        }

        /// <summary>
        /// The lot with the given number of the given item; a new (unsaved) lot when the item has none.
        /// </summary>
        public Lot(string code, InventoryItem inventoryItem) : this(code)
        {
            RecordBase.RejectNull(inventoryItem, "An inventory item must be given for lot '{0}'.", code);
            FindExisting(inventoryItem.ID);
        }

        public override int ID { get { return record.idLotTracking; } }
        public override long LongID { get { return record.idLotTracking; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }

        /// <summary>
        /// The lot number.
        /// </summary>
        public string Code
        {
            get { return record.cLotDescription; }
        }

        public int InventoryItemID
        {
            get { return record.iStockID; }
        }

        public InventoryItem InventoryItem
        {
            get { return record.iStockID > 0 ? new InventoryItem(record.iStockID) : null; }
        }

        public LotStatus Status
        {
            get
            {
                if (status == null && record.iLotStatusID > 0)
                    status = new LotStatus(record.iLotStatusID);
                return status;
            }
            set
            {
                status = value;
                record.iLotStatusID = value == null ? 0 : value.ID;
                isDirty = true;
            }
        }

        public DateTime ExpiryDate
        {
            get { return record.dExpiryDate; }
            set { record.dExpiryDate = value; isDirty = true; }
        }

        public bool IsActive
        {
            get { return record.bIsActive; }
            set { record.bIsActive = value; isDirty = true; }
        }

        public DateTime LastGrvDate
        {
            get { return record.dLastGRVDate; }
            set { record.dLastGRVDate = value; isDirty = true; }
        }

        /// <summary>
        /// True when a value was set since the lot was loaded or saved.
        /// </summary>
        internal bool IsDirty
        {
            get { return isDirty; }
        }

        /// <summary>
        /// Ties the lot to the item and loads the item's stored lot with this number, if there is one.
        /// </summary>
        internal void FindExisting(int inventoryItemID)
        {
            int id = Find(inventoryItemID, Code);
            if (id > 0)
            {
                record.Get(id);
                status = null;
                isDirty = false;
            }
            else if (record.iStockID != inventoryItemID)
            {
                record.iStockID = inventoryItemID;
                isDirty = true;
            }
        }

        /// <summary>
        /// The ID of the first lot matching the criteria (SQL 'where' format), or -1.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBLotTracking.GetID(criteria);
        }

        /// <summary>
        /// The ID of the item's lot with the given number, or -1.
        /// </summary>
        public static int Find(int inventoryItemID, string code)
        {
            SqlCommand cmd = new SqlCommand("select top 1 idLotTracking from _etblLotTracking where iStockID = @iStockID and cLotDescription = @cLotDescription");
            cmd.Parameters.AddWithValue("@iStockID", inventoryItemID);
            cmd.Parameters.AddWithValue("@cLotDescription", code ?? string.Empty);
            object id = DatabaseContext.ExecuteCommandScalar(cmd);
            return id == null || id == DBNull.Value ? -1 : Convert.ToInt32(id);
        }

        // The lot's quantity row for a warehouse and bin, or null.
        private DataRow quantities(int warehouseID, int binLocationID)
        {
            SqlCommand cmd = new SqlCommand("select top 1 * from _etblLotTrackingQty where iLotTrackingID = @iLotTrackingID and iWarehouseID = @iWarehouseID and isnull(iBinLocationID, 0) = @iBinLocationID");
            cmd.Parameters.AddWithValue("@iLotTrackingID", ID);
            cmd.Parameters.AddWithValue("@iWarehouseID", warehouseID);
            cmd.Parameters.AddWithValue("@iBinLocationID", binLocationID);
            return DatabaseContext.ExecuteCommandSingleRow(cmd);
        }

        /// <summary>
        /// Whether the quantity on hand less the reserved quantity in the warehouse and bin covers the required quantity.
        /// </summary>
        internal bool CheckQtyAvailable(double requiredQty, int warehouseID, int binLocationID, out double availableQty)
        {
            return CheckQtyAvailable(requiredQty, warehouseID, binLocationID, false, out availableQty);
        }

        /// <summary>
        /// As above; with wipOnly, only the quantity held in job costing WIP counts.
        /// </summary>
        internal bool CheckQtyAvailable(double requiredQty, int warehouseID, int binLocationID, bool wipOnly, out double availableQty)
        {
            availableQty = 0;
            DataRow row = ID > 0 ? quantities(warehouseID, binLocationID) : null;
            if (row != null)
            {
                if (wipOnly)
                    availableQty = Convert.ToDouble(row[DBLotTrackingQty.FQTYJCWIP]);
                else
                    availableQty = Convert.ToDouble(row[DBLotTrackingQty.FQTYONHAND]) - Convert.ToDouble(row[DBLotTrackingQty.FQTYRESERVED]);
            }
            return availableQty >= requiredQty;
        }

        /// <summary>
        /// Adds the quantity (negative to release) to the lot's reserved quantity in the warehouse and bin.
        /// </summary>
        internal void ReserveQty(double qty, int warehouseID, int binLocationID)
        {
            RecordBase.RejectUnsaved(this, "A lot must be saved before quantities can be reserved from it.");
            DataRow row = quantities(warehouseID, binLocationID);
            if (row == null)
            {
                DBLotTrackingQty qtyRecord = new DBLotTrackingQty();
                qtyRecord.iLotTrackingID = ID;
                qtyRecord.iWarehouseID = warehouseID;
                qtyRecord.iBinLocationID = binLocationID;
                qtyRecord.fQtyReserved = qty;
                qtyRecord.Insert();
            }
            else
            {
                SqlCommand cmd = new SqlCommand("update _etblLotTrackingQty set fQtyReserved = fQtyReserved + @qty where idLotTrackingQty = @id");
                cmd.Parameters.AddWithValue("@qty", qty);
                cmd.Parameters.AddWithValue("@id", row[DBLotTrackingQty.IDLOTTRACKINGQTY]);
                DatabaseContext.ExecuteCommandNonQuery(cmd);
            }
        }

        protected internal override void OnSave()
        {
            RecordBase.RejectEmpty(Code, "A lot number must be specified.");
            RecordBase.RejectZero(InventoryItemID, "Lot '{0}' has no inventory item.", Code);
            if (ID == 0)
            {
                if (Status == null && InventoryItem.InitialLotStatus != null)
                    Status = InventoryItem.InitialLotStatus;
                if (Find(InventoryItemID, Code) > 0)
                    throw new EvolutionException("Lot '{0}' already exists for inventory item '{1}'.", Code, InventoryItem.Code);
                record.Insert();
            }
            else
                record.Update();
            isDirty = false;
        }
    }
}
