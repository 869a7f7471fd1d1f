using System.Collections;
using System.Text;

namespace SyreTra
{
	public class InventorySegmentCollection : IEnumerable
	{
		#region Private Member Variables

		private InventoryItem owner;

		#endregion

		#region Protected Member Variables

		protected ArrayList InnerList;

		#endregion

		#region Public Interface

		/// <summary>
		/// Constructor. The owner inventory item must be explicitly specified.
		/// </summary>
		internal InventorySegmentCollection(InventoryItem stockItem)
		{
			owner = stockItem;

			// set up a dynamic capacity backing array based on the required number of segments. the number of segments needed
			// is inferred from the existing segment definition, configured in the application's software defaults.
			InnerList = new ArrayList(getSegmentConfigLength());

			// populate backing array with existing stock item segment values according to configured segment defaults.
			for (int i = 0;i < InnerList.Capacity; i++)
			{
				InnerList.Add(null);
				InnerList[i] = getItemSegmentByIndex(stockItem, i);
			}
		}

		/// <summary>
		/// Access a segment value by it's type description. Null is returned if no defined
		/// segment value is stored for the passed segment type.
		/// </summary>
		public InventorySegmentValue this[string segmentTypeDescription]
		{
			get { return this[new InventorySegmentType(segmentTypeDescription)]; }
			set { this[new InventorySegmentType(segmentTypeDescription)] = value; }
		}

		/// <summary>
		/// Access a segment value by it's type. Null is returned if no defined segment value is
		/// stored for the passed segment type.
		/// </summary>
		public InventorySegmentValue this[InventorySegmentType segType]
		{
			get
			{
				if (segType.ID == 0) // saved type is required, not an unsaved new type
					throw new EvolutionException("Invalid (unsaved) segment type supplied on item '{0}'", owner.Code);

				return getItemSegmentByIndex(owner, getSegmentTypeIndex(segType));
			}
			set { setItemSegmentByIndex(owner, getSegmentTypeIndex(segType), value); }
		}

		/// <summary>
		/// Access a segment value by internal list index (0-based).
		/// </summary>
		public InventorySegmentValue this[int index]
		{
			get
			{
				if (InnerList.Capacity < index + 1)
					throw new EvolutionException("Invalid segment index supplied on item '{0}'", owner.Code);

				return InnerList[index] as InventorySegmentValue;
			}
		}

		#endregion

		#region Private Member Functions

		private int getSegmentConfigLength()
		{
			if (Defaults.STDefaults.iInvSeg7TypeID != 0) return 7;
			if (Defaults.STDefaults.iInvSeg6TypeID != 0) return 6;
			if (Defaults.STDefaults.iInvSeg5TypeID != 0) return 5;
			if (Defaults.STDefaults.iInvSeg4TypeID != 0) return 4;
			if (Defaults.STDefaults.iInvSeg3TypeID != 0) return 3;
			if (Defaults.STDefaults.iInvSeg2TypeID != 0) return 2;
			if (Defaults.STDefaults.iInvSeg1TypeID != 0) return 1;
			return 0;
		}

		private int getSegmentTypeIndex(InventorySegmentType segType)
		{
			int t = segType.ID;

			if (t == 0)
				throw new EvolutionException("Invalid (unsaved) segment type supplied on item '{0}'", owner.Code);

			if (Defaults.STDefaults.iInvSeg1TypeID == t)
				return 0;
			else if (Defaults.STDefaults.iInvSeg2TypeID == t)
				return 1;
			else if (Defaults.STDefaults.iInvSeg3TypeID == t)
				return 2;
			else if (Defaults.STDefaults.iInvSeg4TypeID == t)
				return 3;
			else if (Defaults.STDefaults.iInvSeg5TypeID == t)
				return 4;
			else if (Defaults.STDefaults.iInvSeg6TypeID == t)
				return 5;
			else if (Defaults.STDefaults.iInvSeg7TypeID == t)
				return 6;
			else
				throw new EvolutionException("Segment type '{0}' is not configured in inventory segmentation defaults.", segType.Description);
		}

		private InventorySegmentType getSegmentIndexType(int index)
		{
			int typeID = 0;

			switch (index)
			{
				case 0:
					typeID = Defaults.STDefaults.iInvSeg1TypeID;
					break;
				case 1:
					typeID = Defaults.STDefaults.iInvSeg2TypeID;
					break;
				case 2:
					typeID = Defaults.STDefaults.iInvSeg3TypeID;
					break;
				case 3:
					typeID = Defaults.STDefaults.iInvSeg4TypeID;
					break;
				case 4:
					typeID = Defaults.STDefaults.iInvSeg5TypeID;
					break;
				case 5:
					typeID = Defaults.STDefaults.iInvSeg6TypeID;
					break;
				case 6:
					typeID = Defaults.STDefaults.iInvSeg7TypeID;
					break;
			}

			return new InventorySegmentType(typeID);
		}

		internal string GetFriendlySegmentConfiguration()
		{
			int configLength = getSegmentConfigLength();

			if (configLength == 0)
				return string.Empty;

			StringBuilder s = new StringBuilder();

			for (int i = 0; i < configLength; i++)
			{
				if (s.Length != 0)
					s.Append("/");

				s.Append(getSegmentIndexType(i).Description);
			}

			return s.ToString();
		}

		internal string GetCompiledSegmentCode()
		{
			int configLength = getSegmentConfigLength();

			if (configLength == 0)
				return string.Empty;

			StringBuilder s = new StringBuilder();

			for (int i = 0; i < configLength; i++)
			{
				if (s.Length != 0)
					s.Append("/");

				if (InnerList[i] == null)
					s.Append("<???>");
				else
					s.Append(this[i].Value);
			}

			return s.ToString();
		}

		private InventorySegmentValue getItemSegmentByIndex(InventoryItem item, int index)
		{
			if (InnerList[index] == null)
			{
				int id = 0;

				switch (index)
				{
					case 0:
						id = item.record.iInvSegValue1ID;
						break;
					case 1:
						id = item.record.iInvSegValue2ID;
						break;
					case 2:
						id = item.record.iInvSegValue3ID;
						break;
					case 3:
						id = item.record.iInvSegValue4ID;
						break;
					case 4:
						id = item.record.iInvSegValue5ID;
						break;
					case 5:
						id = item.record.iInvSegValue6ID;
						break;
					case 6:
						id = item.record.iInvSegValue7ID;
						break;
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

			if (value != null) // if explicitly clearing assignment, id should be 0
			{
				if (getSegmentTypeIndex(value.SegmentGroup.SegmentType) != index)
				{
					throw new EvolutionException(
						"Segment value of type '{0}' cannot be assigned to inventory item's segment position {1} (1-based) which expects segment type '{2}'.",
						value.SegmentGroup.SegmentType.Description,
						index+1,
						getSegmentIndexType(index).Description);
				}

				id = value.ID;
			}

			InnerList[index] = value;

			switch(index)
			{
				case 0:
					item.record.iInvSegValue1ID = id;
					break;
				case 1:
					item.record.iInvSegValue2ID = id;
					break;
				case 2:
					item.record.iInvSegValue3ID = id;
					break;
				case 3:
					item.record.iInvSegValue4ID = id;
					break;
				case 4:
					item.record.iInvSegValue5ID = id;
					break;
				case 5:
					item.record.iInvSegValue6ID = id;
					break;
				case 6:
					item.record.iInvSegValue7ID = id;
					break;
			}

			owner.ReCode();
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}

		#endregion
	}
}
