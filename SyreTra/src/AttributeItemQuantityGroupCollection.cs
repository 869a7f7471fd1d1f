/*
 * Reads the per-combination stock quantities of one attribute item from the XML in its
 * InventoryQty record and totals them. The constructor binds the collection to its InventoryQty
 * and calls Load, but only when the item is an attribute item with variable attributes; otherwise
 * the collection stays empty and unowned. Load deserializes the XML into an AttributeGroup and
 * turns each stored AttributeQuantity into one AttributeItemQuantityCollection, copying its twelve
 * quantities and wrapping its attributes in one AttributeCollection. The Total properties then add
 * up a single quantity field across all those entries.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;



namespace SyreTra
{
    /// <summary>
    /// Represents a collection of attribute item quantities.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeItemQuantityGroupCollection : CollectionBase, IEnumerable
    {
        #region Private fields

        /// <summary>
        /// Stays null when the constructor returns early, so null here means the item is not a
        /// variable-attribute item and nothing was loaded.
        /// </summary>
        private InventoryQty _Owner = null;
        private AttributeModule _AttributeModule;
        private AttributeItemQuantityCollection _AttributeItemQuantity;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of an AttributeQuanityCollection.
        /// </summary>
        /// <param name="itemQty">The InventoryItemQuantity object the collection is to belong to.</param>
        public AttributeItemQuantityGroupCollection(InventoryQty itemQty)
        {
            // Set before the early return below, so the module is Inventory even for collections
            // that never load.
            _AttributeModule = AttributeModule.Inventory;

            // Both conditions must hold for loading; if either is false the owner is not recorded
            // and Load is never called from here.
            if (!itemQty.InventoryItem.IsAttribute ||
                !itemQty.InventoryItem.HasVariableAttributes)
                return;

            this._Owner = itemQty;

            // Load needs _Owner set first, because it reads the attribute XML and item code
            // through it.
            this.Load();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Indexes a single item from the collection.
        /// </summary>
        internal AttributeItemQuantityCollection this[int index]
        {
            // The cast assumes every entry is an AttributeItemQuantityCollection; Load and Add
            // only ever put that type into the list.
            get { return (AttributeItemQuantityCollection)InnerList[index]; }
        }

        internal AttributeModule AttributeModule
		{
			get { return _AttributeModule; }
			set { _AttributeModule = value; }
		}

		/// <summary>
		/// Gets/Sets the InventoryQty object the Stock object it belongs to.
		/// </summary>
		internal InventoryQty InventoryQuantity
		{
			get { return this._Owner; }
			set
			{
                // While quantities are loaded, the owner may only be replaced by an InventoryQty
                // with the same ID; null or a different ID throws. When the list is empty any
                // value is accepted, including null.
                if (this.InnerList.Count != 0)
				{
                    if (value == null || value.ID != this._Owner.ID)
							throw new EvolutionException("The attribute item quantity collection's attribute item cannot be changed while there are quantities in the collection.");
				}

				this._Owner = value;
			}
		}

		/// <summary>
		/// Gets the QtyOnHand across all attribute Groups.
		/// </summary>
        internal double TotalQtyOnHand
        {
            get
            {
                // Each Total property works this way: it starts at 0 and adds one field from every
                // combination, so an empty collection totals 0. For example, combinations holding
                // QtyOnHand 5 and 3 give a TotalQtyOnHand of 8.
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyOnHand; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the QtyOnSO across all attribute Groups.
		/// </summary>
        internal double TotalQtyOnSO
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyOnSO; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the QtyOnPO across all attribute Groups.
		/// </summary>
        internal double TotalQtyOnPO
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyOnPO; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the QtyReserved across all attribute Groups.
		/// </summary>
        internal double TotalQtyReserved
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyReserved; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the TotalQtyToDeliver across all attribute Groups.
		/// </summary>
        internal double TotalQtyToDeliver
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyToDeliver; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the QtyJCWIP across all attribute Groups.
		/// </summary>
        internal double TotalQtyJCWIP
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyJCWIP; }
                return qty;
            }
        }
        
        /// <summary>
        /// Sums QtyMFPWIP across all attribute combinations in the same way as the totals above.
        /// </summary>
        internal double TotalQtyMFPWIP
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyMFPWIP; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the LastGrvCount across all attribute Groups.
		/// </summary>
        internal double TotalQtyLastGrvCount
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyLastGrvCount; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the TotalQtyIBTToIssue across all attribute Groups.
		/// </summary>
        internal double TotalQtyIBTToIssue
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyIBTToIssue; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the TotalQtyIBTToReceive across all attribute Groups.
		/// </summary>
        internal double TotalQtyIBTToReceive
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyIBTToReceive; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the TotalQtyIBTIssued across all attribute Groups.
		/// </summary>
        internal double TotalQtyIBTIssued
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyIBTIssued; }
                return qty;
            }
        }

		/// <summary>
		/// Gets the TotalQtyIBTReceived across all attribute Groups.
		/// </summary>
        internal double TotalQtyIBTReceived
        {
            get
            {
                double qty = 0;
                foreach (AttributeItemQuantityCollection ptr in this.InnerList)
                { qty += ptr.QtyIBTReceived; }
                return qty;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Fills the list from the owner's stored attribute XML, replacing whatever the list
        /// already holds, so calling Load again does not duplicate the entries.
        /// </summary>
        public void Load()
        {
            if (this._Owner != null && this._Owner.InventoryItem.IsAttribute && 
                this._Owner.InventoryItem.HasVariableAttributes)
            {
                // For a variable-attribute item, empty XML throws an error that names the item
                // code, so the bad record can be identified.
                if(string.IsNullOrEmpty((string)this._Owner.xAttribute)) throw new EvolutionException(string.Format("Invalid or empty attribute quantity entry for attribute item '{0}'.", 
                    this._Owner.InventoryItem.Code));
            }

            // Covers the remaining cases: no owner at all, or empty XML on an item that is not a
            // variable-attribute item, both end in a generic error.
            if ( _Owner == null || string.IsNullOrEmpty((string)this._Owner.xAttribute))
                throw new EvolutionException("An attribute item quantity collection can only be recalled from a saved InventoryItem record.");

            // The null fallback and the empty-string test below cannot change the outcome here,
            // because the checks above already guarantee non-empty XML.
            string xml = (string)this._Owner.xAttribute ?? string.Empty;

            AttributeGroup group = null;
            if (string.Compare(xml, string.Empty, true) != 0)
                group = AttributesSerialization.DeserializeGroup(xml);

            // A group with no quantity section, or no quantity entries, leaves the collection
            // empty without an error.
            if (group.AttributeQuantityGroup != null && group.AttributeQuantityGroup.AttributeQuantity != null)
            {
                this.InnerList.Clear();
                foreach (AttributeQuantity quantity in group.AttributeQuantityGroup.AttributeQuantity)
                {
                    // The attributes of one stored quantity entry become one AttributeCollection,
                    // so each combination carries its own attribute set.
                    AttributeCollection attColl = new AttributeCollection();
                    foreach (Attribute att in quantity.Attribute)
                    { attColl.Add(att); }

                    // The new entry is given this collection as its owner, so it can reach back to
                    // the group.
                    AttributeItemQuantityCollection quantityColl = new AttributeItemQuantityCollection(this);
                    quantityColl.QtyOnHand = quantity.QtyOnHand;
                    quantityColl.QtyOnSO = quantity.QtyOnSO;
                    quantityColl.QtyOnPO = quantity.QtyOnPO;
                    quantityColl.QtyReserved = quantity.QtyReserved;
                    quantityColl.QtyToDeliver = quantity.QtyToDeliver;
                    quantityColl.QtyJCWIP =  quantity.QtyJCWIP;
                    quantityColl.QtyMFPWIP =  quantity.QtyMFPWIP;
                    quantityColl.QtyLastGrvCount =  quantity.QtyLastGrvCount;
                    quantityColl.QtyIBTToIssue =  quantity.QtyIBTToIssue;
                    quantityColl.QtyIBTToReceive =  quantity.QtyIBTToReceive;
                    quantityColl.QtyIBTIssued =  quantity.QtyIBTIssued;
                    quantityColl.QtyIBTReceived =  quantity.QtyIBTReceived;

                    // Each combination holds exactly one AttributeCollection after loading.
                    quantityColl.Add(attColl);
                    this.InnerList.Add(quantityColl);
                }
            }
        }

        /// <summary>
		/// Adds an stock attribute quantity to the collection.
		/// </summary>
		/// <param name="itemQuantity">The attribute quantity to add to the collection.</param>
		public void Add ( AttributeItemQuantityCollection itemQuantity )
		{
			// No check for duplicates or for a matching owner; the same object can be added twice
			// and would then be counted twice in every total.
			InnerList.Add ( itemQuantity );
		}

		/// <summary>
		/// Removes an attribute quantity from the collection.
		/// </summary>
		/// <param name="itemQuantity">The attribute quantity to remove from the collection.</param>
		public void Remove ( AttributeItemQuantityCollection itemQuantity )
		{
			InnerList.Remove ( itemQuantity );
		}

        /// <summary>
        /// Returns the InnerList enumerator
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            // Hides the CollectionBase enumerator and iterates the raw inner list directly.
            return InnerList.GetEnumerator();
        }

        #endregion Methods
    }
}
