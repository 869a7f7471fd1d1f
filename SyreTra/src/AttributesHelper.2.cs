/*
 * Turns attribute data held in collection classes into serializable attribute, group and quantity
 * objects, builds DataTables for listing, and changes transaction quantities in place. Group
 * builders call per-line builders, which call per-attribute builders. The ToXml-style wrappers
 * then attach the result to an AttributeGroup header rebuilt from the group ID. A QuantitySource
 * and QuantityGroupType pair, or an IBTAction, decides which quantity fields get copied, so each
 * combination fills a different subset. Every member is static and no state is shared; the
 * manipulation methods change the collection they are given, and the listing methods flatten item
 * quantities to one row per attribute before regrouping them per quantity line.
 */
using SyreTra;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// AutoDual makes COM generate a dual class interface. Every member shown is internal static,
    /// so these helpers are called from inside the assembly and not through that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributesHelper : AttributeWrappers
    {
        #region AttributeGroupLinks

        /// <summary>
        /// Builds a link-style attribute with Version and Entry left null and the numeric type and
        /// value IDs turned into strings. Unlike the other builders here, the type name and value
        /// pass through AttributeType.ReturnName and AttributeValue.ReturnValue instead of being
        /// copied as they are.
        /// </summary>
        internal static SyreTra.Attribute CreateAttribute(AttributeTypeValue typeValue)
        {
            var attribute = new SyreTra.Attribute()
            {
                Version = null,
                Entry = null,
                TypeID = Convert.ToString(typeValue._typeID),
                TypeName = AttributeType.ReturnName(typeValue._typeName),
                ValueID = Convert.ToString(typeValue._valueID),
                Value = AttributeValue.ReturnValue(typeValue._valueValue)
            };

            return attribute;
        }
        #endregion

        #region Get Attributes

        /// <summary>
        /// Builds a full attribute with Version "1", the entry type as its numeric string and the
        /// three tracking flags copied. TypeName always ends up with an underscore: "Colour"
        /// becomes "_Colour", while "_Colour" or any name that already contains "_" is kept
        /// unchanged. This is the opposite of ListAttribute, which strips underscores.
        /// </summary>
        internal static SyreTra.Attribute Attribute(AttributeTypeValue attTypeValue)
        {
            var attribute = new SyreTra.Attribute()
            {
                Version = "1",
                Entry = Convert.ToString((int)attTypeValue.EntryTypes),
                AttributeEntryType = (AttributeEntryType)(attTypeValue.EntryTypes == AttributeEntryType.Fixed ? 1 : 2),
                TypeID = Convert.ToString(attTypeValue._typeID),
                TypeName = attTypeValue._typeName.Contains("_") ? attTypeValue._typeName : "_" + attTypeValue._typeName,
                ValueID = Convert.ToString(attTypeValue._valueID),
                Value = attTypeValue._valueValue,
                TrackBalances = attTypeValue.TrackBalances,
                TrackQuantity = attTypeValue.TrackQty,
                TrackCost = attTypeValue.TrackCost
            };

            return attribute;
        }

        /// <summary>
        /// Maps each type/value pair of the group to an attribute, keeping enumeration order.
        /// Capacity is presized from AttributeTypeValue.Count, while the loop enumerates the group
        /// object itself.
        /// </summary>
        internal static IList<SyreTra.Attribute> Attributes(AttributeGroupType attGroupType)
        {
            IList<SyreTra.Attribute> attributes = new List<SyreTra.Attribute>(attGroupType.AttributeTypeValue.Count);

            foreach (AttributeTypeValue attTypeValue in attGroupType)
            {
                attributes.Add(Attribute(attTypeValue));
            }

            return attributes;
        }

        /// <summary>
        /// Loads the group by ID through AttributeGroups and copies its header fields into a new
        /// AttributeGroup with Version "1". Module holds the module enum as a numeric string, and
        /// AttributeModule is 0 for Inventory and 1 for any other module. The ToXml, IBT and job
        /// card builders all start from this header and then attach one payload.
        /// </summary>
        internal static AttributeGroup AttributeGroup(int groupID)
        {
            var attGroup = new AttributeGroups(groupID);
            var attGroupType = new AttributeGroup()
            {
                Version = "1",
                GroupID = Convert.ToString(attGroup.ID),
                GroupCode = attGroup.Code,
                GroupDescription = attGroup.Description,
                Module = Convert.ToString((int)attGroup.ModuleType),
                AttributeModule = (AttributeModule)(attGroup.ModuleType == AttributeModule.Inventory ? 0 : 1)
            };

            return attGroupType;
        }

        /// <summary>
        /// Reduces to the ID-based builder, so only the group's ID is used and its header is
        /// reloaded.
        /// </summary>
        internal static AttributeGroup AttributeGroup(AttributeGroupType attGroupType)
        {
            return AttributeGroup(attGroupType.AttributeGroup.ID);
        }

        /// <summary>
        /// GroupID must parse as an int, or Convert.ToInt32 throws FormatException. Other fields of
        /// the group passed in are ignored, because the header is rebuilt from the ID.
        /// </summary>
        internal static AttributeGroup AttributeGroup(AttributeGroup attGroup)
        {
            return AttributeGroup(Convert.ToInt32(attGroup.GroupID));
        }

        /// <summary>
        /// Returns the header with its attribute array filled. The header fields come from the
        /// group loaded by ID; the attributes come from attGroupType's type/value pairs.
        /// </summary>
        internal static AttributeGroup AttributeGroupToXml(AttributeGroupType attGroupType)
        {
            var attGroup = AttributeGroup(attGroupType);
            attGroup.Attribute = Attributes(attGroupType).ToArray();

            return attGroup;
        }

        #endregion

        #region Get Transaction Attribute Quantities

        /// <summary>
        /// Copies an attribute for transaction output and drops Version, Entry and the tracking
        /// flags. TypeName gets a leading underscore when it contains none, the same rule as the
        /// type/value builder.
        /// </summary>
        internal static SyreTra.Attribute Attribute(SyreTra.Attribute attribute)
        {
            var attLink = new SyreTra.Attribute()
            {
                Version = null,
                Entry = null,
                TypeID = attribute.TypeID,
                TypeName = attribute.TypeName.Contains("_") ? attribute.TypeName : "_" + attribute.TypeName,
                ValueID = attribute.ValueID,
                Value = attribute.Value,
            };

            return attLink;
        }

        /// <summary>
        /// Flattens every attribute collection in one transaction line into a single list in
        /// enumeration order, so a line with two collections of two attributes yields four entries.
        /// </summary>
        internal static IList<SyreTra.Attribute> Attributes(AttributeTxQuantityCollection attTxQuantity)
        {
            IList<SyreTra.Attribute> attributes = new List<SyreTra.Attribute>();

            foreach (AttributeCollection attributeCollection in attTxQuantity)
            {
                foreach (SyreTra.Attribute attribute in attributeCollection)
                {
                    attributes.Add(Attribute(attribute));
                }
            }
            return attributes;
        }

        /// <summary>
        /// Same copying as the collection overload, but reads the Attribute array of a quantity
        /// object that is already built; foreach over a null array throws NullReferenceException.
        /// </summary>
        internal static IList<SyreTra.Attribute> Attributes(SyreTra.AttributeTxQuantity attTxQuantity)
        {
            IList<SyreTra.Attribute> attributes = new List<SyreTra.Attribute>();

            foreach (SyreTra.Attribute attribute in attTxQuantity.Attribute)
            {
                attributes.Add(Attribute(attribute));
            }

            return attributes;
        }

        /// <summary>
        /// Builds the output quantity for one transaction line. Both selectors decide which fields
        /// are copied. For an InventoryDocument source with InventoryTransaction grouping, Qty
        /// takes QtyToProcess, so a line with Qty 10 and QtyToProcess 4 yields Qty 4; BatchLine
        /// grouping copies all five document quantities. Combinations not listed leave every
        /// quantity at its default.
        /// </summary>
        internal static AttributeTxQuantity AttributeTxQuantity(AttributeTxQuantityCollection attTxQuantity, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            AttributeTxQuantity txQuantity = new AttributeTxQuantity()
            {
                Version = null,
            };

            switch (qtySource)
            {
                case QuantitySource.InventoryTransaction:
                    txQuantity.Qty = attTxQuantity.Qty;
                    break;
                case QuantitySource.InventoryDocument:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.Qty = attTxQuantity.Qty;
                            txQuantity.QtyLastProcessed = attTxQuantity.QtyLastProcessed;
                            txQuantity.QtyProcessed = attTxQuantity.QtyProcessed;
                            txQuantity.QtyToProcess = attTxQuantity.QtyToProcess;
                            txQuantity.QtyReserved = attTxQuantity.QtyReserved;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.Qty = attTxQuantity.QtyToProcess;
                            break;
                    }
                    break;
                // For IBT, BatchLine copies the five transfer quantities and leaves Qty unset,
                // while InventoryTransaction grouping reports the issued amount as Qty.
                case QuantitySource.IBT:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.QtyPrevious = attTxQuantity.QtyPrevious;
                            txQuantity.QtyIssued = attTxQuantity.QtyIssued;
                            txQuantity.QtyReceived = attTxQuantity.QtyReceived;
                            txQuantity.QtyDamaged = attTxQuantity.QtyDamaged;
                            txQuantity.QtyVariance = attTxQuantity.QtyVariance;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.Qty = attTxQuantity.QtyIssued;
                            break;
                    }
                    break;
                // Job card lines never set Qty. Both groupings copy QtyJCWIPAvail, and only
                // BatchLine adds QtyJCTrans.
                case QuantitySource.JobCard:
                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.QtyJCTrans = attTxQuantity.QtyJCTrans;
                            txQuantity.QtyJCWIPAvail = attTxQuantity.QtyJCWIPAvail;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.QtyJCWIPAvail = attTxQuantity.QtyJCWIPAvail;
                            break;
                    }
                    break;
            }

            // The attribute array is filled whichever branch ran, including source values that
            // match no case above.
            txQuantity.Attribute = Attributes(attTxQuantity).ToArray();

            return txQuantity;
        }

        /// <summary>
        /// Builds one output quantity per line in enumeration order, passing the same selectors to
        /// each.
        /// </summary>
        internal static IList<AttributeTxQuantity> AttributeTxQuantities(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            IList<AttributeTxQuantity> txQuantities = new List<AttributeTxQuantity>();

            foreach (AttributeTxQuantityCollection attTxQuantity in txQtyGrp)
            {
                txQuantities.Add(AttributeTxQuantity(attTxQuantity, qtySource, qtyGrpType));
            }

            return txQuantities;
        }

        /// <summary>
        /// Builds the group output. The per-line array is built first, then the totals are copied
        /// from the collection by the same selector rules used per line, so a group's totals report
        /// the same fields as its lines. An InventoryTransaction source copies TotalQty under both
        /// groupings.
        /// </summary>
        internal static AttributeTxQuantityGroup AttributeTxQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            AttributeTxQuantityGroup txQuantity = new AttributeTxQuantityGroup()
            {
                Version = null,
                AttributeTxQuantity = AttributeTxQuantities(txQtyGrp, qtySource, qtyGrpType).ToArray()
            };

            switch (qtySource)
            {
                case QuantitySource.InventoryTransaction:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.TotalQty = txQtyGrp.TotalQty;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.TotalQty = txQtyGrp.TotalQty;
                            break;
                    }
                    break;
                case QuantitySource.InventoryDocument:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.TotalQty = txQtyGrp.TotalQty;
                            txQuantity.TotalQtyLastProcessed = txQtyGrp.TotalQtyLastProcessed;
                            txQuantity.TotalQtyProcessed = txQtyGrp.TotalQtyProcessed;
                            txQuantity.TotalQtyToProcess = txQtyGrp.TotalQtyToProcess;
                            txQuantity.TotalQtyReserved = txQtyGrp.TotalQtyReserved;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            // Mirrors the per-line rule: a document grouped as an inventory
                            // transaction reports its to-process total as TotalQty.
                            txQuantity.TotalQty = txQtyGrp.TotalQtyToProcess;
                            break;
                    }
                    break;
                case QuantitySource.IBT:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.TotalQtyPrevious = txQtyGrp.TotalQtyPrevious;
                            txQuantity.TotalQtyIssued = txQtyGrp.TotalQtyIssued;
                            txQuantity.TotalQtyReceived = txQtyGrp.TotalQtyReceived;
                            txQuantity.TotalQtyDamaged = txQtyGrp.TotalQtyDamaged;
                            txQuantity.TotalQtyVariance = txQtyGrp.TotalQtyVariance;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.TotalQty = txQtyGrp.TotalQtyIssued;
                            break;
                    }
                    break;
                case QuantitySource.JobCard:

                    switch (qtyGrpType)
                    {
                        case QuantityGroupType.BatchLine:
                            txQuantity.TotalQtyJCTrans = txQtyGrp.TotalQtyJCTrans;
                            txQuantity.TotalQtyJCWIPAvail = txQtyGrp.TotalQtyJCWIPAvail;
                            break;
                        case QuantityGroupType.InventoryTransaction:
                            txQuantity.TotalQtyJCWIPAvail = txQtyGrp.TotalQtyJCWIPAvail;
                            break;
                    }
                    break;
            }

            return txQuantity;
        }

        /// <summary>
        /// Returns a header rebuilt from attGroup's ID with the transaction quantity group
        /// attached. The header's attribute array is not filled here.
        /// </summary>
        internal static AttributeGroup AttributeTxQuantityGroupToXml(AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            var attTxQtyGrpTyp = AttributeGroup(attGroup);
            attTxQtyGrpTyp.AttributeTxQuantityGroup = AttributeTxQuantityGroup(txQtyGrp, qtySource, qtyGrpType);

            return attTxQtyGrpTyp;
        }

        #endregion

        #region List Transaction Attribute Quantities

        /// <summary>
        /// Alias for AttributeTxQuantityGroup with the same selectors and the same result.
        /// </summary>
        internal static AttributeTxQuantityGroup ListAttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            return AttributeTxQuantityGroup(txQtyGrp, qtySource, qtyGrpType);
        }

        #endregion 

        #region Attribute Inverse quantities

        /// <summary>
        /// Returns a new object with its quantities and totals negated; the collection passed in
        /// is left unchanged. Unlike the ToXmlInverse variant, this one also negates the job card
        /// fields.
        /// </summary>
        internal static AttributeGroup AttributeTxQuantityGroupInverse(AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            // Builds the normal output first and then negates it, so each copied value changes
            // sign: a line Qty of 5 becomes -5.
            var attTxQtyGrpTyp = AttributeTxQuantityGroupToXml(attGroup, txQtyGrp, qtySource, qtyGrpType);

            Array.ForEach(attTxQtyGrpTyp.AttributeTxQuantityGroup.AttributeTxQuantity, txQuantity =>
            {
                txQuantity.Qty = -(txQuantity.Qty);
                txQuantity.QtyDamaged = -(txQuantity.QtyDamaged);
                txQuantity.QtyIssued = -(txQuantity.QtyIssued);
                txQuantity.QtyLastProcessed = -(txQuantity.QtyLastProcessed);
                txQuantity.QtyPrevious = -(txQuantity.QtyPrevious);
                txQuantity.QtyProcessed = -(txQuantity.QtyProcessed);
                txQuantity.QtyReceived = -(txQuantity.QtyReceived);
                txQuantity.QtyReserved = -(txQuantity.QtyReserved);
                txQuantity.QtyToProcess = -(txQuantity.QtyToProcess);
                txQuantity.QtyVariance = -(txQuantity.QtyVariance);

                txQuantity.QtyJCTrans = -(txQuantity.QtyJCTrans);
                txQuantity.QtyJCWIPAvail = -(txQuantity.QtyJCWIPAvail);
            });

            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQty = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQty);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyDamaged = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyDamaged);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyIssued = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyIssued);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyLastProcessed = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyLastProcessed);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyPrevious = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyPrevious);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyProcessed = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyProcessed);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReceived = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReceived);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReserved = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReserved);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyToProcess = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyToProcess);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyVariance = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyVariance);

            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyJCTrans = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyJCTrans);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyJCWIPAvail = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyJCWIPAvail);

            return attTxQtyGrpTyp;
        }

        internal static AttributeGroup AttributeTxQuantityGroupToXmlInverse(AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
        {
            // Same build-then-negate order as the method above, applied to the ten non-job-card
            // quantities of each line and the ten matching totals.
            var attTxQtyGrpTyp = AttributeTxQuantityGroupToXml(attGroup, txQtyGrp, qtySource, qtyGrpType);

            Array.ForEach(attTxQtyGrpTyp.AttributeTxQuantityGroup.AttributeTxQuantity, txQuantity =>
            {
                txQuantity.Qty = -(txQuantity.Qty);
                txQuantity.QtyDamaged = -(txQuantity.QtyDamaged);
                txQuantity.QtyIssued = -(txQuantity.QtyIssued);
                txQuantity.QtyLastProcessed = -(txQuantity.QtyLastProcessed);
                txQuantity.QtyPrevious = -(txQuantity.QtyPrevious);
                txQuantity.QtyProcessed = -(txQuantity.QtyProcessed);
                txQuantity.QtyReceived = -(txQuantity.QtyReceived);
                txQuantity.QtyReserved = -(txQuantity.QtyReserved);
                txQuantity.QtyToProcess = -(txQuantity.QtyToProcess);
                txQuantity.QtyVariance = -(txQuantity.QtyVariance);
            });

            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQty = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQty);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyDamaged = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyDamaged);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyIssued = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyIssued);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyLastProcessed = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyLastProcessed);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyPrevious = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyPrevious);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyProcessed = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyProcessed);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReceived = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReceived);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReserved = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyReserved);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyToProcess = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyToProcess);
            attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyVariance = -(attTxQtyGrpTyp.AttributeTxQuantityGroup.TotalQtyVariance);

            return attTxQtyGrpTyp;
        }

        #endregion

        #region Manipulations

        /// <summary>
        /// Finds the zero-based position of the first transaction line whose attribute values equal
        /// the given set, or -1 when none matches. Both sides become maps from value ID to value,
        /// so attribute order does not matter: args {5:"Red", 9:"L"} match a line holding ValueID
        /// "9" with "L" and "5" with "Red". Each arg must have a distinct value ID, and so must
        /// each line's attributes, because Dictionary.Add throws ArgumentException on a repeated
        /// key.
        /// </summary>
        internal static int TransactionQtyIndex(AttributeTxQuantityGroupCollection attrTxQtyGrp, params AttributeTypeValue[] args)
        {
            Dictionary<int, string> source = new Dictionary<int, string>();
            
            foreach (AttributeTypeValue arg in args)
            {
                source.Add(arg._valueID, arg._valueValue);
            }

            int n = 0;

            foreach (AttributeTxQuantityCollection txQtyCollection in attrTxQtyGrp)
            {
                Dictionary<int, string> target = new Dictionary<int, string>();
                foreach (AttributeCollection attributeCollection in txQtyCollection)
                {
                    foreach (SyreTra.Attribute attribute in attributeCollection)
                    {
                        // ValueID is stored as a string, so it is parsed back to int to compare
                        // with the arg IDs. Convert.ToInt32 throws FormatException on non-numeric
                        // text and returns 0 for null.
                        target.Add(Convert.ToInt32(attribute.ValueID), attribute.Value);
                    }
                }

                // Binds to the private IDictionary overload below, not object.Equals, because it
                // is a closer match for Dictionary arguments. The comparison is by content, not by
                // reference.
                if (Equals(source, target))
                {
                    return n;
                }
                // n counts lines in enumeration order, and that count is the index returned on a
                // match.
                ++n;
            }

            return -1;
        }

        /// <summary>
        /// Two nulls compare equal, and a single null does not. Equal counts plus every x key being
        /// present in y mean the key sets are identical. The second pass then needs each value to
        /// match by string Equals, which is ordinal and case-sensitive.
        /// </summary>
        private static bool Equals(IDictionary<int, string> x, IDictionary<int, string> y)
        {
            if (y == null)
                return x == null;
            
            if (x == null)
                return false;

            if (x == y)
                return true;

            if (x.Count != y.Count)
                return false;

            foreach (int key in x.Keys)
            {
                if (!y.ContainsKey(key))
                    return false;
            }


            foreach (int key in x.Keys)
            {
                if (!x[key].Equals(y[key]))
                {
                   return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks each arg in order and throws EvolutionException at the first one that fails, so
        /// later args go unchecked. The type test runs first, so an arg with both a bad type and a
        /// bad value reports the type. An empty args array passes with no checks.
        /// </summary>
        internal static void AttributeValidations(InventoryItem inventoryItem, params AttributeTypeValue[] args)
        {
            Array.ForEach(args, arg =>
            {
                if (!AttributeTypeExists(inventoryItem, arg._typeName))
                {
                    throw new EvolutionException(String.Format("Attribute type : '{0}' cannot be set for Inventory Item: '{1}'", arg._typeName, inventoryItem.Code));
                }
                else if (!AttributeValueExists(arg._valueValue))
                {
                    throw new EvolutionException(String.Format("Attribute value : '{0}' not found", arg._valueValue));
                }
            });
        }

        /// <summary>
        /// Resolves the type name to an ID, then looks for a link between the item's attribute
        /// group and that type. A result of -1 from FindByID counts as no link; any other value
        /// counts as linked.
        /// </summary>
        private static bool AttributeTypeExists(InventoryItem inventoryItem, string typeName)
        {
            int typeId = AttributeType.FindByName(typeName);

            if (AttributeGroupLinks.FindByID(inventoryItem.AttributeGroupID, typeId) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks the value up by its text alone; no type is passed, so any value with that text
        /// counts.
        /// </summary>
        private static bool AttributeValueExists(string valValue)
        {
            if (AttributeValue.FindByValue(valValue) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites Qty, QtyToProcess and QtyReserved of the line at index. The old values are
        /// first stored in prevQtyList under those field names; the capture has to come before the
        /// writes, or the previous values would be lost.
        /// </summary>
        internal static void ResetTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, double quantity, double toProcess, double reserved, int index, out List<KeyValuePair<string, double>> prevQtyList)
        {
            prevQtyList = new List<KeyValuePair<string, double>>()
            {
                new KeyValuePair<string, double>("Qty", attrTxQtyGrp[index].Qty),
                new KeyValuePair<string, double>("QtyToProcess", attrTxQtyGrp[index].QtyToProcess),
                new KeyValuePair<string, double>("QtyReserved", attrTxQtyGrp[index].QtyReserved)
            };

            attrTxQtyGrp[index].Qty = quantity;
            attrTxQtyGrp[index].QtyToProcess = toProcess;
            attrTxQtyGrp[index].QtyReserved = reserved;
        }

        /// <summary>
        /// Sets one kind of quantity to zero on every line by subtracting the value from itself,
        /// for example 7 - 7 = 0. Other kinds of quantity, and QuantityType values not listed,
        /// leave the lines unchanged.
        /// </summary>
        internal static void ZeroizeTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, QuantityType qtyType)
        {
            switch (qtyType)
            {
                case QuantityType.Quantity:
                    foreach (AttributeTxQuantityCollection txQtyColl in attrTxQtyGrp)
                    {
                        txQtyColl.Qty -= txQtyColl.Qty;
                    }
                    break;
                case QuantityType.ToProcess:
                    foreach (AttributeTxQuantityCollection txQtyColl in attrTxQtyGrp)
                    {
                        txQtyColl.QtyToProcess -= txQtyColl.QtyToProcess;
                    }
                    break;
                case QuantityType.Reserved:
                    foreach (AttributeTxQuantityCollection txQtyColl in attrTxQtyGrp)
                    {
                        txQtyColl.QtyReserved -= txQtyColl.QtyReserved;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets each line's to-process quantity to what is still unprocessed: Qty 10 with
        /// QtyProcessed 4 gives QtyToProcess 6. Nothing clamps the result, so a line processed
        /// beyond its Qty gets a negative value.
        /// </summary>
        internal static void ConfirmMaxTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
        {
            foreach (AttributeTxQuantityCollection txQtyColl in attrTxQtyGrp)
            {
                txQtyColl.QtyToProcess = txQtyColl.Qty - txQtyColl.QtyProcessed;
            }
        }

        /// <summary>
        /// Writes the four transfer quantities to the line at index for Saved, Issue and ShipStock.
        /// ShipStock also stores the issued amount in QtyPrevious. Any other action leaves the line
        /// unchanged.
        /// </summary>
        internal static void ResetIBTQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, double issued, double received, double damaged, double variance, int index, IBTAction action)
        {
            switch (action)
            {
                case IBTAction.Saved:
                    attrTxQtyGrp[index].QtyIssued = issued;
                    attrTxQtyGrp[index].QtyReceived = received;
                    attrTxQtyGrp[index].QtyDamaged = damaged;
                    attrTxQtyGrp[index].QtyVariance = variance;
                    break;
                case IBTAction.Issue:
                    attrTxQtyGrp[index].QtyIssued = issued;
                    attrTxQtyGrp[index].QtyReceived = received;
                    attrTxQtyGrp[index].QtyDamaged = damaged;
                    attrTxQtyGrp[index].QtyVariance = variance;
                    break;
                case IBTAction.ShipStock:
                    attrTxQtyGrp[index].QtyPrevious = issued;
                    attrTxQtyGrp[index].QtyIssued = issued;
                    attrTxQtyGrp[index].QtyReceived = received;
                    attrTxQtyGrp[index].QtyDamaged = damaged;
                    attrTxQtyGrp[index].QtyVariance = variance;
                    break;
            }
        }

        /// <summary>
        /// Zeroes Qty, QtyDamaged, QtyReceived, QtyReserved and QtyVariance on every line;
        /// QtyIssued and QtyPrevious keep their values.
        /// </summary>
        internal static void ClearIBTQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
        {
            foreach (AttributeTxQuantityCollection txQtyColl in attrTxQtyGrp)
            {
                txQtyColl.Qty = txQtyColl.QtyDamaged = 0;
                txQtyColl.QtyReceived = txQtyColl.QtyReserved = txQtyColl.QtyVariance = 0;
            }
        }

        #endregion 

        #region Get Transaction Attribute Quantities

        /// <summary>
        /// Builds an item-level IBT quantity from one line. The line's issued amount goes into
        /// exactly one field, chosen by the action, and the other three are zeroed: 8 issued goes
        /// to QtyIBTToIssue on Saved, to QtyIBTIssued on Issue and to QtyIBTToReceive on ShipStock.
        /// QtyIBTReceived is set to zero in every listed case, and actions not listed leave all
        /// four at their defaults.
        /// </summary>
        internal static AttributeQuantity AttributeQuantity(AttributeTxQuantityCollection attTxQuantity, IBTAction ibtAction)
        {
            var attQuantity = new AttributeQuantity()
            {
                Version = null
            };

            switch (ibtAction)
            {
                case IBTAction.Saved:
                    attQuantity.QtyIBTToIssue = attTxQuantity.QtyIssued;
                    attQuantity.QtyIBTToReceive = attQuantity.QtyIBTReceived = attQuantity.QtyIBTIssued = 0;
                    break;
                case IBTAction.Issue:
                    attQuantity.QtyIBTIssued = attTxQuantity.QtyIssued;
                    attQuantity.QtyIBTToReceive = attQuantity.QtyIBTReceived = attQuantity.QtyIBTToIssue = 0;
                    break;
                case IBTAction.ShipStock:
                    attQuantity.QtyIBTToReceive = attTxQuantity.QtyIssued;
                    attQuantity.QtyIBTIssued = attQuantity.QtyIBTReceived = attQuantity.QtyIBTToIssue = 0;
                    break;
            }

            attQuantity.Attribute = Attributes(attTxQuantity).ToArray();
            return attQuantity;
        }

        /// <summary>
        /// Builds one IBT quantity per line in enumeration order, all with the same action.
        /// </summary>
        internal static IList<AttributeQuantity> AttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
        {
            IList<AttributeQuantity> attQuantities = new List<AttributeQuantity>();

            foreach (AttributeTxQuantityCollection attTxQuantity in txQtyGrp)
            {
                attQuantities.Add(AttributeQuantity(attTxQuantity, ibtAction));
            }

            return attQuantities;
        }

        /// <summary>
        /// Group-level counterpart that applies the same one-field-per-action rule to the
        /// collection's issued total.
        /// </summary>
        internal static AttributeQuantityGroup AttributeQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
        {
            AttributeQuantityGroup attTxQuantity = new AttributeQuantityGroup()
            {
                Version = null,
                AttributeQuantity = AttributeQuantities(txQtyGrp, ibtAction).ToArray()
            };

            switch (ibtAction)
            {
                case IBTAction.Saved:
                    attTxQuantity.TotalQtyIBTToIssue = txQtyGrp.TotalQtyIssued;
                    attTxQuantity.TotalQtyIBTToReceive = attTxQuantity.TotalQtyIBTReceived = attTxQuantity.TotalQtyIBTIssued = 0;
                    break;
                case IBTAction.Issue:
                    attTxQuantity.TotalQtyIBTIssued = txQtyGrp.TotalQtyIssued;
                    attTxQuantity.TotalQtyIBTToReceive = attTxQuantity.TotalQtyIBTReceived = attTxQuantity.TotalQtyIBTToIssue = 0;
                    break;
                case IBTAction.ShipStock:
                    // At group level, ShipStock takes the issued total, matching the per-line
                    // ShipStock branch for the same field.
                    attTxQuantity.TotalQtyIBTToReceive = txQtyGrp.TotalQtyIssued;
                    attTxQuantity.TotalQtyIBTIssued = attTxQuantity.TotalQtyIBTReceived = attTxQuantity.TotalQtyIBTToIssue = 0;
                    break;
            }

            return attTxQuantity;
        }

        /// <summary>
        /// Returns a header rebuilt from attGroup's ID with the IBT quantity group attached.
        /// </summary>
        internal static AttributeGroup IBTItemAttributeQuantity(AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
        {
            var attTxQtyGrpType = AttributeGroup(attGroup);
            attTxQtyGrpType.AttributeQuantityGroup = AttributeQuantityGroup(txQtyGrp, ibtAction);

            return attTxQtyGrpType;
        }

        #endregion

        #region Job Card Manipulations

        /// <summary>
        /// Sets both job card quantities of the line at index to the same value, so transferred and
        /// available WIP start out equal.
        /// </summary>
        internal static void ResetJobQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, double quantity, int index)
        {
            attrTxQtyGrp[index].QtyJCTrans = quantity;
            attrTxQtyGrp[index].QtyJCWIPAvail = quantity;
        }

        /// <summary>
        /// Zeroes both job card quantities on every line.
        /// </summary>
        internal static void ClearJobQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
        {
            foreach (AttributeTxQuantityCollection transline in attrTxQtyGrp)
            {
                transline.QtyJCTrans = transline.QtyJCWIPAvail = 0;
            }
        }

        #endregion 

        #region Get Job Card Quantities

        /// <summary>
        /// Builds an item-level job card quantity whose WIP is the line's transferred quantity, not
        /// its available WIP.
        /// </summary>
        internal static AttributeQuantity AttributeQuantity(AttributeTxQuantityCollection attTxQuantity)
        {
            var attQuantity = new AttributeQuantity()
            {
                Version = null,
                QtyJCWIP = attTxQuantity.QtyJCTrans,
                Attribute = Attributes(attTxQuantity).ToArray()
            };
            
            return attQuantity;
        }

        /// <summary>
        /// Builds one job card quantity per line in enumeration order.
        /// </summary>
        internal static IList<AttributeQuantity> AttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp)
        {
            IList<AttributeQuantity> attQuantities = new List<AttributeQuantity>();

            foreach (AttributeTxQuantityCollection attTxQuantity in txQtyGrp)
            {
                attQuantities.Add(AttributeQuantity(attTxQuantity));
            }

            return attQuantities;
        }

        /// <summary>
        /// The group WIP total also comes from the transferred total, matching the per-line rule.
        /// </summary>
        internal static AttributeQuantityGroup AttributeQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp)
        {
            AttributeQuantityGroup attTxQuantity = new AttributeQuantityGroup()
            {
                Version = null,
                AttributeQuantity = AttributeQuantities(txQtyGrp).ToArray(),
                TotalQtyJCWIP = txQtyGrp.TotalQtyJCTrans
            };

            return attTxQuantity;
        }

        /// <summary>
        /// Returns a header rebuilt from attGroup's ID with the job card quantity group attached.
        /// </summary>
        internal static AttributeGroup JobItemAttributeQuantity(AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp)
        {
            var attJCItemQtyGrpType = AttributeGroup(attGroup);
            attJCItemQtyGrpType.AttributeQuantityGroup = AttributeQuantityGroup(txQtyGrp);

            return attJCItemQtyGrpType;
        }

        /// <summary>
        /// Adds a transaction's available job card WIP into an item's WIP quantities, changing
        /// itemGroup and returning that same instance. Lines are matched by a key built from their
        /// attributes sorted by TypeName and joined as TypeName-Value with "|". Size=L and
        /// Colour=Red give "Colour-Red|Size-L" on both sides whatever the stored order. Each
        /// transaction key adds its QtyJCWIPAvail to the first item line with the same key; a key
        /// that matches nothing adds nothing.
        /// </summary>
        internal static AttributeGroup UpdateItemAttributeQtyJCWip(AttributeGroup itemGroup, AttributeGroup tranGroup)
        {
            var attJCItemQtyGrp = itemGroup;
            var attJCTranDict = new Dictionary<string, double>();

            // True only when the item has at least one quantity line, because without one there is
            // nothing to update.
            var itemQtys = attJCItemQtyGrp.AttributeQuantityGroup != null
                           && attJCItemQtyGrp.AttributeQuantityGroup.AttributeQuantity != null
                           && attJCItemQtyGrp.AttributeQuantityGroup.AttributeQuantity.Count() > 0;

            var tranQtys = tranGroup.AttributeTxQuantityGroup != null
                           && tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity != null
                           && tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity.Count() > 0;

            bool _isAtt = false;

            if (tranQtys)
            {
                foreach (AttributeTxQuantity attQty in tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity)
                {
                    // The key starts empty so that the first pair is written without a leading
                    // "|".
                    var attTy = string.Empty;

                    // Sorting first makes the key independent of the order of attributes within
                    // the line.
                    foreach (Evolution.Attribute att in attQty.Attribute.OrderBy(x => x.TypeName).ToArray())
                    {
                        if (string.IsNullOrEmpty(attTy))
                        {
                            attTy = attTy + att.TypeName + "-" + att.Value;
                        }
                        else
                        {
                            attTy = attTy + "|" + att.TypeName + "-" + att.Value;
                        }
                    }

                    // Dictionary.Add throws ArgumentException if two transaction lines produce the
                    // same key, so each attribute combination may appear only once in the
                    // transaction.
                    attJCTranDict.Add(attTy, attQty.QtyJCWIPAvail);
                    _isAtt = true;
                }
            }

            if(tranQtys && itemQtys)
            {
                // The item total is raised by the transaction's available total whenever both
                // sides have lines, whether or not any per-line key matches below.
                attJCItemQtyGrp.AttributeQuantityGroup.TotalQtyJCWIP += tranGroup.AttributeTxQuantityGroup.TotalQtyJCWIPAvail;
            }

            if (_isAtt && itemQtys)
            {
                foreach (KeyValuePair<string, double> kvp in attJCTranDict)
                {
                    string _key = kvp.Key;
                    double _qty = kvp.Value;

                    foreach (AttributeQuantity attQty in attJCItemQtyGrp.AttributeQuantityGroup.AttributeQuantity)
                    {
                        var attTy = string.Empty;

                        // Item keys are built exactly like the transaction keys, so equal
                        // attribute sets give equal strings.
                        foreach (Evolution.Attribute att in attQty.Attribute.OrderBy(x => x.TypeName).ToArray())
                        {
                            if (string.IsNullOrEmpty(attTy))
                            {
                                attTy = attTy + att.TypeName + "-" + att.Value;
                            }
                            else
                            {
                                attTy = attTy + "|" + att.TypeName + "-" + att.Value;
                            }
                        }

                        if (attTy.Equals(_key))
                        {
                            attQty.QtyJCWIP += _qty;
                            // Stops at the first match, so the amount is added to one item line
                            // only, even if item keys repeat.
                            break;
                        }
                    }
                }
            }

            return attJCItemQtyGrp;
        }

        #endregion 

        #region DataTable for Attribute Quantities

        /// <summary>
        /// Creates a table with one column per public property of the type, named after the
        /// property. A DataColumn without a type defaults to string, so every column is
        /// string-typed. Column order follows GetProperties, and callers that fill rows by position
        /// depend on it.
        /// </summary>
        internal static DataTable EmptyDataTable(Type myType)
        {
            DataTable emptyTable = new DataTable();
            emptyTable.Clear();

            foreach (System.Reflection.PropertyInfo column in myType.GetProperties())
            {
                emptyTable.Columns.Add(new DataColumn(column.Name));
            }

            return emptyTable;
        }

        /// <summary>
        /// Schema for the flat item listing, one row per attribute. Column order must match the
        /// object arrays added by position in ListItemAttributeQuantities. The Int32
        /// AttributeQuantityID column is what the grouped listing sorts and filters on.
        /// </summary>
        internal static DataTable DataTableItemAttributeQuantities()
        {
            DataTable dtItemInvAttQtys = new DataTable();
            dtItemInvAttQtys.Clear();

            //stockID, WhseID, LotID, BinLocationID
            dtItemInvAttQtys.Columns.Add("StockID", typeof(Int32));
            dtItemInvAttQtys.Columns.Add("WhseID", typeof(Int32));
            dtItemInvAttQtys.Columns.Add("LotID", typeof(Int32));
            dtItemInvAttQtys.Columns.Add("BinLocationID", typeof(Int32));

            //Attributes attached to the row - AttributeQuantityID
            dtItemInvAttQtys.Columns.Add("AttributeQuantityID", typeof(Int32));

            //Attributes - Type and Value
            dtItemInvAttQtys.Columns.Add("TypeID", typeof(System.String));
            dtItemInvAttQtys.Columns.Add("TypeName", typeof(System.String));
            dtItemInvAttQtys.Columns.Add("ValueID", typeof(System.String));
            dtItemInvAttQtys.Columns.Add("Value", typeof(System.String));

            //Quantities
            dtItemInvAttQtys.Columns.Add("QtyOnHand", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyOnSO", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyOnPO", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyReserved", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyToDeliver", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyJCWIP", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyMFPWIP", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyLastGrvCount", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyIBTToIssue", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyIBTToReceive", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyIBTIssued", typeof(System.Double));
            dtItemInvAttQtys.Columns.Add("QtyIBTReceived", typeof(System.Double));

            return dtItemInvAttQtys;
        }

        /// <summary>
        /// Schema for the grouped listing, one row per quantity line, with TypeName and Value
        /// holding ';'-joined lists. Column order must match the array added in
        /// ListItemAttributeQuantitiesGrouped.
        /// </summary>
        internal static DataTable DataTableItemAttributeQuantitiesGrouped()
        {
            DataTable dtItemAttributeQuantitiesGrouped = new DataTable();
            dtItemAttributeQuantitiesGrouped.Clear();

            //stockID, WhseID, LotID, BinLocationID
            dtItemAttributeQuantitiesGrouped.Columns.Add("StockID", typeof(Int32));
            dtItemAttributeQuantitiesGrouped.Columns.Add("WhseID", typeof(Int32));
            dtItemAttributeQuantitiesGrouped.Columns.Add("LotID", typeof(Int32));
            dtItemAttributeQuantitiesGrouped.Columns.Add("BinLocationID", typeof(Int32));

            dtItemAttributeQuantitiesGrouped.Columns.Add("TypeName", typeof(System.String));
            dtItemAttributeQuantitiesGrouped.Columns.Add("Value", typeof(System.String));

            //Quantities
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyOnHand", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyOnSO", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyOnPO", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyReserved", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyToDeliver", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyJCWIP", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyMFPWIP", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyLastGrvCount", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyIBTToIssue", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyIBTToReceive", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyIBTIssued", typeof(System.Double));
            dtItemAttributeQuantitiesGrouped.Columns.Add("QtyIBTReceived", typeof(System.Double));

            return dtItemAttributeQuantitiesGrouped;
        }

        /// <summary>
        /// Schema for transaction quantities: location columns, one type/value pair, then Qty and
        /// QtyToProcess.
        /// </summary>
        internal static DataTable DataTableTransactionAttributeQuantities()
        {
            DataTable dtTransactionAttributeQuantities = new DataTable();
            dtTransactionAttributeQuantities.Clear();

            //stockID, WhseID, LotID, BinLocationID
            dtTransactionAttributeQuantities.Columns.Add("StockID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("WhseID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("LotID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("BinLocationID", typeof(Int32));

            //Attributes - Type and Value
            dtTransactionAttributeQuantities.Columns.Add("TypeName", typeof(System.String));
            dtTransactionAttributeQuantities.Columns.Add("Value", typeof(System.String));

            //Quantities
            dtTransactionAttributeQuantities.Columns.Add("Qty", typeof(System.Double));
            dtTransactionAttributeQuantities.Columns.Add("QtyToProcess", typeof(System.Double));

            return dtTransactionAttributeQuantities;
        }

        /// <summary>
        /// Job card version of the transaction schema, with QtyJCTrans and QtyJCWIPAvail as the
        /// quantity columns.
        /// </summary>
        internal static DataTable DataTableJobCardTransactionAttributeQuantities()
        {
            DataTable dtTransactionAttributeQuantities = new DataTable();
            dtTransactionAttributeQuantities.Clear();

            //stockID, WhseID, LotID, BinLocationID
            dtTransactionAttributeQuantities.Columns.Add("StockID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("WhseID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("LotID", typeof(Int32));
            dtTransactionAttributeQuantities.Columns.Add("BinLocationID", typeof(Int32));

            //Attributes - Type and Value
            dtTransactionAttributeQuantities.Columns.Add("TypeName", typeof(System.String));
            dtTransactionAttributeQuantities.Columns.Add("Value", typeof(System.String));

            //Quantities
            dtTransactionAttributeQuantities.Columns.Add("QtyJCTrans", typeof(System.Double));
            dtTransactionAttributeQuantities.Columns.Add("QtyJCWIPAvail", typeof(System.Double));

            return dtTransactionAttributeQuantities;
        }

        /// <summary>
        /// Returns a new table with rows ordered by the DataView sort expression, such as
        /// "AttributeQuantityID" or "Value DESC". The input table keeps its row order, but its
        /// DefaultView keeps the sort that was set.
        /// </summary>
        internal static DataTable SortDataTable(DataTable dt, string column)
        {
            dt.DefaultView.Sort = column;
            dt = dt.DefaultView.ToTable();
            return dt;
        }

        #region List Attributes Extension

        /// <summary>
        /// Listing version of Attribute(AttributeTypeValue): every underscore is removed from
        /// TypeName instead of one being added, so "_Colour" becomes "Colour" and "A_B" becomes
        /// "AB".
        /// </summary>
        internal static SyreTra.Attribute ListAttribute(AttributeTypeValue attTypeValue)
        {
            var attribute = new SyreTra.Attribute()
            {
                Version = "1",
                Entry = Convert.ToString((int)attTypeValue.EntryTypes),
                AttributeEntryType = (AttributeEntryType)(attTypeValue.EntryTypes == AttributeEntryType.Fixed ? 1 : 2),
                TypeID = Convert.ToString(attTypeValue._typeID),
                TypeName = attTypeValue._typeName.Replace("_", string.Empty),
                ValueID = Convert.ToString(attTypeValue._valueID),
                Value = attTypeValue._valueValue,
                TrackBalances = attTypeValue.TrackBalances,
                TrackQuantity = attTypeValue.TrackQty,
                TrackCost = attTypeValue.TrackCost
            };

            return attribute;
        }

        /// <summary>
        /// Same presizing and enumeration as Attributes(AttributeGroupType), but it produces
        /// listing attributes.
        /// </summary>
        internal static IList<SyreTra.Attribute> ListAttributes(AttributeGroupType attGroupType)
        {
            IList<SyreTra.Attribute> attributes = new List<SyreTra.Attribute>(attGroupType.AttributeTypeValue.Count);

            foreach (AttributeTypeValue attTypeValue in attGroupType)
            {
                attributes.Add(ListAttribute(attTypeValue));
            }

            return attributes;
        }

        /// <summary>
        /// Copies an existing attribute for listing, with Version forced to "1" and underscores
        /// stripped from TypeName; all other fields are kept.
        /// </summary>
        internal static SyreTra.Attribute ListAttribute(SyreTra.Attribute att)
        {
            var attribute = new SyreTra.Attribute()
            {
                Version = "1",
                Entry = att.Entry,
                AttributeEntryType = att.AttributeEntryType,
                TypeID = att.TypeID,
                TypeName = att.TypeName.Replace("_", string.Empty),
                ValueID = att.ValueID,
                Value = att.Value,
                TrackBalances = att.TrackBalances,
                TrackQuantity = att.TrackQuantity,
                TrackCost = att.TrackCost
            };

            return attribute;
        }

        /// <summary>
        /// Flattens all attribute collections of one item quantity line into listing attributes, in
        /// enumeration order.
        /// </summary>
        internal static IList<SyreTra.Attribute> ListAttributes(AttributeItemQuantityCollection attItemQty)
        {
            IList<SyreTra.Attribute> attributes = new List<SyreTra.Attribute>();

            foreach (AttributeCollection attributeCollection in attItemQty)
            {
                foreach (SyreTra.Attribute attribute in attributeCollection)
                {
                    attributes.Add(ListAttribute(attribute));
                }
            }
            return attributes;
        }

        #endregion

        #region List Item Attribute Types

        /// <summary>
        /// Returns a table shaped from the Attribute properties, with one row per attribute of the
        /// item's group. An item that is not an attribute item, or has no group, gets the empty
        /// table.
        /// </summary>
        internal static DataTable ListItemAttributes(InventoryItem item)
        {
            DataTable dtAttributes = EmptyDataTable(typeof(SyreTra.Attribute));

            if (item.IsAttribute && item.AttributeGroup != null)
            {
                // Get the attributes grouped by the attribute group code
                AttributeGroupType attGroupType = new AttributeGroupType(item.AttributeGroup.GroupCode ?? string.Empty);

                IList<SyreTra.Attribute> attributeLinks = ListAttributes(attGroupType);

                foreach (SyreTra.Attribute attributeLink in attributeLinks)
                {
                    // Values are placed by position, so this order must match the column order
                    // that GetProperties produced for the Attribute type.
                    dtAttributes.Rows.Add(new object[]
                    {
                        attributeLink.Version,
                        attributeLink.AttributeEntryType,
                        attributeLink.Entry,
                        attributeLink.ValueID,
                        attributeLink.Value,
                        attributeLink.TypeID,
                        attributeLink.TypeName,
                        attributeLink.TrackBalances,
                        attributeLink.TrackQuantity,
                        attributeLink.TrackCost
                    });
                }
            }

            return dtAttributes;
        }

        #endregion

        #region List DataTable for Attribute Quantities

        /// <summary>
        /// Flattens item quantities into one row per attribute, repeating the line's quantities on
        /// each of its rows, and numbers the lines from 1 in AttributeQuantityID. The counter
        /// restarts for every InventoryQty, so IDs repeat across locations, and a line is
        /// identified only by its location columns plus the ID. Null or empty input yields the
        /// empty table.
        /// </summary>
        internal static DataTable ListItemAttributeQuantities(InventoryQtyCollection quantity)
        {
            DataTable dtItemAttributeQuantities = DataTableItemAttributeQuantities();

            // MoveNext on a fresh enumerator checks for at least one element; the foreach below
            // gets its own enumerator, so no element is skipped.
            if (quantity != null && quantity.GetEnumerator().MoveNext())
            {
                foreach (InventoryQty invQuantity in quantity)
                {
                    // A missing item, warehouse or bin reference becomes ID 0 instead of failing.
                    int stockID = invQuantity.InventoryItem != null ? invQuantity.InventoryItem.ID : 0;
                    int whseID = invQuantity.Warehouse != null ? invQuantity.Warehouse.ID : 0;
                    // The lot is not read from the quantity, so LotID is 0 in every row.
                    int lotID = 0;
                    int binLocationID = invQuantity.BinLocation != null ? invQuantity.BinLocation.ID : 0;

                    AttributeItemQuantityGroupCollection attTxQtyGrp = invQuantity.AttributeItemQuantityGroup;

                    if (attTxQtyGrp != null)
                    {
                        int _attTxQty = 1;
                        foreach (AttributeItemQuantityCollection attTxQty in attTxQtyGrp)
                        {
                            IList<SyreTra.Attribute> attributes = ListAttributes(attTxQty);

                            foreach (SyreTra.Attribute attribute in attributes)
                            {
                                dtItemAttributeQuantities.Rows.Add(new object[]
                                {
                                    stockID, whseID, lotID, binLocationID,
                                    _attTxQty,
                                    attribute.TypeID,
                                    attribute.TypeName,
                                    attribute.ValueID,
                                    attribute.Value,
                                    attTxQty.QtyOnHand,
                                    attTxQty.QtyOnSO,
                                    attTxQty.QtyOnPO,
                                    attTxQty.QtyReserved,
                                    attTxQty.QtyToDeliver,
                                    attTxQty.QtyJCWIP,
                                    attTxQty.QtyMFPWIP,
                                    attTxQty.QtyLastGrvCount,
                                    attTxQty.QtyIBTToIssue,
                                    attTxQty.QtyIBTToReceive,
                                    attTxQty.QtyIBTIssued,
                                    attTxQty.QtyIBTReceived
                                });
                            }
                            // The counter goes up once per line, not per attribute, so all
                            // attributes of a line share one ID. A line with Colour and Size gives
                            // two rows with ID 1, and the next line gets 2.
                            ++_attTxQty;
                        }
                    }
                }
            }

            return dtItemAttributeQuantities;
        }

        /// <summary>
        /// Collapses the flat listing back to one row per quantity line. Rows that share a location
        /// and an AttributeQuantityID are joined, and their TypeName and Value become ';'-separated
        /// lists such as "Colour;Size" and "Red;L".
        /// </summary>
        internal static DataTable ListItemAttributeQuantitiesGrouped(InventoryQtyCollection quantity)
        {
            DataTable dtItemAttributeQuantitiesGrouped = DataTableItemAttributeQuantitiesGrouped();

            // The ID column is Int32, so sorting by it orders the rows numerically before they are
            // grouped.
            DataTable sorted = SortDataTable(ListItemAttributeQuantities(quantity), "AttributeQuantityID");

            // An empty listing returns the empty grouped schema; this also avoids Min and Max on
            // an empty sequence, which would throw.
            if (sorted.Rows.Count == 0)
                return dtItemAttributeQuantitiesGrouped;
            
            // Min and Max compare the boxed ints, and the loop then visits every ID between them.
            int _min = Convert.ToInt32(sorted.AsEnumerable().Min(row => row["AttributeQuantityID"]));
            int _max = Convert.ToInt32(sorted.AsEnumerable().Max(row => row["AttributeQuantityID"]));
            
            //get the min and max attributeQuantityID
            for (int row = _min; row <= _max; row++)
            {
                int _stockID = 0, _whseID = 0, _lotID = 0, _binLocationID = 0;
                string _typeName = string.Empty;
                string _value = string.Empty;
                double _qtyOnHand = 0.0;
                double _qtyOnSO = 0.0;
                double _qtyOnPO = 0.0;
                double _qtyReserved = 0.0;
                double _qtyToDeliver = 0.0;
                double _qtyJCWIP = 0.0;
                double _qtyMFPWIP = 0.0;
                double _qtyLastGrvCount = 0.0;
                double _qtyIBTToIssue = 0.0;
                double _qtyIBTToReceive = 0.0;
                double _qtyIBTIssued = 0.0;
                double _qtyIBTReceived = 0.0;

                //get the table where the attributeQuantityID = row, group by stockid / whse / lot
                var attRows = sorted.AsEnumerable().Where(myRows => myRows.Field<Int32>("AttributeQuantityID") == row);
                // Each group key is a distinct location plus ID, which is one source quantity
                // line.
                var grpRows = attRows.GroupBy(row1 => new
                {
                    StockID = row1.Field<Int32>("StockID"),
                    WhseID = row1.Field<Int32>("WhseID"),
                    LotID = row1.Field<Int32>("LotID"),
                    BinLocationID = row1.Field<Int32>("BinLocationID"),
                    AttributeQuantityID = row1.Field<Int32>("AttributeQuantityID")
                }).Select(grp => new
                {
                    StockID = grp.Key.StockID,
                    WhseID = grp.Key.WhseID,
                    LotID = grp.Key.LotID,
                    BinLocationID = grp.Key.BinLocationID,
                    AttributeQuantityID = grp.Key.AttributeQuantityID
                });

                // Copied to a table so that the inner scan can read cells by column name. At least
                // one row must have this ID, because CopyToDataTable throws
                // InvalidOperationException on an empty sequence.
                DataTable _attTable = attRows.CopyToDataTable();

                foreach (var _grp in grpRows)
                {
                    // Reset for each group so that names and values from one location do not carry
                    // into the next. The quantity variables are not reset, but every matching row
                    // overwrites them.
                    _typeName = _value = string.Empty;

                    foreach (DataRow _attRow in _attTable.Rows)
                    {
                        // Equals on the boxed cell values works because the columns are Int32, the
                        // same type as the int key fields.
                        if (_grp.StockID.Equals(_attRow["StockID"]) && _grp.WhseID.Equals(_attRow["WhseID"])
                            && _grp.LotID.Equals(_attRow["LotID"])
                            && _grp.BinLocationID.Equals(_attRow["BinLocationID"])
                            && _grp.AttributeQuantityID.Equals(_attRow["AttributeQuantityID"]))
                        {
                            _stockID = (int)_attRow["StockID"];
                            _whseID = (int)_attRow["WhseID"];
                            _lotID = (int)_attRow["LotID"];
                            _binLocationID = (int)_attRow["BinLocationID"];

                            _typeName = _typeName + _attRow["TypeName"].ToString() + ";";
                            _value = _value + _attRow["Value"].ToString() + ";";

                            // Every row of a line carries the same quantities, so the last
                            // matching row gives the line's values.
                            _qtyOnHand = (double)_attRow["QtyOnHand"];
                            _qtyOnSO = (double)_attRow["QtyOnSO"];
                            _qtyOnPO = (double)_attRow["QtyOnPO"];
                            _qtyReserved = (double)_attRow["QtyReserved"];
                            _qtyToDeliver = (double)_attRow["QtyToDeliver"];
                            _qtyJCWIP = (double)_attRow["QtyJCWIP"];
                            _qtyMFPWIP = (double)_attRow["QtyMFPWIP"];
                            _qtyLastGrvCount = (double)_attRow["QtyLastGrvCount"];
                            _qtyIBTToIssue = (double)_attRow["QtyIBTToIssue"];
                            _qtyIBTToReceive = (double)_attRow["QtyIBTToReceive"];
                            _qtyIBTIssued = (double)_attRow["QtyIBTIssued"];
                            _qtyIBTReceived = (double)_attRow["QtyIBTReceived"];
                        }
                    }

                    // Drops the trailing ';' left by the concatenation, so "Colour;Size;" becomes
                    // "Colour;Size".
                    _typeName = (_typeName != string.Empty) ? _typeName.Remove(_typeName.Length - 1) : _typeName;
                    _value = (_value != string.Empty) ? _value.Remove(_value.Length - 1) : _value;

                    dtItemAttributeQuantitiesGrouped.Rows.Add(new object[]
                    {
                        _stockID, _whseID, _lotID, _binLocationID,
                        _typeName,
                        _value,
                        _qtyOnHand,
                        _qtyOnSO,
                        _qtyOnPO,
                        _qtyReserved,
                        _qtyToDeliver,
                        _qtyJCWIP,
                        _qtyMFPWIP,
                        _qtyLastGrvCount,
                        _qtyIBTToIssue,
                        _qtyIBTToReceive,
                        _qtyIBTIssued,
                        _qtyIBTReceived
                    });
                }
            }

            return dtItemAttributeQuantitiesGrouped;
        }

        #endregion

        #endregion 
    }
}
