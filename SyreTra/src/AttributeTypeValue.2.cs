namespace SyreTra
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using SyreTra.Internal.Database;

#pragma warning disable CAT1701 // LogicalNamesCanBeUsed
    /// <summary>
    /// Class for creating new individual attribute value collections
    /// </summary>
    /// 
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeTypeValue : AttributeWrappers
    {
        #region Record Property

        /// <summary>
        /// Instance of the attribute type
        /// </summary>
        private DBAttributeTypes recordTypes = new DBAttributeTypes();

        /// <summary>
        /// Instance of the attribute value
        /// </summary>
        private DBAttributeValues recordValues = new DBAttributeValues();

        /// <summary>
        /// Instance of the attribute value type link
        /// </summary>
        private DBAttributeValueTypeLinks recordValueTypes = new DBAttributeValueTypeLinks();        
        #endregion Record Property

        #region Object Properties

        /// <summary>
        /// These cached objects are created lazily from the record IDs, and only while an ID is
        /// non-zero.
        /// </summary>
        private AttributeTypes _attributeTypes;
        private AttributeValues _attributeValues;
        private AttributeValues _attributeDefaultValues;
        private AttributeValueTypeLinks _attributeValueTypeLinks;

        #region Link Properties

        /// <summary>
        /// The type name
        /// </summary>
        public string _typeName = string.Empty;

        /// <summary>
        /// The value value
        /// </summary>
        public string _valueValue = string.Empty;

        /// <summary>
        /// The default name
        /// </summary>
        public string _defaultValue = string.Empty;

        /// <summary>
        /// The type ID
        /// </summary>
        public int _typeID = 0;

        /// <summary>
        /// The value ID
        /// </summary>
        public int _valueID = 0;

        /// <summary>
        /// The valueType ID
        /// </summary>
        public int _valueTypeID = 0;

        /// <summary>
        /// If type exists
        /// </summary>
        private bool _typeExists = false;

        /// <summary>
        /// If value exists 
        /// </summary>
        private bool _valExists = false;
        #endregion Link Properties

        #endregion Object Properties

        #region Private Variables
        private AttributeEntryType entryTypes;
        private bool columnEntry;
        private bool forceEntry;
        private bool trackBalances;
        private bool trackQty;
        private bool trackCost;
        #endregion Private Variables

        /// <summary>
        /// Deals with existing and non-existing attribute values.
        /// </summary>
        /// <param name="type">The Type</param>
        /// <param name="value">The value name</param>
        /// 
        public AttributeTypeValue(String type, String value)
        {
            // Overloaded Name constructor
            LoadTypeValue(type, value);
        }


        /// <summary>
        /// The default value is kept only when isDefault is true; otherwise it is empty, and
        /// DefaultValue then returns null.
        /// </summary>
        public AttributeTypeValue(String type, String value, Boolean isDefault, AttributeEntryType entryType, Boolean isColumnEntry, Boolean isForceEntry, Boolean isTrackBalances, Boolean isTrackQty, Boolean isTrackCost)
        {
            // Overloaded Name constructor
            LoadTypeValue(type, value);

            // Storing the value string, not an ID, means DefaultValue later looks the default up
            // by that text.
            this._defaultValue = (isDefault == true ? value : string.Empty);
            this.EntryTypes = entryType;
            this.ColumnEntry = isColumnEntry;
            this.ForceEntry = isForceEntry;
            this.TrackBalances = isTrackBalances;
            this.TrackQty = isTrackQty;
            this.TrackCost = isTrackCost;
        }

        #region Property Definitions

        /// <summary>
        /// Attribute type object
        /// </summary>
        internal AttributeTypes AttributeType
        {
            get
            {
                // While the record ID is still 0, the getter returns null, and Save uses that null
                // to decide whether to insert a new type.
                if (this._attributeTypes == null && this.recordTypes.idAttributeType != 0)
                {
                    this._attributeTypes = new AttributeTypes(this.recordTypes.idAttributeType);
                }

                return this._attributeTypes;
            }

            // The record ID is copied from the value, so assigning null throws here rather than
            // clearing the type.
            set
            {
                this.recordTypes.idAttributeType = value.ID;
                this._attributeTypes = value;
            }
        }

        /// <summary>
        /// Attribute value object
        /// </summary>
        internal AttributeValues AttributeValue
        {
            get
            {
                if (this._attributeValues == null && this.recordValues.idAttributeValue != 0)
                {
                    this._attributeValues = new AttributeValues(this.recordValues.idAttributeValue);
                }

                return this._attributeValues;
            }

            set
            {
                this.recordValues.idAttributeValue = value.ID;
                this._attributeValues = value;
            }
        }

        /// <summary>
        /// The attribute Default Value Object
        /// </summary>
        internal AttributeValues DefaultValue
        {
            get
            {
                // The comparison is ordinal and case-sensitive, so only an exactly empty default
                // value is skipped.
                if (this._attributeDefaultValues == null && string.Compare(this._defaultValue, string.Empty, false) != 0)
                {
                    this._attributeDefaultValues = new AttributeValues(this._defaultValue); 
                }

                return this._attributeDefaultValues;
            }

            set
            {
                this._attributeDefaultValues = value;
            }
        }

        /// <summary>
        /// The attribute value type link object
        /// </summary>
        internal AttributeValueTypeLinks AttributeValueTypeLink
        {
            get
            {
                if (this._attributeValueTypeLinks == null && this.recordValueTypes.idAttributeValueTypeLink != 0)
                {
                    this._attributeValueTypeLinks = new AttributeValueTypeLinks(this.recordValueTypes.idAttributeValueTypeLink);
                }

                return this._attributeValueTypeLinks;
            }

            set
            {
                this.recordValueTypes.idAttributeValueTypeLink = value.ID;
                this._attributeValueTypeLinks = value; 
            }
        }

        /// <summary>
        /// A MultiType that defines how the attribute items is entered (Text, Numeric, Scanning Values or Variable Values)
        /// </summary>
        public AttributeEntryType EntryTypes
        {
            get
            {
                return this.entryTypes;
            }

            set
            {
                this.entryTypes = value;
            }
        }

        /// <summary>
        /// A Boolean value that defines if column is shown during data entry
        /// </summary>
        public Boolean ColumnEntry
        {
            get
            {
                return this.columnEntry;
            }

            set
            {
                this.columnEntry = value;
            }
        }

        /// <summary>
        /// A Boolean value that defines if a valid value must be entered
        /// </summary>
        public Boolean ForceEntry
        {
            get
            {
                return this.forceEntry;
            }

            set
            {
                this.forceEntry = value;
            }
        }

        /// <summary>
        /// A Boolean value that defines if balances tracked for the attribute value
        /// </summary>
        public Boolean TrackBalances
        {
            get
            {
                return this.trackBalances;
            }

            set
            {
                this.trackBalances = value;
            }
        }

        /// <summary>
        /// A Boolean value that defines if quantities are tracked for the attribute value
        /// </summary>
        public Boolean TrackQty
        {
            get
            {
                return this.trackQty;
            }

            set
            {
                this.trackQty = value;
            }
        }


        /// <summary>
        /// A Boolean value that defines if costs are tracked for the attribute value
        /// </summary>
        public Boolean TrackCost
        {
            get
            {
                return this.trackCost;
            }

            set
            {
                this.trackCost = value;
            }
        }
        #endregion Property Definitions

        #region Protected Methods

        /// <summary>
        /// Data Save Function
        /// </summary>
        protected internal void Save()
        {
            // The IDs are reset so that each save resolves the type, the value and their link
            // again from the database by name, rather than reusing IDs found when the object was
            // created.
            this._typeID = this._valueID = this._valueTypeID = 0;
            // Check if the type already exists

            this._typeExists = (AttributeTypes.FindByName(this._typeName) == -1 ? false : true);

            // Check if the attribute already exists
            this._valExists = (AttributeValues.FindByValue(this._valueValue) == -1 ? false : true);

            // Insert only when neither a loaded record nor a row with the same name exists, so
            // saving twice with the same name updates instead of creating a duplicate.
            if (this.AttributeType == null && this._typeExists == false)
            {
                // Insert Type
                this.recordTypes.cAttributeName = this._typeName;
                // A new type takes its name as its description and is always created active.
                this.recordTypes.cAttributeDescription = this._typeName;
                this.recordTypes.bActiveAttribute = true;
                this.recordTypes.Insert();
            }
            else
            {
                // Update Type
                this._attributeTypes = new AttributeTypes(this._typeName);
                this.recordTypes.Update();
            }

            // The getter may reload by record ID, and the ID falls back to 0 when no type object
            // can be resolved.
            this._typeID = this.AttributeType != null ? this.AttributeType.ID : 0;

            // Values are matched on their value text alone, not on their type, so two types
            // sharing a value text reuse one value row.
            if (this.AttributeValue == null && this._valExists == false)
            {
                // Insert Attribute
                this.recordValues.cAttributeCode = this._valueValue;
                // A new value uses the same text for both its code and its value.
                this.recordValues.cAttributeValue = this._valueValue;
                this.recordValues.Insert();
            }
            else
            {
                // Get the existing attribute
                this._attributeValues = new AttributeValues(this._valueValue);
                this.recordValues.Update();
            }

            this._valueID = this.AttributeValue != null ? this.AttributeValue.ID : 0;

            // Returns -1 when the type/value pair has no link yet; that -1 is what triggers the
            // insert below.
            this._valueTypeID = AttributeValueTypeLinks.FindByID(this._typeID, this._valueID);

            // Insert/Update the link record
            if (this.AttributeValueTypeLink == null && this._valueTypeID == -1)
            {
                // Insert
                this.recordValueTypes.iAttributeTypeLinkID = this.AttributeType.ID;
                this.recordValueTypes.iAttributeValueLinkID = this.AttributeValue.ID;
                this.recordValueTypes.Insert();
            }
            else
            {
                 // Get the existing attribute
                this._attributeValueTypeLinks = new AttributeValueTypeLinks(this._valueTypeID);
                this.recordValueTypes.Update();
            }
        }
        #endregion Protected Methods

        #region Private Methods
        
        /// <summary>
        /// Instantiate the type/value
        /// </summary>
        /// <param name="type">The type</param>
        /// <param name="value">The value</param> 
        private void LoadTypeValue(String type, String value)
        {
            // A lookup result of -1 for "not found" is stored as ID 0, so later code can treat 0
            // as "no record".
            int result = 0;

            result = AttributeTypes.FindByName(type);
            this._typeID = (result == -1 ? 0 : result);
            this._typeName = type;

            result = AttributeValues.FindByValue(value);
            this._valueID = (result == -1 ? 0 : result);
            this._valueValue = value;
        }
        #endregion Private Methods

        /// <summary>
        /// Method to find the ID of an attribute as records a accessing class
        /// </summary>
        /// <param name="type">the attribute type</param>
        /// <param name="value">The attribute value</param>
        /// <returns>-1 if not found, else ID of attribute</returns>
        public static int FindByTypeValue(String type, String value)
        {
            // Either ID may be -1 for an unknown name or value, and the link lookup then finds
            // nothing.
            int typeID = AttributeWrappers.AttributeTypes.FindByName(type);
            int valueID = AttributeWrappers.AttributeValues.FindByValue(value);

            // The IDs are numbers formatted into the criteria, so no quoting is needed.
            return DBAttributeValueTypeLinks.GetID(string.Format("iAttributeTypeLinkID = {0} and iAttributeValueLinkID = {1}", typeID, valueID));
        }
    }
}
#pragma warning restore CAT1701 // LogicalNamesCanBeUsed
