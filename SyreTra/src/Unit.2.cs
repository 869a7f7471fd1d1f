/*
 * Wraps one inventory unit row (DBUnits) with its code, description, category and round-up flag. A
 * unit is created blank, loaded by ID, or looked up by code with single quotes doubled in the
 * filter. Saving checks the code, the category and that the code is unused, then inserts or
 * updates the row. It then saves the unit's conversion collection if that collection was ever
 * loaded, so conversions are written after the unit has its ID.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Contains unit information for quantities of inventory items.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Unit : BranchedRecordBase
    {
        #region Attributes
        // The actual database persistence object for this unit
        private DBUnits record = new DBUnits();
        /// <summary>
        /// Loaded lazily from iUnitCategoryID by Category.
        /// </summary>
        private UnitCategory category;
        /// <summary>
        /// Created on first use of Conversions; OnSave saves it only when it is not null.
        /// </summary>
        private UnitConversionCollection unitConversions;
        #endregion

        #region Constructors
        /// <summary>
        /// Use to create a new, blank unit.
        /// </summary>
        public Unit()
        {
        }
        /// <summary>
        /// Use to create a unit from a valid units reference number in the database
        /// </summary>
        /// <param name="id">a valid units reference number</param>
        public Unit(int id)
        {
            record.Get(id);
        }
        /// <summary>
        /// Use to create a unit from a valid units code in the database
        /// </summary>
        /// <param name="code">a valid units code</param>
        public Unit(string code)
        {
            // Quotes are doubled, so a code such as ab'c becomes 'ab''c' in the filter; a null
            // code is searched as an empty one.
            int id = DBUnits.GetID(string.Format("cUnitCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            // -1 from GetID means no unit has that code, and the error reports the code as given.
            if (id == -1)
            {
                throw new EvolutionException(string.Format("Inventory unit '{0}' not found", code));
            }
            record.Get(id);
        }
        public override string ToString()
        {
            // For example, a unit with code KG shows as "Inventory unit (KG)".
            return string.Format("Inventory unit ({0})", Code);
        }

        #endregion

        #region Persistence

        protected internal override void OnSave()
        {
            // These checks run before any write; CategoryID 0 means no category.
            RecordBase.RejectEmpty(Code, "Inventory unit code cannot be empty.");
            RecordBase.RejectZero(CategoryID, "An inventory unit requires a category.");
            // The ID found for the same code is passed to RejectDuplicate from the base class,
            // together with the error to raise for a code that is already used.
            RejectDuplicate(FindByCode(Code),
                new EvolutionException("An inventory unit with code '{0}' already exists.", Code));
            // ID 0 marks a row that has never been inserted.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }

            // Runs after the unit row is written, and only when Conversions was read at least
            // once; otherwise stored conversions are left untouched.
            if (unitConversions != null)
            {
                unitConversions.Save();
            }
        }

        public UnitConversionCollection Conversions
        {
            get
            {
                if (unitConversions == null)
                {
                    // Passing this lets the collection load the conversions that have this unit on
                    // either side; for an unsaved unit (ID 0) the collection starts empty.
                    unitConversions = new UnitConversionCollection(this);
                }
                return unitConversions;
            }
        }

        public DataTable List(string criteria)
        {
            // An instance method that uses no instance state; results are sorted by cUnitCode.
            return DBUnits.List(string.Empty, criteria, "cUnitCode");
        }
        public static int Find(string criteria)
        {
            return DBUnits.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Uses the same quoting as the code constructor and returns -1 when no unit has the
            // code.
            return Find(string.Format("cUnitCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        #endregion

        #region BranchedRecordBase implementation
        public override int ID
        {
            get
            {
                return record.idUnits;
            }
        }

        public override long LongID
        {
            get { return record.idUnits; }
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

        public string Code
        {
            get
            {
                return record.cUnitCode;
            }
            set
            {
                record.cUnitCode = value;
            }
        }
        public string Description
        {
            get
            {
                return record.cUnitDescription;
            }
            set
            {
                record.cUnitDescription = value;
            }
        }
        public UnitCategory Category
        {
            get
            {
                if (category == null && record.iUnitCategoryID > 0)
                {
                    category = new UnitCategory(record.iUnitCategoryID);
                }
                return category;
            }
            set
            {
                // RejectUnsaved from the base class runs first; null then clears the stored ID to
                // 0.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                {
                    record.iUnitCategoryID = 0;
                }
                else
                {
                    record.iUnitCategoryID = value.ID;
                }
                category = value;
            }
        }
        public int CategoryID
        {
            get
            {
                return record.iUnitCategoryID;
            }
            set
            {
                // The cached category is dropped only when the ID actually changes, so setting the
                // same ID keeps the loaded object.
                if (value != record.iUnitCategoryID)
                {
                    record.iUnitCategoryID = value;
                    category = null;
                }
            }
        }
        public bool IsUnitRoundUp
        {
            get
            {
                return record.bUnitRoundUp;
            }
            set
            {
                // The write is skipped when the value is unchanged.
                if (record.bUnitRoundUp == value)
                {
                    return;
                }
                record.bUnitRoundUp = value;
            }
        }
        #endregion
    }
}
