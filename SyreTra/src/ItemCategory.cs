/*
 * Represents one stock item category row with a name and a description. Objects are made empty,
 * loaded by id, or loaded by exact name, which throws when no category has that name. The static
 * finders return -1 or null when nothing matches. Saving refuses an empty or already-used name
 * before inserting a new row or updating an existing one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace SyreTra
{
    /// <summary>
    /// Represents an Item Category for inventory items on the Evolution system.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ItemCategory : BranchedRecordBase
    {

        /// <summary>
        /// The category row that every property reads and writes.
        /// </summary>
        SyreTra.Internal.Database.DBItemCategory record = new SyreTra.Internal.Database.DBItemCategory();


        /// <summary>
        /// Instantiate a new empty ItemCategory object.
        /// </summary>
        public ItemCategory()
        {
        }


        /// <summary>
        /// Instantiate an ItemCategory object with specific ID.
        /// </summary>
        public ItemCategory(int id)
        {
            // Loads the row with that id.
            record.Get(id);
        }


        /// <summary>
        /// Instantiate an ItemCategory object with specific name.
        /// </summary>
        public ItemCategory(string name)
        {
            // Looks up the exact name and throws when it is missing, rather than creating a new
            // category.
            int ID = FindByName(name);

            if (ID == -1)
                throw new EvolutionException("Item category '{0}' does not exist.", name);

            record.Get(ID);
        }


        #region [ Static queueries ]

        /// <summary>
        /// Use this method to search records based on a criteria defined by you.
        /// If too many results are found an exception will be raised
        /// </summary>
        /// <param name="criteria">Where statement used to select the desired transaction.
        /// Caller is responsible for eliminating *ALL* results.</param>
        public static int Find(string criteria)
        {
            // The criteria go unchanged into the WHERE clause.
            return SyreTra.Internal.Database.DBItemCategory.GetID(criteria);
        }
        
        
        /// <summary>
        /// Use this method to find a ItemCategory based on the unique name.
        /// If too many results are found an exception will be raised.
        /// </summary>
        /// <param name="name">Item category name to lookup (cCategoryName)</param>
        public static int FindByName(string name)
        {
            // Single quotes are doubled so names match literally: Kid's becomes 'Kid''s'. A null
            // name searches for an empty one.
            return SyreTra.Internal.Database.DBItemCategory.GetID(String.Format("cCategoryName = '{0}'", (name ?? String.Empty).Replace("'", "''")));
        }


        /// <summary>
        /// Same as Find() but returns a ItemCategory object instead of an id.
        /// If no records or multiple records are found the method returns null.
        /// </summary>
        public static ItemCategory Get(string criteria)
        {
            int ID = Find(criteria);

            // A -1 means no match and is returned as null.
            if (ID == -1)
                return null;
            else
                return new ItemCategory(ID);
        }


        #endregion

        #region [ BusinessRecord Members ]


        /// <summary>
        /// Database OnSave implementation.
        /// </summary>
        protected internal override void OnSave()
        {
            // The name checks run before any write, so an empty or duplicate name leaves the
            // database untouched.
            RejectEmpty(Name, "Item category name cannot be empty.");
            RejectDuplicate(FindByName(Name), new EvolutionException("Item category '{0}' already exists.", Name));

            // An id of 0 means the row has not been inserted yet.
            if (ID == 0)
            {
                record.Insert();
            }
            else
                record.Update();

        }


        /// <summary>
        /// List all stockitem categories.
        /// </summary>
        /// <param name="criteria"></param>
        public System.Data.DataTable List(string criteria)
        {
            // Sorted by category name; the result does not depend on which instance is used.
            return SyreTra.Internal.Database.DBItemCategory.List(String.Empty, criteria, "cCategoryName");
        }


        #endregion
        #region [ Properties ]


        public override int ID
        {
            // ID and LongID both come from idStockCategories.
            get { return record.idStockCategories; }
        }


        public override long LongID
        {
            get { return record.idStockCategories; }
        }


        internal override int getBranchID()
        {
            // The branch id is stored on the category row itself.
            return record.BranchID;
        }


        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }


        /// <summary>
        /// Title of category, e.g. Apple.
        /// </summary>
        public string Name
        {
            // Not checked when set; OnSave rejects an empty or duplicate name.
            get { return record.cCategoryName; }
            set { record.cCategoryName = value; }
        }


        /// <summary>
        /// Description of the category.
        /// </summary>
        public string Description
        {
            get { return record.cCategoryDescription; }
            set { record.cCategoryDescription = value; }
        }

        #endregion
    }
}
