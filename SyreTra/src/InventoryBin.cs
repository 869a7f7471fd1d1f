/*
 * Represents one stock bin location row and the links that tie it to warehouses. Name and
 * Description map straight onto the bin row. Active, AllowSales, AllowPurchases, AlwaysAdd and
 * AlwaysAddToExistingItems are read from and written to the first entry of the warehouse-link
 * collection, and only when a link with warehouse id 0 exists. Saving checks the name and inserts
 * or updates the row. It gives a brand-new bin with no links a warehouse-0 link, and then saves
 * every link. The static finders return -1 or null when nothing matches.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

using Utils = SyreTra.Utils;




namespace SyreTra
{
    /// <summary>
    /// Represents a <c>InventoryBin</c> object, lined to all <c>IventoryItems</c>, binded
    /// to a <c>StockitemLink</c> (binlocationstock table)
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryBin : BranchedRecordBase
    {
        
        /// <summary>
        /// The bin location row that Name, Description and the ids map onto.
        /// </summary>
        SyreTra.Internal.Database.DBBinLocation record = new SyreTra.Internal.Database.DBBinLocation();

        /// <summary>
        /// Created by the parameterless constructor; otherwise left null until WarehouseContext is
        /// read.
        /// </summary>
        protected InventoryBinWarehouseContextCollection binWarehouseContextData = null;
        /// <summary>
        /// The last context built by a warehouse indexer; it is returned unchanged when the indexer
        /// gets no warehouse.
        /// </summary>
        protected InventoryBinWarehouseContext binWarehouseContext = null;


        /// <summary>
        /// Construct a new onbject
        /// </summary>
        public InventoryBin()
        {
            binWarehouseContextData = new InventoryBinWarehouseContextCollection(this);
        }


        /// <summary>
        /// Pass the unique id to the space
        /// </summary>
        public InventoryBin(int id)
        {
            // Loads the row but leaves the link collection null, so the flag properties read false
            // until WarehouseContext has been read.
            record.Get(id);
        }


        /// <summary>
        /// Pass the unique name to the space
        /// </summary>
        public InventoryBin(string name)
        {
            int ID = FindByName(name);

            // Throws when no bin has that name, rather than creating an empty one.
            if (ID == -1)
                throw new EvolutionException("Bin location '{0}' does not exist.", name);

            record.Get(ID);
        }


        #region [ Static queueries ]

        /// <summary>
        /// Use this method to search records based on a criteria defined by you.
        /// If too many results are found an exception will be raised
        /// </summary>
        /// <param name="criteria">Where statement used to select the desired transaction.
        /// Caller is responsible for eliminating *ALL* results.</param>
        public static int Find(string criteria)
        {
            // The caller's criteria go unchanged into the WHERE clause.
            return SyreTra.Internal.Database.DBBinLocation.GetID(criteria);
        }
        internal static int FindStockBinLoc(int stockID, int warehouseID, int binID)
        {
            // Looks up the stock-bin link row for one item, warehouse and bin, with each id quoted
            // as text in the filter.
            return SyreTra.Internal.Database.DBStockBinLocations.GetID(String.Format("stockid = '{0}' and WhseID = '{1}' and BinID= '{2}'", stockID, warehouseID, binID));
        }


        /// <summary>
        /// Use this method to search records based on a the bin location name provided.
        /// If too many results are found an exception will be raised
        /// </summary>
        /// <param name="name">Bin location name</param>
        public static int FindByName(string name)
        {
            // Single quotes in the name are doubled so it matches literally: O'Neil becomes
            // 'O''Neil'. A null name searches for an empty one.
            return SyreTra.Internal.Database.DBBinLocation.GetID(String.Format("cBinLocationName = '{0}'", (name ?? String.Empty).Replace("'", "''")));
        }


        /// <summary>
        /// Same as Find() but returns an InventoryBin object instead of an id.
        /// If no records or multiple records are found the method returns null.
        /// </summary>
        public static InventoryBin Get(string criteria)
        {
            int ID = Find(criteria);

            // A -1 from Find means no match and gives null.
            if (ID == -1)
                return null;
            else
                return new InventoryBin(ID);
        }


        #endregion

        #region [ BusinessRecord Members ]
        /// <summary>
        /// Database OnSave implementation.
        /// </summary>
        protected internal override void OnSave()
        {
            // An empty name is rejected, and then a name already used by another bin.
            RejectEmpty(Name, "Bin location name cannot be empty.");
            RejectDuplicate(FindByName(Name), new EvolutionException("Bin location '{0}' already exists.", Name));

            // An id of 0 means the row has not been inserted yet.
            if (ID == 0)
            {
                record.Insert();

                //Setup warehouse link for this bin location
                if (binWarehouseContextData.Count.Equals(0))
                {
                    // A new bin with no links gets one link with warehouse id 0. That context's
                    // constructor saves the link row as soon as it is built.
                    WarehouseContext.Add(new InventoryBinWarehouseContext(this.ID, 0));
                }
            }
            else
            record.Update();

            // WarehouseContext creates the collection when it is missing, so this saves all links,
            // new and old.
            if (WarehouseContext != null)
            WarehouseContext.Save();


        }


        /// <summary>
        /// List all bin locations.
        /// </summary>
        /// <param name="criteria"></param>
        public System.Data.DataTable List(string criteria)
        {
            // Sorted by bin name; the result does not depend on which instance is used.
            return SyreTra.Internal.Database.DBBinLocation.List(String.Empty, criteria, "cBinLocationName");
        }


        #endregion

        #region [ Properties ]

        public override int ID
        {
            // ID and LongID both come from idBinLocation.
            get { return record.idBinLocation; }
        }


        public override long LongID
        {
            get { return record.idBinLocation; }
        }


        internal override int getBranchID()
        {
            return record.BranchID;
        }


        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }


        public string Name
        {
            get { return record.cBinLocationName; }
            set { record.cBinLocationName = value; }
        }


        public string Description
        {
            get { return record.cBinLocationDescription; }
            set { record.cBinLocationDescription = value; }
        }


        public bool Active
        {
            get
            {
                // The flag lives on the warehouse link, not on the bin row. It is read from entry
                // 0 of the link collection only when the collection exists and a warehouse-0 link
                // is found in the database, and is false otherwise. The setter does nothing in
                // those cases, and every read or write makes a database lookup.
                if (binWarehouseContextData != null)
                {
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        return binWarehouseContextData[0].Active;

                    else
                        return false;
                }
                else return false;
            }
            set
            {
                if (binWarehouseContextData != null)
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        binWarehouseContextData[0].Active = value;
            }
        }


        public bool AllowSales
        {
            get
            {
                // Follows the same rule as Active: read from the first link when a warehouse-0
                // link exists, and false or ignored otherwise.
                if (binWarehouseContextData != null)
                {
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        return binWarehouseContextData[0].AllowSales;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                if (binWarehouseContextData != null)
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        binWarehouseContextData[0].AllowSales = value;
            }
        }


        public bool AllowPurchases
        {
            get
            {
                // Follows the same warehouse-0 rule as Active.
                if (binWarehouseContextData != null)
                {
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        return binWarehouseContextData[0].AllowPurchases;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                if (binWarehouseContextData != null)
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        binWarehouseContextData[0].AllowPurchases = value;
            }

        } 


        public bool AlwaysAdd
        {
            get
            {
                // Follows the same warehouse-0 rule as Active.
                if (binWarehouseContextData != null)
                {
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        return binWarehouseContextData[0].AlwaysAdd;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                if (binWarehouseContextData != null)
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        binWarehouseContextData[0].AlwaysAdd = value;

            }
        }


        public bool AlwaysAddToExistingItems
        {
            get
            {
                // Follows the same warehouse-0 rule as Active.
                if (binWarehouseContextData != null)
                {
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        return binWarehouseContextData[0].AlwaysAddToExistingItems;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                if (binWarehouseContextData != null)
                    if (!(InventoryBinWarehouseContext.Find(this.ID, 0) == -1))
                        binWarehouseContextData[0].AlwaysAddToExistingItems = value;    
            
            }
        }


        public InventoryBinWarehouseContextCollection WarehouseContext
        {
            get
            {
                // Created on first read, so callers never get null here.
                if (binWarehouseContextData == null)
                {
                    binWarehouseContextData = new InventoryBinWarehouseContextCollection(this);
                }

                return binWarehouseContextData;
            }
        }


        internal InventoryBinWarehouseContext this[Warehouse warehouse]
        {
            get
            {
                // A warehouse that does not allow multiple bins is refused.
                if (warehouse != null && !warehouse.AllowMultipleBins)
                    throw new EvolutionException("Warehouse '{0}'  does not allow for multiple bins.", warehouse.Code);
                           

                // Each call builds a new context, whose constructor finds or creates the
                // bin-warehouse link row and saves it. A null warehouse returns the last context
                // built instead.
                if (warehouse != null)
                    binWarehouseContext = new InventoryBinWarehouseContext(this,warehouse);

                return binWarehouseContext;
            }
        }


        internal InventoryBinWarehouseContext this[int warehouseID]
        {
            get
            {

                // Loads the warehouse by id. As with the other indexer, a warehouse that does not
                // allow multiple bins throws; otherwise a new context is built and saved.
                Warehouse warehouse = new Warehouse(warehouseID);
                if (warehouse != null)
                {
                    if (!warehouse.AllowMultipleBins)
                        throw new EvolutionException("Warehouse '{0}'  does not allow for multiple bins.", warehouse.Code);

                    if (warehouse != null)
                        binWarehouseContext = new InventoryBinWarehouseContext(this, warehouse);
                }

                return binWarehouseContext;
            }
        }
        #endregion

    }
}
