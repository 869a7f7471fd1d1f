/*
 * Base for purchasing documents. It holds a lazily created collection of additional cost
 * allocations, saves that collection after the document itself, and rounds prices to the
 * configured number of cost decimals.
 */
using System;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>Base class for purchases documents such as the <see cref="PurchaseOrder"/> and <see cref="FileImport"/> document objects.</summary>
	public abstract class PurchasesDocumentBase : OrderBase {
		/// <summary>
		/// Stays null until AdditionalCosts is first read, or until a Clone or Detach copies an
		/// existing collection.
		/// </summary>
		internal CostAllocationCollection additionalCosts = null;

		#region Constructors
		/// <summary>Default constructor allows a new <see cref="PurchasesDocumentBase"/> to be created.</summary>
		protected internal PurchasesDocumentBase() { }

		/// <summary>Constructor allowing a new purchases document to be created with the specified ID.</summary>
		/// <param name="id">Unique ID to locate the <see cref="PurchaseOrder"/> record.</param>
		protected internal PurchasesDocumentBase(long id) : base(id) { }

		/// <summary>Constructor allowing a new purchases document to be created with the specified ID.</summary>
		/// <param name="id">Unique ID to locate the <see cref="PurchaseOrder"/> record.</param>
		/// <param name="ArchiveDoc">Archive document the new object is linked to.</param>
		protected internal PurchasesDocumentBase(long id, OrderBase ArchiveDoc) : base(id, ArchiveDoc) { }
		#endregion

		#region Constructors
		/// <summary>Constructor allowing a new purchases document to be created with the specified document number.</summary>
		/// <param name="orderNumber">Order number to use for new document.</param>
		/// <param name="documentType">Type of document to create a new document for.</param>
		protected internal PurchasesDocumentBase(string orderNumber, DocumentType documentType) : base(orderNumber, documentType) { }

		/// <summary>Constructor allows a new PurchaseOrder document to be created with the specified order number.</summary>
		/// <param name="orderNumber">Order number to use for record.</param>
		/// <param name="orderNumber2">Supplier's order number to use for record.</param>
		/// <param name="documentType">Type of document to be created.</param>
		/// <param name="documentFlag">Contains the document flag value.</param>
		protected internal PurchasesDocumentBase(string orderNumber, DocumentType documentType, string orderNumber2, int documentFlag) : base(orderNumber, documentType, orderNumber2, documentFlag) { }
		#endregion

      protected internal override void OnSave() {
			// The document is saved first, so if that save throws, the allocations are never
			// saved.
			base.OnSave();
			if ( additionalCosts != null )
				additionalCosts.Save();
		}
      
		#region Other Properties
		public CostAllocationCollection AdditionalCosts {
			get {
				// Never returns null: on first read it creates an empty collection owned by this
				// document.
				if ( additionalCosts == null )
					additionalCosts = new CostAllocationCollection(this);
				return additionalCosts;
			}
		}
		#endregion

		internal override double OnRoundSellingPrice(double value) {
			// Uses Math.Round's default to-even midpoint rule; for example, with 4 cost decimals
			// 12.34567 becomes 12.3457 and 1.00005 becomes 1.0000.
			return Math.Round(value, (int)Defaults.STDefaults.iCostDecimals);
		}

	}
}
