/*
 * Holds a list of Attribute objects tied to a stock item, a ledger account or a
 * transaction-quantity collection, whichever the constructor was given. The class is exposed to
 * COM with a dual interface. Lookup by type and value scans the whole list. The owner setters
 * refuse to switch owners once the list holds attributes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AttributeCollection : CollectionBase, IEnumerable
	{
		private InventoryItem stockItem;
		private GLAccount account;
		private AttributeTxQuantityCollection txQuantity;

		public AttributeCollection (){}
		public AttributeCollection (InventoryItem stockItem)
		{
			this.stockItem = stockItem;
		}
		public AttributeCollection (GLAccount account)
		{
			this.account = account;
		}
		public AttributeCollection (AttributeTxQuantityCollection attributeTxQuantity)
		{
			txQuantity = attributeTxQuantity;
		}

		internal Attribute this[int index] { get { return ((Attribute) InnerList[index]); } }
		/// <summary>
		/// Returns the first attribute whose TypeID and ValueID strings equal the text of type.ID
		/// and value.ID. With no match it throws EvolutionException rather than returning null.
		/// </summary>
		internal Attribute this[AttributeType type, AttributeValue value] 
		{ 
			get 
			{ 
				foreach (Attribute attr in InnerList)
					if (string.Compare(attr.TypeID,  type.ID.ToString()) == 0 && string.Compare(attr.ValueID, value.ID.ToString()) == 0) return attr;
				throw new EvolutionException("Attribute not found in collection");
			} 
		}

		internal InventoryItem InventoryItem 
		{ 
			get { return stockItem; }
			set
			{
				// While attributes exist and a stock item is set, only a stock item with the same ID is accepted.
				if (InnerList.Count != 0 && stockItem != null)
					if (value == null || value.ID != stockItem.ID) throw new EvolutionException("The attribute collection's stock item cannot be changed while there are attributes in the collection.");
				stockItem = value;
			}
		}

		internal GLAccount Account 
		{ 
			get { return account; }
			set
			{
				// Uses the same rule as InventoryItem. While attributes exist and an account is
				// set, a null or differently numbered account is rejected. An empty list, or no
				// current account, accepts any value, including null.
				if (InnerList.Count != 0 && account != null)
					if (value == null || value.ID != account.ID) throw new EvolutionException("The attribute collection's ledger account cannot be changed while there are attributes in the collection.");
				account = value;
			}
		}

		/// <summary>
		/// No checks are made, so null or repeated attributes are stored as given.
		/// </summary>
		public void Add(Attribute attr)
		{
			InnerList.Add(attr);
		}

		public void Remove(Attribute attr)
		{
			InnerList.Remove(attr);
		}

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}
	}
}
