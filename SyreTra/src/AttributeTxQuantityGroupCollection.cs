/*
 * Loads and totals the attribute-split quantities of one line, which may be an inventory
 * transaction, a document line detail, a warehouse transfer line or a job detail. Each constructor
 * records its source kind and the item's attribute group, then calls Load. Load reads that
 * source's serialized attribute text, deserializes it into the group and builds one
 * AttributeTxQuantityCollection per stored quantity entry. Each Total property sums one quantity
 * field across those entries. The group setter guards against switching groups once entries exist.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Linq;
using SyreTra.Attributes;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTxQuantityGroupCollection : CollectionBase, IEnumerable
	{
        /// <summary>
        /// Starts as the attribute group of the line's item; Load may replace it with the group
        /// deserialized from the line.
        /// </summary>
        private AttributeGroup owner;
        private InventoryTransaction invTransaction;
        private OrderLineDetail lineDetail;
        private WarehouseIBTLine ibtDetail;
        private JobDetail jobDetail;
        private AttributeModule attributeModule;
        /// <summary>
        /// Selects which of the four line fields Load reads. Only the field for the constructor's
        /// source is set; the others stay null.
        /// </summary>
        private QuantitySource qtySource;

        /// <summary>
        /// qtySource and invTransaction are set before Load because Load switches on them. Without
        /// an item or attribute group, Load is skipped, owner stays null and the collection stays
        /// empty.
        /// </summary>
        internal AttributeTxQuantityGroupCollection(InventoryTransaction invTransaction)
		{
            qtySource = QuantitySource.InventoryTransaction;
            this.invTransaction = invTransaction;
            if (invTransaction.InventoryItem != null) owner = invTransaction.InventoryItem.AttributeGroup;
			if (owner != null) this.Load();
			attributeModule = AttributeModule.Inventory;
		}
		/// <summary>
		/// Follows the same sequence as the transaction constructor, with the document line detail
		/// as the source.
		/// </summary>
		internal AttributeTxQuantityGroupCollection(OrderLineDetail lineDetail)
		{
            qtySource = QuantitySource.InventoryDocument;
            this.lineDetail = lineDetail;
            if (lineDetail.InventoryItem != null) owner = lineDetail.InventoryItem.AttributeGroup;
			if (owner != null) this.Load();
			attributeModule = AttributeModule.Inventory;
		}
        internal AttributeTxQuantityGroupCollection(WarehouseIBTLine ibtDetail)
        {
            qtySource = QuantitySource.IBT;
            this.ibtDetail = ibtDetail;
            if (ibtDetail.InventoryItem != null) owner = ibtDetail.InventoryItem.AttributeGroup;
            if (owner != null) this.Load();
            attributeModule = AttributeModule.Inventory;
        }
        internal AttributeTxQuantityGroupCollection(JobDetail jobDetail)
        {
            qtySource = QuantitySource.JobCard;
            this.jobDetail = jobDetail;
            if (jobDetail.InventoryItem != null) owner = jobDetail.InventoryItem.AttributeGroup;
            if (owner != null) this.Load();
            attributeModule = AttributeModule.Inventory;
        }
		internal AttributeTxQuantityCollection this[int index] { get { return ((AttributeTxQuantityCollection) InnerList[index]); } }

        /// <summary>
        /// Every constructor sets this to Inventory after Load has run.
        /// </summary>
        internal AttributeModule AttributeModule
        {
            get { return attributeModule; }
            set { attributeModule = value; }
        }

		internal AttributeGroup AttributeGroup
		{ 
			get { return owner; }
			set
			{
				// GroupIDs are compared as strings. While entries exist, a null group or a
				// different GroupID throws. Load assigns the group through this setter, so it is
				// subject to the same check.
				if (InnerList.Count != 0)
					if (value == null || string.Compare(value.GroupID, owner.GroupID) != 0) throw new EvolutionException("The attribute transaction quantity group collection's attribute group cannot be changed while there are transactions in the collection.");
				owner = value;
			}
		}

		/// <summary>
		/// Sums Qty over every entry and gives 0 for an empty collection.
		/// </summary>
		internal double TotalQty
		{ 
			get
			{
				double total = 0;
				foreach(object ob in InnerList) { total += ((AttributeTxQuantityCollection)ob).Qty; }
				return total;
			}
		}

		internal double TotalQtyPrevious
		{ 
			get
			{
				double total = 0;
				foreach(object ob in InnerList) { total += ((AttributeTxQuantityCollection)ob).QtyPrevious; }
				return total;
			}
		}

		internal double TotalQtyToProcess 
		{ 
			get
			{
				double total = 0;
				// foreach over this goes through GetEnumerator, which enumerates the same
				// InnerList that the two totals above read directly.
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyToProcess; }
				return total;
			}
		}

		internal double TotalQtyLastProcessed 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyLastProcessed; }
				return total;
			}
		}

		internal double TotalQtyProcessed 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyProcessed; }
				return total;
			}
		}

		internal double TotalQtyReserved 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyReserved; }
				return total;
			}
		}

		internal double TotalOutstanding
		{
			// Takes the difference of the summed totals and then rounds it once; entries are not
			// rounded one by one. For example, totals 12.5 and 4.25 with QuantDec 2 give 8.25.
			get{ return Math.Round(TotalQty - TotalQtyProcessed, (int)Defaults.STDefaults.QuantDec); }
		}

		internal double TotalQtyIssued 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyIssued; }
				return total;
			}
		}

		internal double TotalQtyReceived 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyReceived; }
				return total;
			}
		}

		internal double TotalQtyDamaged 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyDamaged; }
				return total;
			}
		}

		internal double TotalQtyVariance 
		{ 
			get
			{
				double total = 0;
				foreach(object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyVariance; }
				return total;
			}
		}

        internal double TotalQtyJCTrans
        {
            get
            {
                double total = 0;
                foreach (object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyJCTrans; }
                return total;
            }
        }

        internal double TotalQtyJCWIPAvail
        {
            get
            {
                double total = 0;
                foreach (object ob in this) { total += ((AttributeTxQuantityCollection)ob).QtyJCWIPAvail; }
                return total;
            }
        }

        public void Load()
        {
            // The owner's GroupID must convert to a non-zero integer. A null GroupID converts to 0
            // and is rejected here, while non-numeric text makes Convert.ToInt32 throw.
            if (owner == null || Convert.ToInt32(owner.GroupID) == 0)
                throw new EvolutionException("An attribute transaction quantity collection can only be recalled from a saved OrderDetail record.");

            string sAttributes = string.Empty;
            // Reads the serialized attribute text of whichever line object the constructor stored.
            // The ?? turns a null result into an empty string, so the comparison below always gets
            // text.
            switch (qtySource)
            {
                case QuantitySource.InventoryTransaction:
                    sAttributes = Convert.ToString(invTransaction.xAttribute) ?? string.Empty;
                    break;
                case QuantitySource.InventoryDocument:
                    sAttributes = Convert.ToString(lineDetail.xAttribute) ?? string.Empty;
                    break;
                case QuantitySource.IBT:
                    sAttributes = Convert.ToString(ibtDetail.xAttribute) ?? string.Empty;
                    break;
                case QuantitySource.JobCard:
                    sAttributes = Convert.ToString(jobDetail.xAttribute) ?? string.Empty;
                    break;
            }

            // Only non-empty text replaces the group. Empty text keeps the item's own group, whose
            // AttributeTxQuantityGroup is then read below.
            if (string.Compare(sAttributes, string.Empty) != 0) AttributeGroup = AttributesSerialization.DeserializeGroup(sAttributes);

            // Either the quantity group or its list may be null, in which case no entries are
            // added.
            if (this.AttributeGroup.AttributeTxQuantityGroup != null && this.AttributeGroup.AttributeTxQuantityGroup.AttributeTxQuantity != null)
            {
                // InnerList is not cleared first, so each further call to Load appends the stored
                // entries again.
                foreach (SyreTra.Attributes.AttributeTxQuantity txQuantity in this.AttributeGroup.AttributeTxQuantityGroup.AttributeTxQuantity)
                {
                    AttributeCollection attributeCollection = new AttributeCollection();
                    foreach (global::Attribute attribute in txQuantity.Attribute)
                        attributeCollection.Add(attribute);
                    // Each stored entry becomes one AttributeTxQuantityCollection owned by this
                    // collection. It copies the stored quantities and holds a single
                    // AttributeCollection with the entry's attributes.
                    AttributeTxQuantityCollection attributeTxQuntityCollection = new AttributeTxQuantityCollection(this)
                    {
                        Qty = txQuantity.Qty,
                        QtyLastProcessed = txQuantity.QtyLastProcessed,
                        QtyProcessed = txQuantity.QtyProcessed,
                        QtyToProcess = txQuantity.QtyToProcess,
                        QtyReserved = txQuantity.QtyReserved,
                        QtyIssued = txQuantity.QtyIssued,
                        QtyReceived = txQuantity.QtyReceived,
                        QtyDamaged = txQuantity.QtyDamaged,
                        QtyVariance = txQuantity.QtyVariance,
                        QtyJCTrans = txQuantity.QtyJCTrans,
                        QtyJCWIPAvail = txQuantity.QtyJCWIPAvail
                    };
                    
                    attributeTxQuntityCollection.Add(attributeCollection);
                    InnerList.Add(attributeTxQuntityCollection);
                }
            }
        }

        /// <summary>
        /// Neither Add nor Remove checks the entry's owner or group.
        /// </summary>
        public void Add(AttributeTxQuantityCollection txQuantity)
		{
			InnerList.Add(txQuantity);
		}

		public void Remove(AttributeTxQuantityCollection txQuantity)
		{
			InnerList.Remove(txQuantity);
		}

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}
	}
}
