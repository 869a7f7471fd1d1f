using System;
using System.Data;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A header entry belonging to a supplier's discount matrix.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SupplierDiscMatrixHeader : BranchedRecordBase
    {
        /// <summary>
        /// The record starts empty, so idCrDiscHd stays 0 until Get loads a row or Insert stores
        /// one; OnSave relies on that 0 to choose Insert.
        /// </summary>
        DBCrDiscHd record = new DBCrDiscHd();

        internal SupplierDiscMatrixHeader()
        {
        }

        internal SupplierDiscMatrixHeader(int id)
        {
            record.Get(id);
        }

        internal SupplierDiscMatrixHeader(string description)
        {
            // The description is embedded in a filter string, so single quotes are doubled first;
            // "O'Neil" becomes Description = 'O''Neil'.
            record.Get(DBCrDiscHd.GetID(string.Format("Description = '{0}'", quote(description))));
        }

        /// <summary>
        /// Gets the database ID of the Supplier Discount Matrix.
        /// </summary>
        public override int ID
        {
            get { return record.idCrDiscHd; }
        }

        /// <summary>
        /// Gets the long database ID of the Supplier Discount Matrix.
        /// </summary>
        public override long LongID
        {
            get { return record.idCrDiscHd; }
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
        /// Gets or sets the place of the Supplier Discount Matrix Header.
        /// </summary>
        public string Place
        {
            get { return record.Place; }
            set { record.Place = value; }
        }

        /// <summary>
        /// Gets or sets the position of the Supplier Discount Matrix Header.
        /// </summary>
        public int Position
        {
            get { return record.Position; }
            set { record.Position = value; }
        }

        /// <summary>
        /// Gets or sets the description of the Supplier Discount Matrix.
        /// </summary>
        public string Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", this.GetType().Name, string.IsNullOrEmpty(this.Description) ? "(Unknown)" : this.Description);
        }

        /// <summary>
        /// Gets the database ID of the Supplier Discount Matrix that matches the specified criteria.
        /// </summary>
        /// <param name="criteria">The filter to search by.</param>
        /// <returns>The database ID, or -1 if not found.</returns>
        public static int Find(string criteria)
        {
            return DBCrDiscHd.GetID(criteria);
        }

        /// <summary>
        /// Gets the database ID of the Supplier Discount Matrix with the specified description.
        /// </summary>
        /// <param name="description">The description to search by.</param>
        /// <returns>The database ID, or -1 if not found.</returns>
        public static int FindByDescription(string description)
        {
            // Same escaping as the description constructor, so both lookups build an identical
            // filter for the same text.
            return Find(string.Format("Description = '{0}'", quote(description)));
        }

        internal static SupplierDiscMatrixHeader Get(string criteria)
        {
            // Find returns -1 for no match, which becomes a null result here rather than an empty
            // header.
            int x = Find(criteria);
            if (x == -1)
                return null;
            else
                return new SupplierDiscMatrixHeader(x);
        }

        internal static SupplierDiscMatrixHeader GetByDescription(string description)
        {
            int x = Find(string.Format("Description = '{0}'", quote(description)));
            if (x == -1)
                return null;
            else
                return new SupplierDiscMatrixHeader(x);
        }

        internal protected override void OnSave()
        {
            // A zero ID means the header has never been stored, so it is inserted; any other ID
            // updates the existing row.
            if (record.idCrDiscHd == 0)
            {
                // Descriptions must be unique among headers, but the check runs only on insert, so
                // renaming a stored header is not checked.
                if (FindByDescription(this.Description) != -1)
                {
                    throw new EvolutionException("A discount matrix header with description '{0}' already exists in the database.", this.Description);
                }
                record.Insert();
            }
            else
                record.Update();
        }

        /// <summary>
        /// Gets all the Supplier Discount Matrices that match the specified criteria.
        /// </summary>
        /// <param name="criteria">The filter to search by.</param>
        public static DataTable List(string criteria)
        {
            return DBCrDiscHd.List(string.Empty, criteria);
        }

        /// <summary>
        /// Null passes through unchanged; only single quotes are doubled.
        /// </summary>
        private static string quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
