/*
 * Wraps one attribute group record and its list of attribute type/value entries, loading those
 * entries from group-to-type link rows and writing them back. A group is recalled by ID or by
 * code. loadAttributeTypeValues then turns each link row into an entry of the lazily built
 * AttributeTypeValue collection, which enumeration and HasVariableAttributes also walk. Save first
 * saves that collection, then finds or inserts the group by its code. It then inserts a link row
 * for each entry that has none, or updates the default value of each entry that has one. The
 * recordGroups and recordGroupTypes records serve as reused working buffers during Save.
 */
namespace SyreTra
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using SyreTra.Internal.Database;

#pragma warning disable CAT1701 // LogicalNamesCanBeUsed
    /// <summary>
    /// This class represents an AttributeGroupType object for the evolution system. 
    /// </summary>
    /// 
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeGroupType : AttributeWrappers, IEnumerable
    {
        private AttributeGroups _attributeGroups;
        private AttributeGroupLinks _attributeGroupLinks;
        /// <summary>
        /// Scratch values of Save: reset at its start and overwritten for each entry, so they carry
        /// no meaning between calls.
        /// </summary>
        private int _groupID = 0;
        private int _typeID = 0;
        private int _typeGroupID = 0;
        private int _defaultTypeID = 0;
        private string _groupCode = string.Empty;
        private bool _groupExists = false;

        /// <summary>
        /// The attribute type / value collection
        /// </summary>
        private AttributeTypeValueCollection _attributeTypeValue;


        #region Record Property
        /// <summary>
        /// Instance of the attribute groups
        /// </summary>
        private DBAttributeGroups recordGroups = new DBAttributeGroups();

        /// <summary>
        /// Instance of the attribute group type links
        /// </summary>
        private DBAttributeGroupLinks recordGroupTypes = new DBAttributeGroupLinks();
        #endregion Record Property

        #region Constructor

        /// <summary>
        /// Creates a new attribute group type object
        /// </summary>  
        public AttributeGroupType()
        {
        }

        public AttributeGroupType(int groupID)
            : this()
        {
            // The record must be loaded before the entries, because the loader filters link rows
            // by the record's group ID rather than by its own argument.
            this.recordGroups.Get(groupID);
            loadAttributeTypeValues(groupID);
        }

        /// <summary>
        /// Creates and recalls an existing attribute group item.
        /// </summary>
        /// <param name="groupCode">The attribute group code</param>
        public AttributeGroupType(string groupCode)
            : this()
        {
            // FindByCode returns -1 when no group has this code, and the constructor throws
            // instead of loading an empty record.
            int result = AttributeGroups.FindByCode(groupCode);
            if (result == -1)
            {
                throw new EvolutionException(string.Format("Attribute group '{0}' not found", groupCode));
            }

            this.recordGroups.Get(result);
            loadAttributeTypeValues(result);
        }

        #endregion

        #region Property Definitions

        /// <summary>
        /// The Attribute group code property
        /// </summary>
        public string Code
        {
            get
            {
                return recordGroups.cGroupCode;
            }

            set
            {
                // A null code passes this check; only codes holding a single quote are refused.
                if (value != null && value.Contains("'"))
                {
                    throw new EvolutionException(string.Format("Attribute Group Code '{0}' is invalid", value));
                }

                // Save looks the group up by this copy of the code.
                this._groupCode = recordGroups.cGroupCode = value;
            }
        }

        /// <summary>
        /// The Attribute group description property
        /// </summary>
        public string Description
        {
            get
            {
                return recordGroups.cGroupDescription;
            }

            set
            {
                recordGroups.cGroupDescription = value;
            }
        }

        /// <summary>
        /// Attribute group object
        /// </summary>
        internal AttributeGroups AttributeGroup
        {
            get
            {
                // Built on first read from the record's ID. For a group not yet saved the ID is 0
                // and null is returned, which Save takes as one sign that an insert is needed.
                if (this._attributeGroups == null && this.recordGroups.idAttributeGroup != 0)
                {
                    this._attributeGroups = new AttributeGroups(this.recordGroups.idAttributeGroup);
                }

                return this._attributeGroups;
            }

            set
            {
                this.recordGroups.idAttributeGroup = value.ID;
                this._attributeGroups = value;
            }
        }

        /// <summary>
        /// Attribute group links object
        /// </summary>
        internal AttributeGroupLinks AttributeGroupLink
        {
            get
            {
                if (this._attributeGroupLinks == null && this.recordGroupTypes.idAttributeGroupLink != 0)
                {
                    this._attributeGroupLinks = new AttributeGroupLinks(this.recordGroupTypes.idAttributeGroupLink);
                }

                return this._attributeGroupLinks;
            }

            set
            {
                recordGroupTypes.idAttributeGroupLink = value.ID;
                this._attributeGroupLinks = value;
            }
        }

        /// <summary>
        /// Attribute type value profiling
        /// </summary>
        public AttributeTypeValueCollection AttributeTypeValue
        {
            get
            {
                // Created on first use with this group as owner, so reading entries, enumerating
                // or asking HasVariableAttributes on a new group gives an empty collection rather
                // than null.
                if (this._attributeTypeValue == null)
                {
                    this._attributeTypeValue = new AttributeTypeValueCollection(this);
                }

                return this._attributeTypeValue;
            }
        }
        #endregion Property Definitions
        #region Public Properties

        /// <summary>
        /// Check if has variable attribute
        /// </summary>
        public Boolean HasVariableAttributes
        {
            get
            {
                // Stops at the first entry whose entry type is Variable; an empty collection gives
                // false.
                foreach (AttributeTypeValue attrib in AttributeTypeValue)
                {
                    if (attrib.EntryTypes == AttributeEntryType.Variable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion Public Properties

        #region Private Methods
        
        /// <summary>
        /// Instantiate the type values that belongs to profile recalled
        /// </summary>
        /// <param name="id">The profileID to search by</param>
        private void loadAttributeTypeValues(int id)
        {
            DataTable list = DBAttributeGroupLinks.List("", 
                string.Format("iAttributeGroupID = {0}", this.recordGroups.idAttributeGroup));

            // Rows are taken in ascending type ID order, so the collection order follows type IDs
            // rather than table order. For example, link rows for types 7, 3 and 5 are added as 3,
            // 5, 7.
            foreach (DataRow dataRow in list.Select(string.Empty, "iAttributeTypeID"))
            {
                string type = new AttributeTypes((int)dataRow["iAttributeTypeID"]).Name;

                // if the default value is 0, then there is no default value
                string value = ((int)dataRow["iDefaultAttributeValueID"] != 0 ? new AttributeValues((int)dataRow["iDefaultAttributeValueID"]).Value : string.Empty);
                bool isDefault = ((int)dataRow["iDefaultAttributeValueID"] != 0 ? true : false);
                AttributeEntryType entryType = (AttributeEntryType)dataRow["iEntryType"];
                bool isColumnEntry = (bool)dataRow["bColumnEntry"];
                bool isForceEntry = (bool)dataRow["bForceEntry"];
                bool isTrackBalances = (bool)dataRow["bTrackBalances"];
                bool isTrackQty = (bool)dataRow["bTrackQty"];
                bool isTrackCost = (bool)dataRow["bTrackCost"];

                this.AttributeTypeValue.Add(type, value, isDefault,entryType, isColumnEntry, isForceEntry, isTrackBalances, isTrackQty, isTrackCost, false);
            }
        }
        #endregion Private Methods

        #region Protected Methods
        /// <summary>
        /// Handles saving to the database
        /// </summary>
        public void Save()
        {
            // Save the attribute collection
            if (this._attributeTypeValue != null)
            {
                // Runs before the group and links are written, because the link loop below reads
                // each entry's AttributeType ID.
                this._attributeTypeValue.Save();
            }

            // Clears values left from a previous Save.
            this._groupID = this._typeID = this._typeGroupID = this._defaultTypeID = 0;
            this._groupCode = this.recordGroups.cGroupCode;
            // Check if Group already exists
            this._groupExists = (AttributeGroups.FindByCode(this._groupCode) == -1 ? false : true);

            if (this.AttributeGroup == null && this._groupExists == false)
            {
                // Insert Type
                this.recordGroups.cGroupCode = this._groupCode;
                // A newly inserted group gets its code as its description, replacing any text set
                // through Description, and is always filed under the inventory module.
                this.recordGroups.cGroupDescription = this._groupCode;
                this.recordGroups.iModuleType = (int)AttributeModule.Inventory;
                this.recordGroups.Insert();
            }
            else
            {
                // An existing group is recalled by code. An object built with the default
                // constructor whose code matches a stored group therefore links to that group
                // instead of inserting a second one.
                this._attributeGroups = new AttributeGroups(this._groupCode);
            }

            // After an insert the cached wrapper is still null, so this read builds it from the
            // record's ID.
            this._groupID = this.AttributeGroup != null ? this.AttributeGroup.ID : 0;

            foreach (AttributeTypeValue attributeTypeValue in this.AttributeTypeValue)
            {
                this._typeID = attributeTypeValue.AttributeType.ID;
                // -1 means the group has no link to this type yet.
                this._typeGroupID = AttributeGroupLinks.FindByID(_groupID, _typeID);
                // Entries without a default value store 0.
                this._defaultTypeID = attributeTypeValue.DefaultValue != null ? attributeTypeValue.DefaultValue.ID : 0;

                // Insert/Update the link record
                if (this._typeGroupID == -1)
                {
                    // Insert
                    this.recordGroupTypes.iAttributeGroupID = this._groupID;
                    this.recordGroupTypes.iAttributeTypeID = this._typeID;
                    this.recordGroupTypes.iDefaultAttributeValueID = this._defaultTypeID;
                    // Links inserted here are always marked active.
                    this.recordGroupTypes.bActiveGroupType = true;
                    this.recordGroupTypes.bColumnEntry = attributeTypeValue.ColumnEntry;
                    this.recordGroupTypes.bForceEntry = attributeTypeValue.ForceEntry;
                    this.recordGroupTypes.bTrackBalances = attributeTypeValue.TrackBalances;
                    this.recordGroupTypes.bTrackQty = attributeTypeValue.TrackQty;
                    this.recordGroupTypes.bTrackCost = attributeTypeValue.TrackCost;
                    this.recordGroupTypes.iEntryType = (int)attributeTypeValue.EntryTypes;
                    this.recordGroupTypes.Insert();
                }
                else
                {
                    // Update
                    // Get the existing attribute
                    this._attributeGroupLinks = new AttributeGroupLinks(_typeGroupID);
                    // Loads the existing link into the reused record, replacing the values left
                    // there by an earlier insert in this loop.
                    this.recordGroupTypes.Get(this._typeGroupID);

                    // Only the default value of an existing link is changed, and only when one is
                    // set. Its entry type and flags stay as stored, and a default of 0 never
                    // clears a stored default.
                    if (this._defaultTypeID != 0)
                    {
                        this.recordGroupTypes.iDefaultAttributeValueID = this._defaultTypeID;
                        this.recordGroupTypes.Update();
                    }
                }
            }
        }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Resolves the group code and type name to IDs, then looks up the link row joining them.
        /// An unknown code or name goes into the criteria as -1.
        /// </summary>
        public static int FindByGroupType(String group, String type)
        {
            int groupID = AttributeWrappers.AttributeGroups.FindByCode(group);
            int typeID = AttributeType.FindByName(type);
            return DBAttributeGroupLinks.GetID(string.Format("iAttributeGroupID = {0} and iAttributeTypeID = {1}", groupID, typeID));
        }
        #endregion Public Methods

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerating the group yields its AttributeTypeValue entries, creating the collection
            // if needed.
            return this.AttributeTypeValue.GetEnumerator();
        }

        #endregion
    }

}
#pragma warning restore CAT1701 // LogicalNamesCanBeUsed
