/*
 * Stores the rows and cells of a purchase discount matrix, and looks up the discount percentage
 * for one supplier and inventory item. Each of the two record classes wraps one database record,
 * exposes its fields, and finds rows by criteria strings. On its first save, each class refuses a
 * duplicate: the same description for a header, or the same X/Y position for a cell. Later saves
 * only update. ReturnPercentage uses a private helper that takes X from the supplier or its group
 * and Y from the item or its group, then reads the cell at (X, Y), or returns 0 when there is
 * none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Header row of a supplier discount matrix; its ID and branch both come from the single
    /// DBCrDiscHd record it wraps.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SupplierDiscMatrixHeader : BranchedRecordBase
    {
        private Internal.Database.DBCrDiscHd record = new Internal.Database.DBCrDiscHd();
        internal SupplierDiscMatrixHeader() { }
        internal SupplierDiscMatrixHeader(int id)
        {
            record.Get(id);
        }
        internal SupplierDiscMatrixHeader(string description)
        {
            // Looks the header up by exact description; single quotes are doubled, so a
            // description like Bulk 'A' is sent as 'Bulk ''A''' inside the criteria.
            record.Get(DBCrDiscHd.GetID(string.Format("Description = '{0}'", (description ?? string.Empty).Replace("'", "''"))));
        }

        public override int ID
        {
            get { return record.idCrDiscHd; }
        }

        public override long LongID
        {
            get { return record.idCrDiscHd; }
        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        public string Place
        {
            get { return record.Place; }
            set { record.Place = value; }
        }

        public int Position
        {
            get { return record.Position; }
            set { record.Position = value; }
        }

        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", GetType().Name, (string.IsNullOrEmpty(Description) ? "(Unknown)" : Description));
        }

        /// <summary>
        /// The criteria string goes to the record lookup as given; a result of -1 means no match,
        /// which Get and GetByDescription turn into null.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBCrDiscHd.GetID(criteria);
        }

        public static int FindByDescription(string description)
        {
            return Find(string.Format("Description = '{0}'", (description ?? string.Empty).Replace("'", "''")));
        }

        internal static SupplierDiscMatrixHeader Get(string criteria)
        {
            int id = Find(criteria);
            return (id == -1 ? null : new SupplierDiscMatrixHeader(id));
        }

        internal static SupplierDiscMatrixHeader GetByDescription(string description)
        {
            int id = Find(string.Format("Description = '{0}'", (description ?? string.Empty).Replace("'", "''")));
            return (id == -1 ? null : new SupplierDiscMatrixHeader(id));
        }

        /// <summary>
        /// An ID of 0 marks a header that was never saved: only then is the description checked for
        /// a duplicate before insert, so a saved header is updated without that check.
        /// </summary>
        protected internal override void OnSave()
        {
            if (record.idCrDiscHd == 0)
            {
                if (FindByDescription(Description) != -1)
                    throw new EvolutionException("A discount matrix header with description '{0}' already exists in the database.", Description);

                record.Insert();
            }
            else
                record.Update();
        }

        public static System.Data.DataTable List(string criteria)
        {
            return DBCrDiscHd.List(string.Empty, criteria);
        }
    }

    /// <summary>
    /// One cell of the matrix, addressed by XPosition and YPosition and holding the discount
    /// percentage for that pair.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SupplierDiscMatrix : BranchedRecordBase
    {
        private DBCrDiscMx record = new DBCrDiscMx();
        internal SupplierDiscMatrix() { }
        internal SupplierDiscMatrix(int id)
        {
            record.Get(id);
        }

        internal SupplierDiscMatrix(int xPosition, int yPosition)
        {
            record.Get(DBCrDiscMx.GetID(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition)));
        }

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
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }

        public int XPosition
        {
            get { return record.XPos; }
            set { record.XPos = value; }
        }

        public int YPosition
        {
            get { return record.YPos; }
            set { record.YPos = value; }
        }

        public double Percentage
        {
            get { return record.Percentage; }
            set { record.Percentage = value; }
        }

        public static int Find(string criteria)
        {
            return DBCrDiscMx.GetID(criteria);
        }

        public static int FindByPosition(int xPosition, int yPosition)
        {
            return Find(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
        }

        internal static SupplierDiscMatrix Get(string criteria)
        {
            int id = Find(criteria);
            return (id == -1 ? null : new SupplierDiscMatrix(id));
        }

        internal static SupplierDiscMatrix GetByPosition(int xPosition, int yPosition)
        {
            int id = Find(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
            return (id == -1 ? null : new SupplierDiscMatrix(id));
        }

        /// <summary>
        /// Same insert/update split as the header: a new cell is refused when another cell already
        /// sits at its X/Y position, while existing cells update without the check.
        /// </summary>
        protected internal override void OnSave()
        {
            if (record.idCrDiscMx == 0)
            {
                if (FindByPosition(XPosition, YPosition) != -1)
                    throw new EvolutionException("A discount matrix catalog with X-position '{0}' and Y-psoition '{1}' already exists in the database.", XPosition, YPosition);

                record.Insert();
            }
            else
                record.Update();
        }

        public static System.Data.DataTable List(string criteria)
        {
            return DBCrDiscMx.List(string.Empty, criteria);
        }

        /// <summary>
        /// Example: supplier DiscMtrxRow 0 whose group has matrix ID 3, and an item with
        /// PurchasesMtrxID 5, gives a lookup at XPos 3, YPos 5; when no cell exists there the
        /// result is 0. An unknown supplier or item code leaves its coordinate at 0.
        /// </summary>
        internal static double ReturnPercentage(String accCode, String itemCode)
        {
            double dReturnPercentage;
            PurchasesDiscMatrixOwner oDiscMatrix = new PurchasesDiscMatrixOwner(accCode, itemCode);
            int idMatrix = FindByPosition(oDiscMatrix.XPos, oDiscMatrix.YPos);
            if (idMatrix != -1)
            {
                dReturnPercentage = new SupplierDiscMatrix(idMatrix).Percentage;
            }
            else
                dReturnPercentage = 0;
            return dReturnPercentage;
        }


        /// <summary>
        /// Works out the matrix coordinates for one supplier/item pair: X from the supplier's
        /// discount matrix row, Y from the item's purchases matrix ID.
        /// </summary>
        private class PurchasesDiscMatrixOwner
        {
            private Supplier account = null;
            private InventoryItem item = null;
            private int xPos = 0;
            private int yPos = 0;

            internal PurchasesDiscMatrixOwner(String accCode, String itemCode)
            {
                if (Supplier.FindByCode(accCode) != -1)
                {
                    account = new Supplier(accCode);

                    // pick the discmatrixid from the supplier or the group.
                    xPos = account.DiscMtrxID;
                    // A zero on the supplier falls back to its group's matrix ID; with no group
                    // the X coordinate stays 0.
                    if (Utils.IsNullOrValue(xPos, 0) && account.Group != null)
                        xPos = account.Group.DiscMtrxID;
                }

                if (InventoryItem.FindByCode(itemCode) != -1)
                {
                    item = new InventoryItem(itemCode);

                    // pick the discmatrix id from the stockitem or the stockgroup
                    yPos = item.PurchasesMtrxID;
                    // Same fallback for the item: a zero purchases matrix ID takes the item
                    // group's value, if the item has a group.
                    if (Utils.IsNullOrValue(yPos, 0) && item.Group != null)
                        yPos = item.Group.PurchasesMtrxID;
                }
                Initialise(xPos, yPos);
            }

            internal int XPos
            {
                get;
                set;
            }
            internal int YPos
            {
                get;
                set;
            }

            private void Initialise(int xPos, int yPos)
            {
                XPos = xPos;
                YPos = yPos;
            }
        }
    }
}
