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
    /// Class for creating new individual attribute type collections
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributeType : BranchedRecordBase
    {
        /// <summary>
        /// Instance of this class in record form.
        /// </summary>
        private DBAttributeTypes record = new DBAttributeTypes();

        #region Constructor

        /// <summary>
        /// Create a new attribute type.
        /// </summary>
        public AttributeType()
        {
            this.IsActive = true;
        }

        /// <summary>
        /// Create a attribute type by ID.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        public AttributeType(int id)
        {
            this.record.Get(id);
        }

        /// <summary>
        /// The name is looked up twice, once to check that it exists and once to load it.
        /// </summary>
        public AttributeType(string name)
        {
            if (FindByName(name) == -1)
                throw new EvolutionException("An attribute type with name '{0}' does not exists in the database.", name);

            this.record.Get(FindByName(name));
        }

        #endregion

        #region Public Properties

        public override int ID
        {
            get { return this.record.idAttributeType; }
        }
        public override long LongID
        {
            get { return this.record.idAttributeType; }
        }

        /// <summary>
        /// Attribute Name
        /// </summary>
        public string Name
        {
            get { return this.record.cAttributeName; }
            set { this.record.cAttributeName = value; }
        }

        /// <summary>
        /// Attribute description
        /// </summary>
        public string Description
        {
            get { return this.record.cAttributeDescription; }
            set { this.record.cAttributeDescription = value; }
        }

        /// <summary>
        /// Link ID
        /// </summary>
        public int LinkedID
        {
            get { return this.record.iAttributeLinkedID; }
            set { this.record.iAttributeLinkedID = value; }
        }

        /// <summary>
        /// Whether this attribute type is active.
        /// </summary>
        public bool IsActive
        {
            get { return this.record.bActiveAttribute; }
            set { this.record.bActiveAttribute = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Searches the attribute type list for the given criteria.
        /// </summary>
        /// <param name="criteria">The criteria to select by in a valid SQL 'where' format.  
        /// For example: cAttributeName = 'attributeName'</param>
        /// <returns>Returns (-1) if attribute type cannot be found.</returns>
        public static int Find(string criteria)
        {
            return DBAttributeTypes.GetID(criteria);
        }

        /// <summary>
        /// Finds the ID for the given attribute type by its name field in the database.
        /// </summary>
        /// <param name="name">The name of the attribute type to find.</param>
        public static int FindByName(string name)
        {
            // Single quotes are doubled so that the name can sit inside the quoted SQL literal.
            return DBAttributeTypes.GetID(string.Format("cAttributeName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Method to return the collection name of an id field
        /// </summary>
        /// <param name="typeID">The ID to search with</param>
        /// <returns>String value of the name</returns>
        public static string ReturnName(int typeID)
        {
            // Search String
            string strCriteria = String.Format("idAttributeType = {0}", typeID);

            // The ID criteria can match at most one row, so Min simply returns that row's name.
            if (AttributeType.Find(strCriteria) != -1)
            {
                // Return the result as a value.  There can only be one result for this query
                return Convert.ToString(List(strCriteria).AsEnumerable().Min(row => row["cAttributeName"]));
            }

            return string.Empty;
        }

        /// <summary>
        /// Method to return the collection name of an id field
        /// </summary>
        /// <param name="name">The ID to search with</param>
        /// <returns>String value of the name</returns>
        public static string ReturnName(string name)
        {
            // Search String
            string strCriteria = String.Format("cAttributeName = '{0}'", (name ?? string.Empty).Replace("'", "''"));

            // Looks the name up again to return the stored spelling, or an empty string when it is
            // not found.
            if (AttributeType.FindByName(name) != -1)
            {
                // Return the result as a value.  There can only be one result for this query
                return Convert.ToString(List(strCriteria).AsEnumerable().Min(row => row["cAttributeName"]));
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the attribute type as a data table.
        /// </summary>
        /// <param name="criteria">The criteria to select by in a valid SQL 'where' format.  
        /// For example: cAttributeName = 'attributeName'</param>
        /// <returns>The list of attribute types.</returns>
        public static DataTable List(string criteria)
        {
            return DBAttributeTypes.List("", criteria);
        }

        #endregion

        /// <summary>
        /// Saves the current instance to the database.  Any existing data is overridden.
        /// </summary>
        protected internal override void OnSave()
        {
            // A record ID of 0 means the type has not been saved yet; insert is refused when
            // another type already has the same name.
            if (this.record.idAttributeType == 0)
            {
                if (FindByName(this.Name) != -1)
                    throw new EvolutionException("An attribute type with name '{0}' already exists in the database.", this.Name);

                this.record.Insert();
            }
            else
            {
                this.record.Update();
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
