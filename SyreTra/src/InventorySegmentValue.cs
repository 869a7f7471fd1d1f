/*
 * A value of an inventory segment (_etblInvSegValue), e.g. "RED" of the type "Colour". Written
 * from its callers (InventorySegmentCollection, InventoryItem's segment code).
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A segment value of segmented inventory items.
    /// </summary>
    public class InventorySegmentValue
    {
        private DBInvSegValue record = new DBInvSegValue();

        public InventorySegmentValue(int id)
        {
            record.Get(id);
        }

        public int ID
        {
            get { return record.idInvSegValue; }
        }

        public string Value
        {
            get { return record.cValue; }
        }

        public string Description
        {
            get { return record.cDescription; }
        }

        public InventorySegmentGroup SegmentGroup
        {
            get { return new InventorySegmentGroup(record.iInvSegGroupID); }
        }
    }
}
