/*
 * Keeps an inventory item's segment values, one slot per configured segment position, with
 * positions 1 to 7 taken from the segment type IDs in STDefaults. Slots are filled from the
 * owner's record value IDs (iInvSegValue1ID to iInvSegValue7ID) when the collection is built, and
 * the type-based getter refills an empty slot later. Lookups by segment type or description map
 * the type ID to its position. Assignment checks the value's type against that position, writes
 * the value ID back to the owner's record and then calls ReCode on the owner. The slots also
 * supply the joined configuration and code strings.
 */
using System.Collections;
using System.Text;
using System.Data.SqlTypes;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	public class InventorySegmentCollection : IEnumerable
	{
		#region Private members
		private InventoryItem owner;
		/// <summary>
		/// One slot per configured position; a null slot means the record holds value ID 0 there.
		/// </summary>
		protected ArrayList InnerList;
		#endregion Private members

		#region Constructor
		internal InventorySegmentCollection(InventoryItem stockItem)
		{
			this.owner = stockItem;
			// The configured length becomes the capacity, and the loop below runs up to that
			// capacity so each position gets a slot.
			this.InnerList = new ArrayList(this.getSegmentConfigLength());

			for (int index = 0; index < InnerList.Capacity; index++)
			{
				// The slot has to exist before getItemSegmentByIndex reads and fills it, so a null
				// placeholder is added first.
				InnerList.Add(null); // only to pad collection
				InnerList[index] = this.getItemSegmentByIndex(stockItem, index);
			}
		}
		#endregion Constructor

		#region Public interfaces
		public InventorySegmentValue this[string segmentTypeDescription]
		{
			// The description is wrapped in a new InventorySegmentType and resolved by the type
			// indexer, so a description that yields ID 0 throws there.
			get { return this[new InventorySegmentType(segmentTypeDescription)]; }
			set { this[new InventorySegmentType(segmentTypeDescription)] = value; }
		}
		public InventorySegmentValue this[InventorySegmentType segType]
		{
			get 
			{
				if (segType.ID == 0)
					throw new EvolutionException("Invalid (unsaved) segment type supplied on item '{0}'", this.owner.Code); 
				// Unlike the int indexer, this path refills an empty slot from the record.
				return this.getItemSegmentByIndex(this.owner, this.getSegmentTypeIndex(segType)); 
			}
			set { this.setItemSegmentByIndex(this.owner, this.getSegmentTypeIndex(segType), value); }
		}
		public InventorySegmentValue this[int index]
		{
			get 
			{ 
				// With capacity 3, index 3 gives 3 < 4 and throws.
				if (InnerList.Capacity < index + 1) 
					throw new EvolutionException("Invalid segment index supplied on item '{0}'", this.owner.Code); 
				return InnerList[index] as InventorySegmentValue; 
			}
		}
		#endregion Public interfaces

		#region Private functions
		/// <summary>
		/// Returns the highest position whose type ID is nonzero, not the number of set positions:
		/// with types only at positions 1 and 3 it returns 3.
		/// </summary>
		private int getSegmentConfigLength()
		{
			if (Defaults.STDefaults.iInvSeg7TypeID != 0)
				return 7;
			if (Defaults.STDefaults.iInvSeg6TypeID != 0)
				return 6;
			if (Defaults.STDefaults.iInvSeg5TypeID != 0)
				return 5;
			if (Defaults.STDefaults.iInvSeg4TypeID != 0)
				return 4;
			if (Defaults.STDefaults.iInvSeg3TypeID != 0)
				return 3;
			if (Defaults.STDefaults.iInvSeg2TypeID != 0)
				return 2;
			if (Defaults.STDefaults.iInvSeg1TypeID != 0)
				return 1;
			return 0;
		}
		private int getSegmentTypeIndex(InventorySegmentType segType)
		{
			int id = segType.ID;
			if (id == 0)
				throw new EvolutionException("Invalid (unsaved) segment type supplied on item '{0}'", this.owner.Code);

			// Positions are checked from 1 to 7, and the first one holding this type ID gives the
			// 0-based index, e.g. a match on iInvSeg3TypeID returns 2.
			if (Defaults.STDefaults.iInvSeg1TypeID == id)
				return 0;
			if (Defaults.STDefaults.iInvSeg2TypeID == id)
				return 1;
			if (Defaults.STDefaults.iInvSeg3TypeID == id)
				return 2;
			if (Defaults.STDefaults.iInvSeg4TypeID == id)
				return 3;
			if (Defaults.STDefaults.iInvSeg5TypeID == id)
				return 4;
			if (Defaults.STDefaults.iInvSeg6TypeID == id)
				return 5;
			if (Defaults.STDefaults.iInvSeg7TypeID == id)
				return 6;

			throw new EvolutionException("Segment type '{0}' is not configured in inventory segmentation defaults.", segType.Description); 
		}
		private InventorySegmentType getSegmentIndexType(int index)
		{
			int id = 0;
			// An index outside 0 to 6 leaves id at 0, giving a segment type built from ID 0.
			switch (index)
			{
				case 0: id = Defaults.STDefaults.iInvSeg1TypeID; break;
				case 1: id = Defaults.STDefaults.iInvSeg2TypeID; break;
				case 2: id = Defaults.STDefaults.iInvSeg3TypeID; break;
				case 3: id = Defaults.STDefaults.iInvSeg4TypeID; break;
				case 4: id = Defaults.STDefaults.iInvSeg5TypeID; break;
				case 5: id = Defaults.STDefaults.iInvSeg6TypeID; break;
				case 6: id = Defaults.STDefaults.iInvSeg7TypeID; break;
			}

			return new InventorySegmentType(id); 
		}
		internal string GetFriendlySegmentConfiguration()
		{
			int count = this.getSegmentConfigLength();
			if (count == 0)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < count; i++)
			{
				// The separator goes before every entry but the first, e.g. descriptions A and B
				// give A/B.
				if (sb.Length != 0)
					sb.Append("/");
				sb.Append(getSegmentIndexType(i).Description);
			}
			return sb.ToString();
		}
		internal string GetCompiledSegmentCode()
		{
			int count = this.getSegmentConfigLength();
			if (count == 0)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < count; i++)
			{
				if (sb.Length != 0)
					sb.Append("/");
				// An empty slot appears as <???>, so the string keeps one part per position, e.g.
				// value X followed by an empty slot gives X/<???>.
				if (this.InnerList[i] == null)
					sb.Append("<???>");
				else
					sb.Append(this[i].Value);
			}
			return sb.ToString();
		}
		private InventorySegmentValue getItemSegmentByIndex(InventoryItem item, int index)
		{
			// Only an empty slot is read from the record; a cached value is returned as it is. A
			// record ID of 0 leaves the slot empty and returns null.
			if (InnerList[index] == null)
			{
				int id = 0;
				switch (index)
				{
					case 0: id = item.record.iInvSegValue1ID; break;
					case 1: id = item.record.iInvSegValue2ID; break;
					case 2: id = item.record.iInvSegValue3ID; break;
					case 3: id = item.record.iInvSegValue4ID; break;
					case 4: id = item.record.iInvSegValue5ID; break;
					case 5: id = item.record.iInvSegValue6ID; break;
					case 6: id = item.record.iInvSegValue7ID; break;
				}

				if (id != 0)
					InnerList[index] = new InventorySegmentValue(id);
				else
					return null;
			}

			return InnerList[index] as InventorySegmentValue; 
		}
		private void setItemSegmentByIndex(InventoryItem item, int index, InventorySegmentValue value)
		{
			int id = 0;

			if (value != null)
			{
				// A null value skips this check and clears the position with value ID 0. The
				// message reports the position 1-based, as index + 1.
				if (this.getSegmentTypeIndex(value.SegmentGroup.SegmentType) != index)
					throw new EvolutionException("Segment value of type '{0}' cannot be assigned to inventory item's segment position {1} (1-based) which expects segment type '{2}'.",
						value.SegmentGroup.SegmentType.Description, index + 1, this.getSegmentIndexType(index).Description);
				id = value.ID;
			}

			// The slot is overwritten only after the type check, so a rejected value leaves both
			// the slot and the record unchanged.
			InnerList[index] = value;

			switch (index)
			{
				case 0: item.record.iInvSegValue1ID = id; break;
				case 1: item.record.iInvSegValue2ID = id; break;
				case 2: item.record.iInvSegValue3ID = id; break;
				case 3: item.record.iInvSegValue4ID = id; break;
				case 4: item.record.iInvSegValue5ID = id; break;
				case 5: item.record.iInvSegValue6ID = id; break;
				case 6: item.record.iInvSegValue7ID = id; break;
			}

			// ReCode runs after the record's value ID has been updated, so the owner sees the new
			// value.
			owner.ReCode();
		}
		#endregion Private functions

		#region Public Methods
		public IEnumerator GetEnumerator()
		{
			// Enumerates the raw slots, nulls included, without refilling empty ones.
			return this.InnerList.GetEnumerator();
		}
		#endregion Public Methods
	}
}
