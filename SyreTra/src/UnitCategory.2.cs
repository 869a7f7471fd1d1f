/*
 * Wraps one unit category row (DBUnitCategory), which users identify by its description. A
 * category is created blank, loaded by ID, or found by description with single quotes doubled in
 * the filter. Saving requires a non-empty description that no other category uses, then inserts or
 * updates the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Represents a category to which inventory units can belong
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UnitCategory : BranchedRecordBase
    {
        #region Attributes
        /// <summary>
        /// The row object behind every property.
        /// </summary>
        DBUnitCategory record = new DBUnitCategory();
        #endregion

        #region Constructors
        public UnitCategory() { }
        public UnitCategory(int id)
        {
            record.Get(id);
        }
        public UnitCategory(string description)
        {
            // A null description is searched as an empty one; -1 means no category matched, and
            // the error reports the text as given.
            int id = DBUnitCategory.GetID(string.Format("cUnitCatDescription = '{0}'", (description ?? string.Empty).Replace("'", "''")));
            if (id == -1)
            {
                throw new EvolutionException(string.Format("Inventory unit category '{0}' not found", description));
            }
            record.Get(id);
        }
        public override string ToString()
        {
            // For example, a category described as Mass shows as "Inventory unit category (Mass)".
            return string.Format("Inventory unit category ({0})", Description);
        }

        #endregion

        #region Persistence

        protected internal override void OnSave()
        {
            // The empty check runs before the duplicate lookup, so an empty description never
            // reaches the database filter.
            RecordBase.RejectEmpty(Description, "Inventory unit category description cannot be empty.");
            // The ID found for the same description goes to RejectDuplicate together with the
            // error to raise if that description is already used.
            RejectDuplicate(FindByDescription(Description),
                new EvolutionException("A unit category '{0}' already exists.", Description));
            // ID 0 marks a row that has never been inserted.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        public DataTable List(string criteria)
        {
            // Uses no instance state; results are sorted by description.
            return DBUnitCategory.List(string.Empty, criteria, "cUnitCatDescription");
        }
        public static int Find(string criteria)
        {
            return DBUnitCategory.GetID(criteria);
        }

        public static int FindByDescription(string code)
        {
            // Despite its name, the parameter is matched against cUnitCatDescription, with quotes
            // doubled and null treated as empty.
            return Find(string.Format("cUnitCatDescription = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }
        #endregion

        #region BranchedRecordBase implementation
        public override int ID
        {
            get
            {
                return record.idUnitCategory;
            }
        }

        public override long LongID
        {
            get { return record.idUnitCategory; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }
        #endregion

        #region Properties

        public string Description
        {
            get
            {
                return record.cUnitCatDescription;
            }
            set
            {
                // No uniqueness check happens here; OnSave does it.
                record.cUnitCatDescription = value;
            }
        }
        #endregion
    }
}
