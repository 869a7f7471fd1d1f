/*
 * Wraps one order status row, which can be loaded by its counter or by an exact description, and
 * exposes its description and branch; saving and deleting through this class always throw, so
 * changes stay in memory.
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
    public class OrderStatus : BranchedRecordBase
    {
        private DBOrdersSt record = new DBOrdersSt();

        public OrderStatus()
        {
        }

        public OrderStatus(int id)
        {
            record.Get(id);
        }

        public OrderStatus(string code)
        {
            // Matches on StatusDescrip, so the string passed here is the status description, not a
            // separate code column.
            record.Get(Utils.SqlEscape("StatusDescrip = '{0}'", code));
        }

        /// <summary>
        /// Takes a raw filter expression and returns the matching id; the other classes here treat
        /// -1 as no match.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBOrdersSt.GetID(criteria);
        }

        // Abstract methods
        protected internal override void OnSave()
        {
            throw new EvolutionException("The method or operation is not supported.");
        }

        protected internal override void OnDelete()
        {
            throw new EvolutionException("The method or operation is not supported.");
        }

        /// <summary>
        /// ID and LongID both come from StatusCounter, the same key the int constructor loads by.
        /// </summary>
        public override int ID { get { return record.StatusCounter; } }
        public override long LongID { get { return record.StatusCounter; } }

        // Abstract properties
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Description
        {
            get { return record.StatusDescrip; }
            set { record.StatusDescrip = value; }
        }
    }
}
