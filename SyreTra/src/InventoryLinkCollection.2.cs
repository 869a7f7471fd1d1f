/*
 * Keeps the stock links of one owner, which is either an inventory item (optionally limited to one
 * warehouse) or a supplier account; InventoryLinkOwner copies the owner's ID, code and module so
 * the rest of the class can treat both alike. A saved owner's links are read from the database in
 * the constructor. Adding by code finds or creates the item and supplier, builds a link and raises
 * CollectionChanged. Removed saved links wait in deletedItems until Save, which refreshes owner
 * IDs from the owner's code, saves new related items or suppliers, clears other default-supplier
 * flags in AP mode, saves each link and then deletes the removed ones.
 */
namespace SyreTra
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Runtime.InteropServices;

	using SyreTra.Internal;
	using SyreTra.Internal.Database;

	/// <summary>
	/// <para>
	/// Inventory link collection class and implementation.
	/// </para>
	/// <para>
	/// Holds a collection of link records if any.
	/// </para>
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class InventoryLinkCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Tells CollectionChanged handlers whether a link entered or left the list.
		/// </summary>
		public enum InventoryLinkChangeAction { Added, Deleted };

		/// <summary>
		/// <para>
		/// Inventory link collection changed delegate.
		/// </para>
		/// </summary>
		public delegate void InventoryLinkChangedEventHandler(object sender, InventoryLinkCollectionChangedEventArgs e);
		public event InventoryLinkChangedEventHandler CollectionChanged;

		/// <summary>
		/// <para>
		/// Inventory link collection changed class.
		/// </para>
		/// </summary>
		public class InventoryLinkCollectionChangedEventArgs: EventArgs 
		{
			public InventoryLink LinkRecord;
			public InventoryLinkChangeAction Action;

			public InventoryLinkCollectionChangedEventArgs(InventoryLink linkRecord, InventoryLinkChangeAction action)
			{
				this.LinkRecord = linkRecord;
				this.Action = action;
			}
		}

		/// <summary>
		/// <para>
		/// Inventory link owner implementation.
		/// </para> 
		/// <para>
		/// Allows for generic implementation of the inventory link owner, that could be :
		/// </para>
		/// <para>
		/// an inventory item (object of type : InventoryItem)
		/// </para>
		/// <para>
		/// a supplier account (object of type : Supplier)
		/// </para>
		/// </summary>
		private class InventoryLinkOwner
		{
			/// <summary>
			/// The owner object is held here, but only the values copied by Initialise are read
			/// elsewhere.
			/// </summary>
			InventoryItem	item;
			Supplier	account;
			internal int ID{ get; set;}
			internal long LongID{ get; set;}
			internal string Code{ get; set;}
			internal string Description{ get; set;}
			internal Module Module{ get; set;}

			internal InventoryLinkOwner(object owner)
			{
				this.item		= null;
				this.account	= null;

				// The type must match exactly; any other object leaves ID at 0 and Code null, so
				// no links are loaded for it. A null owner throws NullReferenceException at
				// GetType.
				if (owner.GetType()== typeof(InventoryItem))
				{
					this.item = (InventoryItem)owner;
					Initialise(item.ID, item.Code, item.Description, item.Module);
				}
				if (owner.GetType()== typeof(Supplier))
				{
					this.account = (Supplier)owner;
					Initialise(account.ID, account.Code, account.Description, account.Module);
				}
			}
			private void Initialise(int id, string code, string description, Module module)
			{
				ID = id;
				// LongID mirrors ID so Add can compare it with a link's LongID.
				LongID = Convert.ToInt64(id);
				Code = code;
				Description = description;
				this.Module = module;
			}
		}

		/// <summary>
		/// <para>
		/// Private fields.
		/// </para>
		/// </summary>		
		private readonly ArrayList deletedItems = new ArrayList();

		/// <summary>
		/// A snapshot taken at construction; updateOwner uses its Code to find the owner's ID again
		/// after the owner is saved.
		/// </summary>
		private	InventoryLinkOwner	owner;
		/// <summary>
		/// Limits loading in inventory mode and is assigned to every link built by Add; null counts
		/// as warehouse ID 0.
		/// </summary>
		private	Warehouse			warehouse;

		#region Constructors/Destructors

		internal InventoryLinkCollection() : base()
		{
		}
		/// <summary>
		/// <para>
		/// Parameterised constructor.
		/// </para>
		/// </summary>
		/// <param name="owner"></param>
		internal InventoryLinkCollection(object owner) : this(owner, null)
		{
		}

		/// <summary>
		/// <para>
		/// Parameterised constructor.
		/// </para>
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="warehouse"></param>
		internal InventoryLinkCollection(object owner, Warehouse warehouse) : base()
		{
			this.owner = new InventoryLinkOwner(owner);
			this.warehouse = warehouse;

			// Only an owner with a positive ID loads links; a new owner starts with an empty list.
			if (this.owner != null && this.owner.ID > 0)
				loadInventoryLinks();
		}
		#endregion Constructors/Destructors

		#region Public Properties
		/// <summary>
		/// <para>
		/// public property InventoryLink.
		/// </para>
		/// <value>
		/// <para>
		/// Gets or sets inventory link record information based on an index.
		/// </para>
		/// </value>
		/// <param name="index"></param>
		/// <returns></returns>
		public InventoryLink this[int index]
		{
			get 
			{
				return (InventoryLink) InnerList[index];
			}
			set 
			{
				InnerList[index] = value;
			}
		}
		/// <summary>
		/// Compares each link's supplier code ignoring case, loading the supplier on first access,
		/// and returns the first match; with no match it throws an EvolutionException naming the
		/// owner's code.
		/// </summary>
		public InventoryLink this[string accountCode]
		{
			get 
			{
				foreach (InventoryLink link in InnerList)
					if (String.Compare(link.Supplier.Code, accountCode, true)==0)
						return link;

				throw new EvolutionException("Item '{0}' not linked to supplier with code '{1}'.", owner.Code, accountCode);
			}
		}
		#endregion Public Properties

		#region Public, Private and Internal Methods
		/// <summary>
		/// <para>
		/// Load the inventory link records.
		/// </para>
		/// </summary>
		private void loadInventoryLinks()
		{
			try 
			{
				InnerList.Clear();
				
				// Only the ID for the owner's module is used; the other stays 0.
				int iStockID		= owner.Module == Module.Inventory ? owner.ID : 0;
				int iWhseID			= warehouse != null ? warehouse.ID : 0;
				int iDCLink			= owner.Module == Module.AP ? owner.ID : 0;

				DataTable items = null;

				switch(owner.Module)
				{
					case Module.Inventory:
						// Inventory mode filters by item, warehouse (0 when none) and the AP
						// module; AP mode filters by supplier and module across all items and
						// warehouses. Both sort by link ID.
						items = DBStockLinks.List(string.Empty, string.Format("{0} = {1} and {2} = {3} and {4} = '{5}'", DBStockLinks.iStockIDField, iStockID, DBStockLinks.iWhseIDField, iWhseID, DBStockLinks.cModuleField, Utils.GetEnumDescription(Module.AP)), DBStockLinks.idStockLinksField);
						break;
					case Module.AP:
						items = DBStockLinks.List(string.Empty, string.Format("{0} = {1} and {2} = '{3}'", DBStockLinks.iDCLinkField, iDCLink, DBStockLinks.cModuleField, Utils.GetEnumDescription(Module.AP)), DBStockLinks.idStockLinksField);
						break;
				}
				
				foreach(DataRow row in items.Rows)
				{
					// Each link is built with the IDs from its own row, and IsLoading is raised
					// around Add.
					InventoryLink link = new InventoryLink((int)row[DBStockLinks.idStockLinksField], (int)row[DBStockLinks.iStockIDField], (int)row[DBStockLinks.iWhseIDField], (int)row[DBStockLinks.iDCLinkField]);
					link.IsLoading = true;
					Add(link);
					link.IsLoading = false;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Called by Save so links created before the owner was saved take its current ID; the
		/// Update methods ignore a 0 result.
		/// </summary>
		internal void updateOwner()
		{	
			int		iStockID;
			int		iDCLink;
	
			switch(owner.Module)
			{
				case Module.Inventory:
					iStockID = InventoryItem.FindByCode(owner.Code);

					foreach(InventoryLink link in InnerList)
						link.UpdateStockID(iStockID);
					break;

				case Module.AP:
					iDCLink = Supplier.FindByCode(owner.Code);

					foreach(InventoryLink link in InnerList)
						link.UpdateSupplierID(iDCLink);
					break;	
			}
		}
		/// <summary>
		/// True if any link is a default supplier, e.g. two defaults give true here but false from
		/// ValidDefaultSet.
		/// </summary>
		internal bool IsDefaultSet()
		{
			foreach(InventoryLink link in InnerList)
				if (link.IsDefaultSupplier)
					return true;

			return false;
		}
		/// <summary>
		/// Requires exactly one default: none or two or more give false.
		/// </summary>
		internal bool ValidDefaultSet()
		{
			int iCount = 0;

			foreach(InventoryLink link in InnerList)
				if (link.IsDefaultSupplier)
					iCount += 1;

			return iCount == 1;
		}
		/// <summary>
		/// Reports the first link whose item code, warehouse ID and supplier code repeat an
		/// earlier one. Links that differ only by warehouse are not duplicates.
		/// </summary>
		internal bool IsItemDuplicated(out string itemCode, out string warehouseCode, out string supplierCode)
		{
			var duplicateCheck = new System.Collections.Generic.HashSet<string>();
			foreach (InventoryLink link in InnerList)
			{
				if (!duplicateCheck.Add(link.InventoryItem.Code + "\u0001" + link.WarehouseID + "\u0001" + link.Supplier.Code))
				{
					itemCode = link.InventoryItem.Code;
					warehouseCode = link.Warehouse != null ? link.Warehouse.Code : string.Empty;
					supplierCode = link.Supplier.Code;
					return true;
				}
			}

			itemCode = string.Empty;
			warehouseCode = string.Empty;
			supplierCode = string.Empty;
			return false;
		}
		/// <summary>
		/// Works on the database, not this list: for a default link it loads each other flagged
		/// link with the same item and warehouse but a different supplier, clears its flag and
		/// saves it. Save calls this before saving the link itself.
		/// </summary>
		internal static void ResetDefaultSupplier(InventoryLink link)
		{			
			if (link.IsDefaultSupplier)
			{
				DataTable items = DBStockLinks.List(string.Empty, string.Format("{0} = {1} and {2} = {3} and {4} != {5} and bDefaultSupplier = 1", DBStockLinks.iStockIDField, link.StockID, DBStockLinks.iWhseIDField, link.WarehouseID, DBStockLinks.iDCLinkField, link.SupplierID), DBStockLinks.idStockLinksField);

				foreach(DataRow row in items.Rows)
				{
					InventoryLink item = new InventoryLink((int)row[DBStockLinks.idStockLinksField], (int)row[DBStockLinks.iStockIDField], (int)row[DBStockLinks.iWhseIDField], (int)row[DBStockLinks.iDCLinkField]);
					item.IsLoading			= true;
					item.IsDefaultSupplier	= false;
					item.Save();
					item.IsLoading			= false;
				}
			}
		}
		internal void UpdateLastGRVCost(InventoryItem item, Warehouse warehouse, Supplier account, double cost, DateTime cstDate)
		{
			int		iStockID;
			int		iWhseID;
			int		iDCLink;

			iStockID= item		!= null ? item.ID : 0;
			iWhseID	= warehouse != null ? warehouse.ID : 0;
			iDCLink	= account	!= null ? account.ID : 0;

			// Object.Equals compares the boxed int values; a null argument matches ID 0, and only
			// the first matching link is updated and saved.
			foreach(InventoryLink link in InnerList)
				if (Object.Equals(link.StockID, iStockID) && Object.Equals(link.WarehouseID, iWhseID) && Object.Equals(link.SupplierID, iDCLink))
				{
					link.LastGRVCost		= cost;
					link.LastGRVCostDate	= cstDate;
					link.Save();
					break;
				}
		}
		#endregion Public, Private and Internal Methods

		#region Collection helper methods and properties
		public void OnCollectionChanged(InventoryLinkCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}
		/// <summary>
		/// <para>
		/// Add helper method.
		/// </para>
		/// </summary>
		/// <param name="linkRecord"></param>
		private void Add(InventoryLink linkRecord)
		{	
			RecordBase.RejectNull(linkRecord, "Null link reference passed to inventory link collection Add method.");

			if (InnerList.Contains(linkRecord))
				throw new InvalidOperationException("The inventory link record is already part of the collection.");

			// A link that already has an ID cannot join an owner that has none.
			if (linkRecord.LongID != 0 && owner.LongID == 0)
				throw new InvalidOperationException("Only unsaved inventory link records can be added to an inventory item.");

			InnerList.Add(linkRecord);
			OnCollectionChanged(new InventoryLinkCollectionChangedEventArgs(linkRecord, InventoryLinkChangeAction.Added));
		}

		public void Add(string code, bool isDefault)
		{
			Add(code, string.Empty, string.Empty, isDefault);
		}
		public void Add(string code, string supItemCode, bool isDefault)
		{
			Add(code, string.Empty, supItemCode, isDefault);
		}

		public void Add(string code, string itemRef, string supItemCode, bool isDefault)
		{
            InventoryItem item = null;
            Supplier supplier = null;

            // In inventory mode the owner is the item and code names the supplier; in AP mode the
            // roles swap. Each side is loaded by code when found, otherwise a new unsaved object
            // with only Code set, which Save stores later.
            Module module = owner.Module;
			switch(module)
			{
				case Module.Inventory:				
					item		= InventoryItem.FindByCode(owner.Code) == -1 ? new InventoryItem() { Code = owner.Code } : new InventoryItem(owner.Code);
					supplier	= Supplier.FindByCode(code) == -1 ? new Supplier() { Code = code } : new Supplier(code);
					break;
				case Module.AP:
					supplier= Supplier.FindByCode(owner.Code) == -1 ? new Supplier() { Code = owner.Code } : new Supplier(owner.Code);
					item	= InventoryItem.FindByCode(code) == -1 ? new InventoryItem() {  Code = code } : new InventoryItem(code);
					break; 
			}
			
			// The link takes the collection's warehouse, the item's active flag and the supplier's
			// on-hold flag.
			InventoryLink link = new InventoryLink()
			{
				InventoryItem		= item,
				IsItemActive		= item.Active,
				Warehouse			= warehouse,
				Supplier			= supplier ,
				ProductReference	= itemRef,
				AccountModule		= Utils.GetEnumDescription(Module.AP),
				SupplierInvCode		= supItemCode,
				IsDefaultSupplier	= isDefault,
				IsSupplierOnHold	= supplier != null ? supplier.IsOnHold : false
			};

			Add(link);
		}

		/// <summary>
		/// <para>
		/// Remove helper method.
		/// </para>
		/// </summary>
		/// <param name="linkRecord"></param>
		internal void Remove(InventoryLink linkRecord)
		{
			RecordBase.RejectNull(linkRecord, "Null link record reference passed to inventory link collection Remove method.");

			InnerList.Remove(linkRecord);
			// An unsaved link (ID 0) is simply dropped; a saved one waits in deletedItems until
			// Save deletes it.
			if (linkRecord.ID > 0)
				deletedItems.Add(linkRecord);

			OnCollectionChanged(new InventoryLinkCollectionChangedEventArgs(linkRecord, InventoryLinkChangeAction.Deleted));
		}
		internal void RemoveAt(int index)
		{
			Remove(this[index]);
		}
		#endregion Collection helper methods and properties

		#region Save, Delete, Clone
		/// <summary>
		/// <para>
		/// Save helper method.
		/// </para>
		/// </summary>
		internal void Save()
		{	 
			// Owner IDs are refreshed first so links created earlier carry the saved owner's ID;
			// then each link's missing counterpart is saved so OnSave's ID check passes, and in AP
			// mode other defaults are cleared before the link is saved. Deletions run last.
			updateOwner();

			foreach(InventoryLink link in InnerList)
			{
				switch(owner.Module)
				{
					case Module.AP:
						if (!link.IsItemSaved)
						{
							link.InventoryItem.Save();
							link.StockID = link.InventoryItem.ID;
						}
						ResetDefaultSupplier(link);
						break;

					case Module.Inventory:
						if (!link.IsSupplierSaved)
						{
							link.Supplier.Save();
							link.SupplierID = link.Supplier.ID;
						}
						break;
				}					
				
				link.Save();
			}

			foreach(InventoryLink link in deletedItems)
				link.DeleteFinal();							
						
			deletedItems.Clear();			
		}
		/// <summary>
		/// <para>
		/// Delete helper method.
		/// </para>
		/// </summary>
		internal void Delete()
		{
			// Deletes both current and pending removed links through the base Delete, then empties
			// both lists.
			foreach(InventoryLink link in InnerList)
				link.Delete();									

			foreach(InventoryLink link in deletedItems)
				link.Delete();
						
			InnerList.Clear();
			deletedItems.Clear();			
		}
		/// <summary>
		/// <para>
		/// Clone helper method.
		/// </para>
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// The clone shares the owner snapshot and warehouse and starts with no pending
			// deletions; links are cloned with cleared IDs and added to InnerList directly, so no
			// CollectionChanged is raised.
			InventoryLinkCollection cloned = new InventoryLinkCollection();
			cloned.owner = owner;
			cloned.warehouse = warehouse;
			foreach(InventoryLink link in this)
				cloned.InnerList.Add(link.Clone());

			return cloned;
		}
		#endregion Save, Delete, Clone
	}
}	
