/*
 * Represents one conversion between two units, stored as unit A (the base) and unit B (the
 * conversion unit) with a quantity on each side, so that BaseQuantity of A equals
 * ConversionQuantity of B. Existing conversions come through RecordCacheManager.Fetch or from rows
 * returned by List, and new ones are built from IDs or Unit objects. Lookups treat a pair in
 * either order as the same conversion. OnSave validates the pair, rejects a duplicate in either
 * direction and then inserts or updates. Validate also guards the quantities that
 * UnitConversionCollection divides by.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using System.Collections.Generic;

namespace SyreTra
{
    /// <summary>
    /// Summary description for InventoryUnitConversion.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class UnitConversion : BranchedRecordBase
    {
        private Unit baseUnit;
        private Unit conversionUnit;

        /// <SUMMARY>
        /// This is the SQL Database record which corresponds with the properties 
        /// exposed by this unit conversion object.
        /// </SUMMARY>
        private SyreTra.Internal.Database.DBUnitConversion record = new SyreTra.Internal.Database.DBUnitConversion();

        /// <summary>
        /// Leaves record as the empty DBUnitConversion created with the field; _Select fills it
        /// from a DataRow.
        /// </summary>
        internal UnitConversion() { }

        /// <summary>
        /// Get the information for this unit conversion record.
        /// </summary>
        /// <param name="id"></param>
        public UnitConversion(int id)
        {
            // Replaces the field's new record with the one RecordCacheManager.Fetch returns for
            // this ID.
            record = (DBUnitConversion)RecordCacheManager.Fetch(typeof(DBUnitConversion), id);
        }

        /// <summary>
        /// Gets a unit conversion, if any exists, between the specified base and conversion units.
        /// </summary>
        /// <param name="baseUnitID">The Base unit ID.</param>
        /// <param name="conversionUnitID">The ID of the unit being converted to/from the Base unit.</param>
        public UnitConversion(int baseUnitID, int conversionUnitID)
        {
            // The lookup matches either direction, so (3, 5) also finds a row stored as A=5, B=3;
            // BaseUnitID then reports 5.
            int id = Find(baseUnitID, conversionUnitID);

            if (id == -1)
                throw new EvolutionException(string.Format("Unit conversion not found."));

            record = (DBUnitConversion)RecordCacheManager.Fetch(typeof(DBUnitConversion), id);
        }

        /// <summary>
        /// Constructor used to create a new conversion.
        /// </summary>
        /// <param name="baseUnitID">BaseUnit ID</param>
        /// <param name="conversionUnitID">Conversion Unit ID</param>
        /// <param name="baseQty">Quantity of the BaseUnit</param>
        /// <param name="conversionQty">Quantity of the ConversionUnit</param>
        internal UnitConversion(int baseUnitID, int conversionUnitID, double baseQty, double conversionQty)
        {
            // A new record is created, and the values go through the ID setters, which clear any
            // cached Unit objects.
            record = new DBUnitConversion();

            this.BaseUnitID = baseUnitID;
            this.ConversionUnitID = conversionUnitID;
            this.BaseQuantity = baseQty;
            this.ConversionQuantity = conversionQty;
        }

        internal UnitConversion(Unit baseUnit, Unit conversionUnit, double baseQty, double conversionQty) :
            this(baseUnit.ID, conversionUnit.ID, baseQty, conversionQty)
        {
            // The ID constructor has already stored the IDs; setting the objects here caches them
            // and runs RejectUnsaved on each.
            BaseUnit = baseUnit;
            ConversionUnit = conversionUnit;
        }

        /// <SUMMARY>
        /// The first unit of the pairing, ie. the base unit of this conversion
        /// relationship.
        /// </SUMMARY>
        public Unit BaseUnit
        {
            get
            {
                // Loaded from iUnitAID only when it is positive; otherwise the getter returns
                // null.
                if (baseUnit == null)
                    if (record.iUnitAID > 0)
                        baseUnit = new Unit(record.iUnitAID);

                return baseUnit;
            }
            internal set
            {
                // RejectUnsaved runs before any field changes, so if it throws, the conversion
                // keeps its old unit.
                RejectUnsaved(value);

                if (value == null)
                    record.iUnitAID = 0;
                else
                    record.iUnitAID = value.ID;

                baseUnit = value;
            }
        }

        /// <summary>
        /// The unique identifier of the base unit in the conversion.
        /// </summary>
        public int BaseUnitID
        {
            get { return record.iUnitAID; }
            set
            {
                // The cached base unit is dropped only when the ID changes, so the next BaseUnit
                // read loads the new unit.
                if (record.iUnitAID != value)
                {
                    record.iUnitAID = value;
                    baseUnit = null;
                }
            }
        }

        public Unit ConversionUnit
        {
            get
            {
                if (conversionUnit == null)
                    if (record.iUnitBID > 0)
                        conversionUnit = new Unit(record.iUnitBID);

                return conversionUnit;
            }
            set
            {
                // Unlike the BaseUnit setter, this setter is public; it applies the same
                // RejectUnsaved check and the same mapping of null to 0.
                RejectUnsaved(value);

                if (value == null)
                    record.iUnitBID = 0;
                else
                    record.iUnitBID = value.ID;

                conversionUnit = value;
            }
        }

        /// <summary>
        /// The unique identifier of the unit being converted to/from the base unit.
        /// </summary>        
        public int ConversionUnitID
        {
            get { return record.iUnitBID; }
            set
            {
                if (record.iUnitBID != value)
                {
                    record.iUnitBID = value;
                    conversionUnit = null;
                }
            }
        }


        /// <summary>
        /// The number of units in the basic converson.
        /// </summary>
        public double BaseQuantity
        {
            // Together with ConversionQuantity this gives the ratio: BaseQuantity 1 and
            // ConversionQuantity 1000 means that 1 base unit equals 1000 conversion units.
            get { return record.fUnitAQty; }
            set { record.fUnitAQty = value; }
        }

        /// <summary>
        /// The number of units in the second conversion relationship.
        /// </summary>
        public double ConversionQuantity
        {
            get { return record.fUnitBQty; }
            set { record.fUnitBQty = value; }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        protected internal override void OnDelete()
        {
            // Always throws; conversions cannot be deleted through this class.
            throw new NotSupportedException();
        }

        /// <SUMMARY>
        /// The unique identifier of this Unit Conversion. 
        /// </SUMMARY>
        public override int ID { get { return record.idUnitConversion; } }
        public override long LongID { get { return record.idUnitConversion; } }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Commit the changes made in memory of this object to the database
        /// or insert it if it does not exist in the database.
        /// </summary>
        protected internal override void OnSave()
        {
            // Runs full validation, including the same-unit check that the non-permanent form
            // skips.
            Validate(true);
            // The exception is built before RejectDuplicate runs, so BaseUnit and ConversionUnit
            // are loaded on every save; Find matches the pair in either order.
            RejectDuplicate(Find(BaseUnitID, ConversionUnitID), new EvolutionException("Unit conversion already exists for unit codes '{0}' and '{1}'.", BaseUnit.Code, ConversionUnit.Code));

            // ID 0 means the record is not yet inserted; Insert then stores the new key in
            // idUnitConversion.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        /// <summary>
        /// Find Unit conversions matching criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>The ID of the first matching Unit conversion if matching records exist, else -1.</returns>
        public static int Find(string criteria)
        {
            return DBUnitConversion.GetID(criteria);
        }

        /// <summary>
        /// List information about unit conversions matching criteria.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <returns>DataTable of Unit conversions (with included account type details.</returns>
        public static DataTable List(string criteria)
        {
            // No sort order is applied.
            return List(criteria, string.Empty);
        }

        /// <summary>
        /// List Unit Conversions matching criteria and sort order.
        /// </summary>
        /// <param name="criteria">DBQuery criteria.</param>
        /// <param name="sortOrder">SortOrder to enumerate records in.</param>
        /// <returns>DataTable of unit conversions.</returns>
        public static DataTable List(string criteria, string sortOrder)
        {
            return DBUnitConversion.List("", criteria, sortOrder);
        }

        /// <summary>
        /// Find exisitng conversion between units with the supplied IDs.
        /// </summary>
        /// <param name="baseUnitID">Unique identifer of base unit in conversion.</param>
        /// <param name="conversionUnitID">Unique identifier of unit being converted to/from the
        /// base unit.</param>
        /// <returns></returns>
        public static int Find(int baseUnitID, int conversionUnitID)
        {
            // The filter matches both orders: Find(3, 5) becomes (iUnitAID = 3 and iUnitBID = 5)
            // or (iUnitAID = 5 and iUnitBID = 3).
            return DBUnitConversion.GetID(String.Format("(iUnitAID = {0} and iUnitBID = {1}) or (iUnitAID = {1} and iUnitBID = {0})", baseUnitID, conversionUnitID));

        }

        public static UnitConversion[] _Select(Unit baseUnit)
        {
            // baseUnit must not be null; only its ID is used.
            return _Select(baseUnit.ID);
        }

        public static UnitConversion[] _Select(int baseUnitID)
        {
            // Returns every conversion in which the unit appears on either side, not only those
            // where it is unit A.
            return _Select(string.Format("iUnitAID = {0} or iUnitBID = {0}", baseUnitID), string.Empty);
        }

        /// <summary>
        /// Returns an array of unit conversions matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">The Where statement to be applied.</param>
        /// <param name="sortOrder">The Order By statement to be applied to the query.</param>
        /// <returns>An array of UnitConversion objects of length 0 of no results match the query.</returns>
        public static UnitConversion[] _Select(string criteria, string sortOrder)
        {
            DataTable dt = List(criteria, sortOrder);
            // The array is sized from the row count, so no matches gives an empty array, never
            // null.
            UnitConversion[] retVal = new UnitConversion[dt.Rows.Count];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row becomes a new object filled directly from the DataRow, without going
                // through RecordCacheManager.
                UnitConversion temp = new UnitConversion();
                temp.record.Get(dt.Rows[i]);
                retVal[i] = temp;
            }

            return retVal;
        }

        /// <summary>
        /// Validate the conversion.
        /// </summary>
        /// <param name="permanent">Whether to fully validate the conversion, functionally: 
        /// whether or not the conversion is about to be permanently committed.</param>
        internal void Validate(bool permanent)
        {
            TestEmpty(BaseUnitID, "A unit conversion requires a base unit.");
            TestEmpty(ConversionUnitID, "A unit conversion requires a conversion unit.");

            // The same-unit check applies only to permanent validation, because
            // UnitConversionCollection builds an owner-to-owner conversion of 1 to 1 and validates
            // it with false before converting.
            if (permanent && BaseUnitID == ConversionUnitID)
                throw new EvolutionException("The base and conversion units cannot be the same.");

            // Only exactly 0 is tested; this keeps the divisions in ConvertTo and ConvertFrom away
            // from a zero divisor.
            if (BaseQuantity == 0d || ConversionQuantity == 0d)
                throw new EvolutionException("Unit conversions cannot specify a conversion factor of 0 or less.");
        }
    }
}
