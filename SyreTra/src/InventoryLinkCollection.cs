/*
 * Holds the stock links of one owner, either an inventory item or a supplier, and keeps them in
 * step with the DBStockLinks table. The constructor wraps the owner in InventoryLinkOwner and,
 * when the owner already has an ID, fills the list through loadInventoryLinks. Callers then add
 * links by code or remove them, and finally call Save. Save first refreshes the owner's ID through
 * updateOwner, saves any unsaved counterpart record, writes every link, and only then deletes the
 * links queued in deletedItems. Add and Remove raise CollectionChanged, so handlers see each
 * change as it happens. The optional warehouse limits an item owner's links to one warehouse and
 * is stamped on every link this collection creates.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Contains a collection of linking inventory items to suppliers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class InventoryLinkCollection : CollectionBase
	{
		/// <summary>
		/// The event type raised when a link is added or deleted from the collection.
		/// </summary>
		/// <param name="sender">The sending inventory link collection.</param>
		/// <param name="e">The parameters passed by the event.</param>
		public delegate void InventoryLinkChangedEventHandler(Object sender, InventoryLinkCollectionChangedEventArgs e);

		/// <summary>
		/// Links removed after being saved wait here until Save calls DeleteFinal on them. Unsaved
		/// links are never queued, because they have no row to delete.
		/// </summary>
		private readonly ArrayList deletedItems = new ArrayList();

		/// <summary>
		/// Code, IDs and module of the owning item or supplier, copied once in the constructor. Add
		/// and updateOwner look the owner up again by this code rather than keeping the original
		/// object.
		/// </summary>
		private InventoryLinkOwner owner;
		/// <summary>
		/// When null, links are loaded and created with warehouse ID 0.
		/// </summary>
		private Warehouse warehouse;

		/// <summary>
		/// The available types of change for inventory link collection events.
		/// </summary>
		public enum InventoryLinkChangeAction
		{
			/// <summary>
			/// A link was added to the collection.
			/// </summary>
			Added,
			/// <summary>
			/// A link was deleted from the collection.
			/// </summary>
			Deleted
		}

		/// <summary>
		/// The event raised when a link is added or deleted from the collection.
		/// </summary>
		public event InventoryLinkChangedEventHandler CollectionChanged;

		/// <summary>
		/// This structure hold information about what caused the inventory link collection changed event to 
		/// fire.  The record that is affected is contained in the LinkRecord object.
		/// </summary>
		public class InventoryLinkCollectionChangedEventArgs : EventArgs
		{
			/// <summary>
			/// The record that has been affected.
			/// </summary>
			public InventoryLink LinkRecord;
			/// <summary>
			/// The action that caused the change to occur.
			/// </summary>
			public InventoryLinkChangeAction Action;

			/// <summary>
			/// Sets up a new link collection changed event args structure.
			/// </summary>
			/// <param name="linkRecord">A reference to the affected inventory item link record.</param>
			/// <param name="action">The action that caused the change to occur.</param>
			public InventoryLinkCollectionChangedEventArgs(InventoryLink linkRecord, InventoryLinkChangeAction action)
			{
				this.LinkRecord = linkRecord;
				this.Action = action;
			}
		}

		/// <summary>
		/// Raises the collection changed event.
		/// </summary>
		/// <param name="e"></param>
		public void OnCollectionChanged(InventoryLinkCollectionChangedEventArgs e)
		{
			// Raise the collection changed event if the event handler has a subscriber.
			if (CollectionChanged != null)
			{
				// Handlers run synchronously inside Add and Remove, after the list has already
				// changed. An exception from a handler therefore surfaces from that call with the
				// change already made.
				CollectionChanged(this, e);
			}
		}

		/// <summary>
		/// A private structure used to hold information about the owner of the collection.  This will be
		/// either an inventory item or a supplier. 
		/// </summary>
		class InventoryLinkOwner
		{
			/// <summary>
			/// At most one of these is set, chosen by the exact runtime type of the owner.
			/// </summary>
			InventoryItem item;
			Supplier account;

			/// <summary>
			/// Sets up the owner information from the owning inventory item or supplier.
			/// </summary>
			/// <param name="owner">An inventory item or a supplier object.</param>
			internal InventoryLinkOwner(object owner)
			{
				item = null;
				account = null;

				// The exact type comparison means a type derived from InventoryItem or Supplier
				// matches neither branch. That leaves ID 0 and Code null, so nothing is loaded.
				if (owner.GetType() == typeof(InventoryItem))
				{
					item = (InventoryItem)owner;
					Initialise(item.ID, item.Code, item.Description, item.Module);
				}

				if (owner.GetType() == typeof(Supplier))
				{
					account = (Supplier)owner;
					Initialise(account.ID, account.Code, account.Description, account.Module);
				}
			}

			internal int ID { get; set; }
			internal long LongID { get; set; }
			internal string Code { get; set; }
			internal string Description { get; set; }
			internal Module Module { get; set; }

			private void Initialise(int id, string code, string description, Module module)
			{
				ID = id;
				LongID = Convert.ToInt64(id);
				Code = code;
				Description = description;
				Module = module;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		internal InventoryLinkCollection()
		{		
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The item or supplier that owns the collection.</param>
		internal InventoryLinkCollection(Object owner) : this(owner, null) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The item or supplier that owns the collection.</param>
		/// <param name="warehouse">The warehouse the item is linked to.</param>
		internal InventoryLinkCollection(Object owner, Warehouse warehouse)
		{
			// The owner's ID is captured at this moment. An owner saved later is picked up only
			// through updateOwner's lookup by code.
			this.owner = new InventoryLinkOwner(owner);
			this.warehouse = warehouse;

			// If the owner has been saved we can load the links now.
			if (this.owner != null && this.owner.ID > 0)
			{
				// Loading happens inside the constructor, before any caller can subscribe to
				// CollectionChanged. The Added events raised for loaded links therefore reach no
				// outside handler.
				loadInventoryLinks();
			}
		}

		/// <summary>
		/// Gets / sets a linked item record in the collection by index.
		/// </summary>
		/// <param name="index">The index in to the collection.</param>
		/// <returns>An InventoryLink record object.</returns>
		public InventoryLink this[int index]
		{
			get
			{
				return (InventoryLink)this.InnerList[index];
			}
			set
			{
				// Replaces the entry directly in InnerList, without the checks in Add and without
				// raising CollectionChanged.
				this.InnerList[index] = value;
			}
		}

		/// <summary>
		/// Gets a linked item record in the collection by account code.
		/// </summary>
		/// <param name="accountCode">The account code</param>
		/// <returns>An InventoryLink record object.</returns>
		public InventoryLink this[string accountCode]
		{
			get
			{
				// Find the link in the collection
				foreach (InventoryLink link in this.InnerList)
				{
					// The match on supplier code is case-insensitive, so 'abc01' finds 'ABC01',
					// and the first match wins. Reading Supplier may load the supplier from its
					// stored ID.
					if (String.Compare(link.Supplier.Code, accountCode, true) == 0)
						return link;
				}

				// If we drop out here we did not find the link 
				throw new EvolutionException("Item '{0}' not linked to supplier with code '{1}'.", owner.Code, accountCode);
			}
		}
		
		/// <summary>
		/// Loads the linked items/suppliers from the database and initialises the collection.
		/// </summary>
		private void loadInventoryLinks()
		{
				// Existing entries are discarded first, so a second call rebuilds the list from
				// the database instead of appending to it.
				try
				{
					// Clear out whatever is in the collection first.
					this.InnerList.Clear();

					// Set up relevant values.
					Int32 stkID = owner.Module == Module.Inventory ? owner.ID : 0;
					// Having no warehouse maps to warehouse ID 0 in the item filter.
					Int32 whseID = warehouse != null ? warehouse.ID : 0;
					Int32 supID = owner.Module == Module.AP ? owner.ID : 0;

					// Get the links.
					System.Data.DataTable links = null;
					switch (owner.Module)
					{
						case Module.Inventory:
							// An item owner gets its links for one warehouse, limited to rows
							// whose cModule is the AP description. For example, item 12 with no
							// warehouse gives the filter iStockID = 12 and iWhseID = 0 plus the
							// module term.
							links = DBStockLinks.List(String.Empty, String.Format("{0} = {1} and {2} = {3} and {4} = '{5}'", "iStockID", stkID, "iWhseID", whseID, "cModule", Utils.GetEnumDescription(Module.AP)), "idStockLinks");
							break;
						case Module.AP:
							// A supplier owner gets its links across all warehouses, since this
							// filter has no iWhseID term.
							links = DBStockLinks.List(String.Empty, String.Format("{0} = {1} and {2} = '{3}'", "iDCLink", supID, "cModule", Utils.GetEnumDescription(Module.AP)), "idStockLinks");
							break;
					}

					// Loop through and crate the collection.
					foreach(System.Data.DataRow row in links.Rows)
					{
						// The constructor reads the cached record and then re-applies the three
						// row IDs through SetOwner.
						InventoryLink link = new InventoryLink((Int32)row["idStockLinks"], (Int32)row["iStockID"], (Int32)row["iWhseID"], (Int32)row["iDCLink"]);
						// IsLoading stays true only while the link passes through Add.
						link.IsLoading = true;
						this.Add(link);
						link.IsLoading = false;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
				}
		}

		/// <summary>
		/// Looks up the owner's ID again from its code, which picks up an ID assigned after the
		/// collection was built, and pushes it into every link. UpdateStockID and UpdateSupplierID
		/// keep the existing ID when Utils.IsNullOrValue(id, 0) holds for the looked-up value.
		/// </summary>
		internal void updateOwner()
		{
			Int32 ownerID;

			switch (owner.Module)
			{
				case Module.Inventory:
					ownerID = InventoryItem.FindByCode(owner.Code); // Check if the item has been saved (this will always be changing) and grab its ID if it has.
					foreach (InventoryLink link in this.InnerList)
					{
						link.UpdateStockID(ownerID);
					}
					break;
				case Module.AP:
					ownerID = Supplier.FindByCode(owner.Code); // Check if the item has been saved (this will always be changing) and grab its ID if it has.
					foreach (InventoryLink link in this.InnerList)
					{
						link.UpdateSupplierID(ownerID);
					}
					break;
			}
		}
		/// <summary>
		/// Checks whether any link has been set to the default supplier for the inventory item.
		/// </summary>
		/// <returns>True if the collection has a default supplier set.</returns>
		internal Boolean IsDefaultSet()
		{
			foreach (InventoryLink link in this.InnerList)
			{
				if (link.IsDefaultSupplier) return true;
			}
			// An empty collection returns false.
			return false;
		}

		/// <summary>
		/// Checks whether the collection has only one link set to be the default supplier for the inventory item.
		/// </summary>
		/// <returns>True if the collection has only one default supplier set.</returns>
		internal Boolean ValidDefaultSet()
		{
			Int32 defaults = 0;
			foreach (InventoryLink link in this.InnerList)
			{
				if (link.IsDefaultSupplier) defaults++;
			}
			// Zero defaults and two or more defaults both return false, so an empty collection
			// also fails this check.
			return (defaults == 1);
		}

		/// <summary>
		/// Checks whether any item in the collection is duplicated.
		/// </summary>
		/// <param name="itemCode">The item code of the duplicated item.</param>
		/// <param name="warehouseCode">The warehouse code of the duplicated item.</param>
		/// <param name="supplierCode">The suppier code of the duplicated item.</param>
		/// <returns></returns>
		internal Boolean IsItemDuplicated(out String itemCode, out String warehouseCode, out String supplierCode)
		{
			// The key is the item code, the warehouse ID and the supplier code. Two links that
			// differ only by warehouse therefore do not count as duplicates.
			System.Collections.Generic.HashSet<string> hashItems = new System.Collections.Generic.HashSet<string>();
			foreach (InventoryLink link in this.InnerList)
			{
				// HashSet.Add returns false for a key already seen, so the codes reported are
				// those of the second occurrence.
				if (!hashItems.Add(link.InventoryItem.Code + "\u0001" + link.WarehouseID + "\u0001" + link.Supplier.Code))
				{
					itemCode = link.InventoryItem.Code;
					warehouseCode = link.Warehouse != null ? link.Warehouse.Code : String.Empty;
					supplierCode = link.Supplier.Code;
					return true;
				}
			}
			// When no duplicate is found, the out values are empty strings, never null.
			itemCode = String.Empty;
			warehouseCode = String.Empty;
			supplierCode = String.Empty;
			return false;
		}

		/// <summary>
		/// Resets the link that contains the default supplier for the item.  This is used when a new supplier is selected
		/// as the default supplier for the item.  In this case all other links in the collection need to be set accordingly.
		/// </summary>
		/// <param name="link">The link of the supplier selected to be the default supplier.</param>
		internal static void ResetDefaultSupplier(InventoryLink link)
		{
			// Acts only when the given link is the default. A non-default link leaves the database
			// untouched.
			if (link.IsDefaultSupplier)
			{
				// Reads from the database, not from this collection, every other default link of
				// the same item and warehouse, meaning those with a different iDCLink. Changes
				// held only in memory are not seen.
				System.Data.DataTable links = DBStockLinks.List(String.Empty, String.Format("{0} = {1} and {2} = {3} and {4} != {5} and bDefaultSupplier = 1", "iStockID", link.StockID, "iWhseID", link.WarehouseID, "iDCLink", link.SupplierID), "idStockLinks");		
				foreach (System.Data.DataRow row in links.Rows)
				{
					InventoryLink replaceLink = new InventoryLink((Int32)row["idStockLinks"], (Int32)row["iStockID"], (Int32)row["iWhseID"], (Int32)row["iDCLink"]);
					replaceLink.IsLoading = true;
					// Each competing link is loaded fresh, cleared as default and saved at once.
					// After this, once the given link is saved, it is the only default for that
					// item and warehouse.
					replaceLink.IsDefaultSupplier = false;
					replaceLink.Save();
					replaceLink.IsLoading = false;
				}
			}
		}

		/// <summary>
		/// Update the last GRV cost of the link.
		/// </summary>
		/// <param name="item">The stock item.</param>
		/// <param name="warehouse">The warehouse.</param>
		/// <param name="account">The supplier.</param>
		/// <param name="cost">The new cost price.</param>
		/// <param name="cstDate">The date of the new cost price.</param>
		internal void UpdateLastGRVCost(InventoryItem item, Warehouse warehouse, Supplier account, double cost, DateTime cstDate)
		{
			// Null arguments map to ID 0, which then matches only links holding 0 in that
			// position.
			Int32 itemID = item != null ? item.ID : 0;
			Int32 warehouseID = warehouse != null ? warehouse.ID : 0;
			Int32 accountID = account != null ? account.ID : 0;
			
			foreach (InventoryLink link in InnerList)
			{
				// Equals on boxed Int32 values compares by value. Only the first link matching all
				// three IDs is updated and saved, and with no match nothing happens.
				if (Equals(link.StockID, itemID) && Equals(link.WarehouseID, warehouseID) && Equals(link.SupplierID, accountID))
				{
					link.LastGRVCost = cost;
					link.LastGRVCostDate = cstDate;
					link.Save();
					return;
				}
			}
		}

		/// <summary>
		/// Add a new link to the collection.
		/// </summary>
		/// <param name="linkRecord">Inventory link record to add to the collection.</param>
		private void Add(InventoryLink linkRecord)
		{
			// This path is used by loadInventoryLinks and by the public Add overloads, which build
			// the link from codes.
			RecordBase.RejectNull(linkRecord, "Null link reference passed to inventory link collection Add method.");

			if (this.InnerList.Contains(linkRecord))
				throw new InvalidOperationException("The inventory link record is already part of the collection.");

			// A link that already has a database ID cannot join a collection whose owner has no
			// ID. Links built by the public Add have ID 0 and always pass this check.
			if (linkRecord.LongID != 0 && owner.LongID == 0)
				throw new InvalidOperationException("Only unsaved inventory link records can be added to an inventory item.");

			this.InnerList.Add(linkRecord);
			OnCollectionChanged(new InventoryLinkCollectionChangedEventArgs(linkRecord, InventoryLinkChangeAction.Added));
		}

		/// <summary>
		/// Create and add a new link to the collection.
		/// </summary>
		/// <param name="code">Code of the supplier or inventory item to link to.</param>
		/// <param name="isDefault">Specify whether the link is the default supplier.</param>
		public void Add(string code, bool isDefault)
		{
			// Delegates with an empty product reference and an empty supplier item code.
			Add(code, String.Empty, String.Empty, isDefault);
		}

		/// <summary>
		/// Create and add a new link to the collection.
		/// </summary>
		/// <param name="code">Code of the supplier or inventory item to link to.</param>
		/// <param name="supItemCode">Supplier item code.</param>
		/// <param name="isDefault">Specify whether the link is the default supplier.</param>
		public void Add(string code, string supItemCode, bool isDefault)
		{
			// Delegates with an empty product reference.
			Add(code, String.Empty, supItemCode, isDefault);
		}

		/// <summary>
		/// Create and add a new link to the collection.
		/// </summary>
		/// <param name="code">Code of the supplier or inventory item to link to.</param>
		/// <param name="itemRef">Product reference.</param>
		/// <param name="supItemCode">Supplier item code.</param>
		/// <param name="isDefault">Specify whether the link is the default supplier.</param>
		public void Add(string code, string itemRef, string supItemCode, bool isDefault)
		{
			InventoryItem stock = null;
			Supplier account = null;
			switch (owner.Module)
			{
				case Module.Inventory:
					// FindByCode returns -1 for an unknown code. In that case a new in-memory
					// object carrying only the code is used, and Save stores it later. The same
					// rule applies to the counterpart code on the next line.
					stock = InventoryItem.FindByCode(owner.Code) == -1 ? new InventoryItem() { Code = owner.Code} : new InventoryItem(owner.Code); // Check if the item has been saved (this will always be changing) and grab its ID if it has.
					account = Supplier.FindByCode(code) == -1 ? new Supplier() { Code = code} : new Supplier(code);
					break;
				case Module.AP:
					// For a supplier owner the roles swap: the owner code resolves the supplier,
					// and code resolves the item.
					account = Supplier.FindByCode(owner.Code) == -1 ? new Supplier() { Code = owner.Code} : new Supplier(owner.Code);
					stock = InventoryItem.FindByCode(code) == -1 ? new InventoryItem() { Code = code} : new InventoryItem(code);
					break;
			}
			
			// The link copies the collection's warehouse, the item's Active flag and the
			// supplier's on-hold flag as they are now. Later changes to those records are not
			// copied in.
			InventoryLink link = new InventoryLink()
			{
				InventoryItem = stock,
				IsItemActive = stock.Active,
				Warehouse = warehouse,
				Supplier = account,
				ProductReference = itemRef,
				AccountModule = Utils.GetEnumDescription(Module.AP),
				SupplierInvCode = supItemCode,
				IsDefaultSupplier = isDefault,
				IsSupplierOnHold = account != null ? account.IsOnHold : false
			};
			// The new link has ID 0, so the saved-link check in the private Add never rejects it.
			Add(link);
		}

		/// <summary>
		/// Remove a link from the collection.
		/// </summary>
		/// <param name="linkRecord">Inventory link record to remove from the collection.</param>
		internal void Remove(InventoryLink linkRecord)
		{
			RecordBase.RejectNull(linkRecord, "Null link record reference passed to inventory link collection Remove method.");

			// ArrayList.Remove does nothing when the link is absent. The queueing and the Deleted
			// event below run either way.
			this.InnerList.Remove(linkRecord);
			// Only links with a database row are queued. An unsaved link is simply dropped.
			if (linkRecord.ID > 0)
				deletedItems.Add(linkRecord);
			OnCollectionChanged(new InventoryLinkCollectionChangedEventArgs(linkRecord, InventoryLinkChangeAction.Deleted));
		}

		/// <summary>
		/// Remove a link from the collection.
		/// </summary>
		/// <param name="index">Index of the inventory link record to remove in the collection.</param>
		internal void RemoveAt(Int32 index)
		{
			// The index goes through the typed indexer, so an out-of-range index throws
			// ArgumentOutOfRangeException before anything is removed.
			Remove(this[index]);
		}

		/// <summary>
		/// Saves the contents of the collection.
		/// </summary>
		internal void Save()
		{
			// Update the ID on all the links.
			updateOwner();

			// updateOwner has already run, so each link carries the owner's current ID. A link
			// whose counterpart is unsaved gets that counterpart saved and its new ID copied in,
			// because InventoryLink.OnSave writes nothing until both StockID and SupplierID are
			// set.
			foreach (InventoryLink link in this.InnerList)
			{
				switch (owner.Module)
				{
					case Module.Inventory:
						// Save the suppliers.
						if (!link.IsSupplierSaved)
						{
							link.Supplier.Save();
							link.SupplierID = link.Supplier.ID; // Because we are going from one table to another we need to manually update the id of the supplier.
						}
						break;
					case Module.AP:
						// Save the item.
						if (!link.IsItemSaved)
						{
							link.InventoryItem.Save();
							link.StockID = link.InventoryItem.ID; // Because we are going from one table to another we need to manually update the id of the inventory item.
						}
						// Runs before link.Save, so other default links for the same item and
						// warehouse are cleared in the database first. Only supplier-owned
						// collections do this.
						ResetDefaultSupplier(link);
						break;
				}

				link.Save();
			}

			// Delete any items that have been removed.
			foreach (InventoryLink link in this.deletedItems)
			{
				// Deletions run after all saves. The queue is cleared only once every DeleteFinal
				// has returned, so if one throws, the queue keeps its entries.
				link.DeleteFinal();
			}

			// Clear any deleted items previously set.
			this.deletedItems.Clear();
		}

		/// <summary>
		/// Deletes the entire collection.
		/// </summary>
		internal void Delete()
		{	
			// Remove any (existing) records from the database.
			foreach (InventoryLink link in this.InnerList)
			{
				// Delete comes from the base record class. Links waiting in deletedItems are
				// deleted the same way before the queue is cleared.
				link.Delete();
			}
			foreach (InventoryLink link in this.deletedItems)
			{
				link.Delete();
			}
			this.InnerList.Clear();
			this.deletedItems.Clear();
		}

		/// <summary>
		/// Creates a deep clone of the inventory link collection object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public object Clone()
		{
			// The parameterless constructor loads nothing; owner and warehouse are copied over.
			// Clones are appended straight to InnerList, so no events fire and Add's checks are
			// skipped.
			InventoryLinkCollection clone = new InventoryLinkCollection();
			clone.owner = owner;
			clone.warehouse = warehouse;
			foreach (InventoryLink link in this)
			{
				clone.InnerList.Add(link.Clone());
			}
			return clone;
		}
	}
}
