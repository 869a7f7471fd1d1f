/*
 * Converts stock item attribute data from in-memory attribute collections into xml group,
 * attribute and quantity records, and into DataTables for listing. Group headers are always
 * reloaded from the store by group ID. Per-combination quantity records and their totals are then
 * attached, and which fields are copied depends on the quantity source (inventory transaction,
 * document, IBT, job card), the group type or the IBT action. Other methods find, validate,
 * overwrite or zero quantities in place on an AttributeTxQuantityGroupCollection, often at a
 * position found by TransactionQtyIndex. The listing methods write one row per attribute of each
 * combination and can then fold those rows back into one row per combination.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SyreTra
{
	/// <summary>
	/// Static helpers exposed through an automatically generated dual COM class interface. The
	/// class holds no state of its own, so every method works only on its arguments and on lookups
	/// made through other types.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AttributesHelper : AttributeWrappers
	{
		#region Attribute

		#region Internals

		/// <summary>
		/// Builds a bare attribute with no version or entry. The type name and value are the
		/// results of AttributeType.ReturnName and AttributeValue.ReturnValue applied to the raw
		/// fields, not the raw strings.
		/// </summary>
		internal static Attribute CreateAttribute(AttributeTypeValue typeValue)
		{
			var att = new Attribute
			{
				Version = null,
				Entry = null,
				TypeID = Convert.ToString(typeValue._typeID),
				TypeName = AttributeType.ReturnName(typeValue._typeName),
				ValueID = Convert.ToString(typeValue._valueID),
				Value = AttributeValue.ReturnValue(typeValue._valueValue),
			};
			return att;
		}

		/// <summary>
		/// Builds a full version-1 attribute with entry type and tracking flags. Entry holds the
		/// numeric enum value as text, and any entry type other than Fixed maps to Variable. A type
		/// name with no underscore anywhere gets one prepended, so "Size" becomes "_Size", while
		/// "_Size" and "Shoe_Size" are kept as given.
		/// </summary>
		internal static Attribute Attribute(AttributeTypeValue attTypeValue)
		{
			var att = new Attribute
			{
				Version = "1",
				Entry = Convert.ToString((int)attTypeValue.EntryTypes),
				AttributeEntryType = (attTypeValue.EntryTypes == AttributeEntryType.Fixed) ? global::AttributeEntryType.Fixed : global::AttributeEntryType.Variable,
				TypeID = Convert.ToString(attTypeValue._typeID),
				TypeName = (attTypeValue._typeName.Contains("_")) ? attTypeValue._typeName : "_" + attTypeValue._typeName,
				ValueID = Convert.ToString(attTypeValue._valueID),
				Value = attTypeValue._valueValue,
				TrackBalances = attTypeValue.TrackBalances,
				TrackQuantity = attTypeValue.TrackQty,
				TrackCost = attTypeValue.TrackCost
			};
			return att;
		}

		/// <summary>
		/// Maps every type/value pair of the group type through Attribute in enumeration order; the
		/// list is presized from AttributeTypeValue.Count.
		/// </summary>
		internal static IList<Attribute> Attributes(AttributeGroupType attGroupType)
		{
			var count = attGroupType.AttributeTypeValue.Count;
			IList<Attribute> attributes = new List<Attribute>(count);
			foreach (AttributeTypeValue att in attGroupType)
			{
				attributes.Add(Attribute(att));
			}
			return attributes;
		}

		/// <summary>
		/// Loads the group by ID through AttributeGroups and copies its ID, code, description and
		/// module into a version-1 record. Any module other than Inventory is mapped to GeneralLedger.
		/// </summary>
		internal static global::AttributeGroup AttributeGroup(int groupID)
		{
			var group = new AttributeGroups(groupID);
			var attGroup = new global::AttributeGroup
			{
				Version = "1",
				GroupID = Convert.ToString(group.ID),
				GroupCode = group.Code,
				GroupDescription = group.Description,
				Module = Convert.ToString((int)group.ModuleType),
				AttributeModule = (group.ModuleType == AttributeModule.Inventory) ? global::AttributeModule.Inventory : global::AttributeModule.GeneralLedger
			};
			return attGroup;
		}

		internal static global::AttributeGroup AttributeGroup(AttributeGroupType attGroupType)
		{
			var groupID = attGroupType.AttributeGroup.ID;
			return AttributeGroup(groupID);
		}

		/// <summary>
		/// Only GroupID is read from the given record, and it must parse as an integer. The result
		/// is a fresh record loaded from the store, so quantity groups or attributes on the input
		/// are not carried over.
		/// </summary>
		internal static global::AttributeGroup AttributeGroup(global::AttributeGroup attGroup)
		{
			var groupID = Convert.ToInt32(attGroup.GroupID);
			return AttributeGroup(groupID);
		}

		/// <summary>
		/// The header comes from the stored group and the attribute array from Attributes, so the
		/// attributes carry underscore-prefixed type names.
		/// </summary>
		internal static global::AttributeGroup AttributeGroupToXml(AttributeGroupType attGroupType)
		{
			var attGroup = AttributeGroup(attGroupType);
			attGroup.Attribute = Attributes(attGroupType).ToArray();
			return attGroup;
		}

		/// <summary>
		/// Copies only the identity fields; version, entry and tracking flags are left out. The
		/// type name follows the same underscore prefix rule as Attribute(AttributeTypeValue).
		/// </summary>
		internal static Attribute Attribute(Attribute attribute)
		{
			var att = new Attribute
			{
				Version = null,
				Entry = null,
				TypeID = attribute.TypeID,
				TypeName = (attribute.TypeName.Contains("_")) ? attribute.TypeName : "_" + attribute.TypeName,
				ValueID = attribute.ValueID,
				Value = attribute.Value,
			};
			return att;
		}

		/// <summary>
		/// Flattens every attribute of every collection in one combination into a single list, in
		/// enumeration order.
		/// </summary>
		internal static IList<Attribute> Attributes(AttributeTxQuantityCollection attTxQuantity)
		{
			IList<Attribute> attributes = new List<Attribute>();
			foreach (AttributeCollection attGroup in attTxQuantity)
			{
				foreach (Attribute att in attGroup)
				{
					attributes.Add(Attribute(att));
				}
			}
			return attributes;
		}

		internal static IList<Attribute> Attributes(global::AttributeTxQuantity attTxQuantity)
		{
			IList<Attribute> attributes = new List<Attribute>();
			foreach (var att in attTxQuantity.Attribute)
			{
				attributes.Add(Attribute(att));
			}
			return attributes;
		}

		#endregion

		#region Attribute Tx Quantity

		#region Internals

		/// <summary>
		/// Chooses which quantity fields of one combination to copy, by source and group type.
		/// Fields not assigned keep the record's defaults, and the attribute array is always
		/// filled. When a document feeds a transaction, Qty takes QtyToProcess, so Qty 10 with
		/// QtyToProcess 4 gives Qty 4; when an IBT feeds a transaction, Qty takes QtyIssued. Any
		/// source and group type pair not listed copies no quantities.
		/// </summary>
		internal static global::AttributeTxQuantity AttributeTxQuantity(AttributeTxQuantityCollection attTxQuantity, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			var attQty = new global::AttributeTxQuantity() { Version = null };
			switch (qtySource)
			{
				case QuantitySource.InventoryTransaction:
					attQty.Qty = attTxQuantity.Qty;
					break;
				case QuantitySource.InventoryDocument:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQty.Qty = attTxQuantity.Qty;
							attQty.QtyLastProcessed = attTxQuantity.QtyLastProcessed;
							attQty.QtyProcessed = attTxQuantity.QtyProcessed;
							attQty.QtyToProcess = attTxQuantity.QtyToProcess;
							attQty.QtyReserved = attTxQuantity.QtyReserved;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQty.Qty = attTxQuantity.QtyToProcess;
							break;
					}
					break;
				case QuantitySource.IBT:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQty.QtyPrevious = attTxQuantity.QtyPrevious;
							attQty.QtyIssued = attTxQuantity.QtyIssued;
							attQty.QtyReceived = attTxQuantity.QtyReceived;
							attQty.QtyDamaged = attTxQuantity.QtyDamaged;
							attQty.QtyVariance = attTxQuantity.QtyVariance;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQty.Qty = attTxQuantity.QtyIssued;
							break;
					}
					break;
				case QuantitySource.JobCard:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQty.QtyJCTrans = attTxQuantity.QtyJCTrans;
							attQty.QtyJCWIPAvail = attTxQuantity.QtyJCWIPAvail;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQty.QtyJCWIPAvail = attTxQuantity.QtyJCWIPAvail;
							break;
					}
					break;
			}
			attQty.Attribute = Attributes(attTxQuantity).ToArray();
			return attQty;
		}

		/// <summary>
		/// Builds one xml record per combination, in the collection's order, all with the same
		/// source and group type.
		/// </summary>
		internal static IList<global::AttributeTxQuantity> AttributeTxQuantities(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			IList<global::AttributeTxQuantity> attQtys = new List<global::AttributeTxQuantity>();
			foreach (AttributeTxQuantityCollection txQty in txQtyGrp)
			{
				attQtys.Add(AttributeTxQuantity(txQty, qtySource, qtyGrpType));
			}
			return attQtys;
		}

		/// <summary>
		/// Fills the totals with the same mapping AttributeTxQuantity uses for each combination.
		/// For example, a document feeding a transaction takes TotalQtyToProcess as TotalQty, and
		/// an IBT feeding a transaction takes TotalQtyIssued. For the InventoryTransaction source,
		/// both group types copy TotalQty.
		/// </summary>
		internal static global::AttributeTxQuantityGroup AttributeTxQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			var attQtyGrp = new global::AttributeTxQuantityGroup { Version = null, AttributeTxQuantity = AttributeTxQuantities(txQtyGrp, qtySource, qtyGrpType).ToArray() };
			switch (qtySource)
			{
				case QuantitySource.InventoryTransaction:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQtyGrp.TotalQty = txQtyGrp.TotalQty;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQtyGrp.TotalQty = txQtyGrp.TotalQty;
							break;
					}
					break;
				case QuantitySource.InventoryDocument:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQtyGrp.TotalQty = txQtyGrp.TotalQty;
							attQtyGrp.TotalQtyLastProcessed = txQtyGrp.TotalQtyLastProcessed;
							attQtyGrp.TotalQtyProcessed = txQtyGrp.TotalQtyProcessed;
							attQtyGrp.TotalQtyToProcess = txQtyGrp.TotalQtyToProcess;
							attQtyGrp.TotalQtyReserved = txQtyGrp.TotalQtyReserved;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQtyGrp.TotalQty = txQtyGrp.TotalQtyToProcess;
							break;
					}
					break;
				case QuantitySource.IBT:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQtyGrp.TotalQtyPrevious = txQtyGrp.TotalQtyPrevious;
							attQtyGrp.TotalQtyIssued = txQtyGrp.TotalQtyIssued;
							attQtyGrp.TotalQtyReceived = txQtyGrp.TotalQtyReceived;
							attQtyGrp.TotalQtyDamaged = txQtyGrp.TotalQtyDamaged;
							attQtyGrp.TotalQtyVariance = txQtyGrp.TotalQtyVariance;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQtyGrp.TotalQty = txQtyGrp.TotalQtyIssued;
							break;
					}
					break;
				case QuantitySource.JobCard:
					switch (qtyGrpType)
					{
						case QuantityGroupType.BatchLine:
							attQtyGrp.TotalQtyJCTrans = txQtyGrp.TotalQtyJCTrans;
							attQtyGrp.TotalQtyJCWIPAvail = txQtyGrp.TotalQtyJCWIPAvail;
							break;
						case QuantityGroupType.InventoryTransaction:
							attQtyGrp.TotalQtyJCWIPAvail = txQtyGrp.TotalQtyJCWIPAvail;
							break;
					}
					break;
			}
			return attQtyGrp;

		}

		/// <summary>
		/// Reloads the header from the store using attGroup.GroupID. The quantity group built from
		/// txQtyGrp is then set on that fresh record.
		/// </summary>
		internal static global::AttributeGroup AttributeTxQuantityGroupToXml(global::AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			var attGrp = AttributeGroup(attGroup);
			attGrp.AttributeTxQuantityGroup = AttributeTxQuantityGroup(txQtyGrp, qtySource, qtyGrpType);
			return attGrp;
		}

		/// <summary>
		/// Builds the same quantity group that AttributeTxQuantityGroupToXml attaches, but without
		/// a group header.
		/// </summary>
		internal static global::AttributeTxQuantityGroup ListAttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			return AttributeTxQuantityGroup(txQtyGrp, qtySource, qtyGrpType);
		}

		#endregion

		#endregion

		#region Negative global::AttributeTxQuantity

		#region Internals

		internal static global::AttributeGroup AttributeTxQuantityGroupInverse(global::AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			var inverseGrp = AttributeTxQuantityGroupToXml(attGroup, txQtyGrp, qtySource, qtyGrpType);

			Array.ForEach(inverseGrp.AttributeTxQuantityGroup.AttributeTxQuantity, txQuantity =>
			{
				txQuantity.Qty = -txQuantity.Qty;
				txQuantity.QtyDamaged = -txQuantity.QtyDamaged;
				txQuantity.QtyIssued = -txQuantity.QtyIssued;
				txQuantity.QtyLastProcessed = -txQuantity.QtyLastProcessed;
				txQuantity.QtyPrevious = -txQuantity.QtyPrevious;
				txQuantity.QtyProcessed = -txQuantity.QtyProcessed;
				txQuantity.QtyReceived = -txQuantity.QtyReceived;
				txQuantity.QtyReserved = -txQuantity.QtyReserved;
				txQuantity.QtyToProcess = -txQuantity.QtyToProcess;
				txQuantity.QtyVariance = -txQuantity.QtyVariance;
				txQuantity.QtyJCTrans = -txQuantity.QtyJCTrans;
				txQuantity.QtyJCWIPAvail = -txQuantity.QtyJCWIPAvail;
			});

			inverseGrp.AttributeTxQuantityGroup.TotalQty = -inverseGrp.AttributeTxQuantityGroup.TotalQty;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyDamaged = -inverseGrp.AttributeTxQuantityGroup.TotalQtyDamaged;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyIssued = -inverseGrp.AttributeTxQuantityGroup.TotalQtyIssued;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyLastProcessed = -inverseGrp.AttributeTxQuantityGroup.TotalQtyLastProcessed;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyPrevious = -inverseGrp.AttributeTxQuantityGroup.TotalQtyPrevious;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyProcessed = -inverseGrp.AttributeTxQuantityGroup.TotalQtyProcessed;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyReceived = -inverseGrp.AttributeTxQuantityGroup.TotalQtyReceived;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyReserved = -inverseGrp.AttributeTxQuantityGroup.TotalQtyReserved;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyToProcess = -inverseGrp.AttributeTxQuantityGroup.TotalQtyToProcess;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyVariance = -inverseGrp.AttributeTxQuantityGroup.TotalQtyVariance;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyJCTrans = -inverseGrp.AttributeTxQuantityGroup.TotalQtyJCTrans;
			inverseGrp.AttributeTxQuantityGroup.TotalQtyJCWIPAvail = -inverseGrp.AttributeTxQuantityGroup.TotalQtyJCWIPAvail;

			return inverseGrp;
		}

		/// <summary>
		/// Builds the group as AttributeTxQuantityGroupToXml does, then flips the sign of each
		/// per-combination quantity and each total, so 5 becomes -5. QtyJCTrans, QtyJCWIPAvail and
		/// their totals keep the sign they were built with. Fields that the source and group type
		/// left at zero stay zero.
		/// </summary>
		internal static global::AttributeGroup AttributeTxQuantityGroupToXmlInverse(global::AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, QuantitySource qtySource, QuantityGroupType qtyGrpType)
		{
			var attGrp = AttributeTxQuantityGroupToXml(attGroup, txQtyGrp, qtySource, qtyGrpType);

			Array.ForEach(attGrp.AttributeTxQuantityGroup.AttributeTxQuantity, txQuantity =>
			{
				txQuantity.Qty = -txQuantity.Qty;
				txQuantity.QtyDamaged = -txQuantity.QtyDamaged;
				txQuantity.QtyIssued = -txQuantity.QtyIssued;
				txQuantity.QtyLastProcessed = -txQuantity.QtyLastProcessed;
				txQuantity.QtyPrevious = -txQuantity.QtyPrevious;
				txQuantity.QtyProcessed = -txQuantity.QtyProcessed;
				txQuantity.QtyReceived = -txQuantity.QtyReceived;
				txQuantity.QtyReserved = -txQuantity.QtyReserved;
				txQuantity.QtyToProcess = -txQuantity.QtyToProcess;
				txQuantity.QtyVariance = -txQuantity.QtyVariance;
			});

			attGrp.AttributeTxQuantityGroup.TotalQty = -attGrp.AttributeTxQuantityGroup.TotalQty;
			attGrp.AttributeTxQuantityGroup.TotalQtyDamaged = -attGrp.AttributeTxQuantityGroup.TotalQtyDamaged;
			attGrp.AttributeTxQuantityGroup.TotalQtyIssued = -attGrp.AttributeTxQuantityGroup.TotalQtyIssued;
			attGrp.AttributeTxQuantityGroup.TotalQtyLastProcessed = -attGrp.AttributeTxQuantityGroup.TotalQtyLastProcessed;
			attGrp.AttributeTxQuantityGroup.TotalQtyPrevious = -attGrp.AttributeTxQuantityGroup.TotalQtyPrevious;
			attGrp.AttributeTxQuantityGroup.TotalQtyProcessed = -attGrp.AttributeTxQuantityGroup.TotalQtyProcessed;
			attGrp.AttributeTxQuantityGroup.TotalQtyReceived = -attGrp.AttributeTxQuantityGroup.TotalQtyReceived;
			attGrp.AttributeTxQuantityGroup.TotalQtyReserved = -attGrp.AttributeTxQuantityGroup.TotalQtyReserved;
			attGrp.AttributeTxQuantityGroup.TotalQtyToProcess = -attGrp.AttributeTxQuantityGroup.TotalQtyToProcess;
			attGrp.AttributeTxQuantityGroup.TotalQtyVariance = -attGrp.AttributeTxQuantityGroup.TotalQtyVariance;

			return attGrp;
		}

		#endregion

		#endregion Negative global::AttributeTxQuantity

		#region Validations

		/// <summary>
		/// Returns the position of the first combination whose value IDs and values exactly match
		/// the arguments, or -1 if none does. Order does not matter: arguments {3:"M", 7:"Red"}
		/// match a combination holding value 7 "Red" then value 3 "M". A combination with an extra
		/// or missing attribute does not match. A repeated value ID, in the arguments or within one
		/// combination, makes Dictionary.Add throw ArgumentException.
		/// </summary>
		internal static int TransactionQtyIndex(AttributeTxQuantityGroupCollection attrTxQtyGrp, params AttributeTypeValue[] args)
		{
			var source = new Dictionary<int, string>();
			foreach (var arg in args)
			{
				source.Add(arg._valueID, arg._valueValue);
			}

			var i = 0;
			foreach (AttributeTxQuantityCollection col in attrTxQtyGrp)
			{
				var target = new Dictionary<int, string>();
				foreach (AttributeCollection attGrp in col)
				{
					foreach (Attribute att in attGrp)
					{
						// ValueID is held as text and converted here; a non-numeric ValueID raises
						// FormatException.
						target.Add(Convert.ToInt32(att.ValueID), att.Value);
					}
				}
				if (Equals(source, target)) return i;
				i++;
			}
			return -1;
		}

		/// <summary>
		/// Two dictionaries are equal when both are null, when they are the same instance, or when
		/// they hold the same keys with values equal by ordinal, case-sensitive comparison, so "M"
		/// and "m" differ. The count check together with the key check makes the key sets
		/// identical.
		/// </summary>
		private static bool Equals(IDictionary<int, string> x, IDictionary<int, string> y)
		{
			if (y == null) { return (x == null); }
			if (x == null) { return false; }
			if (ReferenceEquals(x, y)) { return true; }
			if (x.Count != y.Count) { return false; }

			foreach (var k in x.Keys) { if (!y.ContainsKey(k)) { return false; } }
			foreach (var k in x.Keys) { if (!x[k].Equals(y[k])) { return false; } }

			return true;
		}

		/// <summary>
		/// Checks each argument in order and throws EvolutionException at the first failure. It
		/// first checks that the type is linked to the item's attribute group, then that the value
		/// exists in the value list.
		/// </summary>
		internal static void AttributeValidations(InventoryItem inventoryItem, params AttributeTypeValue[] args)
		{
			Array.ForEach(args, arg =>
			{
				if (!AttributeTypeExists(inventoryItem, arg._typeName))
					throw new EvolutionException($"Attribute type : '{arg._typeName}' cannot be set for Inventory Item: '{inventoryItem.Code}'");

				if (!AttributeValueExists(arg._valueValue))
					throw new EvolutionException($"Attribute value : '{arg._valueValue}' not found");
			});
		}

		/// <summary>
		/// Resolves the type by name, then asks AttributeGroupLinks for the link between the item's
		/// group and that type; -1 from that lookup means there is no link.
		/// </summary>
		private static bool AttributeTypeExists(InventoryItem inventoryItem, string typeName)
		{
			var attType = AttributeType.FindByName(typeName);
			var attGroup = inventoryItem.AttributeGroupID;
			var attID = AttributeGroupLinks.FindByID(attGroup, attType);

			if (attID != -1) return true;

			return false;
		}

		/// <summary>
		/// -1 from the lookup by value means the value is unknown.
		/// </summary>
		private static bool AttributeValueExists(string valValue)
		{
			var valID = AttributeValue.FindByValue(valValue);

			if (valID != -1) return true;

			return false;
		}

		#endregion

		#region Reset Tx Quantity

		/// <summary>
		/// Overwrites Qty, QtyToProcess and QtyReserved of the combination at index. The values
		/// held before are returned under the keys "Qty", "QtyToProcess" and "QtyReserved". The
		/// index is expected to be a valid position, such as one returned by TransactionQtyIndex.
		/// </summary>
		internal static void ResetTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, double quantity, double toProcess, double reserved, int index, out List<KeyValuePair<string, double>> prevQtyList)
		{
			prevQtyList = new List<KeyValuePair<string, double>> {
				new KeyValuePair<string, double>("Qty", attrTxQtyGrp[index].Qty),
				new KeyValuePair<string, double>("QtyToProcess", attrTxQtyGrp[index].QtyToProcess),
				new KeyValuePair<string, double>("QtyReserved", attrTxQtyGrp[index].QtyReserved)
			};

			attrTxQtyGrp[index].Qty = quantity;
			attrTxQtyGrp[index].QtyToProcess = toProcess;
			attrTxQtyGrp[index].QtyReserved = reserved;
		}

		/// <summary>
		/// Clears one chosen quantity on every combination; subtracting a value from itself leaves
		/// zero, so 7 becomes 0. Any other quantity type changes nothing.
		/// </summary>
		internal static void ZeroizeTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, QuantityType qtyType)
		{
			switch (qtyType)
			{
				case QuantityType.Quantity:
					foreach (AttributeTxQuantityCollection m in attrTxQtyGrp) { m.Qty -= m.Qty; }
					break;
				case QuantityType.ToProcess:
					foreach (AttributeTxQuantityCollection m in attrTxQtyGrp) { m.QtyToProcess -= m.QtyToProcess; }
					break;
				case QuantityType.Reserved:
					foreach (AttributeTxQuantityCollection m in attrTxQtyGrp) { m.QtyReserved -= m.QtyReserved; }
					break;
			}
		}

		#endregion Reset Tx Quantity

		#region Confirm MaxQty

		/// <summary>
		/// Sets each combination's QtyToProcess to the unprocessed remainder: Qty 10 with
		/// QtyProcessed 6 gives 4. A QtyProcessed larger than Qty gives a negative figure.
		/// </summary>
		internal static void ConfirmMaxTransactionQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
		{
			foreach (AttributeTxQuantityCollection col in attrTxQtyGrp) { col.QtyToProcess = col.Qty - col.QtyProcessed; }
		}

		#endregion Confirm

		#region Reset IBT Quantity

		/// <summary>
		/// Saved and Issue store the four given quantities on the combination at index. ShipStock
		/// does the same and also copies issued into QtyPrevious. Acknowledge, ReceiveStock and any
		/// other action leave the combination untouched.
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
				case IBTAction.Acknowledge:
					break;
				case IBTAction.ReceiveStock:
					break;
			}
		}

		/// <summary>
		/// Zeros damaged, quantity, reserved, variance and received on every combination through
		/// one chained assignment. QtyIssued and QtyPrevious keep their values.
		/// </summary>
		internal static void ClearIBTQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
		{
			foreach (AttributeTxQuantityCollection col in attrTxQtyGrp) { col.QtyDamaged = col.Qty = col.QtyReserved = col.QtyVariance = col.QtyReceived = 0; }
		}

		#endregion Reset IBT Quantity

		#region Attribute Quantity

		#region Internals

		/// <summary>
		/// Puts the combination's issued quantity into the IBT stage matching the action and sets
		/// the other three stages to 0. Saved fills QtyIBTToIssue, Issue fills QtyIBTIssued and
		/// ShipStock fills QtyIBTToReceive. Any other action leaves all four at their defaults.
		/// </summary>
		internal static AttributeQuantity AttributeQuantity(AttributeTxQuantityCollection attTxQuantity, IBTAction ibtAction)
		{
			var attQty = new AttributeQuantity { Version = null };
			switch (ibtAction)
			{
				case IBTAction.Saved:
					attQty.QtyIBTToIssue = attTxQuantity.QtyIssued;
					attQty.QtyIBTIssued = attQty.QtyIBTToReceive = attQty.QtyIBTReceived = 0.0;
					break;
				case IBTAction.Issue:
					attQty.QtyIBTIssued = attTxQuantity.QtyIssued;
					attQty.QtyIBTToIssue = attQty.QtyIBTToReceive = attQty.QtyIBTReceived = 0.0;
					break;
				case IBTAction.ShipStock:
					attQty.QtyIBTToReceive = attTxQuantity.QtyIssued;
					attQty.QtyIBTIssued = attQty.QtyIBTToIssue = attQty.QtyIBTReceived = 0.0;
					break;
			}
			attQty.Attribute = Attributes(attTxQuantity).ToArray();
			return attQty;
		}

		internal static IList<AttributeQuantity> AttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
		{
			IList<AttributeQuantity> attQtys = new List<AttributeQuantity>();
			foreach (AttributeTxQuantityCollection txQty in txQtyGrp)
			{
				attQtys.Add(AttributeQuantity(txQty, ibtAction));
			}
			return attQtys;
		}

		/// <summary>
		/// The totals follow the action the same way. For Saved, TotalQtyIssued 12 becomes
		/// TotalQtyIBTToIssue 12, and the other three totals are 0.
		/// </summary>
		internal static AttributeQuantityGroup AttributeQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
		{
			var attQtyGrp = new AttributeQuantityGroup { Version = null, AttributeQuantity = AttributeQuantities(txQtyGrp, ibtAction).ToArray() };
			switch (ibtAction)
			{
				case IBTAction.Saved:
					attQtyGrp.TotalQtyIBTToIssue = txQtyGrp.TotalQtyIssued;
					attQtyGrp.TotalQtyIBTIssued = attQtyGrp.TotalQtyIBTToReceive = attQtyGrp.TotalQtyIBTReceived = 0.0;
					break;
				case IBTAction.Issue:
					attQtyGrp.TotalQtyIBTIssued = txQtyGrp.TotalQtyIssued;
					attQtyGrp.TotalQtyIBTToIssue = attQtyGrp.TotalQtyIBTToReceive = attQtyGrp.TotalQtyIBTReceived = 0.0;
					break;
				case IBTAction.ShipStock:
					attQtyGrp.TotalQtyIBTToReceive = txQtyGrp.TotalQtyIssued;
					attQtyGrp.TotalQtyIBTIssued = attQtyGrp.TotalQtyIBTToIssue = attQtyGrp.TotalQtyIBTReceived = 0.0;
					break;
			}

			return attQtyGrp;
		}

		/// <summary>
		/// Reloads the header by GroupID and attaches the IBT quantity group built for the action.
		/// </summary>
		internal static global::AttributeGroup IBTItemAttributeQuantity(global::AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp, IBTAction ibtAction)
		{
			var attGrp = AttributeGroup(attGroup);
			attGrp.AttributeQuantityGroup = AttributeQuantityGroup(txQtyGrp, ibtAction);
			return attGrp;
		}

		#endregion

		#endregion Attribute Quantity

		#region Reset JC Quantity

		/// <summary>
		/// Sets the job transaction quantity and the available work-in-progress quantity of the
		/// combination at index to the same figure.
		/// </summary>
		internal static void ResetJobQty(AttributeTxQuantityGroupCollection attrTxQtyGrp, double quantity, int index)
		{
			attrTxQtyGrp[index].QtyJCTrans = quantity;
			attrTxQtyGrp[index].QtyJCWIPAvail = quantity;
		}

		/// <summary>
		/// Zeros both job card quantities on every combination.
		/// </summary>
		internal static void ClearJobQty(AttributeTxQuantityGroupCollection attrTxQtyGrp)
		{
			foreach (AttributeTxQuantityCollection col in attrTxQtyGrp) { col.QtyJCTrans = col.QtyJCWIPAvail = 0.0; }
		}

		#endregion Reset JC Quantity

		#region Attribute Job Quantity

		#region Internals

		/// <summary>
		/// The combination's job transaction quantity becomes its work-in-progress quantity.
		/// </summary>
		internal static AttributeQuantity AttributeQuantity(AttributeTxQuantityCollection attTxQuantity)
		{
			var attQty = new AttributeQuantity { Version = null };
			attQty.QtyJCWIP = attTxQuantity.QtyJCTrans;
			attQty.Attribute = Attributes(attTxQuantity).ToArray();
			return attQty;
		}

		internal static IList<AttributeQuantity> AttributeQuantities(AttributeTxQuantityGroupCollection txQtyGrp)
		{
			IList<AttributeQuantity> attQtys = new List<AttributeQuantity>();
			foreach (AttributeTxQuantityCollection txQty in txQtyGrp)
			{
				attQtys.Add(AttributeQuantity(txQty));
			}
			return attQtys;
		}

		/// <summary>
		/// The total work in progress likewise comes from TotalQtyJCTrans.
		/// </summary>
		internal static AttributeQuantityGroup AttributeQuantityGroup(AttributeTxQuantityGroupCollection txQtyGrp)
		{
			var attQtyGrp = new AttributeQuantityGroup { Version = null, AttributeQuantity = AttributeQuantities(txQtyGrp).ToArray() };
			attQtyGrp.TotalQtyJCWIP = txQtyGrp.TotalQtyJCTrans;
			return attQtyGrp;
		}

		internal static global::AttributeGroup JobItemAttributeQuantity(global::AttributeGroup attGroup, AttributeTxQuantityGroupCollection txQtyGrp)
		{
			var attGrp = AttributeGroup(attGroup);
			attGrp.AttributeQuantityGroup = AttributeQuantityGroup(txQtyGrp);
			return attGrp;
		}

		/// <summary>
		/// Adds a job transaction's available work-in-progress quantities to the matching
		/// combinations of the item's group. itemGroup is changed in place and the same instance is
		/// returned. Combinations are matched by a key built from attributes sorted by type name,
		/// so Size M with Colour Red gives "Colour-Red|Size-M" on both sides, whatever the
		/// attribute order. Transaction combinations with no matching item combination are ignored.
		/// Nothing changes unless both sides hold at least one combination.
		/// </summary>
		internal static global::AttributeGroup UpdateItemAttributeQtyJCWip(global::AttributeGroup itemGroup, global::AttributeGroup tranGroup)
		{
			var attGrp = itemGroup;
			var itemDict = new Dictionary<string, double>();

			bool hasItemAttQtyGrp = (attGrp.AttributeQuantityGroup != null && attGrp.AttributeQuantityGroup.AttributeQuantity != null && attGrp.AttributeQuantityGroup.AttributeQuantity.Count() > 0);
			bool hasTranAttQtyGrp = (tranGroup.AttributeTxQuantityGroup != null && tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity != null && tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity.Count() > 0);
			bool hasItemDict = false;

			if (hasTranAttQtyGrp)
			{
				foreach (var attTxQty in tranGroup.AttributeTxQuantityGroup.AttributeTxQuantity)
				{
					var dictKey = string.Empty;
					// OrderBy compares type names with the default string comparer of the current
					// culture; both sides sort the same way, so their keys line up.
					var attTxQtyOrdered = attTxQty.Attribute.OrderBy(x => x.TypeName).ToArray();

					foreach (var aATT in attTxQtyOrdered)
					{
						if (string.IsNullOrEmpty(dictKey)) dictKey += $"{aATT.TypeName}-{aATT.Value}";
						else dictKey += $"|{aATT.TypeName}-{aATT.Value}";
					}
					// Two transaction combinations with the same key make Add throw
					// ArgumentException.
					itemDict.Add(dictKey, attTxQty.QtyJCWIPAvail);
					hasItemDict = true;
				}
			}

			// The item total is raised by the whole transaction total, whether or not any
			// combination key finds a match.
			if (hasTranAttQtyGrp && hasItemAttQtyGrp)
			{
				attGrp.AttributeQuantityGroup.TotalQtyJCWIP += tranGroup.AttributeTxQuantityGroup.TotalQtyJCWIPAvail;
			}

			if (hasItemDict && hasItemAttQtyGrp)
			{
				foreach (var itmDict in itemDict)
				{
					var key = itmDict.Key;
					var value = itmDict.Value;

					foreach (var attQty in attGrp.AttributeQuantityGroup.AttributeQuantity)
					{
						var dictKey = string.Empty;
						var attQtyOrdered = attQty.Attribute.OrderBy(x => x.TypeName).ToArray();

						foreach (var aATT in attQtyOrdered)
						{
							if (string.IsNullOrEmpty(dictKey)) dictKey += $"{aATT.TypeName}-{aATT.Value}";
							else dictKey += $"|{aATT.TypeName}-{aATT.Value}";
						}

						// Only the first item combination with an equal key receives the quantity.
						if (dictKey.Equals(key))
						{
							attQty.QtyJCWIP += value;
							break;
						}
					}
				}
			}
			return attGrp;
		}


		#endregion

		#endregion Attribute Job Quantity

		/// <summary>
		/// Creates one untyped column per public property, named after it. Rows are added by
		/// position, so values must follow the order of the properties returned by reflection.
		/// </summary>
		internal static DataTable EmptyDataTable(Type myType)
		{
			var dt = new DataTable();
			dt.Clear();
			foreach (PropertyInfo pi in myType.GetProperties()) { dt.Columns.Add(new DataColumn(pi.Name)); }
			return dt;
		}

		/// <summary>
		/// Column layout for one row per attribute of each combination. ID columns are int and
		/// quantities are double, and ListItemAttributeQuantities fills them by position in this
		/// order.
		/// </summary>
		internal static DataTable DataTableItemAttributeQuantities()
		{
			var dt = new DataTable();

			dt.Clear();

			dt.Columns.Add("StockID", typeof(int));
			dt.Columns.Add("WhseID", typeof(int));
			dt.Columns.Add("LotID", typeof(int));
			dt.Columns.Add("BinLocationID", typeof(int));
			dt.Columns.Add("AttributeQuantityID", typeof(int));
			dt.Columns.Add("TypeID");
			dt.Columns.Add("TypeName");
			dt.Columns.Add("ValueID");
			dt.Columns.Add("Value");
			dt.Columns.Add("QtyOnHand", typeof(double));
			dt.Columns.Add("QtyOnSO", typeof(double));
			dt.Columns.Add("QtyOnPO", typeof(double));
			dt.Columns.Add("QtyReserved", typeof(double));
			dt.Columns.Add("QtyToDeliver", typeof(double));
			dt.Columns.Add("QtyJCWIP", typeof(double));
			dt.Columns.Add("QtyMFPWIP", typeof(double));
			dt.Columns.Add("QtyLastGrvCount", typeof(double));
			dt.Columns.Add("QtyIBTToIssue", typeof(double));
			dt.Columns.Add("QtyIBTToReceive", typeof(double));
			dt.Columns.Add("QtyIBTIssued", typeof(double));
			dt.Columns.Add("QtyIBTReceived", typeof(double));

			return dt;
		}

		/// <summary>
		/// Same layout without AttributeQuantityID and the type and value IDs. TypeName and Value
		/// hold the combination's names and values joined by semicolons, filled by position in
		/// ListItemAttributeQuantitiesGrouped.
		/// </summary>
		internal static DataTable DataTableItemAttributeQuantitiesGrouped()
		{
			var dt = new DataTable();

			dt.Clear();

			dt.Columns.Add("StockID", typeof(int));
			dt.Columns.Add("WhseID", typeof(int));
			dt.Columns.Add("LotID", typeof(int));
			dt.Columns.Add("BinLocationID", typeof(int));
			dt.Columns.Add("TypeName");
			dt.Columns.Add("Value");
			dt.Columns.Add("QtyOnHand", typeof(double));
			dt.Columns.Add("QtyOnSO", typeof(double));
			dt.Columns.Add("QtyOnPO", typeof(double));
			dt.Columns.Add("QtyReserved", typeof(double));
			dt.Columns.Add("QtyToDeliver", typeof(double));
			dt.Columns.Add("QtyJCWIP", typeof(double));
			dt.Columns.Add("QtyMFPWIP", typeof(double));
			dt.Columns.Add("QtyLastGrvCount", typeof(double));
			dt.Columns.Add("QtyIBTToIssue", typeof(double));
			dt.Columns.Add("QtyIBTToReceive", typeof(double));
			dt.Columns.Add("QtyIBTIssued", typeof(double));
			dt.Columns.Add("QtyIBTReceived", typeof(double));

			return dt;
		}

		/// <summary>
		/// Per-attribute transaction layout holding the quantity and the quantity still to process.
		/// </summary>
		internal static DataTable DataTableTransactionAttributeQuantities()
		{
			var dt = new DataTable();

			dt.Clear();

			dt.Columns.Add("StockID", typeof(int));
			dt.Columns.Add("WhseID", typeof(int));
			dt.Columns.Add("LotID", typeof(int));
			dt.Columns.Add("BinLocationID", typeof(int));
			dt.Columns.Add("TypeName");
			dt.Columns.Add("Value");
			dt.Columns.Add("Qty", typeof(double));
			dt.Columns.Add("QtyToProcess", typeof(double));

			return dt;
		}

		/// <summary>
		/// Job card layout holding the job transaction quantity and the available work-in-progress
		/// quantity.
		/// </summary>
		internal static DataTable DataTableJobCardTransactionAttributeQuantities()
		{
			var dt = new DataTable();

			dt.Clear();

			dt.Columns.Add("StockID", typeof(int));
			dt.Columns.Add("WhseID", typeof(int));
			dt.Columns.Add("LotID", typeof(int));
			dt.Columns.Add("BinLocationID", typeof(int));
			dt.Columns.Add("TypeName");
			dt.Columns.Add("Value");
			dt.Columns.Add("QtyJCTrans", typeof(double));
			dt.Columns.Add("QtyJCWIPAvail", typeof(double));

			return dt;
		}

		/// <summary>
		/// Setting the sort on the default view also changes the view of the caller's table.
		/// ToTable then returns a new table with the rows in that order. The column is used as a
		/// sort expression, so "AttributeQuantityID" sorts ascending.
		/// </summary>
		internal static DataTable SortDataTable(DataTable dt, string column)
		{
			dt.DefaultView.Sort = column;
			dt = dt.DefaultView.ToTable();
			return dt;
		}

		/// <summary>
		/// Like Attribute(AttributeTypeValue) but for display: every underscore is removed from the
		/// type name, so "_Size" becomes "Size" and "_Shoe_Size" becomes "ShoeSize".
		/// </summary>
		internal static Attribute ListAttribute(AttributeTypeValue attTypeValue)
		{
			var att = new Attribute
			{
				Version = "1",
				Entry = Convert.ToString((int)attTypeValue.EntryTypes),
				AttributeEntryType = (attTypeValue.EntryTypes == AttributeEntryType.Fixed) ? global::AttributeEntryType.Fixed : global::AttributeEntryType.Variable,
				TypeID = Convert.ToString(attTypeValue._typeID),
				TypeName = attTypeValue._typeName.Replace("_", string.Empty),
				ValueID = Convert.ToString(attTypeValue._valueID),
				Value = attTypeValue._valueValue,
				TrackBalances = attTypeValue.TrackBalances,
				TrackQuantity = attTypeValue.TrackQty,
				TrackCost = attTypeValue.TrackCost
			};
			return att;
		}

		internal static IList<Attribute> ListAttributes(AttributeGroupType attGroupType)
		{
			var count = attGroupType.AttributeTypeValue.Count;
			IList<Attribute> attributes = new List<Attribute>(count);
			foreach (AttributeTypeValue att in attGroupType)
			{
				attributes.Add(ListAttribute(att));
			}
			return attributes;
		}

		/// <summary>
		/// Copies every field of the attribute under version "1" and removes all underscores from
		/// the type name.
		/// </summary>
		internal static Attribute ListAttribute(Attribute att)
		{
			var attribute = new Attribute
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
		/// Flattens the attributes of one item combination in enumeration order, with display type
		/// names.
		/// </summary>
		internal static IList<Attribute> ListAttributes(AttributeItemQuantityCollection attItemQty)
		{
			IList<Attribute> attributes = new List<Attribute>();
			foreach (AttributeCollection attGroup in attItemQty)
			{
				foreach (Attribute att in attGroup)
				{
					attributes.Add(ListAttribute(att));
				}
			}
			return attributes;
		}

		/// <summary>
		/// Returns an empty table with the attribute's columns when the item is not an attribute
		/// item or has no group. A null group code is replaced by an empty code before the group
		/// type is built.
		/// </summary>
		internal static DataTable ListItemAttributes(InventoryItem item)
		{
			var dt = EmptyDataTable(typeof(Attribute));

			if (item.IsAttribute && item.AttributeGroup != null)
			{
				var groupCode = item.AttributeGroup.GroupCode ?? string.Empty;
				var groupType = new AttributeGroupType(groupCode);
				var attributes = ListAttributes(groupType);

				foreach (var att in attributes)
				{
					// The values are positional and must follow the column order EmptyDataTable
					// took from Attribute's properties; the first value is the version.
					dt.Rows.Add("1", att.AttributeEntryType, att.Entry, att.ValueID, att.Value, att.TypeID, att.TypeName, att.TrackBalances, att.TrackQuantity, att.TrackCost);
				}
			}
			return dt;
		}

		/// <summary>
		/// Flattens stock quantities into one row per attribute per combination. Combinations are
		/// numbered from 1 within each quantity entry into AttributeQuantityID, and every attribute
		/// row repeats its combination's quantities. For example, Size M and Colour Red with
		/// QtyOnHand 5 gives two rows with ID 1, both with QtyOnHand 5. A missing item, warehouse
		/// or bin gives ID 0, and a null or empty collection gives an empty table.
		/// </summary>
		internal static DataTable ListItemAttributeQuantities(InventoryQtyCollection quantity)
		{
			var dt = DataTableItemAttributeQuantities();

			// MoveNext on a fresh enumerator is true only if the collection has at least one
			// entry.
			if (quantity != null && quantity.GetEnumerator().MoveNext())
			{
				foreach (InventoryQty qty in quantity)
				{
					var stockID = (qty.InventoryItem != null) ? qty.InventoryItem.ID : 0;
					var whseID = (qty.Warehouse != null) ? qty.Warehouse.ID : 0;
					var lotID = 0;
					var binID = (qty.BinLocation != null) ? qty.BinLocation.ID : 0;

					var qtyAtts = qty.AttributeItemQuantityGroup;
					if (qtyAtts != null)
					{
						var attIndex = 1;
						foreach (AttributeItemQuantityCollection attQty_ in qtyAtts)
						{
							IList<Attribute> attributes = ListAttributes(attQty_);
							foreach (Attribute att_ in attributes)
							{
								dt.Rows.Add(
									stockID, whseID, lotID, binID, attIndex, att_.TypeID, att_.TypeName, att_.ValueID, att_.Value,
									attQty_.QtyOnHand, attQty_.QtyOnSO, attQty_.QtyOnPO, attQty_.QtyReserved, attQty_.QtyToDeliver, attQty_.QtyJCWIP, attQty_.QtyMFPWIP,
									attQty_.QtyLastGrvCount, attQty_.QtyIBTToIssue, attQty_.QtyIBTToReceive, attQty_.QtyIBTIssued, attQty_.QtyIBTReceived);
							}
							attIndex++;
						}
					}
				}
			}

			return dt;
		}

		/// <summary>
		/// Folds the flat rows back into one row per combination, with type names and values joined
		/// by semicolons. For example, rows Size/M and Colour/Red with QtyOnHand 5 give
		/// "Size;Colour", "M;Red" and 5. Each quantity entry numbers its combinations from 1, so
		/// the same AttributeQuantityID recurs across stock, warehouse and bin. Each ID is
		/// therefore split further by those keys.
		/// </summary>
		internal static DataTable ListItemAttributeQuantitiesGrouped(InventoryQtyCollection quantity)
		{
			var dt = DataTableItemAttributeQuantitiesGrouped();

			var unsorted = ListItemAttributeQuantities(quantity);
			var sorted = SortDataTable(unsorted, "AttributeQuantityID");

			// With no attribute rows there is nothing to fold, so the empty table is returned.
			if (sorted.Rows.Count == 0)
				return dt;

			var atMin = Convert.ToInt32(sorted.AsEnumerable().Min(row => row["AttributeQuantityID"]));
			var atMax = Convert.ToInt32(sorted.AsEnumerable().Max(row => row["AttributeQuantityID"]));

			for (var att = atMin; att <= atMax; att++)
			{
				string typeVal = string.Empty, valVal = string.Empty;
				double qtyOnHand = 0, qtyOnSO = 0, qtyOnPO = 0, qtyReserved = 0, qtyToDeliver = 0, qtyJCWIP = 0, qtyMFPWIP = 0, qtyLastGrvCount = 0, qtyIBTToIssue = 0, qtyIBTToReceive = 0, qtyIBTIssued = 0, qtyIBTReceived = 0;
				int stockID = 0, whseID = 0, lotID = 0, binLocationID = 0, attQtyID = 0;

				var Row = from myRows in sorted.AsEnumerable() where myRows.Field<int>("AttributeQuantityID") == att select myRows;
				var anonR = from row in Row group row by new { StockID = row.Field<int>("StockID"), WhseID = row.Field<int>("WhseID"), LotID = row.Field<int>("LotID"), BinLocationID = row.Field<int>("BinLocationID"), AttributeQuantityID = row.Field<int>("AttributeQuantityID") } into grp select new { StockID = grp.Key.StockID, WhseID = grp.Key.WhseID, LotID = grp.Key.LotID, BinLocationID = grp.Key.BinLocationID, AttributeQuantityID = grp.Key.AttributeQuantityID };

				// CopyToDataTable throws InvalidOperationException when no row carries the current
				// ID.
				var dtRow = Row.CopyToDataTable();

				foreach (var qtyRow in anonR)
				{
					typeVal = valVal = string.Empty;
					foreach (var row in dtRow.Rows)
					{
						// Each matching row appends its type name and value with a trailing
						// semicolon. Its quantities overwrite the earlier ones, which are the same
						// for all rows of one combination.
						if (qtyRow.StockID.Equals((int)((DataRow)row)["StockID"]) && qtyRow.WhseID.Equals((int)((DataRow)row)["WhseID"]) && qtyRow.LotID.Equals((int)((DataRow)row)["LotID"]) && qtyRow.BinLocationID.Equals((int)((DataRow)row)["BinLocationID"]) && qtyRow.AttributeQuantityID.Equals((int)((DataRow)row)["AttributeQuantityID"]))
						{
							stockID = (int)((DataRow)row)["StockID"];
							whseID = (int)((DataRow)row)["WhseID"];
							lotID = (int)((DataRow)row)["LotID"];
							binLocationID = (int)((DataRow)row)["BinLocationID"];
							attQtyID = (int)((DataRow)row)["AttributeQuantityID"];

							typeVal = typeVal + ((DataRow)row)["TypeName"] + ";";
							valVal = valVal + ((DataRow)row)["Value"] + ";";
							qtyOnHand = (double)((DataRow)row)["QtyOnHand"];
							qtyOnSO = (double)((DataRow)row)["QtyOnSO"];
							qtyOnPO = (double)((DataRow)row)["QtyOnPO"];
							qtyReserved = (double)((DataRow)row)["QtyReserved"];
							qtyToDeliver = (double)((DataRow)row)["QtyToDeliver"];
							qtyJCWIP = (double)((DataRow)row)["QtyJCWIP"];
							qtyMFPWIP = (double)((DataRow)row)["QtyMFPWIP"];
							qtyLastGrvCount = (double)((DataRow)row)["QtyLastGrvCount"];
							qtyIBTToIssue = (double)((DataRow)row)["QtyIBTToIssue"];
							qtyIBTToReceive = (double)((DataRow)row)["QtyIBTToReceive"];
							qtyIBTIssued = (double)((DataRow)row)["QtyIBTIssued"];
							qtyIBTReceived = (double)((DataRow)row)["QtyIBTReceived"];
						}
					}
					// Drops the final semicolon, so "Size;Colour;" becomes "Size;Colour".
					typeVal = (typeVal != string.Empty) ? typeVal.Remove(typeVal.Length - 1) : typeVal;
					valVal = (valVal != string.Empty) ? valVal.Remove(valVal.Length - 1) : valVal;
					dt.Rows.Add(
						stockID, whseID, lotID, binLocationID, typeVal, valVal,
						qtyOnHand, qtyOnSO, qtyOnPO, qtyReserved, qtyToDeliver, qtyJCWIP, qtyMFPWIP,
						qtyLastGrvCount, qtyIBTToIssue, qtyIBTToReceive, qtyIBTIssued, qtyIBTReceived);
				}
			}

			return dt;
		}

		#endregion Attribute
	}
}
