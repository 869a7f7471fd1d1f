/*
 * Wraps single database records for attribute groups, types and values, plus the links that tie a
 * type and default value to a group and a value to a type, and keeps an in-memory list of type and
 * value choices for a group type. Each wrapper owns one record object that its properties read and
 * write in memory; nothing reaches the database until Insert is called, and the id, code and name
 * constructors load an existing row through Get. Static Find, FindBy and List helpers pass SQL
 * criteria strings to the record classes, with text values quoted through EscapeQuotes. Link
 * wrappers resolve their group, type and value wrappers lazily from stored IDs, and the collection
 * checks each addition against what it already holds.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    // Copy of AttributeWrappers; the built copy is AttributeWrappers.2.cs.
#if SDK_COPIES
    /// <summary>
    /// AutoDual makes COM generate a dual class interface from this type's public members, so
    /// changing their order or signatures changes what COM clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeWrappers
	{
        /// <summary>
        /// Doubles every single quote so a value can sit inside the single-quoted SQL literals
        /// built below, for example it's becomes it''s; null stays null, and string.Format then
        /// renders it as empty text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //Inner classes
        [ClassInterface(ClassInterfaceType.AutoDual)]
        internal class AttributeGroups
        {
            /// <summary>
            /// Each wrapper owns exactly one record; properties read and write its fields in memory
            /// and only Insert writes them out.
            /// </summary>
            private DBAttributeGroups record = new DBAttributeGroups();

            internal AttributeGroups() { }
            /// <summary>
            /// Loads an existing row by primary key into the record.
            /// </summary>
            internal AttributeGroups(int id) { record.Get(id); }
            /// <summary>
            /// Resolves the code to an ID through FindByCode, then loads that row by ID.
            /// </summary>
            internal AttributeGroups(string code) { record.Get(FindByCode(code)); }

            //public properties
            public int ID { get { return record.idAttributeGroup; } }
            public string Code { get { return record.cGroupCode; } set { record.cGroupCode = value; } }
            public string Description { get { return record.cGroupDescription; } set { record.cGroupDescription = value; } }
            /// <summary>
            /// Stored as an int column; the casts map it to and from AttributeModule without range
            /// checking, so an unknown number comes back as an undefined enum value.
            /// </summary>
            public AttributeModule ModuleType { get { return (AttributeModule)record.iModuleType; } set { record.iModuleType = (int)value; } }

            //Static methods
            public static int Find(string criteria)
            {
                // Criteria is a raw SQL condition passed on as is, so callers must quote and
                // escape their own values.
                return DBAttributeGroups.GetID(criteria);
            }
            public static int FindByCode(string code)
            {
                // Matches the exact group code; escaping keeps a code containing an apostrophe a
                // valid literal.
                return DBAttributeGroups.GetID(string.Format("cGroupCode = '{0}'", EscapeQuotes(code)));
            }
            public static DataTable List(string criteria)
            {
                return DBAttributeGroups.List("", criteria);
            }

            //Instance methods  
            public void Insert()
            {
                record.Insert();
            }
        }


        [ClassInterface(ClassInterfaceType.AutoDual)]
        internal class AttributeTypes
        {
            private DBAttributeTypes record = new DBAttributeTypes();

            internal AttributeTypes() { }
            internal AttributeTypes(int id) { record.Get(id); }
            /// <summary>
            /// Types are looked up by cAttributeName, so the name acts as the lookup key here.
            /// </summary>
            internal AttributeTypes(string name) { record.Get(FindByName(name)); }

            //public properties
            public int ID { get { return record.idAttributeType; } }
            public string Name { get { return record.cAttributeName; } set { record.cAttributeName = value; } }
            public string Description { get { return record.cAttributeDescription; } set { record.cAttributeDescription = value; } }
            public int LinkedID { get { return record.iAttributeLinkedID; } set { record.iAttributeLinkedID = value; } }
            public bool IsActive { get { return record.bActiveAttribute; } set { record.bActiveAttribute = value; } }

            //Static methods
            public static int Find(string criteria)
            {
                return DBAttributeTypes.GetID(criteria);
            }
            public static int FindByName(string name)
            {
                return DBAttributeTypes.GetID(string.Format("cAttributeName = '{0}'", EscapeQuotes(name)));
            }
            public static DataTable List(string criteria)
            {
                return DBAttributeTypes.List("", criteria);
            }

            //Instance methods  
            public void Insert()
            {
                record.Insert();
            }

        }
        [ClassInterface(ClassInterfaceType.AutoDual)]
        internal class AttributeValues
        {
            private DBAttributeValues record = new DBAttributeValues();

            internal AttributeValues() { }
            internal AttributeValues(int id) { record.Get(id); }
            internal AttributeValues(string code) { record.Get(FindByCode(code)); }

            //public properties
            public int ID { get { return record.idAttributeValue; } }
            public string Code { get { return record.cAttributeCode; } set { record.cAttributeCode = value; } }
            public string Value { get { return record.cAttributeValue; } set { record.cAttributeValue = value; } }

            //Static methods
            public static int Find(string criteria)
            {
                return DBAttributeValues.GetID(criteria);
            }
            public static int FindByCode(string code)
            {
                return DBAttributeValues.GetID(string.Format("cAttributeCode = '{0}'", EscapeQuotes(code)));
            }
            /// <summary>
            /// Searches on the display text rather than the code; if several values share that
            /// text, which ID comes back is decided by DBAttributeValues.GetID.
            /// </summary>
            public static int FindByValue(string value)
            {
                return DBAttributeValues.GetID(string.Format("cAttributeValue = '{0}'", EscapeQuotes(value)));
            }
            public static DataTable List(string criteria)
            {
                return DBAttributeValues.List("", criteria);
            }

            //Instance methods  
            public void Insert()
            {
                record.Insert();
            }
        }

        [ClassInterface(ClassInterfaceType.AutoDual)]
        internal class AttributeGroupLinks
        {
            /// <summary>
            /// Cached wrappers for the linked rows; set by the full constructor or on first
            /// property read, and null until then.
            /// </summary>
            private AttributeGroups attributeGroup;
            private AttributeTypes attributeType;
            private AttributeValues defaultValue;

            private DBAttributeGroupLinks record = new DBAttributeGroupLinks();
            internal AttributeGroupLinks() { }
            /// <summary>
            /// Builds a new, unsaved link from existing wrappers; group, type and value must all be
            /// non-null because their IDs are read at once. The wrappers are cached so the
            /// properties below return these same objects without a reload, and every link built
            /// here starts active.
            /// </summary>
            internal AttributeGroupLinks(AttributeWrappers.AttributeGroups group,
                                          AttributeWrappers.AttributeTypes type,
                                          AttributeWrappers.AttributeValues value,
                                          AttributeEntryType entry,
                                          bool columnEntry,
                                          bool forceEntry,
                                          bool trackBalances,
                                          bool trackQty,
                                          bool trackCost)
            {
                attributeGroup = group;
                record.iAttributeGroupID = group.ID;

                attributeType = type;
                record.iAttributeTypeID = type.ID;

                defaultValue = value;
                record.iDefaultAttributeValueID = value.ID;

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
            /// Loads the existing link for this group and the type held in typeValue; the value in
            /// typeValue plays no part in the lookup and only appears in the error text. A -1 from
            /// FindByID is treated as no such link.
            /// </summary>
            public AttributeGroupLinks(AttributeWrappers.AttributeGroups group, AttributeTypeValue typeValue)
            {
                int id = FindByID(group.ID, typeValue.AttributeType.ID);
                if (id == -1)
                    throw new EvolutionException("Attribute value '{0}' of type '{1}' and group '{2}' not found.",
                        typeValue.AttributeValue.Value, typeValue.AttributeType.Name, group.Code);
                record.Get(id);
            }

            //propertie
            public int ID
            {
                get { return record.idAttributeGroupLink; }
            }
            public AttributeWrappers.AttributeGroups AttributeGroup
            {
                get
                {
                    // Creates the group wrapper on first read from the stored ID and keeps it; an
                    // ID of 0 means no group is set, so the getter returns null.
                    if (attributeGroup == null)
                        if (!(record.iAttributeGroupID == 0))
                            attributeGroup = new AttributeWrappers.AttributeGroups(record.iAttributeGroupID);
                    return attributeGroup;
                }
                // Stores the ID of the given group and keeps it as the cached wrapper, so value must be non-null.
                set { record.iAttributeGroupID = value.ID; attributeGroup = value; }
            }
            public AttributeWrappers.AttributeTypes AttributeType
            {
                get
                {
                    // Same lazy load as AttributeGroup, keyed on iAttributeTypeID.
                    if (attributeType == null)
                        if (!(record.iAttributeTypeID == 0))
                            attributeType = new AttributeWrappers.AttributeTypes(record.iAttributeTypeID);
                    return attributeType;
                }
                set { record.iAttributeTypeID = value.ID; attributeType = value; }
            }
            public AttributeWrappers.AttributeValues DefaultValue
            {
                get
                {
                    // Same lazy load, keyed on iDefaultAttributeValueID.
                    if (defaultValue == null)
                        if (!(record.iDefaultAttributeValueID == 0))
                            defaultValue = new AttributeWrappers.AttributeValues(record.iDefaultAttributeValueID);
                    return defaultValue;
                }
                set { record.iDefaultAttributeValueID = value.ID; defaultValue = value; }
            }
            public AttributeEntryType EntryType
            {
                get { return (AttributeEntryType)record.iEntryType; }
                set { record.iEntryType = (int)value; }
            }
            /// <summary>
            /// These flags are read-only here; they are set only by the full constructor or by
            /// loading a row.
            /// </summary>
            public bool ColumnEntry { get { return record.bColumnEntry; } }
            public bool ForceEntry { get { return record.bForceEntry; } }
            public bool TrackBalances { get { return record.bTrackBalances; } }
            public bool TrackQuantity { get { return record.bTrackQty; } }
            public bool TrackCost { get { return record.bTrackCost; } }
            public bool IsActiveGroupType { get { return record.bActiveGroupType; } }

            //Static methods
            public static int Find(string criteria)
            {
                return DBAttributeGroupLinks.GetID(criteria);
            }
            /// <summary>
            /// Finds a link by the code of its default value, optionally narrowed to a group and a
            /// type. The joins supply the aliases core, grp, type and val that the criteria refer
            /// to. A null group or type drops that filter, for example group 4 with no type gives
            /// val.cAttributeCode = 'X' and iAttributeGroupID = 4.
            /// </summary>
            private static int FindByCode(AttributeGroups group, AttributeTypes type, string code)
            {
                string criteria = string.Format("val.cAttributeCode = '{0}'", EscapeQuotes(code));
                if (group != null)
                    criteria += string.Format(" and iAttributeGroupID = {0}", group.ID);
                if (type != null)
                    criteria += string.Format(" and iAttributeTypeID = '{0}'", type.ID);
                return DBAttributeGroupLinks.GetID(
                    @"join _etblAttributeGroups grp on core.iAttributeGroupID = grp.idAttributeGroup 
                      join _etblAttributeTypes type on core.iAttributeTypeID = type.idAttributeType
                      join _etblAttributeValues val on core.iDefaultAttributeValueID = val.idAttributeValue", criteria, string.Empty);
            }
            /// <summary>
            /// Looks up the link for one group and type pair; both IDs are formatted as plain
            /// numbers.
            /// </summary>
            public static int FindByID(int groupID, int typeID)
            {
                return DBAttributeGroupLinks.GetID(string.Format("iAttributeGroupID = {0} and iAttributeTypeID = {1}",
                    groupID, typeID));
            }

            public static DataTable List(string criteria)
            {
                return DBAttributeGroupLinks.List("", criteria);
            }

            //Instance methods  
            public void Insert()
            {
                record.Insert();
            }
        }

        /// <summary>
        /// Links an attribute value to an attribute type, following the AttributeGroupLinks pattern
        /// with two lazily loaded ends and no flags.
        /// </summary>
        [ClassInterface(ClassInterfaceType.AutoDual)]
        internal class AttributeValueTypeLinks
        {
            private AttributeTypes attributeType;
            private AttributeValues attributeValue;

            private DBAttributeValueTypeLinks record = new DBAttributeValueTypeLinks();
            internal AttributeValueTypeLinks() { }
            /// <summary>
            /// Builds a new, unsaved link; both wrappers must be non-null and are cached for the
            /// properties below.
            /// </summary>
            internal AttributeValueTypeLinks(AttributeWrappers.AttributeTypes type,
                                          AttributeWrappers.AttributeValues value)
            {
                attributeType = type;
                record.iAttributeTypeLinkID = type.ID;

                attributeValue = value;
                record.iAttributeValueLinkID = value.ID;
            }
            internal AttributeValueTypeLinks(int id) { record.Get(id); }
            /// <summary>
            /// Loads the link whose value code matches within the given type; a -1 from FindByCode
            /// is reported as not found, naming the code and type.
            /// </summary>
            public AttributeValueTypeLinks(AttributeWrappers.AttributeTypes type, string value)
            {
                int id = FindByCode(type, value);
                if (id == -1)
                    throw new EvolutionException("Attribute value '{0}' of type '{1}' not found.", value, type.Name);
                record.Get(id);
            }

            //propertie
            public int ID
            {
                get { return record.idAttributeValueTypeLink; }
            }
            public AttributeWrappers.AttributeTypes AttributeType
            {
                get
                {
                    if (attributeType == null)
                        if (!(record.iAttributeTypeLinkID == 0))
                            attributeType = new AttributeWrappers.AttributeTypes(record.iAttributeTypeLinkID);
                    return attributeType;
                }
                set { record.iAttributeTypeLinkID = value.ID; attributeType = value; }
            }
            public AttributeWrappers.AttributeValues AttributeValue
            {
                get
                {
                    if (attributeValue == null)
                        if (!(record.iAttributeValueLinkID == 0))
                            attributeValue = new AttributeWrappers.AttributeValues(record.iAttributeValueLinkID);
                    return attributeValue;
                }
                set { record.iAttributeValueLinkID = value.ID; attributeValue = value; }
            }


            //Static methods
            public static int Find(string criteria)
            {
                return DBAttributeValueTypeLinks.GetID(criteria);
            }
            /// <summary>
            /// The joins define the type and val aliases so the value code can be matched; with a
            /// null type the search spans all types and the row returned is whichever GetID picks.
            /// </summary>
            public static int FindByCode(AttributeTypes type, string code)
            {
                string criteria = string.Format("val.cAttributeCode = '{0}'", EscapeQuotes(code));
                if (type != null)
                    criteria += string.Format(" and iAttributeTypeLinkID = '{0}'", type.ID);
                return DBAttributeValueTypeLinks.GetID(
                    @"join _etblAttributeTypes type on core.iAttributeTypeLinkID = type.idAttributeType
                      join _etblAttributeValues val on core.iAttributeValueLinkID = val.idAttributeValue", criteria, string.Empty);
            }
            public static int FindByID(int typeID, int valueID)
            {
                return DBAttributeValueTypeLinks.GetID(string.Format("iAttributeTypeLinkID = {0} and iAttributeValueLinkID = {1}",
                    typeID, valueID));
            }
            public static DataTable List(string criteria)
            {
                return DBAttributeValueTypeLinks.List("", criteria);
            }

            //Instance methods  
            public void Insert()
            {
                record.Insert();
            }
        }


	}
#endif


    /// <summary>
    /// Holds the type and value choices of one attribute group type in memory. Public adds go
    /// through Validate, Update rewrites entries in place by type ID, and Save hands each entry to
    /// AttributeTypeValue.Save in list order.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTypeValueCollection : CollectionBase
    {
        //member Fields
        private AttributeGroupType owner;
        private ArrayList deletedItems = new ArrayList();

        //Constructors
        public AttributeTypeValueCollection() { }
        public AttributeTypeValueCollection(AttributeGroupType groupType)
            : this()
        {
            this.AttributeGroupType = groupType;
        }

        //Indexer
        public AttributeTypeValue this[int index]
        {
            get { return (AttributeTypeValue)InnerList[index]; }
        }
        /// <summary>
        /// Finds the entry with the same _typeID as the argument, ignoring every other field;
        /// throws when none matches.
        /// </summary>
        public AttributeTypeValue this[AttributeTypeValue attTypeValue]
        {
            get
            {
                foreach (AttributeTypeValue att in InnerList)
                {
                    if (att._typeID == attTypeValue._typeID)
                        return att;
                }
                throw new EvolutionException("Attribute type value not found in collection");
            }
        }

        //Properties
        public AttributeGroupType AttributeGroupType
        {
            get { return owner; }
            // The owner can be set freely while the list is empty; once entries exist only the
            // same object, compared by reference, may be assigned, and null is rejected.
            set
            {
                if (this.InnerList.Count != 0)
                {
                    if (value == null || (value != owner))
                        throw new EvolutionException("The attribute group collection's attribute type cannot be changed while there are attribute types in the collection.");
                }
                owner = value;
            }
        }

        //methods
        public void Add(string type, string value, bool isDefault, AttributeEntryType entryType, bool isColumnEntry, bool isForceEntry, bool isTrackBalances, bool isTrackQty, bool isTrackCost)
        {
            // The entry is added before Validate runs, so the checks see it in the list; Duplicate
            // relies on this by counting it as one of its own matches.
            Add(new AttributeTypeValue(type, value, isDefault, entryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost));
            try
            {
                Validate(type, value, isDefault, isColumnEntry);
            }
            catch
            {
                InnerList.RemoveAt(InnerList.Count - 1);
                throw;
            }
        }
        /// <summary>
        /// Internal variant that lets callers skip the checks.
        /// </summary>
        internal void Add(string type, string value, bool isDefault, AttributeEntryType entryType, bool isColumnEntry, bool isForceEntry, bool isTrackBalances, bool isTrackQty, bool isTrackCost, bool validate)
        {
            Add(new AttributeTypeValue(type, value, isDefault, entryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost));
            if (validate)
                Validate(type, value, isDefault, isColumnEntry);
        }
        private void Add(AttributeTypeValue typeValue)
        {
            InnerList.Add(typeValue);
        }

        /// <summary>
        /// Copies name, value ID, value text and default onto every entry with the same type ID;
        /// flags such as ColumnEntry stay unchanged, and no match changes nothing.
        /// </summary>
        public void Update(AttributeTypeValue attTypeValue)
        {
            foreach (AttributeTypeValue att in InnerList)
            {
                if (att._typeID == attTypeValue._typeID)
                {
                    att._typeName = attTypeValue._typeName;
                    att._valueID = attTypeValue._valueID;
                    att._valueValue = attTypeValue._valueValue;
                    att._defaultValue = attTypeValue._defaultValue;
                }
            }
        }
        
        /// <summary>
        /// Saves entries in list order; nothing here writes the group type itself.
        /// </summary>
        internal void Save()
        {
            foreach (AttributeTypeValue att in InnerList)
            {
                att.Save();
            }
        }




        /// <summary>
        /// Checks run in a fixed order: empty type or value, then repeats, then a second
        /// column-entry type, then conflicting defaults; the first failure throws.
        /// </summary>
        private void Validate(string type, string value, bool isDefault, bool isColumnEntry)
        {
            RecordBase.RejectEmpty(type, "Attribute type cannot be empty.");
            RecordBase.RejectEmpty(value, "Atrribute value cannot be empty.");
            if (this.Duplicate(type, value))
                throw new EvolutionException(string.Format
                    ("An atrribute type can only be added once to an attribute group. Type : '{0}' - Value : '{1}'", type, value));
            if (this.MultipleColumnSelection(type, isColumnEntry))
                throw new EvolutionException(string.Format
                    ("There can only be one column selection for an Attribute Group. Column selection : '{0}'", type));
            if (this.MultipleDefaultValues(type, value, isDefault))
                throw new EvolutionException(string.Format
                    ("More than one default value has been specied for attribute type : '{0}'", type));
        }

        /// <summary>
        /// Counts entries whose type and value both match, ignoring case; the new entry always
        /// counts once, so more than one match means a repeat, for example adding Size/M when
        /// Size/m exists gives 2.
        /// </summary>
        private bool Duplicate(string type, string value)
        {
            int typeValCount = 0;

            foreach (AttributeTypeValue typeValue in InnerList)
            {
                string tmpType = typeValue._typeName;
                string tmpValue = typeValue._valueValue;
                if (string.Compare(type, tmpType, true) == 0 && string.Compare(value, tmpValue, true) == 0)
                    typeValCount++;
            }
            return typeValCount > 1;
        }
        /// <summary>
        /// Only one type may be the column entry: returns true when the new entry is a column entry
        /// and an entry of a different type, compared without case, is too. Several values of the
        /// same type may all be column entries.
        /// </summary>
        private bool MultipleColumnSelection(string type, bool isColumnEntry)
        {
            foreach (AttributeTypeValue typeValue in InnerList)
            {
                string tmpType = typeValue._typeName;
                bool tmpIsColumnEntry = typeValue.ColumnEntry;
                if (isColumnEntry && isColumnEntry == tmpIsColumnEntry && string.Compare(type, tmpType, true) != 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns _defaultValue of the first entry whose type name matches without case, or empty
        /// text when none does.
        /// </summary>
        private string TypeDefaultValue(string type)
        {
            foreach (AttributeTypeValue typeValue in InnerList)
            {
                string tmpType = typeValue._typeName;
                if (string.Compare(type, tmpType, true) == 0)
                    return typeValue._defaultValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reports a clash when the new entry is marked default and its value differs, ignoring
        /// case, from the _defaultValue of the first entry of that type. For example, if that entry
        /// holds M, adding L as default returns true, while adding M, or L as a non-default,
        /// returns false. tmpValue does not depend on the loop entry; the loop only confirms an
        /// entry of that type exists.
        /// </summary>
        private bool MultipleDefaultValues(string type, string value, bool isDefault)
        {
            foreach (AttributeTypeValue typeValue in InnerList)
            {
                string tmpType = typeValue._typeName;
                string tmpValue = (isDefault) ? value : string.Empty;

                if (string.Compare(type, tmpType, true) == 0)
                    if (string.Compare(this.TypeDefaultValue(type), string.Empty, true) != 0)
                        if (string.Compare(tmpValue, string.Empty, true) != 0)
                            if (string.Compare(this.TypeDefaultValue(type), tmpValue, true) != 0)
                                return true;
            }
            return false;
        }


        //IEnumerator interface implementation
        public IEnumerator GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
    }


}
