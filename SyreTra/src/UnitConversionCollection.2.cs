/*
 * Holds the conversions that involve one unit, the owner, loaded from the database when the owner
 * already has an ID. Lookups by unit code or by Unit return the first held conversion with that
 * unit on either side, and asking for the owner against itself gives an unstored 1:1 conversion.
 * Adding checks that the owner is on one side and that the pair is not already held in either
 * order. ConvertTo and ConvertFrom pick the ratio by the side the owner sits on, and Save, called
 * from Unit.OnSave, writes every held conversion.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Container for unit conversion items for a specific unit
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UnitConversionCollection:CollectionBase
    {
        /// <summary>
        /// The unit that every held conversion must include.
        /// </summary>
        private Unit owner;
        /// <summary>
        /// Cleared on each load.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();

        internal UnitConversionCollection(Unit baseUnit)
        {
            owner = baseUnit;
            if (owner.ID != 0)
            {
                // A new unit has no stored conversions to load.
                LoadUnits();
            }
        }

        internal void LoadUnits()
        {
            // The list is cleared before reloading, so a second call does not trip the duplicate
            // check in Add.
            InnerList.Clear();
            deletedItems.Clear();
            UnitConversion[] items = SyreTra.UnitConversion._Select(owner);
            foreach (UnitConversion item in items)
            {
                // Goes through the private Add, so stored rows are checked the same way as new
                // ones.
                Add(item);
            }
        }

        public UnitConversion this[string conversionUnitCode]
        {
            get
            {
                foreach (UnitConversion conversion in InnerList)
                {
                    // The code match ignores case and may hit either side; when nothing matches,
                    // the indexer throws instead of returning null.
                    if (string.Compare(conversion.ConversionUnit.Code, conversionUnitCode, true)==0
                        || string.Compare(conversion.BaseUnit.Code, conversionUnitCode, true)==0)
                    {
                        return conversion;
                    }
                }
                throw new EvolutionException("No unit conversion configured between units '{0}' and '{1}'.",
                    conversionUnitCode, owner.Code);
            }
        }

        public UnitConversion this[Unit conversionUnit]
        {
            get
            {
                // A unit asked for against the owner itself gets a new 1:1 conversion that is
                // neither added to the list nor saved.
                if (RecordBase.AreEqual(owner, conversionUnit))
                {
                    return new UnitConversion(owner, owner, 1.0, 1.0);
                }

                foreach (UnitConversion conversion in InnerList)
                {
                    // AreEqual from the base class compares each side with the requested unit, in
                    // list order.
                    if (RecordBase.AreEqual(conversion.ConversionUnit, conversionUnit)
                        || RecordBase.AreEqual(conversion.BaseUnit, conversionUnit))
                    {
                        return conversion;
                    }
                }
                throw new EvolutionException("No unit conversion between units '{0}' and '{1}' configured.",
                    conversionUnit.Code, owner.Code);
            }
        }

        public UnitConversion this[int index]
        {
            get { return (UnitConversion)InnerList[index]; }
        }



        private void Add(UnitConversion data)
        {
            // For example, an owner with ID 4 accepts a conversion 4 to 7 or 7 to 4 but rejects 6
            // to 7.
            if (data.BaseUnitID != owner.ID && data.ConversionUnitID != owner.ID)
            {
                throw new EvolutionException(
                    "A unit conversion between units '{0}' and '{1}' cannot be added to unit {2}.",
                    data.BaseUnit.Code, data.ConversionUnit.Code, owner.Code);
            }
            // The check covers both orders, through the ID overload below.
            if (ConversionExists(data.BaseUnit, data.ConversionUnit))
            {
                throw new EvolutionException(
                    "A unit conversion already exists between units '{0}' and '{1}'.",
                    data.BaseUnit.Code, data.ConversionUnit.Code);
            }
            InnerList.Add(data);
        }

        public bool ConversionExists(Unit baseUnit, Unit conversionUnit)
        {
            return ConversionExists(baseUnit.ID, conversionUnit.ID);
        }

        public bool ConversionExists(Unit conversionUnit)
        {
            if (owner == null)
            {
                throw new EvolutionException("No base unit is specified for this unit conversion collection.");
            }
            return ConversionExists(owner, conversionUnit);
        }

        public bool ConversionExists(int baseUnitID, int conversionUnitID)
        {
            foreach (UnitConversion conversionUnit in InnerList)
            {
                // Matches the pair in either order, the same rule UnitConversion.Find applies to
                // stored rows.
                if (
                    (conversionUnit.BaseUnitID == baseUnitID && conversionUnit.ConversionUnitID == conversionUnitID) ||
                    (conversionUnit.BaseUnitID == conversionUnitID && conversionUnit.ConversionUnitID == baseUnitID)
                    )
                {
                    return true;
                }
            }
            return false;
        }

        public void Add(Unit conversionUnit, double baseQty, double conversionQty)
        {
            // The owner is always side A for conversions added here; both unit setters call
            // RejectUnsaved before storing an ID.
            UnitConversion conversion = new UnitConversion();
            conversion.BaseUnit = owner;
            conversion.ConversionUnit = conversionUnit;
            conversion.BaseQuantity = baseQty;
            conversion.ConversionQuantity = conversionQty;
            Add(conversion);
        }

        public void Add(Unit conversionUnit, double conversionQty)
        {
            // For example, Add(each, 12) records 1 of the owner as equal to 12 each.
            Add(conversionUnit, 1.0, conversionQty);
        }

        public double ConvertTo(Unit u, double quantity)
        {
            // The indexer throws when no conversion exists; Validate(false) then rejects zero
            // quantities but lets the 1:1 conversion of the owner with itself through.
            UnitConversion conversion = this[u];
            conversion.Validate(false);
            // For example, with owner box and a stored row of box 1 to each 12, ConvertTo(each, 2)
            // gives 12 / 1 * 2 = 24; with owner each and the same row, ConvertTo(box, 24) gives 1
            // / 12 * 24 = 2.
            if (RecordBase.AreEqual(owner, conversion.BaseUnit))
            {
                return (conversion.ConversionQuantity / conversion.BaseQuantity * quantity);
            }
            else
            {
                return (conversion.BaseQuantity / conversion.ConversionQuantity * quantity);
            }
        }

        public double ConvertFrom(Unit u, double quantity)
        {
            UnitConversion conversion = this[u];
            conversion.Validate(false);
            // This is the inverse of ConvertTo: with owner box and the same row, ConvertFrom(each,
            // 24) gives 1 / 12 * 24 = 2 boxes.
            if (RecordBase.AreEqual(owner, conversion.BaseUnit))
            {
                return (conversion.BaseQuantity / conversion.ConversionQuantity * quantity);
            }
            else
            {
                return (conversion.ConversionQuantity / conversion.BaseQuantity * quantity);
            }
        }

        internal void Save()
        {
            // Saves each held conversion in list order; Unit.OnSave calls this after the unit row
            // has been written.
            foreach (UnitConversion conversion in InnerList)
            {
                conversion.Save();
            }
        }
    }
}
