/*
 * A pack code (PckTbl) of a stock item. Written from its callers (InventoryDetail.PackCode).
 */
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A stock pack code.
    /// </summary>
    public class PackCode
    {
        private DBPckTbl record = new DBPckTbl();

        public PackCode(int id)
        {
            record.Get(id);
        }

        public int ID
        {
            get { return record.idPckTbl; }
        }
    }
}
