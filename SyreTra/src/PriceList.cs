/*
 * A selling price list (_etblPriceListName). Written from its callers: customers' default price
 * list, the stock item's selling prices per list, and the default list in Defaults.
 */
using System;
using System.Data.SqlClient;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A price list.
    /// </summary>
    public class PriceList : BranchedRecordBase
    {
        private DBPriceListName record = new DBPriceListName();

        public PriceList(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Loads the price list with the given name.
        /// </summary>
        public PriceList(string name)
        {
            SqlCommand cmd = new SqlCommand("select top 1 IDPriceListName from _etblPriceListName where cName = @cName");
            cmd.Parameters.AddWithValue("@cName", name ?? string.Empty);
            object id = DatabaseContext.ExecuteCommandScalar(cmd);
            if (id == null || id == DBNull.Value)
                throw new EvolutionException("Price list '{0}' not found.", name);
            record.Get(Convert.ToInt32(id));
        }

        public override int ID { get { return record.IDPriceListName; } }
        public override long LongID { get { return record.IDPriceListName; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }

        public string Name
        {
            get { return record.cName; }
        }

        /// <summary>
        /// The ID of the first price list matching the criteria (SQL 'where' format), or -1.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBPriceListName.GetID(criteria);
        }

        /// <summary>
        /// The default price list.
        /// </summary>
        public static PriceList GetDefault()
        {
            return Defaults.DefaultPriceList;
        }
    }
}
