/*
 * Keeps attribute-level quantity breakdowns for one stock transaction, order line, warehouse
 * transfer line or job card line. The group collection records which of the four sources it
 * serves, takes its attribute group from that line's inventory item and, when there is one, loads
 * the line's serialized attribute data into one quantity collection per attribute combination.
 * Each quantity collection holds that combination's quantities plus the AttributeCollection naming
 * its attributes, and the group's totals sum these children on every read. Owners are fixed once a
 * collection holds entries.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTxQuantityGroupCollection : CollectionBase
	{
		//member Fields
		private AttributeGroup owner;
        /// <summary>
        /// Only the field matching qtySource is set; Load reads xAttribute from that one, and the
        /// other three stay null.
        /// </summary>
        private InventoryTransaction invTransaction;
        private OrderLineDetail lineDetail;
        private WarehouseIBTLine ibtDetail;
        private JobDetail jobDetail;
		private AttributeModule attributeModule;
        private QuantitySource qtySource;

        //Constructors
        internal AttributeTxQuantityGroupCollection(InventoryTransaction invTransaction)
		{
            // Load needs both qtySource and the source object, so they are set before it is
            // called; an item with no attribute group leaves the collection empty and skips Load.
            qtySource = QuantitySource.InventoryTransaction;
            this.invTransaction = invTransaction;
            if (invTransaction.InventoryItem != null)
                owner = invTransaction.InventoryItem.AttributeGroup;
            if (owner != null)
                this.Load();
			attributeModule = AttributeModule.Inventory;
		}
        internal AttributeTxQuantityGroupCollection(OrderLineDetail lineDetail)
        {
            // Same sequence for an order line, with Load reading lineDetail.xAttribute.
            qtySource = QuantitySource.InventoryDocument;
            this.lineDetail = lineDetail;
            if (lineDetail.InventoryItem != null)
                owner = lineDetail.InventoryItem.AttributeGroup;
            if (owner != null)
                this.Load();
            attributeModule = AttributeModule.Inventory;
        }
        internal AttributeTxQuantityGroupCollection(WarehouseIBTLine ibtDetail)
        {
            // Same sequence for a warehouse transfer line.
            qtySource = QuantitySource.IBT;
            this.ibtDetail = ibtDetail;
            if (ibtDetail.InventoryItem != null)
                owner = ibtDetail.InventoryItem.AttributeGroup;
            if (owner != null)
                this.Load();
            attributeModule = AttributeModule.Inventory;
        }

        internal AttributeTxQuantityGroupCollection(JobDetail jobDetail)
        {
            // Same sequence for a job card line.
            qtySource = QuantitySource.JobCard;
            this.jobDetail = jobDetail;
            if (jobDetail.InventoryItem != null)
                owner = jobDetail.InventoryItem.AttributeGroup;
            if (owner != null)
                this.Load();
            attributeModule = AttributeModule.Inventory;
        }

        //Indexer
        internal AttributeTxQuantityCollection this[int index]
		{
			get { return (AttributeTxQuantityCollection)InnerList[index]; }
		}

        //Properties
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
                // Once entries exist the group can only be replaced by one with the same GroupID,
                // compared case-sensitively as text, and null is rejected; while empty any group,
                // null included, is accepted.
                if (InnerList.Count != 0)
                {
                    if (value == null || string.Compare(value.GroupID, owner.GroupID, false) != 0)
                        throw new EvolutionException("The attribute transaction quantity group collection's attribute group cannot be changed while there are transactions in the collection.");
                }
                owner = value;
            }
        }


        /// <summary>
        /// Sums Qty over all children on each read, giving 0 when empty; the totals below follow
        /// the same pattern for their own field.
        /// </summary>
        internal double TotalQty
        {
            get
            {
                double result = 0;
                foreach (object o in InnerList)
                {
                    result += ((AttributeTxQuantityCollection)o).Qty;
                }
                return result;
            }
        }
        internal double TotalQtyPrevious
        {
            get
            {
                double result = 0;
                foreach (object o in InnerList)
                {
                    result += ((AttributeTxQuantityCollection)o).QtyPrevious;
                }
                return result;
            }
        }

        internal double TotalQtyToProcess
		{
			get
			{
				double result = 0;
				foreach (AttributeTxQuantityCollection txQty in this)
				{
					result += txQty.QtyToProcess;
				}
				return result;
			}
		}
        internal double TotalQtyLastProcessed
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyLastProcessed;
                }
                return result;
            }
        }
        internal double TotalQtyProcessed
		{
			get
			{
				double result = 0;
				foreach (AttributeTxQuantityCollection txQty in this)
				{
					result += txQty.QtyProcessed;
				}
				return result;
			}
		}
        internal double TotalQtyReserved
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyReserved;
                }
                return result;
            }
        }
        internal double TotalOutstanding
		{
			// Subtracts the unrounded totals and rounds once to Defaults.STDefaults.QuantDec
			// decimals; for example totals 10 and 3.333 with 2 decimals give 6.67. Math.Round here
			// rounds exact midpoints to even.
			get{ return Math.Round(TotalQty - TotalQtyProcessed, (int)Defaults.STDefaults.QuantDec); }
		}
        internal double TotalQtyIssued
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyIssued;
                }
                return result;
            }
        }
        internal double TotalQtyReceived
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyReceived;
                }
                return result;
            }
        }
        internal double TotalQtyDamaged
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyDamaged;
                }
                return result;
            }
        }
        internal double TotalQtyVariance
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyVariance;
                }
                return result;
            }
        }
        internal double TotalQtyJCTrans
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyJCTrans;
                }
                return result;
            }
        }
        internal double TotalQtyJCWIPAvail
        {
            get
            {
                double result = 0;
                foreach (AttributeTxQuantityCollection txQty in this)
                {
                    result += txQty.QtyJCWIPAvail;
                }
                return result;
            }
        }

        //methods
        public void Load()
        {
            // Requires an attribute group whose GroupID converts to a non-zero integer.
            if (owner == null || Convert.ToInt32(owner.GroupID) == 0)
                throw new EvolutionException("An attribute transaction quantity collection can only be recalled from a saved OrderDetail record.");
            string xAttribute = string.Empty;
            // Takes the serialized attribute text from whichever source this collection was built
            // for.
            switch (qtySource)
            {
                case QuantitySource.InventoryTransaction:
                    xAttribute = Convert.ToString(invTransaction.xAttribute) ?? string.Empty; 
                    break;

                case QuantitySource.InventoryDocument:
                    xAttribute = Convert.ToString(lineDetail.xAttribute) ?? string.Empty; 
                    break;

                case QuantitySource.IBT:
                    xAttribute = Convert.ToString(ibtDetail.xAttribute) ?? string.Empty; 
                    break;

                case QuantitySource.JobCard:
                    xAttribute = Convert.ToString(jobDetail.xAttribute) ?? string.Empty;
                    break;
            }

            // When the line carries serialized data, the deserialized group replaces the item's
            // group through the AttributeGroup setter, which throws if entries exist and the
            // GroupIDs differ; with no data the item's own group is used as it is.
            if (string.Compare(xAttribute, string.Empty, true) != 0)
                this.AttributeGroup = AttributesSerialization.DeserializeGroup(xAttribute);
            // Either level may be null, in which case nothing is loaded.
            if (this.AttributeGroup.AttributeTxQuantityGroup != null
                && this.AttributeGroup.AttributeTxQuantityGroup.AttributeTxQuantity != null)
            {
                foreach (AttributeTxQuantity axQty in this.AttributeGroup.AttributeTxQuantityGroup.AttributeTxQuantity)
                {
                    // Each serialized quantity becomes one child holding a single
                    // AttributeCollection that lists the same Attribute objects.
                    AttributeCollection attributes = new AttributeCollection();
                    foreach (Attribute att in axQty.Attribute)
                    {
                        attributes.Add(att);
                    }
                    // Quantities are copied field by field from the serialized entry into the new
                    // child.
                    AttributeTxQuantityCollection attributeTxQuantity = new AttributeTxQuantityCollection(this)
                    {
                        Qty = axQty.Qty,
                        QtyLastProcessed = axQty.QtyLastProcessed,
                        QtyProcessed = axQty.QtyProcessed,
                        QtyToProcess = axQty.QtyToProcess,
                        QtyReserved = axQty.QtyReserved,
                        QtyIssued = axQty.QtyIssued,
                        QtyReceived = axQty.QtyReceived,
                        QtyDamaged = axQty.QtyDamaged,
                        QtyVariance = axQty.QtyVariance,
                        QtyJCTrans = axQty.QtyJCTrans,
                        QtyJCWIPAvail = axQty.QtyJCWIPAvail
                    };
                    attributeTxQuantity.Add(attributes);
                    InnerList.Add(attributeTxQuantity);
                }
            }
        }
        /// <summary>
        /// Accepts any child as is; its owner is not reassigned to this collection.
        /// </summary>
        public void Add(AttributeTxQuantityCollection txQuantity)
        {
            InnerList.Add(txQuantity);
        }

        /// <summary>
        /// Removes by reference; a child not in the list is ignored.
        /// </summary>
        public void Remove(AttributeTxQuantityCollection txQuantity)
        {
            InnerList.Remove(txQuantity);
        }

        //IEnumerator interface implementation
        public IEnumerator GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
	}

    /// <summary>
    /// One attribute combination's quantities within a line: a flat set of quantity fields plus the
    /// AttributeCollection objects describing the combination, of which Load adds exactly one.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTxQuantityCollection : CollectionBase
    {
        //Constructors
        public AttributeTxQuantityCollection(AttributeTxQuantityGroupCollection txQuantityGroup)
        {
            // The owner links back to the group collection, whose attribute group the setter below
            // compares against.
            owner = txQuantityGroup;
        }
        
        //Member Fields
        AttributeTxQuantityGroupCollection owner;

        private double qty;
        private double qtyPrevious;
        private double qtyToProcess;
        private double qtyLastProcessed;
        private double qtyProcessed;
        private double qtyReserved;
        private double qtyIssued;
        private double qtyReceived;
        private double qtyDamaged;
        private double qtyVariance;
        private double qtyJCTrans;
        private double qtyJCWIPAvail;

        //Indexer
        internal AttributeCollection this[int index]
        {
            get { return (AttributeCollection)InnerList[index]; }
        }

        //Properties
        public AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            get { return owner; }
            set
            {
                // Once attribute collections are held, only an owner whose attribute group has the
                // same GroupID may be assigned; null is rejected.
                if (InnerList.Count != 0)
                {
                    if (value == null || string.Compare(value.AttributeGroup.GroupID, owner.AttributeGroup.GroupID, false) != 0)
                        throw new EvolutionException("The attribute transaction quantity collection's stock item cannot be changed while there are transactions in the collection.");
                }
                owner = value;
            }
        }
        internal double Qty 
        { 
            get { return qty; }
            set { qty = value; }
        }
        internal double QtyPrevious
        {
            get { return qtyPrevious; }
            set { qtyPrevious = value; }
        }
        internal double QtyToProcess 
        { 
            get { return qtyToProcess; }
            set { qtyToProcess = value; }
        }
        internal double QtyLastProcessed
        {
            get { return qtyLastProcessed; }
            set { qtyLastProcessed = value; }
        }
        internal double QtyProcessed 
        {
            get { return qtyProcessed; }
            set { qtyProcessed = value; }
        }
        internal double QtyReserved 
        {
            get { return qtyReserved; }
            set { qtyReserved = value; }
        }
        internal double QtyIssued
        {
            get { return qtyIssued; }
            set { qtyIssued = value; }
        }
        internal double QtyReceived 
        {
            get { return qtyReceived; }
            set { qtyReceived = value; }
        }
        internal double QtyDamaged
        {
            get { return qtyDamaged; }
            set { qtyDamaged = value; }
        }
        internal double QtyVariance 
        {
            get { return qtyVariance; }
            set { qtyVariance = value; }
        }
        internal double QtyJCTrans 
        {
            get { return qtyJCTrans; }
            set { qtyJCTrans = value; }
        }
        internal double QtyJCWIPAvail 
        {
            get { return qtyJCWIPAvail; }
            set { qtyJCWIPAvail = value; }
        }
        internal double QtyOutstanding
        {
            // Qty less QtyProcessed, rounded to QuantDec; for example Qty 5 and QtyProcessed 2
            // give 3.
            get { return Math.Round(Qty - QtyProcessed, (int)Defaults.STDefaults.QuantDec); }
        }

        //methods
        public void Add(AttributeCollection attribute)
        {
            InnerList.Add(attribute);
        }

        public void Remove(AttributeCollection attribute)
        {
            InnerList.Remove(attribute);
        }

        internal void UpdateProcessed()
        {
            // The assignment yields QtyToProcess, so it sets QtyLastProcessed and adds the same
            // amount to QtyProcessed; for example ToProcess 3 and Processed 5 give LastProcessed 3
            // and Processed 8. QtyToProcess is left as it is, so each further call adds it again.
            this.QtyProcessed += (this.QtyLastProcessed = this.QtyToProcess);
        }
        //IEnumerator interface implementation
        public IEnumerator GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
    }

    /// <summary>
    /// Attributes belonging to one stock item, ledger account or quantity collection; each
    /// constructor sets only one of these contexts and the others stay null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeCollection : CollectionBase
    {
        //Inner Fields
		private InventoryItem stockItem;
        private GLAccount account;
        private AttributeTxQuantityCollection txQuantity;
        
		//Constructors
        public AttributeCollection() { }
		public AttributeCollection(InventoryItem stockItem) { this.stockItem = stockItem; }
        public AttributeCollection(GLAccount account) { this.account = account; }
        public AttributeCollection(AttributeTxQuantityCollection attributeTxQuantity) { this.txQuantity = attributeTxQuantity; }

        //Indexer
        internal Attribute this[int index]
        {
            get { return (Attribute)InnerList[index]; }
        }
        internal Attribute this[AttributeType type, AttributeValue value]
        {
            get
            {
                // Matches on both type and value, comparing the attribute's text IDs with the
                // numeric IDs converted to text, case-sensitively; throws when no attribute
                // matches.
                foreach (Attribute att in InnerList)
                {
                    if (string.Compare(att.TypeID, Convert.ToString(type.ID), false) == 0
                        && string.Compare(att.ValueID, Convert.ToString(value.ID), false) == 0)
                        return att;
                }
                throw new EvolutionException("Attribute not found in collection");
            }
        }

        //Properties
        internal InventoryItem InventoryItem
		{
			get{return stockItem;}
			set
			{
				// While attributes are held and an item is set, only an item with the same ID may
				// be assigned, and null is rejected.
				if (InnerList.Count != 0 && stockItem != null)
				{
					if (value == null || (value.ID != stockItem.ID))
						throw new EvolutionException("The attribute collection's stock item cannot be changed while there are attributes in the collection.");
				}
				stockItem = value;
			}
		}
        internal GLAccount Account
        {
            get { return account; }
            set
            {
                // Same rule for the ledger account, compared by ID.
                if (InnerList.Count != 0 && account != null)
                {
                    if (value == null || (value.ID != account.ID))
                        throw new EvolutionException("The attribute collection's ledger account cannot be changed while there are attributes in the collection.");
                }
                account = value;
            }
        }

        //methods
		public void Add(Attribute attr)
		{
			InnerList.Add(attr);
		}

        /// <summary>
        /// Removes by reference; an attribute not in the list is ignored.
        /// </summary>
        public void Remove(Attribute attr)
		{
			InnerList.Remove(attr);
		}

        //IEnumerator interface implementation
        public IEnumerator GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
    }

}
