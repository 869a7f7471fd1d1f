using System;
using System.Collections.Generic;
using System.Linq;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SupplierDiscMatrix : BranchedRecordBase
    {
        DBCrDiscMx record = new DBCrDiscMx();

        internal SupplierDiscMatrix()
        {
        }

        internal SupplierDiscMatrix(int id)
        {
            record.Get(id);
        }

        internal SupplierDiscMatrix(int xPosition, int yPosition)
        {
            // Looks up the id through DBCrDiscMx and loads it into a DBCrDiscMx record, so the
            // position criteria are run against this matrix table.
            record.Get(DBCrDiscMx.GetID(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition)));
        }

        #region Properties

        /// <summary>
        /// Gets the id of the supplier discount matrix
        /// </summary>
        public override int ID
        {
            get { return record.idCrDiscMx; }
        }

        public override long LongID
        {
            get { return record.idCrDiscMx; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the supplier discount matrix xposition
        /// </summary>

        public int XPosition
        {
            get { return record.XPos; }
            set { record.XPos = value; }
        }

        /// <summary>
        /// Gets or sets the supplier discount matrix yposition
        /// </summary>
        public int YPosition
        {
            get { return record.YPos; }
            set { record.YPos = value; }
        }

        /// <summary>
        /// Gets or sets the supplier discount matrix percentage
        /// </summary>
        public double Percentage
        {
            get { return record.Percentage; }
            set { record.Percentage = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the id of the supplier discount matrix
        /// </summary>
        /// <param name="criteria">Specifies find criteria</param>
        /// <returns></returns>
        public static int Find(string criteria)
        {
            return DBCrDiscMx.GetID(criteria);
        }

        /// <summary>
        /// Returns the supplier matrix id with the supplied criteria
        /// </summary>
        /// <param name="xPosition"></param>
        /// <param name="yPosition"></param>
        /// <returns></returns>
        public static int FindByPosition(int xPosition, int yPosition)
        {
            return Find(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
        }

        ///<summary>
        ///Gets a supplier discount matrix object from the supplied criteria.
        ///</summary>
        ///<param name="criteria">Specifies the find criteria</param>
        ///<returns>supplier discount matrix object if successful, null otherwise</returns>
        internal static SupplierDiscMatrix Get(string criteria)
        {
            int id = Find(criteria);
            // Find returns -1 when nothing matches, so callers get null instead of an exception.
            if (id == -1)
                return null;
            else
                return new SupplierDiscMatrix(id);

        }

        ///<summary>
        ///Gets a supplier discount matrix object from the supplied criteria.
        ///</summary>
        ///<param name="xPosition">Specifies the xposition</param>
        ///<param name="yPosition">Specifies the yposition</param>
        ///<returns>supplier discount matrix object if successful, null otherwise</returns>
        internal static SupplierDiscMatrix GetByPosition(int xPosition, int yPosition)
        {
            int id = Find(String.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
            if (id == -1)
                return null;
            else
                return new SupplierDiscMatrix(id);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Saves any changes made to new or existing Supplier discount matrix object
        /// </summary>
        protected internal override void OnSave()
        {
            // An id of 0 marks a record that has not been inserted yet.
            if (record.idCrDiscMx == 0)
            {
                // Two cells may not share one X,Y pair, because the lookups by position return a
                // single id.
                if (FindByPosition(XPosition, YPosition) != -1)
                    throw new EvolutionException("A discount matrix catalog with X-position '{0}' and Y-psoition '{1}' already exists in the database.", XPosition, YPosition);
                record.Insert();
            }
            else
            {
                record.Update();
            }

        }

        /// <summary>
        /// Deletes an existing supplier discount matrix object
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Retrieves a table containing a list of discount matrix
        /// </summary>
        /// <param name="criteria">Specifies the find criteria</param>
        /// <returns>data table if successful, null otherwise</returns>
        public static System.Data.DataTable List(string criteria)
        {
            return DBCrDiscMx.List(String.Empty, criteria);
        }

        #endregion

        #region Help Functions
        /// <summary>
        /// Returns the discount percentage for an account and item pair, or 0 when either code is
        /// unknown or no matrix cell exists at the resulting position.
        /// </summary>
        internal static double ReturnPercentage(string accCode, string itemCode)
        {
            double discount;
            PurchasesDiscMatrixOwner PR = new PurchasesDiscMatrixOwner(accCode, itemCode);
            // The supplier's matrix row is the X coordinate and the item's purchases matrix id is
            // the Y coordinate; an unknown supplier or item leaves its coordinate at 0.
            int PurchaseRowID = SupplierDiscMatrix.FindByPosition(PR.XPos, PR.YPos);
            if (PurchaseRowID != -1) // Found a match
                discount = new SupplierDiscMatrix(PurchaseRowID).Percentage;
            else
                discount = 0;
            return discount;
        }

        /// <summary>
        /// Resolves the matrix coordinates for a supplier and item, falling back from each record
        /// to its group when the record has no matrix id of its own.
        /// </summary>
        class PurchasesDiscMatrixOwner
        {
            private InventoryItem item = null;
            private Supplier account = null;
            private int xPos = 0;
            private int yPos = 0;

            internal PurchasesDiscMatrixOwner(string accCode, string itemCode)
            {
                if (Supplier.FindByCode(accCode) != -1)
                {
                    account = new Supplier(accCode);
                    xPos = account.DiscMtrxID;

                    // A supplier matrix id of 0 means none is set, so the supplier group's id is
                    // used instead, if there is a group.
                    if (Utils.IsNullOrValue<int>(xPos, 0) && null != account.Group)
                        xPos = account.Group.DiscMtrxID;
                }

                if (InventoryItem.FindByCode(itemCode) != -1)
                {
                    item = new InventoryItem(itemCode);
                    yPos = item.PurchasesMtrxID;

                    // The item falls back to its group in the same way, but only when the item
                    // itself carries 0.
                    if (Utils.IsNullOrValue<int>(yPos, 0) && null != item.Group)
                        yPos = item.Group.PurchasesMtrxID;


                }


                // Copies the resolved coordinates into the public properties; XPos and YPos are
                // separate from the private fields of the same name.
                Initialise(xPos, yPos);
            }

            internal int XPos { get; set; }
            internal int YPos { get; set; }

            private void Initialise(int xPos, int yPos)
            {
                this.XPos = xPos;
                this.YPos = yPos;
            }
        }
        #endregion
    }
}
