/*
 * Wraps one unit conversion row (DBUnitConversion) that links unit A (BaseUnit) and unit B
 * (ConversionUnit) with a quantity for each side, so BaseQuantity of A matches ConversionQuantity
 * of B. Rows loaded by ID come from RecordCacheManager, while _Select builds objects directly from
 * listed rows. Lookups by unit pair match either order. Saving validates the pair and the
 * quantities and rejects a pair that already exists in either direction. UnitConversionCollection
 * uses these objects to convert quantities for one unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;
using SyreTra.Internal;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Contains conversion information for a single pair of inventory units
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UnitConversion : BranchedRecordBase
    {
        #region Attributes
        /// <summary>
        /// The row object; the ID constructors replace it with the copy returned by
        /// RecordCacheManager.
        /// </summary>
        DBUnitConversion record = new DBUnitConversion();
        /// <summary>
        /// Loaded lazily from iUnitAID and iUnitBID.
        /// </summary>
        private Unit baseUnit;
        private Unit conversionUnit;
        #endregion

        #region InternalConstructors
        /// <summary>
        /// Used by _Select and by the collection's Add, which fill the record themselves.
        /// </summary>
        internal UnitConversion()
        {
        }
        #endregion

        #region Constructors
        public UnitConversion(int id)
        {
            // Takes the row from RecordCacheManager rather than calling Get.
            record = (DBUnitConversion)RecordCacheManager.Fetch(typeof(DBUnitConversion), id);
        }

        public UnitConversion(int baseUnitID, int conversionUnitID)
        {
            // Find matches either order, so (3, 5) also finds a stored row with A = 5 and B = 3;
            // the object then keeps the stored order.
            int id = Find(baseUnitID, conversionUnitID);
            if (id == -1)
            {
                throw new EvolutionException(String.Format("Unit conversion not found."));
            }
            record = (DBUnitConversion)RecordCacheManager.Fetch(typeof(DBUnitConversion), id);
        }

        internal UnitConversion(int baseUnitID, int conversionUnitID, 
            double baseQty, double conversionQty)
        {
            // Builds an unsaved conversion; the ID setters write iUnitAID and iUnitBID without
            // loading the units.
            this.record = new DBUnitConversion();
            BaseUnitID = baseUnitID;
            ConversionUnitID = conversionUnitID;
            BaseQuantity = baseQty;
            ConversionQuantity = conversionQty;
        }

        internal UnitConversion(Unit baseUnit, Unit conversionUnit, 
            double baseQty, double conversionQty) : this(baseUnit.ID, conversionUnit.ID, baseQty, conversionQty)
        {
            // Runs after the ID constructor, so the unit objects are cached as well; both setters
            // call RejectUnsaved first.
            this.BaseUnit = baseUnit;
            this.ConversionUnit = conversionUnit;
        }

        #endregion

        #region Properties
        public Unit BaseUnit
        {
            get
            {
                if (baseUnit == null && record.iUnitAID > 0)
                {
                    baseUnit = new Unit(record.iUnitAID);
                }
                return baseUnit;
            }
            internal set
            {
                // Rejects an unsaved unit before its ID is stored; null clears the ID to 0.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                {
                    record.iUnitAID = 0;
                }
                else
                {
                    record.iUnitAID = value.ID;
                }
                baseUnit = value;
            }
        }

        public int BaseUnitID
        {
            get { return record.iUnitAID; }
            set
            {
                // The cached unit is dropped only when the ID actually changes.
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
                if (conversionUnit == null && record.iUnitBID > 0)
                {
                    conversionUnit = new Unit(record.iUnitBID);
                }
                return conversionUnit;
            }
            set
            {
                // The same checks as BaseUnit apply, but this setter is public.
                RecordBase.RejectUnsaved(value);
                if (value == null)
                {
                    record.iUnitBID = 0;
                }
                else
                {
                    record.iUnitBID = value.ID;
                }
                conversionUnit = value;
            }
        }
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
        /// The amount of unit A in the pair; ConversionQuantity is the matching amount of unit B.
        /// </summary>
        public double BaseQuantity
        {
            get { return record.fUnitAQty; }
            set { record.fUnitAQty = value; }
        }
        public double ConversionQuantity
        {
            get { return record.fUnitBQty; }
            set { record.fUnitBQty = value; }
        }
        #endregion
        #region persistence
        public override int ID
        {
            get
            {
                return record.idUnitConversion;
            }
        }

        public override long LongID
        {
            get { return record.idUnitConversion; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        protected internal override void OnSave()
        {
            // Validate(true) also rejects a pair made of the same unit, which the collection's 1:1
            // conversion for a unit against itself allows.
            Validate(true);
            // The lookup covers both orders, so storing B to A is refused when A to B exists;
            // building the message reads both unit codes and loads the units if needed.
            RejectDuplicate(Find(BaseUnitID, ConversionUnitID),
                new EvolutionException("Unit conversion already exists for unit codes '{0}' and '{1}'.",
                        BaseUnit.Code, ConversionUnit.Code));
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

        public static int Find(string criteria)
        {
            return DBUnitConversion.GetID(criteria);
        }
        public static DataTable List(string criteria)
        {
            // An empty sort order is passed through to DBUnitConversion.List.
            return List(criteria, string.Empty);
        }
        public static DataTable List(string criteria, string sortOrder)
        {
            return DBUnitConversion.List(string.Empty, criteria, sortOrder);
        }
        public static int Find(int baseUnitID, int conversionUnitID)
        {
            // For example, Find(3, 5) filters on "(iUnitAID = 3 and iUnitBID = 5) or (iUnitAID = 5
            // and iUnitBID = 3)".
            return DBUnitConversion.GetID(
                string.Format("(iUnitAID = {0} and iUnitBID = {1}) or (iUnitAID = {1} and iUnitBID = {0})",
                    baseUnitID, conversionUnitID));
        }
        /// <summary>
        /// Returns the unit conversions configured for a single unit
        /// </summary>
        /// <param name="baseUnit">an inventory unit</param>
        /// <returns>unit conversions with base or sub units matching the provided unit</returns>
        public static UnitConversion[] _Select(Unit baseUnit)
        {
            return _Select(baseUnit.ID);
        }
        /// <summary>
        /// Returns the unit conversions for a unit.
        /// </summary>
        /// <param name="baseUnitID"></param>
        /// <returns></returns>
        public static UnitConversion[] _Select(int baseUnitID)
        {
            // Selects every conversion with the unit on either side, with no sort order.
            return _Select(string.Format("iUnitAID = {0} or iUnitBID = {0}", baseUnitID), string.Empty);
        }

        public static UnitConversion[] _Select(string criteria, string sortOrder)
        {
            DataTable data = List(criteria, sortOrder);
            UnitConversion[] ret = new UnitConversion[data.Rows.Count];
            for (int i = 0; i < data.Rows.Count; i++)
            {
                // Each row is loaded with Get(DataRow), so there is no further query per
                // conversion; no rows gives an empty array.
                UnitConversion conversion = new UnitConversion();
                conversion.record.Get(data.Rows[i]);
                ret[i] = conversion;
            }
            return ret;
        }


        internal void Validate(bool permanent)
        {
            // TestEmpty from the base class checks both unit IDs before the pair and the
            // quantities are examined.
            RecordBase.TestEmpty(BaseUnitID, "A unit conversion requires a base unit.");
            RecordBase.TestEmpty(ConversionUnitID, "A unit conversion requires a conversion unit.");
            // permanent is false when the collection validates before converting, so its 1:1
            // conversion of a unit with itself passes.
            if (permanent && BaseUnitID == ConversionUnitID)
            {
                throw new EvolutionException("The base and conversion units cannot be the same.");
            }
            // A zero quantity on either side would make one of the ratios in ConvertTo or
            // ConvertFrom divide by zero.
            if (BaseQuantity == 0.0 || ConversionQuantity == 0.0)
            {
                throw new EvolutionException("Unit conversions cannot specify a conversion factor of 0 or less.");
            }
        }


        #endregion

    }
}
