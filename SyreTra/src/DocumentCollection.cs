using System.Collections;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Summary description for DocumentCollection.
	/// </summary>
	public class DocumentCollection : IEnumerable
	{
		private ArrayList	list = new ArrayList();

		/// <summary>
		/// Adds a document to the list.
		/// </summary>
		/// <param name="doc">The document to add.</param>
		/// <exception cref="SyreTra.EvolutionException">Document could not be added.</exception>
		public void Add(OrderBase doc)
		{
			// Only document IDs are kept, so adding the same order twice is rejected by comparing
			// IDs.
			for (int i = 0; i < list.Count; i ++)
				if ((int)list[i] == doc.ID)
					throw new EvolutionException("This order is already in the collecion.");
			
			list.Add(doc.ID);
		}

		/// <summary>
		/// Gets the sum of the unit qty's in the document list.
		/// </summary>
		/// <returns>Total of the unit quantities.</returns>
		/// <exception cref="SyreTra.EvolutionException">Total could not be calculated.</exception>
		public decimal GetQtySum()
		{
			decimal	totalQtyInStkUnits = 0;

			// Each stored ID is loaded again from the database, so the total reflects saved
			// quantities and not unsaved changes on the added objects.
			foreach (int docID in list)
			{
				DBOrder record = new DBOrder();
				record.Get(docID);
				totalQtyInStkUnits += record.TotalQtyInStockUnits;
			}

			return totalQtyInStkUnits;
		}

		#region IEnumerable Members
		/// <summary>
		/// Gets an enumerator for the document list.
		/// </summary>
		/// <returns>Enumerator for the list.</returns>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
		#endregion
	}
}
