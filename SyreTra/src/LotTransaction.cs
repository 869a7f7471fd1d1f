/*
 * A movement of a lot: posted with an inventory transaction of a lot-tracked item through the
 * _espLTPostLots procedure, which writes _etblLotTrackingTx and the lot quantities. Written from its
 * callers (InventoryTransaction.PostLotTran and the document lines that set the movement).
 */
using System.Data.SqlTypes;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A lot movement.
    /// </summary>
    public class LotTransaction
    {
        /// <summary>
        /// The kind of lot movement, stored as its number (iLTTxTransTypeID). Unknown is 0, the
        /// default of a new MovementParameters; the others take the numbers of the matching
        /// serial number movements.
        /// </summary>
        public enum LotMovement
        {
            Unknown = 0,
            Credited = 1,
            Returned = 3,
            Adjusted_in = 4,
            Adjusted_out = 5,
            Sold = 7,
            Purchased = 8,
            Transfer_from_whse = 9,
            Transfer_to_whse = 10,
            Return_from_job = 16,
            Move_to_job = 17
        }

        /// <summary>
        /// How an inventory transaction moves its lot.
        /// </summary>
        public class MovementParameters
        {
            public LotMovement Movement { get; set; }

            /// <summary>
            /// The account the lot moves to or from (the job card for job movements); 0 for none.
            /// </summary>
            public int AccountID { get; set; }
        }

        public Lot Lot { get; set; }
        public MovementParameters Parameters { get; set; }
        public LotMovement Action { get; set; }

        /// <summary>
        /// Posts the movement of the transaction's quantity of the lot, in the transaction's warehouse and bin.
        /// </summary>
        internal void Post(InventoryTransaction tran)
        {
            RecordBase.RejectNull(Lot, "No lot was given for the lot movement.");
            LTPostLots proc = new LTPostLots();
            proc.iWhseID = tran.WarehouseID;
            proc.iBinLocationID = tran.BinLocationID;
            proc.cLotNumber = Lot.Code;
            proc.iStockID = Lot.InventoryItemID > 0 ? Lot.InventoryItemID : tran.AccountID;
            if (Lot.ExpiryDate != Defaults.NullDate)
                proc.dExpiryDate = Lot.ExpiryDate;
            proc.fTransQty = tran.StockingUnitQuantity;
            proc.iTransAction = (int)Action;
            proc.dTxDate = tran.Date;
            proc.iTxAccountID = Parameters == null ? 0 : Parameters.AccountID;
            proc.cReference = tran.Reference ?? string.Empty;
            proc.cReference2 = tran.Reference2 ?? string.Empty;
            if (tran.TransactionCode != null)
                proc.iTrCodeID = tran.TransactionCode.ID;
            proc.cAuditNumber = tran.Audit ?? string.Empty;
            if (Lot.Status != null)
                proc.iStatusID = Lot.Status.ID;
            proc.iLotID = Lot.ID;
            proc.iTxBranchID = tran.BranchID;
            proc.Execute();
        }
    }
}
