/*
 * Saves and looks up inventory attribute data in the database. AttributeTypeValue pairs a type
 * name with a value and, on Save, inserts or reuses the type record, then the value record, then
 * the link between them; the link comes last because it needs both IDs. AttributeGroupType loads a
 * group's linked types from the group-link table into an AttributeTypeValueCollection; its Save
 * stores those type values first and then writes the group and one link row per type.
 * AttributeType and AttributeValue wrap single type and value records, find them by name, code or
 * value with quotes escaped, and refuse duplicates when they insert a new record.
 */
using System;
using System.Data;
using System.Linq;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// Represents an Attribute TypeValue object
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTypeValue : AttributeWrappers
	{
        #region Private Members
        
        /// <summary>
        /// Wrappers for the type, value, default value and link. The getters create them from the
        /// record IDs the first time they are read.
        /// </summary>
        private AttributeWrappers.AttributeTypes _attributeTypes  = null;
        private AttributeWrappers.AttributeValues _attributeValues = null;
        private AttributeWrappers.AttributeValues _attributeDefaultValues = null;
        private AttributeWrappers.AttributeValueTypeLinks _attributeValueTypeLinks = null;
        /// <summary>
        /// Record objects used to insert and update the type, value and link rows.
        /// </summary>
        private DBAttributeTypes recordTypes = new DBAttributeTypes();
		private DBAttributeValues recordValues = new DBAttributeValues();
		private DBAttributeValueTypeLinks recordValueTypes = new DBAttributeValueTypeLinks();
        /// <summary>
        /// The type name and value text given to the constructor; Save looks up and inserts by
        /// these strings.
        /// </summary>
        public string _typeName;
        public string _valueValue;
        /// <summary>
        /// Equals the value text when the type value was built as a default, and is empty
        /// otherwise.
        /// </summary>
        public string _defaultValue;
        /// <summary>
        /// Resolved IDs; LoadTypeValue stores 0 when a lookup returns -1, and Save resets all three
        /// before resolving them again.
        /// </summary>
        public int _typeID;
        public int _valueID;
        public int _valueTypeID;
        private bool _typeExists;
        private bool _valExists;
        private AttributeEntryType entryTypes;
        private bool columnEntry;
        private bool forceEntry;
        private bool trackBalances;
        private bool trackQty;
        private bool trackCost;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of an AttributeTypeValue.
        /// </summary>
        /// <param name="type">The type of the Attribute.</param>
        /// <param name="value">The value of the Attribute.</param>
        public AttributeTypeValue(string type, string value)
		{
            // Only records the names and their current IDs; nothing is written until Save.
            this.LoadTypeValue(type, value);
        }

        public AttributeTypeValue(string type, string value, bool isDefault, AttributeEntryType entryType, bool isColumnEntry, bool isForceEntry, bool isTrackBalances, bool isTrackQty, bool isTrackCost)
        {
            this.LoadTypeValue(type, value);
            // An empty default makes the DefaultValue getter return null, and
            // AttributeGroupType.Save then stores 0 as the link's default value ID.
            _defaultValue = isDefault ? value : String.Empty;
            this.EntryTypes = entryType;
            this.ColumnEntry = isColumnEntry;
            this.ForceEntry = isForceEntry;
            this.TrackBalances = isTrackBalances;
            this.TrackQty = isTrackQty;
            this.TrackCost = isTrackCost;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the AttributeType object.
        /// </summary>
        internal AttributeTypes AttributeType
        {
            get
            {
                // Created from the record ID on first read and reused afterwards; it stays null
                // while the record ID is 0.
                if (_attributeTypes == null && recordTypes.idAttributeType != 0)
                    _attributeTypes = new AttributeTypes(recordTypes.idAttributeType);
                return _attributeTypes;
            }
            set
            {
                // Copies the wrapper's ID into the record, so a null value cannot be assigned.
                recordTypes.idAttributeType = value.ID;
                _attributeTypes = value;
            }
        }
        /// <summary>
        /// Gets the AttributeValue object.
        /// </summary>
        internal AttributeValues AttributeValue
        {
            get
            {
                if (_attributeValues == null && recordValues.idAttributeValue != 0)
                    _attributeValues = new AttributeValues(recordValues.idAttributeValue);
                return _attributeValues;
            }
            set
            {
                recordValues.idAttributeValue = value.ID;
                _attributeValues = value;
            }
        }
        /// <summary>
        /// Gets the AttributeValue object.
        /// </summary>
        internal AttributeValues DefaultValue
        {
            get
            {
                // The default wrapper is looked up by its value text rather than by an ID.
                if (_attributeDefaultValues == null && !String.IsNullOrEmpty(_defaultValue))
                    _attributeDefaultValues = new AttributeValues(_defaultValue);
                return _attributeDefaultValues;
            }
            set { _attributeDefaultValues = value; }
        }

        internal AttributeValueTypeLinks AttributeValueTypeLink
        {
            get
            {
                // Created from the link record's ID on first read; it stays null while that ID is
                // 0.
                if (_attributeValueTypeLinks == null && recordValueTypes.idAttributeValueTypeLink != 0)
                    _attributeValueTypeLinks = new AttributeValueTypeLinks(recordValueTypes.idAttributeValueTypeLink);
                return _attributeValueTypeLinks;
            }
            set
            {
                recordValueTypes.idAttributeValueTypeLink = value.ID;
                _attributeValueTypeLinks = value;
            }
        }

        public AttributeEntryType EntryTypes
        {
            get { return entryTypes; }
            set{ entryTypes = value; }
        }

        public bool ColumnEntry
        {
            get { return columnEntry; }
            set { columnEntry = value; }
        }

        public bool ForceEntry
        {
            get { return forceEntry; }
            set { forceEntry = value; }
        }

        public bool TrackBalances
        {
            get { return trackBalances; }
            set { trackBalances = value; }
        }

        public bool TrackQty
        {
            get { return trackQty; }
            set { trackQty = value; }
        }

        public bool TrackCost
        {
            get { return trackCost; }
            set { trackCost = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
		/// Saves the object to the database.
		/// </summary>
		protected internal void Save()
        {
            // Clearing the IDs first means values from an earlier Save cannot leak into this one.
            _valueTypeID = _typeID = _valueID = 0;
            // The type and value count as existing when their name or value text is found (the
            // lookup returns something other than -1).
            _typeExists = !(AttributeWrappers.AttributeTypes.FindByName(_typeName) == -1);
            _valExists = !(AttributeWrappers.AttributeValues.FindByValue(_valueValue) == -1);
            // A new type row is inserted only when no wrapper is cached and the name is not found;
            // its description is set to the name and it is marked active.
            if (this.AttributeType == null  && !_typeExists)
            {
                recordTypes.cAttributeName = _typeName;
                recordTypes.cAttributeDescription = _typeName;
                recordTypes.bActiveAttribute = true;
                recordTypes.Insert();
            }
            else
            {
                // Otherwise the type is re-read by name and the type record is updated.
                _attributeTypes = new AttributeWrappers.AttributeTypes(_typeName);
                recordTypes.Update();
            }
            // Read through the AttributeType getter, which may build the wrapper from
            // recordTypes.idAttributeType; 0 if it is still null.
            _typeID = this.AttributeType != null ? this.AttributeType.ID : 0;

            // The value follows the same rule as the type: a new row is inserted only when none is
            // cached and the value text is not found, with the code set to the value text.
            if (this.AttributeValue == null && !_valExists)
            {
                recordValues.cAttributeCode = _valueValue;
                recordValues.cAttributeValue = _valueValue;
                recordValues.Insert();
            }
            else
            {
                _attributeValues = new AttributeWrappers.AttributeValues(_valueValue);
                recordValues.Update();
            }
            // Taken through the AttributeValue getter, in the same way as _typeID above.
            _valueID = this.AttributeValue != null ? this.AttributeValue.ID : 0;

            // The link is looked up by the type and value IDs just resolved, so the type and value
            // must be saved before this line.
            _valueTypeID = AttributeWrappers.AttributeValueTypeLinks.FindByID(_typeID, _valueID);

            // A link row is inserted only when none is cached and no link exists for this type and
            // value pair; this needs both wrappers to be non-null.
            if (this.AttributeValueTypeLink == null && _valueTypeID == -1)
            {
                recordValueTypes.iAttributeTypeLinkID = this.AttributeType.ID;
                recordValueTypes.iAttributeValueLinkID = this.AttributeValue.ID;
                recordValueTypes.Insert();
            }
            else
            {
                _attributeValueTypeLinks = new AttributeWrappers.AttributeValueTypeLinks(_valueTypeID);
                recordValueTypes.Update();
            }
        }

        /// <summary>
        /// Resolves the type by name and the value by value text, and stores 0 for any that are not
        /// found. For example, an unknown type name with a known value gives _typeID 0 and the
        /// value's real ID.
        /// </summary>
        private void LoadTypeValue(string type, string value)
        {
            int id = 0;

            id = AttributeWrappers.AttributeTypes.FindByName(type);
            _typeID = id != -1 ? id : 0;
            _typeName = type;

            id = AttributeWrappers.AttributeValues.FindByValue(value);
            _valueID = id != -1 ? id : 0;
            _valueValue = value;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="type">The type of the Attribute.</param>
        /// <param name="value">The value of the Attribute.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByTypeValue(string type, string value)
        {
            // A missing name or value makes its lookup return -1, and that -1 goes into the link
            // filter unchanged.
            int typeID = AttributeWrappers.AttributeTypes.FindByName(type);
            int valueID = AttributeWrappers.AttributeValues.FindByValue(value);
            
            return DBAttributeValueTypeLinks.GetID(String.Format("iAttributeTypeLinkID = {0} and iAttributeValueLinkID = {1}", typeID, valueID));
        }

        #endregion
    }

    // Copy of AttributeGroupType; the built copy is AttributeGroupType.cs.
#if SDK_COPIES
    /// <summary>
    /// Represents an Attribute GroupType object
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeGroupType : AttributeWrappers, System.Collections.IEnumerable
    {
        #region Private Members

        /// <summary>
        /// Wrappers for the group and the current group-type link, created on demand.
        /// </summary>
        private AttributeWrappers.AttributeGroups _attributeGroups = null;
        private AttributeWrappers.AttributeGroupLinks _attributeGroupLinks = null;
        /// <summary>
        /// Record objects for the group row and the group-type link rows; Save reuses the same link
        /// record for every link it inserts.
        /// </summary>
        private DBAttributeGroups recordGroups = new DBAttributeGroups();
        private DBAttributeGroupLinks recordGroupTypes = new DBAttributeGroupLinks();
        private int _groupID;
        private int _typeID;
        private int _typeGroupID;
        /// <summary>
        /// Working values for Save: the group ID, the current type ID, the found link ID (-1 when
        /// missing) and the default value ID.
        /// </summary>
        private int _defaultTypeID;
        /// <summary>
        /// Set by the Code setter and taken from the group record at Save; Save finds and inserts
        /// the group by this code.
        /// </summary>
        private string _groupCode;
        private bool _groupExists;
        private AttributeTypeValueCollection _attributeTypeValue;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initialises a new instance of an empty <see cref="AttributeGroupType"/>.
        /// </summary>
        public AttributeGroupType() { }

        /// <summary>
        /// Initializes a new instance of an AttributeGroupType.
        /// </summary>
        /// <param name="groupID">The unique group ID.</param>
        public AttributeGroupType(int groupID) { recordGroups.Get(groupID); this.loadAttributeTypeValues(groupID); }

        /// <summary>
        /// Initializes a new instance of an AttributeGroupType.
        /// </summary>
        /// <param name="groupCode">The unique group Code.</param>
        public AttributeGroupType(string groupCode) 
        {
            // An unknown code throws before any record is read.
            int id = AttributeWrappers.AttributeGroups.FindByCode(groupCode);
            if (id == -1) throw new EvolutionException(string.Format("Attribute group '{0}' not found", groupCode));
            recordGroups.Get(id); 
            this.loadAttributeTypeValues(id);
        }

        #endregion

        #region Public Properties

        public string Code
        {
            get { return recordGroups.cGroupCode; }
            set
            { 
                // Null is allowed, but any apostrophe is refused.
                if (value != null && value.Contains("'")) 
                    throw new EvolutionException(string.Format("Attribute Group Code '{0}' is invalid", value));
                // Assigning both fields keeps the record and the code used by Save the same.
                _groupCode = recordGroups.cGroupCode = value; 
            }
        }
        
        public string Description
        {
            get { return recordGroups.cGroupDescription; }
            set { recordGroups.cGroupDescription = value; }
        }
        /// <summary>
        /// Gets the AttributeGroups object.
        /// </summary>
        internal AttributeGroups AttributeGroup
        {
            get
            {
                // Created from the group record's ID on first read; it stays null while that ID is
                // 0.
                if (_attributeGroups == null && recordGroups.idAttributeGroup != 0)
                    _attributeGroups = new AttributeGroups(recordGroups.idAttributeGroup);
                return _attributeGroups;
            }
            set
            {
                recordGroups.idAttributeGroup = value.ID;
                _attributeGroups = value;
            }
        }

        /// <summary>
        /// Gets the AttributeGroups object.
        /// </summary>
        internal AttributeGroupLinks AttributeGroupLink
        {
            get
            {
                // Created from the link record's ID on first read; it stays null while that ID is
                // 0.
                if (_attributeGroupLinks == null && recordGroupTypes.idAttributeGroupLink != 0)
                    _attributeGroupLinks = new AttributeGroupLinks(recordGroupTypes.idAttributeGroupLink);
                return _attributeGroupLinks;
            }
            set
            {
                recordGroupTypes.idAttributeGroupLink = value.ID;
                _attributeGroupLinks = value;
            }
        }

        public AttributeTypeValueCollection AttributeTypeValue
        {
            get
            {
                // Created on first access and bound to this group, so reading this property,
                // enumerating the group or calling HasVariableAttributes all create it.
                if (_attributeTypeValue == null) { _attributeTypeValue = new AttributeTypeValueCollection(this); }
                return _attributeTypeValue;
            }
        }

        public bool HasVariableAttributes
        {
            get
            {
                // True as soon as one type value uses Variable entry; an empty group returns
                // false.
                foreach (AttributeTypeValue attVar in this.AttributeTypeValue)
                {
                    if (attVar.EntryTypes == AttributeEntryType.Variable) return true;
                }
                return false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds one type value per group-link row, sorted by iAttributeTypeID. The filter uses
        /// recordGroups.idAttributeGroup, filled by the Get before this call, rather than the id
        /// argument.
        /// </summary>
        private void loadAttributeTypeValues(int id) 
        {
            DataTable attVarTable = DBAttributeGroupLinks.List("", String.Format("iAttributeGroupID = {0}", recordGroups.idAttributeGroup));
            foreach (DataRow dr in attVarTable.Select(String.Empty, "iAttributeTypeID"))
            {
                string attributeType = new AttributeWrappers.AttributeTypes((int)dr["iAttributeTypeID"]).Name;
                // A default value ID of 0 means the type has no default, so the value text is
                // empty and isDefault is false; otherwise the stored default value's text is read.
                string defaultValue = (int)dr["iDefaultAttributeValueID"] != 0 ?
                    new AttributeWrappers.AttributeValues((int)dr["iDefaultAttributeValueID"]).Value : String.Empty;
                bool isDefault = (int)dr["iDefaultAttributeValueID"] != 0;
                // The entry type and flags are cast straight from the row's columns, so these
                // columns must hold an int and bit values.
                AttributeEntryType isEntryType = (AttributeEntryType)dr["iEntryType"];
                bool isColumnEntry = (bool)dr["bColumnEntry"];
                bool isForceEntry = (bool)dr["bForceEntry"];
                bool isTrackBalances = (bool)dr["bTrackBalances"];
                bool isTrackQty = (bool)dr["bTrackQty"];
                bool isTrackCost = (bool)dr["bTrackCost"];
                this.AttributeTypeValue.Add(attributeType, defaultValue, isDefault, isEntryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost, false);
            }
        }
        /// <summary>
		/// Saves the object to the database.
		/// </summary>
		public void Save()
        {
            // The type values are saved first, so their type IDs exist before the links that point
            // at them are written. The collection is skipped if it was never created.
            if (_attributeTypeValue != null)
            {
                _attributeTypeValue.Save();
            }
            _groupID = _typeID = _typeGroupID = _defaultTypeID = 0;
            _groupCode = recordGroups.cGroupCode;
            // The group is looked up by _groupCode, which matches the group record's code.
            _groupExists = !(AttributeWrappers.AttributeGroups.FindByCode(_groupCode) == -1);
            // A new group row is inserted with the code as its description and module type
            // AttributeGroup; otherwise the existing group is re-read by code.
            if (this.AttributeGroup == null && !_groupExists)
            {
                recordGroups.cGroupCode = _groupCode;
                recordGroups.cGroupDescription = _groupCode;
                recordGroups.iModuleType = (int)AttributeModule.AttributeGroup;
                recordGroups.Insert();
            }
            else
            {
                _attributeGroups = new AttributeWrappers.AttributeGroups(_groupCode);
            }
            _groupID = this.AttributeGroup != null ? this.AttributeGroup.ID : 0;

            // Each type value gets one group link; reading the getter here creates the collection
            // if it does not exist yet.
            foreach (AttributeTypeValue attTypeVal in this.AttributeTypeValue)
            {
                // Requires each type value to have a resolved AttributeType, which its own Save
                // sets up.
                _typeID = attTypeVal.AttributeType.ID;
                _typeGroupID = AttributeWrappers.AttributeGroupLinks.FindByID(_groupID, _typeID);
                // The default value ID is 0 when the type value has no default.
                _defaultTypeID = attTypeVal.DefaultValue != null ? attTypeVal.DefaultValue.ID : 0;
                // A missing link is inserted with every flag and the entry type copied from the
                // type value.
                if (_typeGroupID == -1)
                {
                    recordGroupTypes.iAttributeGroupID = _groupID;
                    recordGroupTypes.iAttributeTypeID = _typeID;
                    recordGroupTypes.iDefaultAttributeValueID = _defaultTypeID;
                    recordGroupTypes.bActiveGroupType = true;
                    recordGroupTypes.bColumnEntry = attTypeVal.ColumnEntry;
                    recordGroupTypes.bForceEntry = attTypeVal.ForceEntry;
                    recordGroupTypes.bTrackBalances = attTypeVal.TrackBalances;
                    recordGroupTypes.bTrackQty = attTypeVal.TrackQty;
                    recordGroupTypes.bTrackCost = attTypeVal.TrackCost;
                    recordGroupTypes.iEntryType = (int)attTypeVal.EntryTypes;

                    recordGroupTypes.Insert();
                }
                else
                {
                    // An existing link is re-read, and only a nonzero default triggers an Update;
                    // the flags of an existing link are not rewritten here.
                    _attributeGroupLinks = new AttributeWrappers.AttributeGroupLinks(_typeGroupID);
                    recordGroupTypes.Get(_typeGroupID);
                    if (_defaultTypeID != 0)
                    {
                        recordGroupTypes.iDefaultAttributeValueID = _defaultTypeID;
                        recordGroupTypes.Update();
                    }
                }
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="group">The attribute Group.</param>
        /// <param name="type">The attribute Type.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByGroupType(string group, string type)
        {
            // The group is found by code and the type by its escaped name. A miss gives -1, which
            // goes into the link filter unchanged.
            int groupID = AttributeWrappers.AttributeGroups.FindByCode(group);
            int typeID = AttributeType.FindByName(type);

            return DBAttributeGroupLinks.GetID(String.Format("iAttributeGroupID = {0} and iAttributeTypeID = {1}", groupID, typeID));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Lets a foreach over a group walk its type values, creating the collection if needed.
            return this.AttributeTypeValue.GetEnumerator();
        }
        #endregion
    }
#endif

    /// <summary>
    /// Represents an Attribute Type. 
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeType : BranchedRecordBase
    {
        #region Private Members

        /// <summary>
        /// The record this wrapper reads and writes; every property maps straight onto one of its
        /// columns.
        /// </summary>
        private DBAttributeTypes record = new DBAttributeTypes();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initialises a new instance of an empty <see cref="AttributeType"/>.
        /// </summary>
        public AttributeType()
        {
            // A new type starts active, which the insert in OnSave stores.
            this.IsActive = true;
        }

        /// <summary>
		/// Initialises a new instance of an existing <see cref="AttributeType"/> based on the unique id.
		/// </summary>
        public AttributeType(int id)
		{
			this.record.Get(id);
		}

        /// <summary>
        /// Initializes a new instance of an existing <see cref="AttributeType"/> based on the unique Name.
        /// </summary>
        public AttributeType(string name)
        {
            // Throws for an unknown name; the lookup then runs a second time to get the ID.
            if (FindByName(name) == -1) throw new EvolutionException("An attribute type with name '{0}' does not exists in the database.", name);
            this.record.Get(FindByName(name));
        }

        #endregion

        #region Public Properties

		/// <summary>
		/// Gets the unique id of the object.
		/// </summary>
		public override int ID { get { return this.record.idAttributeType; } }


        public override long LongID { get { return record.idAttributeType; } }

        public string Name
        {
            get { return this.record.cAttributeName; }
            set { this.record.cAttributeName = value; }
        }

        public string Description
        {
            get { return this.record.cAttributeDescription; }
            set { this.record.cAttributeDescription = value; }
        }

        public int LinkedID
        {
            get { return this.record.iAttributeLinkedID; }
            set { this.record.iAttributeLinkedID = value; }
        }
        
        public bool IsActive
        {
            get { return this.record.bActiveAttribute; }
            set { this.record.bActiveAttribute = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
		/// Locates the unique ID of table record based on search criteria.
		/// </summary>
		/// <returns>The ID or -1</returns>
        public static int Find(string criteria)
		{
			// The criteria are passed through as written, so callers must quote and escape any
			// text themselves.
			return DBAttributeTypes.GetID(criteria);
		}

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="name">The attribute Name.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByName(string name)
        {
            // The name is escaped before it is placed in the quoted literal, so a name with an
            // apostrophe still matches.
            return DBAttributeTypes.GetID(String.Format("cAttributeName = '{0}'", EscapeCriteriaValue(name)));
        }

        /// <summary>
        /// Returns the name of the attribute type with the given ID.
        /// </summary>
        /// <param name="typeID">The unique ID of the attribute type.</param>
        /// <returns>The name or an empty string</returns>
        public static string ReturnName(int typeID)
        {
            string criteria = String.Format("idAttributeType = {0}", typeID);
            if (Find(criteria) == -1) return string.Empty;
            // The ID filter matches at most one row, so Min returns that row's name; for example,
            // type ID 4 named Size returns "Size". An unknown ID returns an empty string before
            // any list is read.
            return Convert.ToString(List(criteria).AsEnumerable().Min(row => row["cAttributeName"]));
        }

        /// <summary>
        /// Returns the stored name of the attribute type with the given name.
        /// </summary>
        /// <param name="name">The attribute Name.</param>
        /// <returns>The name or an empty string</returns>
        public static string ReturnName(string name)
        {
            string criteria = String.Format("cAttributeName = '{0}'", EscapeCriteriaValue(name));
            // The existence check uses FindByName, which escapes the name the same way as the
            // criteria above.
            if (FindByName(name) == -1) return string.Empty;
            return Convert.ToString(List(criteria).AsEnumerable().Min(row => row["cAttributeName"]));
        }
        
        /// <summary>
        /// Retrieves the list of records in the table.
        /// </summary>
        /// <returns>The list</returns>
        public static DataTable List(string criteria)
        {
            return DBAttributeTypes.List("", criteria);
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a quoted criteria literal.
        /// </summary>
        internal static string EscapeCriteriaValue(string value)
        {
            // Doubles each single quote, so "Men's" becomes "Men''s"; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Protected Methods

        /// <summary>
		/// Allows for user code to run before the base save.
		/// </summary>
        protected internal override void OnSave()
        {
            // An ID of 0 marks a type not yet stored; only inserts check for a duplicate name,
            // while updates to an existing row do not.
            if (record.idAttributeType == 0)
            {
                if (FindByName(this.Name) != -1) throw new EvolutionException("An attribute type with name '{0}' already exists in the database.", 
                    this.Name);

                record.Insert();
            }
            else
                record.Update();
        }

        internal override int getBranchID()
        {
            // The branch ID is read from and written to the underlying record.
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }
        #endregion
    }

    // Copy of AttributeValue; the built copy is AttributeValue.cs.
#if SDK_COPIES
    /// <summary>
    /// Represents an Attribute Value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeValue : BranchedRecordBase
    {
        #region Private Members

        /// <summary>
        /// The value record, plus a link record that OnSave inserts to tie the new value to its
        /// type.
        /// </summary>
        private DBAttributeValues record = new DBAttributeValues();
        private DBAttributeValueTypeLinks recordLinks = new DBAttributeValueTypeLinks();
        private AttributeType attributeType = null;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initialises a new instance of an empty <see cref="AttributeValue"/>.
        /// </summary>
        public AttributeValue()
        {
            
        }

        /// <summary>
		/// Initialises a new instance of an existing <see cref="AttributeValue"/> based on the unique id.
		/// </summary>
        public AttributeValue(int id)
		{
			this.record.Get(id);
			this.LoadLinkedRecord();
		}

        /// <summary>
        /// Initialises a new instance of an existing <see cref="AttributeValue"/> based on the Code.
        /// </summary>
        public AttributeValue(string code)
		{
			// Loads the record using the ID returned by the code lookup.
			this.record.Get(FindByCode(code));
			this.LoadLinkedRecord();
		}

        #endregion

        #region Public Properties

		/// <summary>
		/// Gets the unique id of the object.
		/// </summary>
		public override int ID { get { return this.record.idAttributeValue; } }

        public override long LongID { get { return record.idAttributeValue; } }

        public string Code
        {
            get { return this.record.cAttributeCode; }
            set { this.record.cAttributeCode = value; }
        }

        public string Value
        {
            get { return this.record.cAttributeValue; }
            set { this.record.cAttributeValue = value; }
        }

        public AttributeType AttributeType
        {
            get
            {
                // Built from the link record's type ID on first read; it stays null while that ID
                // is 0 or less.
                if (attributeType == null)
                {
                    if (this.recordLinks.iAttributeTypeLinkID > 0)
                        this.attributeType = new AttributeType(this.recordLinks.iAttributeTypeLinkID);
                    else this.attributeType = null;
                }
                return attributeType;
            }
            set
            {
                attributeType = value;
                // Also copies the type's ID into the link record, so assigning null fails.
                this.recordLinks.iAttributeTypeLinkID = this.attributeType.ID;
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
		/// Locates the unique ID of table record based on search criteria.
		/// </summary>
		/// <returns>The ID or -1</returns>
        public static int Find(string criteria)
		{
			return DBAttributeValues.GetID(criteria);
		}

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="code">The attribute Code.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByCode(string code)
        {
            // The code is escaped with the same helper as type names.
            return DBAttributeValues.GetID(String.Format("cAttributeCode = '{0}'", AttributeType.EscapeCriteriaValue(code)));
        }

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="value">The attribute value.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByValue(string value)
        {
            return DBAttributeValues.GetID(String.Format("cAttributeValue = '{0}'", AttributeType.EscapeCriteriaValue(value)));
        }

        /// <summary>
        /// Returns the value of the attribute value with the given ID.
        /// </summary>
        /// <param name="valueID">The unique ID of the attribute value.</param>
        /// <returns>The value or an empty string</returns>
        public static string ReturnValue(int valueID)
        {
            string criteria = String.Format("idAttributeValue = {0}", valueID);
            if (Find(criteria) == -1) return string.Empty;
            // At most one row matches an ID, so Min returns that row's value text; an unknown ID
            // returns an empty string.
            return Convert.ToString(List(criteria).AsEnumerable().Min(row => row["cAttributeValue"]));
        }

        /// <summary>
        /// Returns the stored value of the attribute value matching the given value.
        /// </summary>
        /// <param name="value">The attribute value.</param>
        /// <returns>The value or an empty string</returns>
        public static string ReturnValue(string value)
        {
            string criteria = String.Format("cAttributeValue = '{0}'", AttributeType.EscapeCriteriaValue(value));
            if (FindByValue(value) == -1) return string.Empty;
            return Convert.ToString(List(criteria).AsEnumerable().Min(row => row["cAttributeValue"]));
        }

        /// <summary>
        /// Locates the unique ID of attribute table record based on search criteria.
        /// </summary>
        /// <param name="code">The attribute Code.</param>
        /// <returns>The ID or -1</returns>
        public static int FindByTypeLink(string code, string name)
        {
            int valueID, typeID;
            ValueIDTypeID(code, name, out valueID, out typeID);
            // Finds the value by its code and the type by its name, then looks for the link row
            // joining the two.
            return DBAttributeValueTypeLinks.GetID(String.Format("iAttributeValueLinkID = {0} and iAttributeTypeLinkID = {1}", valueID, typeID));
        }

        private static void ValueIDTypeID(string code, string name, out int valueID, out int typeID)
        {
            // Both lookups escape their text the same way as the public Find methods.
            valueID = DBAttributeValues.GetID(String.Format("cAttributeCode = '{0}'", AttributeType.EscapeCriteriaValue(code)));
            typeID = DBAttributeTypes.GetID(String.Format("cAttributeName = '{0}'", AttributeType.EscapeCriteriaValue(name)));
        }

        /// <summary>
        /// Fills the link record from the code and name lookups, but only when both give nonzero
        /// IDs.
        /// </summary>
        private void InitiateLinkedRecord(string code, string name)
        {
            int valueID, typeID;
            ValueIDTypeID(code, name, out valueID, out typeID);
            if (valueID != 0 && typeID != 0)
            {
                this.recordLinks.iAttributeValueLinkID = valueID;
                this.recordLinks.iAttributeTypeLinkID = typeID;
            }
        }

        /// <summary>
        /// Loads the link record of a stored value, so its type can be read and updated.
        /// </summary>
        private void LoadLinkedRecord()
        {
            int linkID = DBAttributeValueTypeLinks.GetID(String.Format("iAttributeValueLinkID = {0}", this.record.idAttributeValue));
            if (linkID > 0)
                this.recordLinks.Get(linkID);
        }

        /// <summary>
        /// Retrieves the list of records in the table.
        /// </summary>
        /// <returns>The list</returns>
        public static DataTable List(string criteria)
        {
            return DBAttributeValues.List("", criteria);
        }

        #endregion

        #region Protected Methods

        /// <summary>
		/// Allows for user code to run before the base save.
		/// </summary>
        protected internal override void OnSave()
        {
            // An ID of 0 marks a new value. It must not share a code with an existing value or
            // already be linked to its type, and AttributeType must be set, because its name is
            // read here.
            if (record.idAttributeValue == 0)
            {
                if (FindByCode(this.Code) != -1)
                    throw new EvolutionException("An attribute value with code '{0}' already exists in the database.", this.Code);
                if (FindByTypeLink(this.Code, this.AttributeType.Name) != -1)
                    throw new EvolutionException("An attribute link with code '{0}' and value '{1} already exists in the database.", this.Code, this.AttributeType.Name);
                // The value row is inserted before the link is filled, so the code lookup inside
                // InitiateLinkedRecord can find it.
                record.Insert();
                this.InitiateLinkedRecord(this.Code, this.AttributeType.Name);
                recordLinks.Insert();
            }
            else
            {
                record.Update();
                if (recordLinks.idAttributeValueTypeLink > 0)
                    recordLinks.Update();
                else if (recordLinks.iAttributeTypeLinkID > 0)
                {
                    recordLinks.iAttributeValueLinkID = record.idAttributeValue;
                    recordLinks.Insert();
                }
            }
        }

        internal override int getBranchID()
        {
            // The branch ID is read from and written to the value record.
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }
        #endregion
    }
#endif
}
