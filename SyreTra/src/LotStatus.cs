/*
 * A lot status (_etblLotStatus): whether lots in it may be purchased and sold. Written from its
 * callers (Lot, InventoryItem.InitialLotStatus, the order and job lines that check a lot's status).
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// The status of a lot.
    /// </summary>
    public class LotStatus : BranchedRecordBase
    {
        private DBLotStatus record = new DBLotStatus();

        public LotStatus(int id)
        {
            record.Get(id);
        }

        public override int ID { get { return record.idLotStatus; } }
        public override long LongID { get { return record.idLotStatus; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }

        public string Description
        {
            get { return record.cLotStatusDescription; }
        }

        public bool AllowPurchases
        {
            get { return record.bAllowPurchases; }
        }

        public bool AllowSales
        {
            get { return record.bAllowSales; }
        }
    }
}
