/*
 * Holds the twelve stock quantities for one attribute combination, together with the
 * AttributeCollection that identifies it. Each instance belongs to an
 * AttributeItemQuantityGroupCollection, which creates it while loading the stored XML, sets every
 * quantity and adds one attribute set. The group then sums these quantities across combinations.
 * The quantities are plain stored values; nothing here checks their signs or keeps them consistent
 * with each other.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using IGReferenceData;


namespace SyreTra
{
    /// <summary>
    /// Represents a collection of attribute item quantities.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeItemQuantityCollection : CollectionBase, IEnumerable
    {
        #region Private fields

        /// <summary>
        /// The group this combination belongs to, taken from the constructor and changeable through
        /// AttributeItemQuantityGroup.
        /// </summary>
        private AttributeItemQuantityGroupCollection _Owner;

        /// <summary>
        /// Every quantity starts at 0, so a field the loader never sets adds nothing to the group
        /// totals.
        /// </summary>
        private double _QtyOnHand = 0;
        private double _QtyOnSO = 0;
        private double _QtyOnPO = 0;
        private double _QtyReserved = 0;
        private double _QtyToDeliver = 0;
        private double _QtyJCWIP = 0;
        private double _QtyMFPWIP = 0;
        private double _QtyLastGrvCount = 0;
        private double _QtyIBTToIssue = 0;
        private double _QtyIBTToReceive = 0;
        private double _QtyIBTIssued = 0;
        private double _QtyIBTReceived = 0;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of an AttributeQuanityCollection.
        /// </summary>
        /// <param name="itemQuantityGroup">The AttributeGroupCollection object the collection is to belong to.</param>
        public AttributeItemQuantityCollection(AttributeItemQuantityGroupCollection itemQuantityGroup)
        {
            _Owner = itemQuantityGroup;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Indexes a single item from the collection.
        /// </summary>
        internal AttributeCollection this[int index]
        {
            // The cast assumes only AttributeCollection objects are stored, which Add enforces
            // through its parameter type.
            get { return (AttributeCollection)InnerList[index]; }
        }

        /// <summary>
        /// Gets/Sets the AttributeGroupCollection object the AttributeGroup object it belongs to.
        /// </summary>
        public AttributeItemQuantityGroupCollection AttributeItemQuantityGroup
        {
            get { return _Owner; }
            set
            {
                // Once attribute sets are present, moving the entry to a different group, or
                // clearing the owner to null, is refused.
                if (InnerList.Count != 0)
                {
                    if (value != _Owner)
                        throw new EvolutionException("The attribute quantity collection's stock item cannot be changed while there are quantities in the collection.");
                }
                _Owner = value;
            }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyOnHand
        {
            get { return this._QtyOnHand; }
            set { this._QtyOnHand = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyOnSO
        {
            get { return this._QtyOnSO; }
            set { this._QtyOnSO = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyOnPO
        {
            get { return this._QtyOnPO; }
            set { this._QtyOnPO = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyReserved
        {
            get { return this._QtyReserved; }
            set { this._QtyReserved = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyToDeliver
        {
            get { return this._QtyToDeliver; }
            set { this._QtyToDeliver = value; }
        }
        
        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyJCWIP
        {
            get { return this._QtyJCWIP; }
            set { this._QtyJCWIP = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyMFPWIP
        {
            get { return this._QtyMFPWIP; }
            set { this._QtyMFPWIP = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyLastGrvCount
        {
            get { return this._QtyLastGrvCount; }
            set { this._QtyLastGrvCount = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyIBTToIssue
        {
            get { return this._QtyIBTToIssue; }
            set { this._QtyIBTToIssue = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyIBTToReceive
        {
            get { return this._QtyIBTToReceive; }
            set { this._QtyIBTToReceive = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyIBTIssued
        {
            get { return this._QtyIBTIssued; }
            set { this._QtyIBTIssued = value; }
        }

        /// <summary>
        /// The number of items in the group
        /// </summary>
        internal double QtyIBTReceived
        {
            get { return this._QtyIBTReceived; }
            set { this._QtyIBTReceived = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
		/// Adds an stock attribute quantity to the collection.
		/// </summary>
		/// <param name="attribute">The attribute quantity to add to the collection.</param>
		public void Add(AttributeCollection attribute)
        {
            // No duplicate check; adding the same attribute set twice stores it twice.
            InnerList.Add(attribute);
        }

		/// <summary>
		/// Removes an attribute quantity from the collection.
		/// </summary>
		/// <param name="attribute">The attribute quantity to remove from the collection.</param>
		public void Remove ( AttributeCollection attribute)
        {
            InnerList.Remove ( attribute );
        }

        /// <summary>
        /// Returns the InnerList enumerator
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            // Hides the CollectionBase enumerator and iterates the inner list directly.
            return InnerList.GetEnumerator();
        }

        #endregion Methods
    }
}
