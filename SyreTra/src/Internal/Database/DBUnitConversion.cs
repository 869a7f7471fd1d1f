/*
 * Holds one conversion row between two units, A and B, with a quantity on each side, so that
 * fUnitAQty of A equals fUnitBQty of B. Insert binds the parameters, runs the RecordBase insert
 * and reads the new key from "@pk".
 */
using System.Data.SqlTypes;
using System.Data;
using SyreTra.Internal.Database.iSeries;
using SyreTra.Internal.Database.SqlServer;

namespace SyreTra.Internal.Database
{
    /// <summary>
    ///	Summary description for DBUnitConversion.
    /// </summary>
    internal partial class DBUnitConversion : RecordBase
    {
        #region Data Members
        internal int idUnitConversion;
        internal int iUnitAID;
        internal int iUnitBID;
        internal double fUnitAQty;
        internal double fUnitBQty;
        internal int BranchID; 
        #endregion 
    }

	internal partial class DBUnitConversion
	{
		internal override void Insert()
		{
			getSQLParameters();

            base.Insert();

			// Get the pk of the new unit conversion.
			object pk = this.Command.Parameters["@pk"].Value;
			this.Command.Parameters.Clear();

			// Goes through the IDValue setter, which writes idUnitConversion, the same field the
			// other records set directly.
			this.IDValue = (int)pk;
		}

        private void getSQLParameters()
        {
            Command.Parameters.Add("Identity", SqlDbType.Int).Value = idUnitConversion;
            Command.Parameters.Add("UnitAID", SqlDbType.Int).Value = iUnitAID;
            Command.Parameters.Add("UnitBID", SqlDbType.Int).Value = iUnitBID;
            // Both quantities are doubles sent as SQL Float.
            Command.Parameters.Add("UnitAQty", SqlDbType.Float).Value = fUnitAQty;
            Command.Parameters.Add("UnitBQty", SqlDbType.Float).Value = fUnitBQty;
            Command.Parameters.Add("BranchID", SqlDbType.Int).Value = BranchID;
        }

		internal override int IDValue
		{
			get { return idUnitConversion; }
			set { idUnitConversion = value; }
		}
	}
}
