/*
 * Holds one stock-item-per-warehouse detail row as plain fields and inserts it. Insert binds every
 * field as a command parameter through getParameters, lets the RecordBase insert run, then reads
 * the new key back from the "@pk" parameter into idStockDetails, which IDValue exposes to the base
 * class. The parameters are cleared afterwards, so the command holds none of them before its next
 * use.
 */
using System.Data.SqlTypes;
using SyreTra.Internal.Database.iSeries;
using SyreTra.Internal.Database.SqlServer;
using System.Data;

namespace SyreTra.Internal.Database
{
    internal partial class DBStockDetails : RecordBase
    {
        internal int idStockDetails = 0;
        internal int StockID = 0;
        internal int WhseID = 0;
        internal int BarcodeID = 0;
        internal int GroupID = 0;
        internal int BuyingAgentID = 0;
        internal int ItemCategoryID = 0;
        internal int TTInvID = 0;
        internal int TTCrnID = 0;
        internal int TTGrvID = 0;
        internal int TTRtsID = 0;
        internal int PackCodeID = 0;
        /// <summary>
        /// Sent as a Bit parameter; a new row starts with false.
        /// </summary>
        internal bool AllowNegStock = false;
        internal int BranchID = 0;

        internal override int IDValue
        {
            get { return idStockDetails; }
            set { idStockDetails = value; }
        }

        internal override void Insert()
        {
            // Parameters are added before base.Insert so that the insert has every field value
            // bound.
            getParameters();

            object value;
            try
            {
                base.Insert();

                // Get the pk of the stock detail record.
                value = this.Command.Parameters["@pk"].Value;
            }
            finally
            {
                this.Command.Parameters.Clear();
            }

            // The unboxing cast needs "@pk" to hold a boxed int; a null or DBNull value throws
            // here.
            idStockDetails = (int)value;
        }
    }

    internal partial class DBStockDetails
    {
        private void getParameters()
        {
            this.Command.Parameters.Add("idStockDetails", SqlDbType.Int).Value = idStockDetails;
            this.Command.Parameters.Add("StockID", SqlDbType.Int).Value = StockID;
            this.Command.Parameters.Add("WhseID", SqlDbType.Int).Value = WhseID;
            this.Command.Parameters.Add("BarcodeID", SqlDbType.Int).Value = BarcodeID;
            this.Command.Parameters.Add("GroupID", SqlDbType.Int).Value = GroupID;
            this.Command.Parameters.Add("BuyingAgentID", SqlDbType.Int).Value = BuyingAgentID;
            this.Command.Parameters.Add("ItemCategoryID", SqlDbType.Int).Value = ItemCategoryID;
            this.Command.Parameters.Add("TTInvID", SqlDbType.Int).Value = TTInvID;
            this.Command.Parameters.Add("TTCrnID", SqlDbType.Int).Value = TTCrnID;
            this.Command.Parameters.Add("TTGrvID", SqlDbType.Int).Value = TTGrvID;
            this.Command.Parameters.Add("TTRtsID", SqlDbType.Int).Value = TTRtsID;
            this.Command.Parameters.Add("PackCodeID", SqlDbType.Int).Value = PackCodeID;
            this.Command.Parameters.Add("AllowNegStock", SqlDbType.Bit).Value = AllowNegStock;
            this.Command.Parameters.Add("BranchID", SqlDbType.Int).Value = BranchID;
        }
    }
}
