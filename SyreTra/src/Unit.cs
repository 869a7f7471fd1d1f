/*
 * Represents one unit of measure backed by a DBUnits record, with a lazily loaded category and a
 * lazily created collection of conversions to other units. A unit is fetched by ID or by code.
 * OnSave checks the code, the category and code uniqueness, inserts or updates the record, and
 * then saves the conversions if the collection was ever created. Category and CategoryID both
 * write iUnitCategoryID, and changing the ID drops the cached category.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using System.Collections.Generic;

namespace SyreTra
{
    /// <summary>
    /// Summary description for InventoryUnit.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Unit : BranchedRecordBase
    {
        private UnitCategory category;
        /// <summary>
        /// Null until Conversions is first read; OnSave saves conversions only when this has been
        /// created.
        /// </summary>
        private UnitConversionCollection unitConversions;

        /// <SUMMARY>
        /// This is the SQL Database record which corresponds with the properties 
        /// exposed by this unit object.
        /// </SUMMARY>
        private SyreTra.Internal.Database.DBUnits record = new SyreTra.Internal.Database.DBUnits();

        public Unit() { }

        /// <summary>
        /// Get an inventory unit record from the DBUnits object.
        /// </summary>
        /// <param name="id">The unique identifier of the record to fetch.</param>
        public Unit(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Get an inventory unit by the inventory unit Code.
        /// </summary>
        /// <param name="code">The code of the unit to find.</param>
        public Unit(string code)
        {
            // Null becomes an empty string and each single quote is doubled so that the code fits
            // inside the quoted filter; a code KG'S becomes cUnitCode = 'KG''S'.
            int id = DBUnits.GetID(String.Format("cUnitCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));

            // GetID returns -1 for no match, and that is turned into an exception instead of an
            // empty unit.
            if (id == -1)
                throw new EvolutionException(string.Format("Inventory unit '{0}' not found", code));

            record.Get(id);
        }

        /// <SUMMARY>
        ///A descriptive string representation of this InventoryUnit Amount</SUMMARY>
        public override string ToString()
        {
            return String.Format("Inventory unit ({0})", Code);
        }

        /// <summary>
        /// Save the unit member variables to database.
        /// </summary>
        protected internal override void OnSave()
        {
            // Validation
            RejectEmpty(this.Code, "Inventory unit code cannot be empty.");
            RejectZero(CategoryID, "An inventory unit requires a category.");
            // FindByCode returns the ID of any unit already holding this code, or -1, and
            // RejectDuplicate receives that ID.
            RejectDuplicate(FindByCode(Code), new EvolutionException("An inventory unit with code '{0}' already exists.", Code));

            // ID 0 means the record was never inserted; Insert fills idUnits with the new key.
            if (ID == 0)
            {
                record.Insert();
            }
            else
                record.Update();

            // The unit is written first, so an inserted unit has its ID before its conversions are
            // saved.
            if (unitConversions != null)
                unitConversions.Save();

        }

        /// <summary>
        /// The collection used to enumerate all the unit conversion for this unit.
        /// </summary>
        public UnitConversionCollection Conversions
        {
            get
            {
                // Created once and then kept; for a saved unit the constructor loads its
                // conversions from the database, and for an unsaved unit it starts empty.
                if (unitConversions == null)
                    unitConversions = new UnitConversionCollection(this);

                return unitConversions;
            }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Return a list of Inventory Units that matches the given criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>DataTable of Inventory Units.</returns>
        public DataTable List(string criteria)
        {
            // Rows are sorted by unit code.
            return DBUnits.List(string.Empty, criteria, "cUnitCode");
        }



        /// <summary>
        /// Find Inventory units matching criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>The ID of the returned match if matching records exist, else -1.</returns>
        public static int Find(string criteria)
        {
            return DBUnits.GetID(criteria);
        }

        /// <summary>
        /// Find an Inventory Unit by Inventory Unit Code.
        /// </summary>
        /// <param name="code">Inventory Unit code.</param>
        /// <returns>The ID of the Inventory Unit matching the given code if any exist, else -1.</returns>
        public static int FindByCode(string code)
        {
            // Uses the same quoting as the code constructor; returns -1 when no unit has the code.
            return Find(String.Format("cUnitCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }


        /// <SUMMARY>
        ///The unique identifier of this InventoryUnit.
        /// </SUMMARY>
        public override int ID { get { return record.idUnits; } }
        public override long LongID { get { return record.idUnits; } }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// The inventory unit code, eg "LTR", "KG" etc.
        /// </summary>
        public string Code { get { return record.cUnitCode; } set { record.cUnitCode = value; } }

        /// <summary>
        /// The human-readable description of this inventory unit.
        /// </summary>
        public string Description { get { return record.cUnitDescription; } set { record.cUnitDescription = value; } }


        /// <summary>
        /// The Category object for this unit.
        /// </summary>
        public UnitCategory Category
        {
            get
            {
                // Loaded only for a positive category ID; otherwise the getter returns null.
                if (category == null)
                    if (record.iUnitCategoryID > 0)
                        category = new UnitCategory(record.iUnitCategoryID);

                return category;
            }
            set
            {
                // RejectUnsaved runs before the ID is copied, so the check applies to the category
                // being assigned.
                RejectUnsaved(value);

                if (value == null)
                    record.iUnitCategoryID = 0;
                else
                    record.iUnitCategoryID = value.ID;
                category = value;
            }
        }

        /// <summary>
        /// The category identifier for this unit.
        /// </summary>
        public int CategoryID
        {
            get { return record.iUnitCategoryID; }
            set
            {
                // The cached category is dropped only when the ID actually changes, so the next
                // Category read loads the new one.
                if (value != record.iUnitCategoryID)
                {
                    record.iUnitCategoryID = value;
                    this.category = null;
                }
            }
        }

        /// <summary>
        /// Boolean flag indicating if quantity of this unit should be rounded up to the nearest
        /// integer when transforming quantities into other units of measure.
        /// </summary>
        public bool IsUnitRoundUp
        {
            get { return record.bUnitRoundUp; }
            set 
            {
                // Setting the same value again returns without writing.
                if (record.bUnitRoundUp == value)
                    return;

                record.bUnitRoundUp = value;
            }
        }
    }
}
