/*
 * Holds the conversions in which one unit, the owner, takes part, and converts quantities between
 * the owner and another unit; for a saved unit the entries are loaded from the database. Every
 * entry must involve the owner, and only one entry may exist per pair of units in either order;
 * the private Add enforces both rules when loading and when adding. New conversions stay in memory
 * until the owning Unit is saved, which calls Save on each entry. ConvertTo and ConvertFrom choose
 * the direction of the ratio by checking whether the owner is unit A or unit B of the entry.
 */
using System;
using System.Collections;
using SyreTra.Internal;

namespace SyreTra
{
    /// <summary>
    /// Summary description for InventoryUnitConversionCollection.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class UnitConversionCollection : CollectionBase
    {
        private Unit owner;
        private ArrayList deletedItems = new ArrayList();

        /// <summary>
        /// Construct a new instance of this object.
        /// </summary>
        /// <param name="baseUnit"></param>
        internal UnitConversionCollection(Unit baseUnit)
        {
            owner = baseUnit;

            // An unsaved owner (ID 0) starts empty, since no stored conversion can refer to it.
            if (owner.ID != 0)
            {
                LoadUnits();
            }
        }

        internal void LoadUnits()
        {
            // Clearing first makes LoadUnits a full reload, so calling it again does not trip the
            // duplicate check in Add.
            InnerList.Clear();
            deletedItems.Clear();

            foreach (UnitConversion record in UnitConversion._Select(owner))
            {
                Add(record);
            }
        }

        /// <summary>
        /// Find a stock unit conversion by unit code.
        /// </summary>
        public UnitConversion this[string conversionUnitCode]
        {
            get
            {
                // Loop through the collection, find out whether the item already exists.
                foreach (UnitConversion unitConversion in InnerList)
                {
                    // Matches the code against either end, ignoring case, because the owner can be
                    // unit A or unit B of a stored entry.
                    if ((string.Compare(unitConversion.ConversionUnit.Code, conversionUnitCode, true) == 0) || (string.Compare(unitConversion.BaseUnit.Code, conversionUnitCode, true) == 0))
                        return unitConversion;
                }

                throw new EvolutionException("No unit conversion configured between units '{0}' and '{1}'.", conversionUnitCode, this.owner.Code);
            }
        }

        /// <summary>
        /// Find the conversion with the specified conversion unit ID
        /// relative to the base unit of this collection.
        /// </summary>
        /// <param name="conversionUnit"></param>
        public UnitConversion this[Unit conversionUnit]
        {
            get
            {
                // Asking for the owner itself returns a new 1 to 1 conversion that is not added to
                // the list, so converting to the owner leaves the quantity unchanged.
                if (RecordBase.AreEqual(owner, conversionUnit))
                    return new UnitConversion(owner, owner, 1, 1);
                else
                {

                    // Loop through the collection, find out whether the item already exists.
                    foreach (UnitConversion unitConversion in InnerList)
                    {
                        if (RecordBase.AreEqual(unitConversion.ConversionUnit, conversionUnit) || RecordBase.AreEqual(unitConversion.BaseUnit, conversionUnit))
                            return unitConversion;
                    }

                    // Reached only when no entry has the unit at either end.
                    throw new EvolutionException("No unit conversion between units '{0}' and '{1}' configured.", conversionUnit.Code, this.owner.Code);
                }
            }
        }

        /// <summary>
        /// Indexed array retrieval operator.
        /// </summary>
        public UnitConversion this[int index]
        {
            get
            {
                // A plain index into the list; an index out of range throws from the list.
                return (UnitConversion)InnerList[index];
            }
        }

        private void Add(UnitConversion data)
        {
            // Rejects a conversion in which the owner is on neither side.
            if (data.BaseUnitID != owner.ID && data.ConversionUnitID != owner.ID)
                throw new EvolutionException("A unit conversion between units '{0}' and '{1}' cannot be added to unit {2}.",
                    data.BaseUnit.Code, data.ConversionUnit.Code, owner.Code);

            // Uses the ID overload, which compares both orders, so adding KG to G is refused when
            // G to KG is already held.
            if (ConversionExists(data.BaseUnit, data.ConversionUnit))
                throw new EvolutionException("A unit conversion already exists between units '{0}' and '{1}'.",
                    data.BaseUnit.Code, data.ConversionUnit.Code);

            InnerList.Add(data);
        }

        /// <summary>
        /// Returns whether or not a conversion exists between the specified units.
        /// </summary>
        /// <param name="baseUnit">The base unit of the conversion.</param>
        /// <param name="conversionUnit">The uint to which the conversion has a relationship.</param>
        /// <returns>
        /// True if a conversion does exist between the specified units,
        /// or false otherwise.
        /// </returns>
        public bool ConversionExists(Unit baseUnit, Unit conversionUnit)
        {
            return ConversionExists(baseUnit.ID, conversionUnit.ID);
        }

        /// <summary>
        /// Returns whether or not a conversion exists between the owner and
        /// the specified unit.
        /// </summary>
        /// <param name="conversionUnit">The uint to which the conversion has a relationship.</param>
        /// <returns>
        /// True if a conversion does exist between the units, or false otherwise.
        /// </returns>
        public bool ConversionExists(Unit conversionUnit)
        {
            if (owner == null)
                throw new EvolutionException("No base unit is specified for this unit conversion collection.");

            return ConversionExists(owner, conversionUnit);
        }

        /// <summary>
        /// Returns whether or not a conversion exists between the units with the specified IDs.
        /// </summary>
        /// <param name="baseUnitID">The base unit ID of the conversion.</param>
        /// <param name="conversionUnitID">The uint ID to which the conversion has a relationship.</param>
        /// <returns>
        /// True if a conversion does exist between the units, or false otherwise.
        /// </returns>
        public bool ConversionExists(int baseUnitID, int conversionUnitID)
        {
            foreach (UnitConversion conversion in InnerList)
            {
                // Compares IDs in both orders; an empty list gives false.
                if ((conversion.BaseUnitID == baseUnitID && conversion.ConversionUnitID == conversionUnitID) ||
                    (conversion.BaseUnitID == conversionUnitID && conversion.ConversionUnitID == baseUnitID))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Add a new unit conversion to the collection.  This does not save to the database until
        /// the <see cref="Unit.Save"/> method is invoked on the stock item to which this collection
        /// of conversions belongs.
        /// </summary>
        public void Add(Unit conversionUnit, double baseQty, double conversionQty)
        {
            UnitConversion newConversion = new UnitConversion();
            // The owner always becomes unit A of a conversion added here, and its BaseUnit setter
            // runs RejectUnsaved on the owner.
            newConversion.BaseUnit = owner;
            newConversion.ConversionUnit = conversionUnit;
            newConversion.BaseQuantity = baseQty;
            newConversion.ConversionQuantity = conversionQty;

            Add(newConversion);
        }

        /// <summary>
        /// Wrapper method that invokes <see cref="Add(Unit,double,double)"/> with a base
        /// quantity of 1.
        /// </summary>
        /// <param name="conversionUnit">The unit being converted to/from base unit.</param>
        /// <param name="conversionQty">The number of conversion units in one base unit.</param>
        public void Add(Unit conversionUnit, double conversionQty)
        {
            // Add(gram, 1000) on a kilogram unit records 1 kilogram as 1000 grams.
            Add(conversionUnit, 1, conversionQty);
        }

        /// <summary>
        /// Convert a quantity into into the specified unit.
        /// </summary>
        /// <param name="u">Unit to which to convert.</param>
        /// <param name="quantity">Quantity to convert.</param>
        /// <returns>Converted quantity.</returns>
        public double ConvertTo(Unit u, double quantity)
        {
            UnitConversion c = this[u];
            // Non-permanent validation skips the same-unit check, so the 1 to 1 owner conversion
            // passes while zero quantities still throw.
            c.Validate(false);

            // If the owner is unit A, the result is quantity times B/A: with A=KG 1 and B=G 1000,
            // ConvertTo(G, 2) gives 1000/1 times 2 = 2000. If the owner is unit B, the ratio
            // flips: from the gram unit, ConvertTo(KG, 500) gives 1/1000 times 500 = 0.5.
            if (RecordBase.AreEqual(owner, c.BaseUnit))
                return ((double)c.ConversionQuantity / (double)c.BaseQuantity) * quantity;
            else
                return ((double)c.BaseQuantity / (double)c.ConversionQuantity) * quantity;
        }

        /// <summary>
        /// The reverse conversion of ConvertTo.
        /// </summary>
        /// <param name="u">Unit to convert from.</param>
        /// <param name="quantity">Quantity to convert.</param>
        /// <returns>Converted quantity.</returns>
        public double ConvertFrom(Unit u, double quantity)
        {
            UnitConversion c = this[u];
            c.Validate(false);

            // This is exactly the inverse of ConvertTo: with A=KG 1 and B=G 1000 on the kilogram
            // unit, ConvertFrom(G, 2000) gives 1/1000 times 2000 = 2.
            if (RecordBase.AreEqual(owner, c.BaseUnit))
                return ((double)c.BaseQuantity / (double)c.ConversionQuantity) * quantity;
            else
                return ((double)c.ConversionQuantity / (double)c.BaseQuantity) * quantity;
        }
        /// <summary>
        /// Saves each entry in list order through its own Save; Unit.OnSave calls this only after
        /// the unit itself has been written.
        /// </summary>
        internal void Save()
        {
            foreach (UnitConversion conv in this.InnerList)
            {
                conv.Save();
            }
        }
    }
}
