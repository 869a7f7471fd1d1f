namespace SyreTra
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    using SyreTra.Internal.Database;

    // Copy of AttributeItemQuantityGroupCollection; the built copy is AttributeItemQuantityGroupCollection.cs.
#if SDK_COPIES
    /// <summary>
    /// Summary description for AttributeItemQty.
    /// </summary>
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesMustBeComVisible"),
    ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeItemQuantityGroupCollection : CollectionBase, IEnumerable
    {
        /// <summary>
        /// Stays null when the item is not a variable-attribute item, because the constructor
        /// returns before assigning it.
        /// </summary>
        private InventoryQty owner;
        private AttributeModule attributeModule;
        private AttributeItemQuantityCollection attributeItemQuantity;

        /// <summary>
        /// For an item that is not an attribute item, or has no variable attributes, the
        /// constructor returns early: the collection stays empty, owner stays null and nothing is
        /// read from the database.
        /// </summary>
        public AttributeItemQuantityGroupCollection(InventoryQty itemQty)
        {
            // Set before the early return, so every instance reports the inventory module even
            // when no quantities are loaded.
            this.attributeModule = AttributeModule.Inventory;
            if (!itemQty.InventoryItem.IsAttribute || !itemQty.InventoryItem.HasVariableAttributes)
            {
                return;
            }

            this.owner = itemQty;
            this.Load();
        }

        internal AttributeItemQuantityCollection this[int index]
        {
            get
            {
                return (AttributeItemQuantityCollection)this.InnerList[index];
            }
        }

        internal AttributeModule AttributeModule
        {
            get
            {
                return this.attributeModule;
            }

            set
            {
                this.attributeModule = value;
            }
        }

        /// <summary>
        /// Only reassigns when the collection is empty, or when the new owner has the same ID as
        /// the current one, so loaded quantities never end up attached to a different stock item.
        /// </summary>
        internal InventoryQty InventoryQuantity
        {
            get
            {
                return this.owner;
            }

            set
            {
                // Only allow changes if the collection is empty to prevent data integrity issues.
                if (this.InnerList.Count != 0)
                {
                    // A null value is rejected here too, so clearing the owner of a populated
                    // collection throws instead of leaving quantities without an item.
                    if (value == null || value.ID != this.owner.ID)
                    {
                        throw new EvolutionException("The attribute item quantity collection's attribute item cannot be changed while there "
                            + "are quantities in the collection.");
                    }
                }

                this.owner = value;
            }
        }

        /// <summary>
        /// The Total properties each add up one quantity field over every combination; an empty
        /// collection gives 0. For example, three combinations holding 2, 5 and 0 on hand give 7.
        /// </summary>
        internal double TotalQtyOnHand
        {
            get  
            {
                double qtyOnHand = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyOnHand += list.QtyOnHand;
                }

                return qtyOnHand;
            }
        }

        internal double TotalQtyOnSO
        {
            get
            {
                double qtyOnSO = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyOnSO += list.QtyOnSO;
                }

                return qtyOnSO;
            }
        }

        internal double TotalQtyOnPO
        {
            get
            {
                double qtyOnPO = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyOnPO += list.QtyOnPO;
                }

                return qtyOnPO;
            }
        }

        internal double TotalQtyReserved
        {
            get
            {
                double qtyReserved = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyReserved += list.QtyReserved;
                }

                return qtyReserved;
            }
        }

        internal double TotalQtyToDeliver
        {
            get
            {
                double qtyToDeliver = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyToDeliver += list.QtyToDeliver;
                }

                return qtyToDeliver;
            }
        }

        internal double TotalQtyJCWIP
        {
            get
            {
                double qtyJCWIP = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyJCWIP += list.QtyJCWIP;
                }

                return qtyJCWIP;
            }
        }

        internal double TotalQtyMFPWIP
        {
            get
            {
                double qtyMFPWIP = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyMFPWIP += list.QtyMFPWIP;
                }

                return qtyMFPWIP;
            }
        }

        internal double TotalQtyLastGrvCount
        {
            get
            {
                double qtyLastGrvCount = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyLastGrvCount += list.QtyLastGrvCount;
                }

                return qtyLastGrvCount;
            }
        }

        internal double TotalQtyIBTToIssue
        {
            get
            {
                double qtyIBTToIssue = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyIBTToIssue += list.QtyIBTToIssue;
                }

                return qtyIBTToIssue;
            }
        }

        internal double TotalQtyIBTToReceive
        {
            get
            {
                double qtyIBTToReceive = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyIBTToReceive += list.QtyIBTToReceive;
                }

                return qtyIBTToReceive;
            }
        }

        internal double TotalQtyIBTIssued
        {
            get
            {
                double qtyIBTIssued = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyIBTIssued += list.QtyIBTIssued;
                }

                return qtyIBTIssued;
            }
        }

        internal double TotalQtyIBTReceived
        {
            get
            {
                double qtyIBTReceived = 0;
                foreach (AttributeItemQuantityCollection list in this.InnerList)
                {
                    qtyIBTReceived += list.QtyIBTReceived;
                }

                return qtyIBTReceived;
            }
        }

        /// <summary>
        /// Rebuilds the combinations from the owner's serialized attribute string, replacing any
        /// combinations already in the list, so calling Load again does not duplicate them or
        /// change the totals.
        /// </summary>
        public void Load()
        {
            if (this.owner != null && this.owner.InventoryItem.IsAttribute && this.owner.InventoryItem.HasVariableAttributes)
            {
                // A variable-attribute item with no stored attribute string is treated as corrupt
                // data, and the message names the item code.
                if (string.IsNullOrEmpty((string)this.owner.xAttribute))
                {
                    throw new EvolutionException(string.Format("Invalid or empty attribute quantity entry for attribute item '{0}'.", this.owner.InventoryItem.Code));
                }
            }

            // Any owner that is null, or that has an empty attribute string, is refused. This
            // includes items without variable attributes, so Load only succeeds for saved items
            // that carry serialized attribute quantities.
            if (this.owner == null || string.IsNullOrEmpty((string)this.owner.xAttribute))
            {
                throw new EvolutionException("An attribute item quantity collection can only be recalled from a saved InventoryItem record.");
            }

            string serialString = (string)this.owner.xAttribute ?? string.Empty;

            AttributeGroup attributeGroup = null;
            if (string.Compare(serialString, string.Empty, true) != 0)
            {
                attributeGroup = AttributesSerialization.DeserializeGroup(serialString);
            }

            // A group without a quantity section, or with no quantity entries, leaves the
            // collection unchanged instead of failing.
            if (attributeGroup.AttributeQuantityGroup != null && attributeGroup.AttributeQuantityGroup.AttributeQuantity != null)
            {
                this.InnerList.Clear();
                foreach (AttributeQuantity quantity in attributeGroup.AttributeQuantityGroup.AttributeQuantity)
                {
                    AttributeCollection collection = new AttributeCollection();

                    foreach (Attribute attribute in quantity.Attribute)
                    {
                        collection.Add(attribute);
                    }

                    // Create the quantities collection
                    AttributeItemQuantityCollection attributeItemQuantity = new AttributeItemQuantityCollection(this)
                    {
                        QtyOnHand = quantity.QtyOnHand,
                        QtyOnSO = quantity.QtyOnSO,
                        QtyOnPO = quantity.QtyOnPO,
                        QtyReserved = quantity.QtyReserved,
                        QtyToDeliver = quantity.QtyToDeliver,
                        QtyJCWIP = quantity.QtyJCWIP,
                        QtyMFPWIP = quantity.QtyMFPWIP,
                        QtyLastGrvCount = quantity.QtyLastGrvCount,
                        QtyIBTToIssue = quantity.QtyIBTToIssue, 
                        QtyIBTToReceive = quantity.QtyIBTToReceive,
                        QtyIBTIssued = quantity.QtyIBTIssued,
                        QtyIBTReceived = quantity.QtyIBTReceived, 
                    };
                    // add the attribute collection
                    attributeItemQuantity.Add(collection);

                    // Each serialized quantity entry becomes one combination: a single attribute
                    // set together with its twelve quantity figures.
                    this.InnerList.Add(attributeItemQuantity);
                }
            }
        }

        /// <summary>
        /// Adds a new attribute combination
        /// </summary>
        /// <param name="itemQuantity">The inventory attribute combination</param>         
        public void Add(AttributeItemQuantityCollection itemQuantity)
        {
            // No check is made for duplicates or for the combination's owner, so adding the same
            // combination twice counts it twice in every total.
            this.InnerList.Add(itemQuantity);
        }

        /// <summary>
        /// Removes a new attribute combination
        /// </summary>
        /// <param name="itemQuantity">The inventory attribute combination</param> 
        public void Remove(AttributeItemQuantityCollection itemQuantity)
        {
            this.InnerList.Remove(itemQuantity);
        }

        /// <summary>
        /// Returns an enumerator over the attribute combinations
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            // Hides the CollectionBase enumerator but returns the same inner-list enumerator, so
            // callers see the items in insertion order either way.
            return this.InnerList.GetEnumerator();
        }
    }
#endif

    /// <summary>
    /// One attribute combination: the attribute sets it holds plus its quantities, each of which
    /// starts at 0 until Load or a caller assigns it.
    /// </summary>
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesMustBeComVisible"),
    ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeItemQuantityCollection : CollectionBase, IEnumerable
    {
        private AttributeItemQuantityGroupCollection owner;
        private double qtyOnHand = 0;
        private double qtyOnSO = 0;
        private double qtyOnPO = 0;
        private double qtyReserved = 0;
        private double qtyToDeliver = 0;
        private double qtyJCWIP = 0;
        private double qtyMFPWIP = 0;
        private double qtyLastGrvCount = 0;
        private double qtyIBTToIssue = 0;
        private double qtyIBTToReceive = 0;
        private double qtyIBTIssued = 0;
        private double qtyIBTReceived = 0;

        public AttributeItemQuantityCollection(AttributeItemQuantityGroupCollection itemQuantityGroup)
        {
            this.owner = itemQuantityGroup;
        }

        internal AttributeCollection this[int index]
        {
            get
            {
                return (AttributeCollection)this.InnerList[index];
            }
        }

        public AttributeItemQuantityGroupCollection AttributeItemQuantityGroup
        {
            get
            {
                return this.owner;
            }

            // While attribute sets are present, moving to a different owner, or clearing it to null,
            // is refused.
            set
            {
                // Only allow changes if the collection is empty to prevent data integrity issues.
                if (this.InnerList.Count != 0 && value != this.owner)
                {
                    throw new EvolutionException("The attribute quantity collection's stock item cannot be changed while there "
                        + "are quantities in the collection.");
                }

                this.owner = value;
            }
        }

        /// <summary>
        /// Quantity on Hand
        /// </summary>
        internal double QtyOnHand
        {
            get 
            {
                return this.qtyOnHand;
            }

            set
            {
                this.qtyOnHand = value;
            }
        }

        /// <summary>
        /// Quantity on SO
        /// </summary>
        internal double QtyOnSO
        {
            get
            {
                return this.qtyOnSO;
            }

            set
            {
                this.qtyOnSO = value;
            }
        }

        /// <summary>
        /// Quantity on PO
        /// </summary>
        internal double QtyOnPO
        {
            get
            {
                return this.qtyOnPO;
            }

            set
            {
                this.qtyOnPO = value;
            }
        }

        /// <summary>
        /// Quantity reserved
        /// </summary>
        internal double QtyReserved
        {
            get
            {
                return this.qtyReserved;
            }

            set
            {
                this.qtyReserved = value;
            }
        }

        /// <summary>
        /// Quantity to Deliver
        /// </summary>
        internal double QtyToDeliver
        {
            get
            {
                return this.qtyToDeliver;
            }

            set
            {
                this.qtyToDeliver = value;
            }
        }

        /// <summary>
        /// Quantity Job Costing WIP
        /// </summary>
        internal double QtyJCWIP
        {
            get
            {
                return this.qtyJCWIP;
            }

            set
            {
                this.qtyJCWIP = value;
            }
        }

        /// <summary>
        /// Quantity manufacturing WIP
        /// </summary>
        internal double QtyMFPWIP
        {
            get
            {
                return this.qtyMFPWIP;
            }

            set
            {
                this.qtyMFPWIP = value;
            }
        }

        /// <summary>
        /// Quantity on last GRV issued
        /// </summary>
        internal double QtyLastGrvCount
        {
            get
            {
                return this.qtyLastGrvCount;
            }

            set
            {
                this.qtyLastGrvCount = value;
            }
        }

        /// <summary>
        /// Quantity on IBT Issue
        /// </summary>
        internal double QtyIBTToIssue
        {
            get
            {
                return this.qtyIBTToIssue;
            }

            set
            {
                this.qtyIBTToIssue = value;
            }
        }

        /// <summary>
        /// Quantity to receive IBT
        /// </summary>
        internal double QtyIBTToReceive
        {
            get
            {
                return this.qtyIBTToReceive;
            }

            set
            {
                this.qtyIBTToReceive = value;
            }
        }

        /// <summary>
        /// Quantity IBT Issued
        /// </summary>
        internal double QtyIBTIssued
        {
            get
            {
                return this.qtyIBTIssued;
            }

            set
            {
                this.qtyIBTIssued = value;
            }
        }

        /// <summary>
        /// Quantity IBT Received
        /// </summary>
        internal double QtyIBTReceived
        {
            get
            {
                return this.qtyIBTReceived;
            }

            set
            {
                this.qtyIBTReceived = value;
            }
        }

        /// <summary>
        /// Adds a new attribute
        /// </summary>
        /// <param name="attribute">The attribute item</param>         
        public void Add(AttributeCollection attribute)
        {
            // Load adds exactly one attribute set per combination; Add itself does not limit how
            // many sets a combination holds.
            this.InnerList.Add(attribute);
        }

        /// <summary>
        /// Removes an attribute
        /// </summary>
        /// <param name="attribute">The attribute item</param> 
        public void Remove(AttributeCollection attribute)
        {
            this.InnerList.Remove(attribute);
        }

        /// <summary>
        /// Returns an enumerator over the attribute collections
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            return this.InnerList.GetEnumerator();
        }
    }

}
