/*
 * Wraps one row of the customer discount matrix, a grid of percentages addressed by an X and a Y
 * position, and adds lookups and saving on top of it. Searches build a filter string such as "XPos
 * = 3 and YPos = 5" and pass it to the data layer, which returns a row ID, with -1 meaning no
 * match. ReturnPercentage is the main consumer. It resolves a customer's X position and an item's
 * Y position through the nested SalesDiscMatrixOwner, falling back to each one's group. It then
 * reads the percentage stored at that cell.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Utils = SyreTra.Utils;
using UtilsLog = SyreTra.Utils.Log;

using Database = SyreTra.Internal.Database;
using CustomerDiscMatrixHeaderData = SyreTra.Internal.Database.DBDrDiscHd;
using CustomerDiscMatrixData = SyreTra.Internal.Database.DBDrDiscMx;


namespace SyreTra
{
    /// <summary>
    /// Stores data about Customer discount matrix points.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CustomerDiscMatrix : BranchedRecordBase
	{
        #region Private Variables
        /// <summary>
        /// The single backing row: every property reads and writes it directly, and OnSave persists
        /// it through Insert or Update.
        /// </summary>
        private CustomerDiscMatrixData record = new CustomerDiscMatrixData();
        #endregion Private Variables

        #region Constructors

        internal CustomerDiscMatrix() { }

        internal CustomerDiscMatrix(int id)
        {
            this.record.Get(id);
        }

        /// <summary>
        /// Loads the row at the given cell by building the same filter text that FindByPosition and
        /// GetByPosition use.
        /// </summary>
        internal CustomerDiscMatrix(int xPosition, int yPosition)
        {
            this.record.Get(CustomerDiscMatrixData.GetID(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition)));
        }
        #endregion Constructors

        #region EvolutionRecordBase Overrides
        /// <summary>
        /// Both IDs come from idDrDiscMx, which stays 0 until the row is inserted; OnSave relies on
        /// that 0 to choose Insert over Update.
        /// </summary>
        public override int ID { get { return this.record.idDrDiscMx; } }
        public override long LongID { get { return this.record.idDrDiscMx; } }

        internal override int getBranchID() { return this.record.BranchID; }

        internal override void setBranchID(int value) { this.record.BranchID = value; }
        #endregion EvolutionRecordBase Overrides

        #region Properties
        public int XPosition
        {
            get { return this.record.XPos; }
            set { this.record.XPos = value; }
        }

        public int YPosition
        {
            get { return this.record.YPos; }
            set { this.record.YPos = value; }
        }

        public double Percentage
        {
            get { return this.record.Percentage; }
            set { this.record.Percentage = value; }
        }
        #endregion Properties

        #region Record Searching Methods
        /// <summary>
        /// The criteria string is passed through unchanged as the filter text; callers in this
        /// class treat a result of -1 as no matching row.
        /// </summary>
        public static int Find(string criteria)
        {
            return CustomerDiscMatrixData.GetID(criteria);
        }

        /// <summary>
        /// For example, (3, 5) becomes the filter "XPos = 3 and YPos = 5".
        /// </summary>
        public static int FindByPosition(int xPosition, int yPosition)
        {
            return CustomerDiscMatrix.Find(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
        }

        /// <summary>
        /// Returns null instead of an unloaded object when Find yields -1.
        /// </summary>
        internal static CustomerDiscMatrix Get(string criteria)
        {
            int id = Find(criteria);
            return (id == -1) ? null : new CustomerDiscMatrix(id);
        }

        internal static CustomerDiscMatrix GetByPosition(int xPosition, int yPosition)
        {
            int id = CustomerDiscMatrix.Find(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
            return (id == -1) ? null : new CustomerDiscMatrix(id);
        }
        #endregion Record Searching Methods

        #region Database Operation Methods
        /// <summary>
        /// This method is called internally by the framework before the contents
        /// of the object are saved back to the database.
        /// </summary>
        protected internal override void OnSave()
        {
            // The duplicate-position check runs only for a new row; an existing row goes straight
            // to Update without it.
            if (this.record.idDrDiscMx == 0)
            {
                if (CustomerDiscMatrix.FindByPosition(this.XPosition, this.YPosition) != -1)
                    throw new EvolutionException("A discount matrix catalog with X-position '{0}' and Y-psoition '{1}' already exists in the database.", this.XPosition, this.YPosition);

                this.record.Insert();
            }
            else
                this.record.Update();
        }
        #endregion Database Operation Methods

        #region Static Functions
        /// <summary>
        /// The empty first argument is passed as is, and the caller's criteria become the filter.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return Database.DBDrDiscMx.List("", criteria);
        }

        /// <summary>
        /// Example: a customer whose own DiscMtrxID is 0 but whose group's is 4, and an item with
        /// SalesMtrxID 7, lead to a lookup of cell (4, 7). A cell that doesn't exist yields 0.0
        /// rather than an error. An unknown account or item code leaves its axis at 0.
        /// </summary>
        internal static double ReturnPercentage(string accCode, string itemCode)
        {          
            SalesDiscMatrixOwner matrixOwner = new SalesDiscMatrixOwner(accCode, itemCode);
            int id = CustomerDiscMatrix.FindByPosition(matrixOwner.XPos, matrixOwner.YPos);
           
            return (id != -1) ? (new CustomerDiscMatrix(id).Percentage) : 0.0;                    
        }
        #endregion Static Functions
        
        /// <summary>
        /// Turns an account code and an item code into the X and Y coordinates of a matrix cell.
        /// The X coordinate comes from the customer, the Y coordinate from the inventory item, and
        /// each falls back to its group when unset.
        /// </summary>
        private class SalesDiscMatrixOwner
        {
            //object
            InventoryItem item;
            Customer account;

            //fields
            int xPos, yPos;
                       
            internal SalesDiscMatrixOwner(string accCode, string itemCode)
            {
                this.item = null;
                this.account = null;
                this.xPos = 0;
                this.yPos = 0;

                // The Customer is constructed only when the code exists, because FindByCode
                // returns -1 otherwise; in that case xPos stays 0.
                if (Customer.FindByCode(accCode) != -1)
                {
                    this.account = new Customer(accCode);
                    this.xPos = this.account.DiscMtrxID;

                    // The group's matrix ID is used only when the account's own value is judged
                    // unset by Utils.IsNullOrValue against 0, and only when a group exists.
                    if (Utils.IsNullOrValue<int>(this.xPos, 0) && this.account.Group != null)
                        this.xPos = this.account.Group.DiscMtrxID;
                }

                if (InventoryItem.FindByCode(itemCode) != -1)
                {
                    this.item = new InventoryItem(itemCode);
                    this.yPos = this.item.SalesMtrxID;

                    if (Utils.IsNullOrValue<int>(this.yPos, 0) && this.item.Group != null)
                        this.yPos = this.item.Group.SalesMtrxID;
                }

                // Copies the resolved pair into XPos and YPos, which are the values
                // ReturnPercentage reads; the private fields are not used after this point.
                Initialise(this.xPos, this.yPos);
            }

            internal int XPos { get; set; }
            internal int YPos { get; set; }            
                        

            private void Initialise(int xPos, int yPos)
            {               
                this.XPos = xPos;
                this.YPos = yPos;
            }
                       
        }
    }
}
