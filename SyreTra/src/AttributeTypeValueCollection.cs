/*
 * Keeps the type-and-value entries of one attribute group type and checks each new entry against
 * those already present. The checks are: a non-empty type and value, no repeated type-value pair,
 * column entry limited to a single type name, and at most one default per type. Lookup and Update
 * match entries on _typeID, and Save passes through every entry.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AttributeTypeValueCollection : CollectionBase, IEnumerable
	{
		private AttributeGroupType owner;
		ArrayList deletedItems = new ArrayList();

		public AttributeTypeValueCollection (){}
		public AttributeTypeValueCollection (AttributeGroupType groupType) : this()
		{
			AttributeGroupType = groupType;
		}

		public AttributeTypeValue this[int index] { get { return ((AttributeTypeValue) InnerList[index]); } }
		/// <summary>
		/// Returns the first entry with the same _typeID and ignores all other fields; no match
		/// throws EvolutionException.
		/// </summary>
		public AttributeTypeValue this[AttributeTypeValue attTypeValue] 
		{ 
			get { 
				foreach (AttributeTypeValue av in InnerList)
					if (av._typeID == attTypeValue._typeID) return av;
				throw new EvolutionException("Attribute type value not found in collection");
			} 
		}

		public AttributeGroupType AttributeGroupType 
		{ 
			get { return owner; }
			set
			{
				// While entries exist, only the current owner, as judged by !=, can be assigned,
				// and null is refused.
				if (InnerList.Count != 0)
					if (value == null || value != owner) throw new EvolutionException("The attribute group collection's attribute type cannot be changed while there are attribute types in the collection.");
				owner = value;
			}
		}

		/// <summary>
		/// The entry is added before Validate runs because the duplicate check counts the new entry
		/// itself. If validation throws, the rejected entry is taken out of the list again.
		/// </summary>
		public void Add (string type, string value, bool isDefault, AttributeEntryType entryType, bool isColumnEntry, bool isForceEntry, bool isTrackBalances, bool isTrackQty, bool isTrackCost)
		{
			Add(new AttributeTypeValue(type, value, isDefault, entryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost));
			try { Validate(type, value, isDefault, isColumnEntry); }
			catch { InnerList.RemoveAt(InnerList.Count - 1); throw; }
		}

		/// <summary>
		/// When validate is true and Validate throws, the new entry remains in the list. Passing
		/// false adds the entry with no checks at all.
		/// </summary>
		internal void Add (string type, string value, bool isDefault, AttributeEntryType entryType, bool isColumnEntry, bool isForceEntry, bool isTrackBalances, bool isTrackQty, bool isTrackCost, bool validate)
		{
			Add(new AttributeTypeValue(type, value, isDefault, entryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost));
			if (validate) Validate(type, value, isDefault, isColumnEntry);
		}

		void Add(AttributeTypeValue typeValue)
		{
			InnerList.Add(typeValue);
		}

		public void Update(AttributeTypeValue attTypeValue)
		{
			// Every entry with a matching _typeID is overwritten, not just the first. Entry type
			// and tracking flags are not copied.
			foreach(AttributeTypeValue av in InnerList)
			{
				if (av._typeID == attTypeValue._typeID)
				{
					av._typeName = attTypeValue._typeName;
					av._valueID = attTypeValue._valueID;
					av._valueValue = attTypeValue._valueValue;
					av._defaultValue = attTypeValue._defaultValue;
				}
			}
		}

		internal void Save()
		{
			// Saves the entries in list order; an exception stops the loop and leaves later
			// entries unsaved.
			foreach(object item in InnerList) ((AttributeTypeValue)item).Save();
		}

		void Validate(string type, string value, bool isDefault, bool isColumnEntry)
		{
			// The checks run in this order, so an entry that breaks several rules reports only the
			// first.
			RecordBase.RejectEmpty(type, "Attribute type cannot be empty.");
			RecordBase.RejectEmpty(value, "Atrribute value cannot be empty.");
			if (this.Duplicate(type, value)) 
				throw new EvolutionException(string.Format("An atrribute type can only be added once to an attribute group. Type : '{0}' - Value : '{1}'", type, value));
			if (this.MultipleColumnSelection(type, isColumnEntry)) 
				throw new EvolutionException(string.Format("There can only be one column selection for an Attribute Group. Column selection : '{0}'", type));
			if (this.MultipleDefaultValues(type, value, isDefault)) 
				throw new EvolutionException(string.Format("More than one default value has been specied for attribute type : '{0}'", type));
		}

		bool Duplicate(string type, string value)
		{
			// The new entry is already in the list and matches itself, so a count above 1 means an
			// earlier match. Comparison ignores case: adding 'colour'/'RED' after 'Colour'/'Red'
			// gives a count of 2 and throws.
			int count = 0;
			foreach (AttributeTypeValue av in InnerList)
			{
				string t = av._typeName;
				string v = av._valueValue;
				if (string.Compare(type, t, true) == 0 && string.Compare(value, v, true) == 0) count++;
			}
			return count > 1;
		}

		bool MultipleColumnSelection(string type, bool isColumnEntry)
		{
			// Matters only when the new entry is a column entry; any column entry with a different
			// type name returns true. With 'Size' as the column entry, another 'Size' value
			// passes, but a 'Colour' column entry is refused.
			foreach (AttributeTypeValue av in InnerList)
			{
				string t = av._typeName;
				bool c = av.ColumnEntry;
				if (isColumnEntry)
				{
					if (isColumnEntry == c && string.Compare(type, t, true) != 0) return true;
				}
			}
			return false;
		}

		string TypeDefaultValue(string type)
		{
			// Returns the _defaultValue of the first entry with that type name, ignoring case, or
			// empty. An earlier entry of the type is found before the one just added.
			foreach (AttributeTypeValue av in InnerList)
			{
				string t = av._typeName;
				if (string.Compare(type, t, true) == 0) return av._defaultValue;
			}
			return string.Empty;
		}

		bool MultipleDefaultValues(string type, string value, bool isDefault)
		{
			foreach (object ob in InnerList)
			{
				string t = ((AttributeTypeValue)ob)._typeName;
				// v holds the value only when it is offered as a default; otherwise it is empty
				// and the check below cannot fire.
				string v = isDefault ? value : string.Empty;
				// Returns true when the type's first entry has a non-empty default and the new
				// default differs from it. If that default is 'Red', offering 'Blue' as a default
				// throws, while offering 'red' or adding 'Blue' as a non-default passes.
				if	(
					string.Compare(type, t, true) == 0 && 
					string.Compare(this.TypeDefaultValue(type), string.Empty, true) != 0 &&
					string.Compare(v, string.Empty, true) != 0 &&
					string.Compare(this.TypeDefaultValue(type), v, true) != 0
					) return true;
			}
			return false;
		}

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}
	}
}
