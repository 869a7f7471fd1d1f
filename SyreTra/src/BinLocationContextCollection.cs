/*
 * Holds the bin locations linked to one stock item within one warehouse, each as a
 * BinLocationContext. Loading reads the saved item, warehouse and bin links. Add accepts only
 * saved bins and refuses a second link to the same bin id. Lookups by name, id or bin object throw
 * when nothing matches, while Exists answers the same question without throwing. Save passes down
 * to each context.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;


namespace SyreTra
{

    /// <summary>
    /// Represents a collection of <c>BinLocationContext</c> objects, linked to a stock item.
    /// If the specific stock item is revised all the linked details of the bin locations will
    /// also be ready to revise as a seperate unique instance for each revision.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class BinLocationContextCollection : CollectionBase
    {
        /// <summary>
        /// The item and warehouse that every context in this collection is built for.
        /// </summary>
        private InventoryItem owner;
        private Warehouse warehouse;
       


        /// <summary>
        /// All bin location links to the stockitem
        /// </summary>
        /// <param name="stockItem"></param>
        public BinLocationContextCollection(InventoryItem stockItem, Warehouse warehouse)
        {
            owner = stockItem;
            this.warehouse = warehouse;
            // Both must already have database ids before saved links can be read; otherwise the
            // collection starts empty.
            if ((owner.ID != 0) && (warehouse.ID != 0))
                LoadBinLocationData();

        }
        /// <summary>
        /// Only linked to a single bin.
        /// </summary>
        /// <param name="stockItem"></param>
        public BinLocationContextCollection(InventoryItem stockItem,
            Warehouse warehouse,
            InventoryBin binLocation)
        {
            owner = stockItem;
            this.warehouse = warehouse;
            InnerList.Clear();
            // Goes through Add, so an unsaved bin throws here.
            Add(new BinLocationContext(owner,warehouse,binLocation));
        }

        /// <summary>
        /// Load all the bin locations linked to the stock item, as it is saved in the
        /// evolution database.
        /// </summary>
        internal void LoadBinLocationData()
        {
            InnerList.Clear();

            // Filters the links on this item and warehouse. Each row becomes a context built from
            // the stock item and the row's warehouse and bin ids.
            foreach (System.Data.DataRow row in BinLocationContext.List(String.Format("StockID = {0} and WhseID = {1}", owner.ID, warehouse.ID)).Rows)
            {
                Add(new BinLocationContext(owner, (int)row["WhseID"], (int)row["BinID"]));
            }
        }

        /// <summary>
        /// Returns a bin location context object linked to a bin location on a specific
        /// stock item related to a warehouse.
        /// </summary>
        /// <param name="binLocationName"></param>
        public BinLocationContext this[string binLocationName]
        {
            get
            {
                foreach (BinLocationContext data in this.InnerList)
                {
                    // Names are matched ignoring case, and the first match wins.
                    if (String.Compare(data.BinLocation.Name, binLocationName, true) == 0)
                        return data;
                }

                // Throws rather than returning null when no bin matches.
                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location with name '{2}'.", owner.Code,warehouse.Code, binLocationName);
            }
        }


        /// <summary>
        /// Returns a bin location context object linked to a specific bin location of a
        /// given stock item linked to a warehouse.
        /// </summary>
        /// <param name="binLocationID"></param>
        public BinLocationContext this[int binLocationID]
        {
            get
            {
                foreach (BinLocationContext data in this.InnerList)
                {
                    // Matched on the bin's id, so a bin still at id 0 can only match another
                    // unsaved bin.
                    if (data.BinLocation.ID == binLocationID)
                        return data;
                }

                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location with id '{2}'.", owner.Code,warehouse.ID, binLocationID);
            }
        }


        /// <summary>
        /// Returns a bin location context object linked to a specific bin location of
        /// a given stock item related to a warehouse.
        /// </summary>
        /// <param name="binLocation"></param>
        public BinLocationContext this[InventoryBin binLocation]
        {
            get
            {
                foreach (BinLocationContext data in InnerList)
                {
                    // Bins are compared with RecordBase.AreEqual rather than by name or id.
                    if (RecordBase.AreEqual(data.BinLocation, binLocation))
                        return data;
                }

                throw new EvolutionException("Item '{0}' with warehouse '{1}' not linked to bin location '{2}'.", owner.Code,warehouse.Code, binLocation.Name); ;
            }
        }


        /// <summary>
        /// Add an item to link as a bin location to the stockitem.
        /// </summary>
        /// <param name="data"></param>
        public void Add(BinLocationContext data)
        {
            // Unsaved bins are rejected first because duplicates are found by bin id.
            RecordBase.RejectUnsaved(data.BinLocation, "An inventory warehouse item cannot be linked to an unsaved bin location.");
            foreach (BinLocationContext item in this.InnerList)
            {
                // Compared on bin id, so two contexts for the same bin are refused even when they
                // are built from different objects.
                if (item.BinLocation.ID == data.BinLocation.ID)
                    throw new EvolutionException("An inventory warehouse item cannot be linked to the same bin location more than once.");
            }

            this.InnerList.Add(data);
        }


        /// <summary>
        /// Add a bin location context to the stock item, related to a warehouse.
        /// </summary>
        /// <param name="binLocationName"></param>
        public void Add(string binLocationName)
        {
            RecordBase.RejectNull(owner, "A bin location context can only be added to a BinLocationContextCollection linked to an inventory warehouse item.");

            // The bin is looked up by name, so a name with no saved bin throws from the
            // InventoryBin constructor before anything is added.
            Add(new BinLocationContext(owner, warehouse,new InventoryBin(binLocationName)));
        }


        /// <summary>
        /// Add a bin location context to the stock item, related to a warehouse.
        /// </summary>
        /// <param name="binLocation"></param>
        public void Add(InventoryBin binLocation)
        {
            RecordBase.RejectNull(owner, "A bin location context can only be added to a BinLocationContextCollection linked to an inventory warehouse item.");

            // Gives the same checks as the other Add overloads, applied to a bin object the caller
            // already holds.
            Add(new BinLocationContext(owner, warehouse, binLocation));
        }


        /// <summary>
        /// Save: stocitemBinLocationlink, bin location details aswell as the bin location
        /// warehouse link.
        /// </summary>
        internal void Save()
        {
            // Each context saves its own link.
            foreach (BinLocationContext context in InnerList)
                context.Save();
        }


        /// <param name="binLocation"></param>
        /// <returns>if a bin context exist for the given bin </returns>
        internal bool Exists(InventoryBin binLocation)
        {
            // Non-throwing counterpart of the bin-object indexer.
            foreach (BinLocationContext binContext in InnerList)
                if (RecordBase.AreEqual(binContext.BinLocation, binLocation))
                    return true;

            return false;
        }
    }


}
