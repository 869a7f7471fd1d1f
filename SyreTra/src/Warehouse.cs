/*
 * Wraps one warehouse master row and exposes its columns as properties. Static lookups turn a code
 * or WHERE clause into a database ID through DBWhseMst.GetID, where -1 means no match, and then
 * load the row by that ID; _Select fills each object straight from a listed row instead. OnSave
 * refuses an empty or duplicate code, stamps the time, and then inserts a new row or updates a
 * stored one. Deleting a warehouse and making one inactive are both refused.
 */
using System;
using System.Data;

using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// Wrapper class for Business Logic inventory warehouse
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Warehouse : AccountBase
    {
        /// <summary>
        /// Backing row for every property. The constructors fill it by ID or by code, and _Select
        /// fills it from a DataRow. A plain new Warehouse() leaves it unsaved with ID 0 until
        /// OnSave inserts it.
        /// </summary>
        private DBWhseMst record = new DBWhseMst();

        /// <summary>
        /// Default contructor
        /// </summary>
        public Warehouse()
        {}

        /// <summary>
        /// The module to which this object belongs
        /// </summary>
        public override Module Module
        {
            get { return Module.Inventory; }
        }

        /// <summary>
        /// Constructor to init inventory warehouse with given database ID
        /// </summary>
        /// <param name="id">Inventory warehouse's database ID</param>
        public Warehouse(int id)
        {
            // Loads the row whose WhseLink equals id. Get, GetByCode and GetMaster call this only
            // with an ID that Find has just returned.
            record.Get(id);
        }

        /// <summary>
        /// Constructor to init inventory warehouse with given code
        /// </summary>
        /// <param name="code">Inventory warehouse's code</param>
        public Warehouse(string code) : this()
        {
            // A null code is treated as empty, and each single quote is doubled so the code fits
            // inside a quoted SQL literal. For example, O'Neil becomes code = 'O''Neil'.
            int recAddress = DBWhseMst.GetID(string.Format("code = '{0}'", (code ?? string.Empty).Replace("'", "''")));

            // Unlike GetByCode, which returns null, this constructor throws an exception when no
            // warehouse has the code, so it suits callers that expect the warehouse to exist.
            if (recAddress == -1)
                throw new EvolutionException(string.Format("Warehouse with code '{0}' not found.", code));

            record.Get(recAddress);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        /// <remarks>
        /// This method is not overloaded.
        /// </remarks>
        public override string ToString()
        {
            return string.Format("Warehouse ({0})", this.Code);
        }

        /// <summary>
        /// Find database ID of warehouse matching the supplied criteria
        /// </summary>
        /// <param name="criteria">SQL select statement's WHERE clause to perform lookup</param>
        /// <returns>The warehouse's database ID if found, else -1 if not found</returns>
        public static int Find(string criteria)
        {
            // Criteria goes to GetID unchanged as the WHERE clause, so any literal in it must
            // already be quoted and escaped by the caller, as FindByCode does.
            return DBWhseMst.GetID(criteria);
        }

        /// <summary>
        /// Find database ID of warehouse with specified code
        /// </summary>
        /// <param name="code">Warehouse's Code</param>
        /// <returns>The warehouse's database ID if found, else -1 if not found</returns>
        public static int FindByCode(string code)
        {
            return Find(string.Format("Code = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns true if a warehouse exists matching the supplied criteria
        /// </summary>
        /// <param name="code">Code of the warehouse to find</param>
        /// <returns>True if warehouse exists, otherwise false</returns>
        public static bool _Exists(string code)
        {
            // True for any ID other than -1.
            return (FindByCode(code) == -1 ? false : true);
        }

        /// <summary>
        /// Returns the warehouse matching supplied search criteria
        /// </summary>
        /// <param name="criteria">SQL select statement's WHERE clause to use for search</param>
        /// <returns>Warehouse if match found, else null</returns>
        public static Warehouse Get(string criteria)
        {
            // GetID yields a single ID, so criteria that match several warehouses still produce
            // only one Warehouse.
            int iNPos = Find(criteria);

            if (iNPos == -1)
                return null;

            return new Warehouse(iNPos);
        }

        /// <summary>
        /// Returns a <see cref="System.Data.DataTable"/> containing all warehouses matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">SQL Where Clause to select warehouses.</param>
        /// <returns></returns>
        public static DataTable List(string criteria)
        {
            // Uses empty joins and sorts by code when no order is given.
            return SyreTra.Internal.Database.DBWhseMst.List(string.Empty, criteria, "code");
        }

        /// <summary>
        /// Returns a <see cref="System.Data.DataTable"/> containing all warehouses matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">SQL Where Clause to select warehouses.</param>
        /// <param name="sortOrder">Sort Order</param>
        /// <returns></returns>
        public static DataTable List(string criteria, string sortOrder)
        {
            return SyreTra.Internal.Database.DBWhseMst.List(string.Empty, criteria, sortOrder);
        }

        /// <summary>
        /// Selects warehouses matching the supplied criteria and returns them wrapped up in Warehouse objects
        /// </summary>
        /// <param name="criteria">SQL Where Clause to select warehouses.</param>
        /// <returns></returns>
        public static Warehouse[] _Select(string criteria)
        {
            return _Select(criteria, "code");
        }

        /// <summary>
        /// Selects warehouses matching the supplied criteria and returns them wrapped up in Warehouse objects
        /// </summary>
        /// <param name="criteria">SQL Where Clause to select warehouses.</param>
        /// <param name="sortOrder">Sort Order</param>
        /// <returns></returns>
        public static Warehouse[] _Select(string criteria, string sortOrder)
        {
            // Each listed row is loaded into a fresh Warehouse's record without going through the
            // ID constructor. No rows give an empty array, not null.
            DataTable dtTable = List(criteria, sortOrder);

            Warehouse[] whseHouse = new Warehouse[dtTable.Rows.Count];

            for (int i = 0; i < dtTable.Rows.Count; i++)
            {
                Warehouse whse = new Warehouse();
                whse.record.Get(dtTable.Rows[i]);

                whseHouse[i] = whse;
            }

            return whseHouse;
        }

        /// <summary>
        /// Returns the warehouse matching the supplied code
        /// </summary>
        /// <param name="code">Warehouse's code</param>
        /// <returns>Warehouse matching supplied code, else null if not found</returns>
        public static Warehouse GetByCode(string code)
        {
            // Uses the same escaped lookup as FindByCode, but returns null instead of throwing
            // when no warehouse has the code.
            int iNPos = Find(string.Format("Code = '{0}'", (code ?? string.Empty).Replace("'", "''")));

            if (iNPos == -1)
                return null;

            return new Warehouse(iNPos);
        }

        /// <summary>
        /// Gets a reference to the master/default warehouse for this company database.
        /// </summary>
        /// <returns>The default warehouse, null if none exists.</returns>
        public static Warehouse GetMaster()
        {
            // The master is the row flagged DefaultWhse = 1. DefaultWarehouse is read-only, so
            // this class never changes which warehouse is the master.
            int iNPos = Find("DefaultWhse = 1");

            if (iNPos == -1)
                return null;

            return new Warehouse(iNPos);
        }


        /// <summary>
        /// Saves the Inventory warehouse object to the database
        /// </summary>
        protected internal override void OnSave()
        {
            // An empty code is refused before any database work is done.
            if (this.Code.Length == 0)
            {
                throw new EvolutionException("Warehouse code cannot be empty.");
            }

            // The ID of any warehouse already holding this code is handed to RejectDuplicate,
            // together with the exception to raise. This happens on both insert and update.
            RejectDuplicate(FindByCode(this.Code), new EvolutionException("A warehouse with code '{0}' already exists.", this.Code));

            // ID comes from WhseLink and stays 0 until the row is inserted, which is how Insert
            // and Update are chosen. Both branches first stamp dWarehouseTimeStamp with the local
            // time.
            if (this.ID == 0)
            {
                record.dWarehouseTimeStamp = DateTime.Now;
                record.Insert();
            }
            else
            {
                record.dWarehouseTimeStamp = DateTime.Now;
                record.Update();
            }
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Database ID of wareshouse. Readonly.
        /// </summary>
        public override int ID
        {
            // WhseLink is the row's key. LongID returns the same value widened to long.
            get { return record.WhseLink; }
        }

        /// <summary>
        /// Returns warehouse's Business Logic object database ID
        /// </summary>
        public override long LongID
        {
            get { return record.WhseLink; }
        }

        /// <summary>
        /// The branch ID is read from and written to the record itself, so the next OnSave persists
        /// it.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Warehouse's Code
        /// </summary>
        public override string Code
        {
            get { return record.Code; }
            set { record.Code = value; }
        }

        /// <summary>
        /// Warehouse's Name
        /// </summary>
        public override string Description
        {
            get { return record.Name; }
            set { record.Name = value; }
        }

        /// <summary>
        /// Warehouse's KnownAs
        /// </summary>
        public string KnownAs
        {
            get { return record.KnownAs; }
            set { record.KnownAs = value; }
        }

        /// <summary>
        /// Warehouse Address 1
        /// </summary>
        public string Address1
        {
            get { return record.Address1; }
            set { record.Address1 = value;  }
        }

        /// <summary>
        /// Warehouse Address 2
        /// </summary>
        public string Address2
        {
            get { return record.Address2; }
            set { record.Address2 = value; }
        }

        /// <summary>
        /// Warehouse Address 3
        /// </summary>
        public string Address3
        {
            get { return record.Address3; }
            set { record.Address3 = value; }
        }

        /// <summary>
        /// Warehouse Postal Code
        /// </summary>
        public string PostalCode
        {
            get { return record.PostCode; }
            set { record.PostCode = value; }
        }

        /// <summary>
        /// Warehouse Tel
        /// </summary>
        public string Telephone
        {
            get { return record.Tel; }
            set { record.Tel = value; }
        }

        /// <summary>
        /// Store Manager's Name
        /// </summary>
        public string Manager
        {
            get { return record.Manager; }
            set { record.Manager = value; }
        }

        /// <summary>
        /// Warehouse E-Mail
        /// </summary>
        public string EMailAddress
        {
            get { return record.EMail; }
            set { record.EMail = value; }
        }

        /// <summary>
        /// Network Branch Warehouse Modem Tel No
        /// </summary>
        public string ModemTel
        {
            get { return record.ModemTel; }
            set { record.ModemTel = value; }
        }

        /// <summary>
        /// Indicates if this warehouse is set as the default warehouse.
        /// </summary>
        public bool DefaultWarehouse
        {
            get { return record.DefaultWhse; }
        }

        /// <summary>
        /// Returns / sets whether or not to automatically add new stock items to this warehouse.
        /// </summary>
        public bool AddNewStock
        {
            get { return record.AddNewStock; }
            set { record.AddNewStock = value; }
        }

        /// <summary>
        /// Indicates whether or not this warehouse allows multiple bin locations.
        /// </summary>
        public bool AllowMultipleBins
        {
            // Read-only here. WarehouseContext uses it to refuse bin access when a stored
            // warehouse has it set to false.
            get { return record.bAllowMultiBinLocations; }
        }

        /// <summary>
        /// Warehouse's Active property (not supported)
        /// </summary>
        public override bool Active
        {
            // Always true. The setter accepts true and does nothing; false throws an exception.
            get
            {
                return true;
            }
            set
            {
                if (value != true)
                    throw new EvolutionException("A warehouse cannot be made inactive.");
            }
        }
    }
}
