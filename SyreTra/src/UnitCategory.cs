/*
 * Represents one unit category backed by a DBUnitCategory record, found by ID or by description.
 * OnSave checks that the description is not empty and not already held by another category, then
 * inserts the record when it has no ID yet and updates it otherwise. Find and FindByDescription
 * return an ID or -1, and List returns matching rows sorted by description.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using System.Collections.Generic;

namespace SyreTra
{
    /// <summary>
    /// Summary description for InventoryUnitCategory.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class UnitCategory : BranchedRecordBase
    {
        /// <SUMMARY>
        /// This is the SQL Database record which corresponds with the properties 
        /// exposed by this unit category object.
        /// </SUMMARY>
        private SyreTra.Internal.Database.DBUnitCategory record = new SyreTra.Internal.Database.DBUnitCategory();

        /// <summary>
        /// A new category has ID 0, so its first save inserts.
        /// </summary>
        public UnitCategory() { }

        /// <summary>
        /// Get an inventory unit category by inventory unit category ID.
        /// </summary>
        /// <param name="id">Inventory unit category ID.</param>
        public UnitCategory(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Find an inventory unit category by inventory unit category description.
        /// </summary>
        /// <param name="description">Inventory unit category description.</param>
        public UnitCategory(string description)
        {
            // Null becomes an empty string and single quotes are doubled, so a description Box's
            // is searched as cUnitCatDescription = 'Box''s'.
            int id = DBUnitCategory.GetID(String.Format("cUnitCatDescription = '{0}'", (description ?? string.Empty).Replace("'", "''")));

            // No match (-1) throws instead of leaving an empty category.
            if (id == -1)
                throw new EvolutionException(string.Format("Inventory unit category '{0}' not found", description));

            record.Get(id);
        }

        /// <SUMMARY>
        /// A descriptive string representation of this InventoryUnitCategory Amount</SUMMARY>
        public override string ToString()
        {
            return String.Format("Inventory unit category ({0})", Description);
        }

        /// <summary>
        /// Save this inventory unit category to the database.
        /// </summary>
        protected internal override void OnSave()
        {
            // Validation
            RejectEmpty(this.Description, "Inventory unit category description cannot be empty.");
            // FindByDescription returns the ID of a category already holding this description, or
            // -1, and RejectDuplicate receives that ID.
            RejectDuplicate(FindByDescription(Description), new EvolutionException("A unit category '{0}' already exists.", Description));

            if (ID == 0)
            {
                // Insert stores the new key in idUnitCategory, so ID is nonzero afterwards and a
                // second save updates.
                record.Insert();
            }
            else
                record.Update();
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        protected internal override void OnDelete()
        {
            // Always throws; categories cannot be deleted through this class.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Returns a list of inventory unit categories matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>DataTable of inventory unit categories.</returns>
        public DataTable List(string criteria)
        {
            // Rows are sorted by description.
            return DBUnitCategory.List(string.Empty, criteria, "cUnitCatDescription");
        }

        /// <summary>
        /// Find inventory unit categories matching criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>The ID of the first matched unit category if matching categories exist, else -1.</returns>
        public static int Find(string criteria)
        {
            return DBUnitCategory.GetID(criteria);
        }

        /// <summary>
        /// Find an inventory unit category by inventory unit category description.
        /// </summary>
        /// <param name="code">Category description to find.</param>
        /// <returns>The ID of the first matched unit category if matching categories exist, else -1.</returns>
        public static int FindByDescription(string code)
        {
            // The value is matched against cUnitCatDescription and quoted as in the description
            // constructor; -1 means no match.
            return Find(String.Format("cUnitCatDescription = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <SUMMARY>
        ///The unique identifier of this unit category.</SUMMARY>
        public override int ID { get { return record.idUnitCategory; } }
        public override long LongID { get { return record.idUnitCategory; } }

        internal override int getBranchID()
        {
            // The branch is held in record and saved with it.
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        /// <SUMMARY>The description of this category or grouping of units.</SUMMARY>
        public string Description { get { return record.cUnitCatDescription; } set { record.cUnitCatDescription = value; } }

    }
}
