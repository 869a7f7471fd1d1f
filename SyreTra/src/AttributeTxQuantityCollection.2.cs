/*
 * Holds the quantities for one attribute combination on a transaction line, together with the
 * AttributeCollection entries they apply to and the group collection that owns them. Each quantity
 * is a plain double that starts at zero and is set freely through its property. The outstanding
 * quantity is derived from Qty and QtyProcessed. UpdateProcessed moves the pending amount into the
 * processed total.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AttributeTxQuantityCollection : CollectionBase, IEnumerable
	{
		private AttributeTxQuantityGroupCollection owner;
		double qty = 0;
		double qtyPrevious = 0;
		double qtyToProcess = 0;
		double qtyLastProcessed = 0;
		double qtyProcessed = 0;
		double qtyReserved = 0; 
		double qtyIssued = 0;
		double qtyReceived = 0; 
		double qtyDamaged = 0; 
		double qtyVariance = 0;
		double qtyJCTrans = 0; 
		double qtyJCWIPAvail = 0;

		public AttributeTxQuantityCollection (AttributeTxQuantityGroupCollection txQuantityGroup)
		{
			owner = txQuantityGroup;
		}
		internal AttributeCollection this[int index] { get { return ((AttributeCollection) InnerList[index]); } }
		/// <summary>
		/// While entries exist, the new owner must have an AttributeGroup.GroupID that matches the
		/// current owner's, compared as strings; null is refused in that case. With an empty list,
		/// any value is taken.
		/// </summary>
		public AttributeTxQuantityGroupCollection AttributeTxQuantityGroup 
		{ 
			get { return owner; }
			set
			{
				if (InnerList.Count != 0)
					if (value == null || string.Compare(value.AttributeGroup.GroupID, owner.AttributeGroup.GroupID) != 0) throw new EvolutionException("The attribute transaction quantity collection's stock item cannot be changed while there are transactions in the collection.");
				owner = value;
			}
		}
		internal double Qty  { get {return qty; } set {qty = value;} }
		internal double QtyPrevious  { get {return qtyPrevious; } set {qtyPrevious = value;} }
		internal double QtyToProcess  { get {return qtyToProcess; } set {qtyToProcess = value;} }
		internal double QtyLastProcessed  { get {return qtyLastProcessed; } set {qtyLastProcessed = value;} }
		internal double QtyProcessed  { get {return qtyProcessed; } set {qtyProcessed = value;} }
		internal double QtyReserved  { get {return qtyReserved; } set {qtyReserved = value;} }
		internal double QtyIssued  { get {return qtyIssued; } set {qtyIssued = value;} }
		internal double QtyReceived  { get {return qtyReceived; } set {qtyReceived = value;} }
		internal double QtyDamaged  { get {return qtyDamaged; } set {qtyDamaged = value;} }
		internal double QtyVariance  { get {return qtyVariance; } set {qtyVariance = value;} }
		internal double QtyJCTrans  { get { return qtyJCTrans; } set { qtyJCTrans = value; } }
        internal double QtyJCWIPAvail { get { return qtyJCWIPAvail; } set { qtyJCWIPAvail = value; } }
		/// <summary>
		/// The result is rounded to Defaults.STDefaults.QuantDec decimals with to-even rounding.
		/// For example, Qty 5, QtyProcessed 3.25 and QuantDec 1 give 1.75, which rounds to 1.8.
		/// </summary>
		internal double QtyOutstanding { get { return Math.Round(Qty - QtyProcessed, (int)Defaults.STDefaults.QuantDec); } }

		public void Add(AttributeCollection attribute)
		{
			InnerList.Add(attribute);
		}

		public void Remove(AttributeCollection attribute)
		{
			InnerList.Remove(attribute);
		}

		/// <summary>
		/// moved the value of QtyToProcess to QtyLastProcessed and QtyProcessed should be updated
		/// </summary>
		internal void UpdateProcessed()
		{
			// This chained assignment copies QtyToProcess into QtyLastProcessed and adds the same
			// amount to QtyProcessed. For example, 3 to process with 5 already processed leaves
			// last processed at 3 and processed at 8. QtyToProcess is left unchanged, so calling
			// this twice adds it twice.
			QtyProcessed += QtyLastProcessed = QtyToProcess;
		}

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}
	}
}
