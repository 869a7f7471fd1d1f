using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// API Class for managing warehouse.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Warehouse : AccountBase
    {
        #region Member Variables
        /// <summary>
        /// Internal database record that stores the warehouse's data.
        /// </summary>
        private DBWhseMst @record = new DBWhseMst();
        #endregion
                
        #region Constructors

        /// <summary>
        /// Initializes the Warehouse class
        /// </summary>
        public Warehouse()
        {
        }

        public override Module Module
        {
            get 
            { 
                return Module.Inventory; 
            }
        }
        /// <summary>
        /// Initializes the Warehouse class
        /// </summary>
        /// <param name="id">Warehouse ID</param>
        public Warehouse(int id)
        {
            @record.Get(id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Warehouse "/> class.
        /// </summary>
        /// <param name="code">The code of the warehouse</param>
        public Warehouse(string code)
            : this()
        {
            // The code is escaped so a quote in it cannot end the SQL literal early. A code with
            // no match throws here, while GetByCode and Get return null instead.
            int warehouseID = Internal.Database.DBWhseMst.GetID(String.Format("code = '{0}'", EscapeSqlValue(code)));

            // GetID returns -1 when nothing matches, so -1, not 0, marks a missing warehouse.
            if (warehouseID == -1)
            {
                throw new EvolutionException(String.Format("Warehouse with code '{0}' not found.", code));
            }
            @record.Get(warehouseID);
        }
        #endregion       

        #region Methods

        /// <summary>
        /// Returns a detailed text.
        /// </summary>
        /// <returns>The text.</returns>
        public override String ToString()
        {
            // A warehouse with code WH1 shows as "Warehouse (WH1)".
            return String.Format("Warehouse ({0})", this.Code);
        }

        /// <summary>
        /// Doubles single quotes so that a value can be embedded in a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null, and the caller's format string then embeds an empty value.
            // Example: O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds a warehouse ID from the database using the criteria specified.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The warehouse ID, or -1 if the criteria isn't found.</returns>
        public static int Find(string criteria)
        {
            // The criteria is passed straight into the query, so callers must escape any values
            // they build into it.
            return DBWhseMst.GetID(criteria);
        }

        /// <summary>
        /// Finds the warehouse with the supplied code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>-1 if the warehouse is not found</returns>
        public static int FindByCode(string code)
        {
            return Find(String.Format("Code = '{0}'", EscapeSqlValue(code)));
        }

        /// <summary>
        /// Exists the specified warehouse.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>True if it exsits</returns>
        public static bool _Exists(string code)
        {
            // This is true whenever FindByCode returns any ID other than -1.
            return FindByCode(code) != -1;
        }

        /// <summary>
        /// Finds and retrieves a warehouse from the database using the criteria specified.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The warehouse object, or null if the criteria is not found.</returns>
        public static Warehouse Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
            {
                return null;
            }
            return new Warehouse(id);
        }

        /// <summary>listing query for the specified criteria.
        /// Lists the data from the warehouse table for the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A collection of warehouses.</returns>
        public static DataTable List(string criteria)
        {
            return DBWhseMst.List(String.Empty, criteria, "code");
        }

        /// <summary>listing query for the specified criteria.
        /// Lists the data from the warehouse table for the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="sortOrder">The order of the data.</param>
        /// <returns>A collection of warehouses.</returns>
        public static DataTable List(string criteria, string sortOrder)
        {
            return DBWhseMst.List(String.Empty, criteria, sortOrder);
        }

        /// <summary>Selecting warehouses for the specified criteria.
        /// Selects warehouse objects from the database for the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The collection of objects.</returns>
        public static Warehouse[] _Select(string criteria)
        {
            return _Select(criteria, "code");
        }

        /// <summary>Selecting warehouses for the specified criteria.
        /// Selects warehouse objects from the database for the specified criteria with the sort order.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="sortOrder">The sortOrder e.g. sortByCode, sortByName.</param>
        /// <returns>The collection of objects.</returns>
        public static Warehouse[] _Select(string criteria, string sortOrder)
        {
            DataTable warehouses = Warehouse.List(criteria, sortOrder);
            // The array is sized from the row count first, so an empty result gives an empty
            // array, never null.
            Warehouse[] wArray = new Warehouse[warehouses.Rows.Count];
            for (int i = 0; i < warehouses.Rows.Count; i++)
            {
                Warehouse warehouse = new Warehouse();
                // Each object is filled from its listed row, so there is no extra database read
                // per warehouse.
                warehouse.@record.Get(warehouses.Rows[i]);
                wArray[i] = warehouse;
            }
            return wArray;
        }

        /// <summary>
        /// Get the warehouse object for the specified warehouse code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>The warehouse object or null</returns>
        public static Warehouse GetByCode(string code)
        {
            int id = Find(String.Format("Code = '{0}'", EscapeSqlValue(code)));
            if (id == -1)
            {
                return null;
            }
            return new Warehouse(id);
        }

        /// <summary>
        /// Get the master warehouse.
        /// </summary>
        /// <returns>The warehouse object</returns>
        public static Warehouse GetMaster()
        {
            // This takes the row flagged as the default warehouse. It returns null when no
            // warehouse carries the flag.
            int id = Find("DefaultWhse = 1");
            if (id == -1)
            {
                return null;
            }
            return new Warehouse(id);
        }

        /// <summary>
        /// Saves the current instance of the Warehouse class.
        /// </summary>
        protected internal override void OnSave()
        {
            // A null code would throw here on Length before this check can run, so the code must
            // be set before saving.
            if (Code.Length == 0)
            {
                throw new EvolutionException("Warehouse code cannot be empty.");
            }

            // This runs before the insert or update, so a second warehouse can never be saved with
            // a code that is already in use.
            RejectDuplicate(FindByCode(Code),
                new EvolutionException("A warehouse with code '{0}' already exists.", Code));

            // An ID of 0 means the record has never been stored, so it is inserted. Any other ID
            // updates the existing row.
            if (ID == 0)
            {
                // Both branches stamp the current local time, so the stamp always shows the last
                // save, not the creation time.
                @record.dWarehouseTimeStamp = DateTime.Now;
                @record.Insert();
            }
            else
            {
                @record.dWarehouseTimeStamp = DateTime.Now;
                @record.Update();
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// ID.
        /// </summary>
        public override Int32 ID
        {
            get { return @record.WhseLink; }
        }

        /// <summary>
        /// LongID.
        /// </summary>
        public override Int64 LongID
        {
            get { return @record.WhseLink; }
        }
        /// <summary>
        /// The Branch ID.
        /// </summary>
        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        /// <summary>
        /// The code.
        /// </summary>
        public override string Code
        {
            get { return @record.Code; }
            set { @record.Code = value; }
        }

        /// <summary>
        /// The name.
        /// </summary>
        public override string Description
        {
            get { return @record.Name; }
            set { @record.Name = value; }
        }

        /// <summary>
        /// The name.
        /// </summary>
        public string KnownAs
        {
            get { return @record.KnownAs; }
            set { @record.KnownAs = value; }
        }

        /// <summary>
        /// Address line 1.
        /// </summary>
        public string Address1
        {
            get { return @record.Address1; }
            set { @record.Address1 = value; }
        }

        /// <summary>
        /// Address line 2.
        /// </summary>
        public string Address2
        {
            get { return @record.Address2; }
            set { @record.Address2 = value; }
        }

        /// <summary>
        /// Address line 3.
        /// </summary>
        public string Address3
        {
            get { return @record.Address3; }
            set { @record.Address3 = value; }
        }

        /// <summary>
        /// PostalCode.
        /// </summary>
        public string PostalCode
        {
            get { return @record.PostCode; }
            set { @record.PostCode = value; }
        }

        /// <summary>
        /// Telephone.
        /// </summary>
        public string Telephone
        {
            get { return @record.Tel; }
            set { @record.Tel = value; }
        }

        /// <summary>
        /// Manager.
        /// </summary>
        public string Manager
        {
            get { return @record.Manager; }
            set { @record.Manager = value; }
        }

        
        /// <summary>
        /// EMailAddress.
        /// </summary>
        public string EMailAddress
        {
            get { return @record.EMail; }
            set { @record.EMail = value; }
        }

        /// <summary>
        /// ModemTel.
        /// </summary>
        public string ModemTel
        {
            get { return @record.ModemTel; }
            set { @record.ModemTel = value; }
        }

        /// <summary>
        /// DefaultWarehouse.
        /// </summary>
        public bool DefaultWarehouse
        {
            get { return @record.DefaultWhse; }
        }

        /// <summary>Gets/sets a value indicating whether [add new stock].
        /// <value>
        /// 	<c>true</c> if [add new stock]; otherwise, <c>false</c>.
        /// </value>
        /// </summary>
        public bool AddNewStock
        {
            get { return @record.AddNewStock; }
            set { @record.AddNewStock = value; }
        }

        /// <summary>Get a boolean indicating if multiple bins are allowed.
        /// 
        /// </summary>
        public bool AllowMultipleBins
        {
            get { return @record.bAllowMultiBinLocations; }
        }


        /// <summary>Get a boolean indicating if a warehouse is active.
        /// 
        /// A warehouse cannot be inactivated, so this flag will always return true.
        /// </summary>
        /// <exception cref="EvolutionException">When an attempt is made to set the Active status to false.</exception>
        public override bool Active
        {
            // The getter always returns true. Setting true is accepted and ignored, and only
            // setting false throws.
            get { return true; }
            set
            {
                if (value == false)
                    throw new EvolutionException("A warehouse cannot be made inactive.");
            }
        }


        #endregion
    }

}
