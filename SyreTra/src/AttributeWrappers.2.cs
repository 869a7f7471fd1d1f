/*
 * Wraps the attribute database tables (groups, types, values and two link tables) in nested
 * classes, each owning one DB record object that its properties read and write. Each wrapper can
 * start with a blank record, load one by numeric id through record.Get, or first resolve a code or
 * name to an id with a criteria query. Insert then writes the record. The link classes cache the
 * related wrapper objects and load them lazily from the stored ids. Codes and names put into
 * criteria go through EscapeSql; Find passes the caller's criteria unchanged.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AttributeWrappers
	{
        public AttributeWrappers()
        {
        }

		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
		/// Men's becomes Men''s. Null stays null, and string.Format renders it as empty.
		/// </summary>
		private static string EscapeSql(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}

		//-------------------------------------------------------------
		#region class AttributeGroups
		[ClassInterface(ClassInterfaceType.AutoDual)]
		internal class AttributeGroups
		{
			/// <summary>
			/// Every property reads or writes a field of this record.
			/// </summary>
			private DBAttributeGroups record = new DBAttributeGroups();

			internal AttributeGroups(){}
            internal AttributeGroups(int id) { record.Get(id); }
			/// <summary>
			/// Takes two queries: FindByCode resolves the id, then Get loads that row.
			/// </summary>
			internal AttributeGroups(string code)
			{
				record.Get(FindByCode(code));
			}

			public int ID { get { return record.idAttributeGroup; } }
			public string Code { get { return record.cGroupCode; } set { record.cGroupCode = value; } }
			public string Description { get { return record.cGroupDescription; } set { record.cGroupDescription = value; } }
			/// <summary>
			/// Stored as an int and cast to and from AttributeModule.
			/// </summary>
			public AttributeModule ModuleType { get { return (AttributeModule)record.iModuleType; } set { record.iModuleType = (int)value; } }

			/// <summary>
			/// Uses criteria exactly as given, with no escaping.
			/// </summary>
			public static int Find(string criteria) { return DBAttributeGroups.GetID(criteria); }
			public static int FindByCode(string code) { return DBAttributeGroups.GetID(string.Format("cGroupCode = '{0}'", EscapeSql(code))); }
			/// <summary>
			/// Passes an empty first argument and the caller's criteria to the record's List.
			/// </summary>
			public static DataTable List(string criteria) { return DBAttributeGroups.List("", criteria); }

			public void Insert() { record.Insert(); }
		}
		#endregion

		//-------------------------------------------------------------
		#region class AttributeTypes
		[ClassInterface(ClassInterfaceType.AutoDual)]
		internal class AttributeTypes
		{
			private DBAttributeTypes record = new DBAttributeTypes();

			internal AttributeTypes(){}
			internal AttributeTypes(int id) { record.Get(id); }
			internal AttributeTypes(string name)
			{
				// Like the code constructor, this resolves the exact name to an id and then loads
				// that row.
				record.Get(FindByName(name));
			}

			public int ID { get { return record.idAttributeType; } }
			public string Name { get { return record.cAttributeName; } set { record.cAttributeName = value; } }
			public string Description { get { return record.cAttributeDescription; } set { record.cAttributeDescription = value; } }
			public int LinkedID { get { return record.iAttributeLinkedID; } set { record.iAttributeLinkedID = value; } }
			public bool IsActive { get { return record.bActiveAttribute; } set { record.bActiveAttribute = value; } }

			public static int Find(string criteria) { return DBAttributeTypes.GetID(criteria); }
			/// <summary>
			/// Matches cAttributeName exactly, after quotes in the name are escaped.
			/// </summary>
			public static int FindByName(string name) { return DBAttributeTypes.GetID(string.Format("cAttributeName = '{0}'", EscapeSql(name))); }
			public static DataTable List(string criteria) { return DBAttributeTypes.List("", criteria); }

			public void Insert() { record.Insert(); }
		}
		#endregion

		//-------------------------------------------------------------
		#region class AttributeValues
		[ClassInterface(ClassInterfaceType.AutoDual)]
		internal class AttributeValues
		{
			private DBAttributeValues record = new DBAttributeValues();

			internal AttributeValues(){}
			internal AttributeValues(int id) { record.Get(id); }
			internal AttributeValues(string code)
			{
				record.Get(FindByCode(code));
			}

			public int ID { get { return record.idAttributeValue; } }
			public string Code { get { return record.cAttributeCode; } set { record.cAttributeCode = value; } }
			public string Value { get { return record.cAttributeValue; } set { record.cAttributeValue = value; } }

			public static int Find(string criteria) { return DBAttributeValues.GetID(criteria); }
			public static int FindByCode(string code) { return DBAttributeValues.GetID(string.Format("cAttributeCode = '{0}'", EscapeSql(code))); }
			/// <summary>
			/// Searches cAttributeValue, whereas FindByCode searches cAttributeCode.
			/// </summary>
			public static int FindByValue(string value) { return DBAttributeValues.GetID(string.Format("cAttributeValue = '{0}'", EscapeSql(value))); }
			public static DataTable List(string criteria) { return DBAttributeValues.List("", criteria); }

			public void Insert() { record.Insert(); }
		}
		#endregion

		//-------------------------------------------------------------
		#region class AttributeGroupLinks
		[ClassInterface(ClassInterfaceType.AutoDual)]
		internal class AttributeGroupLinks
		{
			/// <summary>
			/// These wrapper objects mirror the ids in record. They are filled by the full
			/// constructor or the setters, or on first read by the getters.
			/// </summary>
			private AttributeGroups attributeGroup;
			private AttributeTypes attributeType;
			private AttributeValues defaultValue;
			private DBAttributeGroupLinks record = new DBAttributeGroupLinks();

			internal AttributeGroupLinks(){}
			/// <summary>
			/// Dereferences group, type and value, so none of them may be null. It copies their ids
			/// and the flags into the record and marks the link active; nothing is written until
			/// Insert is called.
			/// </summary>
			internal AttributeGroupLinks (AttributeGroups group, AttributeTypes type, AttributeValues value, AttributeEntryType entry, bool columnEntry, bool forceEntry, bool trackBalances, bool trackQty, bool trackCost)
			{
				this.attributeGroup = group; record.iAttributeGroupID = group.ID;
				this.attributeType = type; record.iAttributeTypeID = type.ID;
				this.defaultValue = value; record.iDefaultAttributeValueID = value.ID;
				record.iEntryType = (int)entry;
				record.bColumnEntry = columnEntry;
				record.bForceEntry = forceEntry;
				record.bTrackBalances = trackBalances;
				record.bTrackQty = trackQty;
				record.bTrackCost = trackCost;
				record.bActiveGroupType = true;
			}
            internal AttributeGroupLinks(int id) { record.Get(id); }
			/// <summary>
			/// Matches the link by group id and type id only, so the value in typeValue plays no
			/// part. An id of -1 is treated as not found and raises EvolutionException naming the
			/// value, the type name and the group code.
			/// </summary>
			public AttributeGroupLinks(AttributeGroups group, AttributeTypeValue typeValue)
			{
				int id = FindByID(group.ID, typeValue.AttributeType.ID);
				if (id == -1) throw new EvolutionException("Attribute value '{0}' of type '{1}' and group '{2}' not found.", typeValue.AttributeValue.Value, typeValue.AttributeType.Name, group.Code);
				record.Get(id);
			}

			public int ID { get { return record.idAttributeGroupLink; } }
			public AttributeGroups AttributeGroup { 
				get {
					// Loads the group from the stored id on first access and reuses that object
					// afterwards. An id of 0 means no group, so the getter returns null.
					if (attributeGroup == null && record.iAttributeGroupID != 0)
						attributeGroup = new AttributeGroups(record.iAttributeGroupID);
					return attributeGroup;
				}
				// The setter changes the stored id and replaces any cached object, so the getter
				// returns the object that was last assigned.
				set { attributeGroup = value; record.iAttributeGroupID = value.ID; }
			}
			public AttributeTypes AttributeType { 
				get {
					if (attributeType == null && record.iAttributeTypeID != 0)
						attributeType = new AttributeTypes(record.iAttributeTypeID);
					return attributeType;
				}
				set { attributeType = value; record.iAttributeTypeID = value.ID; } 
			}
			/// <summary>
			/// Uses the same lazy load as the other getters. Each setter reads value.ID, so
			/// assigning null throws.
			/// </summary>
			public AttributeValues DefaultValue { 
				get {
					if (defaultValue == null && record.iDefaultAttributeValueID != 0)
						defaultValue = new AttributeValues(record.iDefaultAttributeValueID);
					return defaultValue;
				}
				set { defaultValue = value; record.iDefaultAttributeValueID = value.ID; } 
			}
			/// <summary>
			/// ColumnEntry and the flags below have no setters; only the full constructor or a
			/// loaded row gives them values.
			/// </summary>
			public AttributeEntryType EntryType { get { return (AttributeEntryType)record.iEntryType; } set { record.iEntryType = (int)value; } }
			public bool ColumnEntry { get { return record.bColumnEntry; } }
			public bool ForceEntry { get { return record.bForceEntry; } }
			public bool TrackBalances { get { return record.bTrackBalances; } }
			public bool TrackQuantity { get { return record.bTrackQty; } }
			public bool TrackCost { get { return record.bTrackCost; } }
			public bool IsActiveGroupType { get { return record.bActiveGroupType; } }

			public static int Find(string criteria) { return DBAttributeGroupLinks.GetID(criteria); }
			/// <summary>
			/// Builds criteria on the default value's code and adds group and type filters only
			/// when they are given. The join text links the link table, aliased core, to the
			/// groups, types and values tables, so the criteria can use the val alias.
			/// </summary>
			static private int FindByCode(AttributeGroups group, AttributeTypes type, string code) 
			{
				string criteria = string.Format("val.cAttributeCode = '{0}'", EscapeSql(code));
				if (group != null) criteria += string.Format(" and iAttributeGroupID = {0}", group.ID);
				if (type != null) criteria += string.Format(" and iAttributeTypeID = '{0}'", type.ID);
				return DBAttributeGroupLinks.GetID("join _etblAttributeGroups grp on core.iAttributeGroupID = grp.idAttributeGroup \r\n" +
                                                 "join _etblAttributeTypes type on core.iAttributeTypeID = type.idAttributeType\r\n" +
                                                 "join _etblAttributeValues val on core.iDefaultAttributeValueID = val.idAttributeValue", criteria, string.Empty);
			}
			/// <summary>
			/// The ids are integers, so they need no escaping.
			/// </summary>
			public static int FindByID(int groupID, int typeID){ return DBAttributeGroupLinks.GetID(string.Format("iAttributeGroupID = {0} and iAttributeTypeID = {1}", groupID, typeID)); }
			public static DataTable List(string criteria) { return DBAttributeGroupLinks.List("", criteria); }

			/// <summary>
			/// Writes the record with the ids and flags set so far.
			/// </summary>
			public void Insert(){record.Insert();}
		}
		#endregion

		//-------------------------------------------------------------
		#region class AttributeValueTypeLinks
		[ClassInterface(ClassInterfaceType.AutoDual)]
		internal class AttributeValueTypeLinks
		{
			private AttributeTypes attributeType;
			private AttributeValues attributeValue;
			private DBAttributeValueTypeLinks record = new DBAttributeValueTypeLinks();

			internal AttributeValueTypeLinks(){}
			/// <summary>
			/// Stores both ids and caches the two objects; neither type nor value may be null.
			/// </summary>
			internal AttributeValueTypeLinks (AttributeTypes type, AttributeValues value)
			{
				this.attributeType = type; record.iAttributeTypeLinkID = type.ID;
				this.attributeValue = value; record.iAttributeValueLinkID = value.ID;
			}
            internal AttributeValueTypeLinks(int id) { record.Get(id); }
			/// <summary>
			/// Resolves the value code within the given type. A result of -1 is treated as not
			/// found and throws, naming the value and the type.
			/// </summary>
			public AttributeValueTypeLinks(AttributeTypes type, string value)
			{
				int id = FindByCode(type, value);
				if (id == -1) throw new EvolutionException("Attribute value '{0}' of type '{1}' not found.", value, type.Name);
				record.Get(id);
			}

			public int ID { get { return record.idAttributeValueTypeLink; } }
			public AttributeTypes AttributeType { 
				get {
					if (attributeType == null && record.iAttributeTypeLinkID != 0)
						attributeType = new AttributeTypes(record.iAttributeTypeLinkID);
					return attributeType;
				}
				// Like the other setters, this updates both the id and the cached
				// AttributeType.
				set { attributeType = value; record.iAttributeTypeLinkID = value.ID; }
			}
			public AttributeValues AttributeValue { 
				get {
					if (attributeValue == null && record.iAttributeValueLinkID != 0)
						attributeValue = new AttributeValues(record.iAttributeValueLinkID);
					return attributeValue;
				}
				set { attributeValue = value; record.iAttributeValueLinkID = value.ID; }
			}

			public static int Find(string criteria) { return DBAttributeValueTypeLinks.GetID(criteria); }
			/// <summary>
			/// Filters on the value's code and, when a type is given, on the type link id. A null
			/// type searches across all types.
			/// </summary>
			static public int FindByCode(AttributeTypes type, string code)
			{
				string criteria = string.Format("val.cAttributeCode = '{0}'", EscapeSql(code));
				if (type != null) criteria += string.Format(" and iAttributeTypeLinkID = '{0}'", type.ID);
				return DBAttributeValueTypeLinks.GetID("join _etblAttributeTypes type on core.iAttributeTypeLinkID = type.idAttributeType\r\n" +
                                                     "join _etblAttributeValues val on core.iAttributeValueLinkID = val.idAttributeValue", criteria, string.Empty);
			}
			/// <summary>
			/// Finds the link that pairs one specific type id with one specific value id.
			/// </summary>
			public static int FindByID(int typeID, int valueID){ return DBAttributeValueTypeLinks.GetID(string.Format("iAttributeTypeLinkID = {0} and iAttributeValueLinkID = {1}", typeID, valueID)); }
			public static DataTable List(string criteria) { return DBAttributeValueTypeLinks.List("", criteria); }

			public void Insert(){record.Insert();}
		}
		#endregion
	}
}
