/*
 * Base for purchase documents that owns a lazily created collection of additional cost
 * allocations. The collection is saved after the document itself, and selling prices are rounded
 * to the configured cost decimals.
 */
namespace SyreTra
{
    using System;

    public abstract class PurchasesDocumentBase : OrderBase
    {
        /// <summary>
        /// Remains null until AdditionalCosts is read or a copy assigns it, so a document that
        /// never touches costs saves none.
        /// </summary>
        internal CostAllocationCollection additionalCosts;
        #region Construction

        protected internal PurchasesDocumentBase()
        { }

        protected internal PurchasesDocumentBase(long id) : base(id) 
        { }

        protected internal PurchasesDocumentBase(long id, OrderBase ArchiveDoc)
            : base(id, ArchiveDoc)
        { }

        protected internal PurchasesDocumentBase(string orderNumber, DocumentType documentType)
            : base(orderNumber, documentType)
        { }

        protected internal PurchasesDocumentBase(string orderNumber, DocumentType documentType, string orderNumber2, int documentFlag)
            : base(orderNumber, documentType, orderNumber2, documentFlag)
        { }

        #endregion

        #region Public properties

        /// <summary>
        /// The document is saved first, then its cost allocations.
        /// </summary>
        protected internal override void OnSave()
        {
            base.OnSave();

            if (additionalCosts != null)
                additionalCosts.Save();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Creates the collection on first access with this document as owner, so it never returns
        /// null.
        /// </summary>
        public CostAllocationCollection AdditionalCosts
        {
            get
            {
                if (additionalCosts == null)
                    additionalCosts = new CostAllocationCollection(this);

                return additionalCosts;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// For example, with two cost decimals 12.345 rounds to 12.34 under Math.Round's default
        /// midpoint rule.
        /// </summary>
        internal override double OnRoundSellingPrice(double value)
        {
            return Math.Round(value, (int)Evolution.Defaults.STDefaults.iCostDecimals);
        }
        #endregion
    }
}
