namespace SyreTra
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using SyreTra.Internal.Database;

#pragma warning disable CAT1404 // OverridePureVirtuals
#pragma warning disable CAT1701 // LogicalNamesCanBeUsed
    /// <summary>
    /// Class for creating new individual attribute value collections
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeValue : BranchedRecordBase
    {
        /// <summary>
        /// Instance of this class in record form.
        /// </summary>
        private DBAttributeValues record = new DBAttributeValues();

        /// <summary>
        /// Instance of the attribute type link
        /// </summary>
        private DBAttributeValueTypeLinks recordLinks = new DBAttributeValueTypeLinks();

        /// <summary>
        /// Resolved lazily from the link record; it stays null until a type is assigned or a linked
        /// type ID is present.
        /// </summary>
        private AttributeType attributeType = null;

        /// <summary>
        /// Create a new attribute value.
        /// </summary>
        public AttributeValue()
        {
        }


        /// <summary>
        /// Create a attribute value by ID.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        public AttributeValue(int id)
        {
            this.record.Get(id);
            this.LoadLinkedRecord();
        }

        /// <summary>
        /// Creates and recalls an existing attribute value
        /// </summary>
        /// <param name="code">The attribute value code</param>
        public AttributeValue(string code)
        {
            // An unknown code passes -1 to Get.
            this.record.Get(FindByCode(code));
            this.LoadLinkedRecord();
        }
        #region Public Properties

        public override int ID
        {
            get { return this.record.idAttributeValue; }
        }
        public override long LongID
        {
            get { return this.record.idAttributeValue; }
        }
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
                if (this.attributeType == null)
                {
                    if (this.recordLinks.iAttributeTypeLinkID > 0)
                    {
                        this.attributeType = new AttributeType(this.recordLinks.iAttributeTypeLinkID);
                    }
                    else
                    {
                        this.attributeType = null;
                    }
                }

                return this.attributeType;
            }

            // Assigning null throws, because the new type's ID is read straight away.
            set
            {
                this.attributeType = value;
                this.recordLinks.iAttributeTypeLinkID = this.attributeType.ID;
            }
        } 

        #endregion

        #region Static Methods

        /// <summary>
        /// Searches the attribute value list for the given criteria.
        /// </summary>
        /// <param name="criteria">The criteria to select by in a valid SQL 'where' format.  
        /// For example: cAttributeCode = 'attributeCode'</param>
        /// <returns>(-1) if value cannot be found.</returns>
        public static int Find(string criteria)
        {
            return DBAttributeValues.GetID(criteria);
        }

        /// <summary>
        /// Return the attribute value ID based on the attribute value code
        /// </summary>
        /// <param name="code">The criteria to use</param>
        public static int FindByCode(String code)
        {
            // Matches on the code; FindByValue matches on the value text, and the two columns can
            // differ.
            return DBAttributeValues.GetID(string.Format("cAttributeCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Return the attribute record based on the attribute value
        /// </summary>
        /// <param name="value">The criteria to use</param>
        public static int FindByValue(String value)
        {
            // Search by value
            return DBAttributeValues.GetID(string.Format("cAttributeValue = '{0}'", (value ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Method to return the value of an id field
        /// </summary>
        /// <param name="valueID">The ID to search with</param>
        /// <returns>String value of the value</returns>
        public static string ReturnValue(int valueID)
        {
            // Search String
            string strCriteria = String.Format("idAttributeValue = {0}", valueID);

            if (AttributeValue.Find(strCriteria) != -1)
            {
                // Return the result as a value.  There can only be one result for this query
                return Convert.ToString(List(strCriteria).AsEnumerable().Min(row => row["cAttributeValue"]));
            }

            return string.Empty;
        }

        /// <summary>
        /// Method to return the value of an id field
        /// </summary>
        /// <param name="value">The ID to search with</param>
        /// <returns>String value of the value</returns>
        public static string ReturnValue(string value)
        {
            // Search String
            string strCriteria = String.Format("cAttributeValue = '{0}'", (value ?? string.Empty).Replace("'", "''"));

            if (AttributeValue.FindByValue(value) != -1)
            {
                // Return the result as a value.  There can only be one result for this query
                return Convert.ToString(List(strCriteria).AsEnumerable().Min(row => row["cAttributeValue"]));
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds an id for the given attribute value type link by the attribute value code and the attribute type name.
        /// </summary>
        /// <param name="code">The attribute value code</param>
        /// <param name="name">The attribute type name</param>
        public static int FindByTypeLink(string code, string name)
        {
            int valueID = 0;
            int typeID = 0;

            // Either ID comes back as -1 when its code or name is not found.
            ValueIDTypeID(code, name, out valueID, out typeID);

            return DBAttributeValueTypeLinks.GetID(string.Format("iAttributeValueLinkID = {0} and iAttributeTypeLinkID = {1}", valueID, typeID));
        }

        private static void ValueIDTypeID(string code, string name, out int valueID, out int typeID)
        {
            valueID = DBAttributeValues.GetID(string.Format("cAttributeCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            typeID = DBAttributeTypes.GetID(string.Format("cAttributeName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
        }

        private void InitiateLinkedRecord(string code, string name)
        {
            int valueID = 0;
            int typeID = 0;

            ValueIDTypeID(code, name, out valueID, out typeID);

            // Only a pair in which both IDs are non-zero is written to the link record.
            if (valueID != 0 && typeID != 0)
            {
                recordLinks.iAttributeValueLinkID = valueID;
                recordLinks.iAttributeTypeLinkID = typeID;
            }
        }

        private void LoadLinkedRecord()
        {
            int linkID = DBAttributeValueTypeLinks.GetID(string.Format("iAttributeValueLinkID = {0}", this.record.idAttributeValue));
            if (linkID > 0)
            {
                this.recordLinks.Get(linkID);
            }
        }


        /// <summary>
        /// Returns the attribute value as a data table.
        /// </summary>
        /// <param name="criteria">The criteria to select by in a valid SQL 'where' format.  
        /// For example: cAttributValue = 'attributValue'</param>
        /// <returns>The list of attribute values</returns>
        public static DataTable List(string criteria)
        {
            return DBAttributeValues.List("", criteria);
        }

        #endregion

        /// <summary>
        /// Saves the current instance to the database.  Any existing data is overridden.
        /// </summary>
        protected internal override void OnSave()
        {
            // New values need a type, because AttributeType.Name is read here; a value with no
            // type throws before the insert.
            if (this.record.idAttributeValue == 0)
            {
                if (FindByCode(this.Code) != -1)
                    throw new EvolutionException("An attribute value with code '{0}' already exists in the database.", this.Code);

                if (FindByTypeLink(this.Code, this.AttributeType.Name) != -1)
                    throw new EvolutionException("An attribute link with code '{0}' and value '{1} already exists in the database.", this.Code, this.AttributeType.Name);

                // The value row is inserted first so that its code can be resolved to an ID for
                // the link row that follows.
                this.record.Insert();
                this.InitiateLinkedRecord(Code, this.AttributeType.Name);
                this.recordLinks.Insert();

            }
            else
            {
                this.record.Update();
                if (this.recordLinks.idAttributeValueTypeLink > 0)
                {
                    this.recordLinks.Update();
                }
                else if (this.recordLinks.iAttributeTypeLinkID > 0)
                {
                    this.recordLinks.iAttributeValueLinkID = this.record.idAttributeValue;
                    this.recordLinks.Insert();
                }
            }
        }

        protected internal override void OnDelete()
        {
            throw new NotImplementedException();
        }

        internal override int getBranchID()
        {
            return this.record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            this.record.BranchID = value;
        }
    }
#pragma warning restore CAT1701 // LogicalNamesCanBeUsed
#pragma warning restore CAT1404 // OverridePureVirtuals
}
