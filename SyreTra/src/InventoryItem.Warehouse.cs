/*
 * Keeps the warehouse links of one inventory item as WarehouseContext objects in a list. For a
 * saved item, the links are loaded from warehouse rows whose WHStockLink equals the item's id. A
 * link can be looked up by warehouse code (ignoring case), by id or by warehouse object, and Save
 * writes every link back. Each add checks that the warehouse is saved and not already linked, then
 * marks the owner as warehouse tracked.
 */
namespace SyreTra;

using System.Collections;
using System.Data;

using Common.Collections;

internal class _GroupCollection : CollectionBase
{
	private InventoryItem owner;

	private ArrayList deletedItems = new ArrayList();

	/// <summary>
	/// An item with ID 0 starts with no links, since none can be stored for it yet.
	/// </summary>
	public _GroupCollection(InventoryItem stockItem)
	{
		this.owner = stockItem;
		
		if(this.owner.ID != 0) 
			this.LoadWarehouseData();
	}

	/// <summary>
	/// Clears first so a reload replaces the list rather than appending. Rows are added through
	/// Add, so a repeated warehouse throws and the owner is marked tracked.
	/// </summary>
	internal void LoadWarehouseData()
	{
		this.InnerList.Clear();

		var whseData = WarehouseContext.List(string.Format("WHStockLink = {0}", this.owner.ID.ToString()));

		foreach (DataRow data in whseData.Rows) 
			this.Add(new WarehouseContext(this.owner,(int)data["WHWhseID"]));
	}

	/// <summary>
	/// A case-insensitive compare lets 'main' match 'MAIN'. When nothing matches it throws rather
	/// than returning null, as do the id and object indexers.
	/// </summary>
	public WarehouseContext this[string warehouseCode]
	{
		get
		{
			foreach (WarehouseContext item in this.InnerList)
				if(string.Compare(item.Warehouse.Code,warehouseCode,true) == 0)
					return item;

			throw new EvolutionException(
				"Item '{0}' not linked to warehouse with code '{1}'.",
				this.owner.Code,
				warehouseCode
			);
		}
	}

	public WarehouseContext this[int warehouseID]
	{
		get
		{

			foreach (WarehouseContext item in this.InnerList) 
				if(item.Warehouse.ID == warehouseID)
					return item;

			throw new EvolutionException(
				"Item '{0}' not linked to warehouse with id '{1}'.",
				this.owner.Code,
				warehouseID
			);
		}
	}

	public WarehouseContext this[Warehouse warehouse]
	{
		get
		{
			foreach (WarehouseContext item in this.InnerList) 
				if(RecordBase.AreEqual(item.Warehouse, warehouse))
					return item;

			throw new EvolutionException(
				"Item '{0}' not linked to warehouse '{1}'.",
				this.owner.Code,
				warehouse.Code
			);
		}
	}

	/// <summary>
	/// Warehouses are compared by ID, so two contexts for one warehouse cannot coexist; only after
	/// both checks is the owner flagged as warehouse tracked.
	/// </summary>
	public void Add(WarehouseContext data)
	{
		RecordBase.RejectUnsaved(data.Warehouse,"An inventory item cannot be linked to an unsaved warehouse.");

		foreach (WarehouseContext existing in this.InnerList) 
			if(existing.Warehouse.ID == data.Warehouse.ID)
				throw new EvolutionException("An inventory item cannot be linked to the same warehouse more than once.");

		this.InnerList.Add(data);

		this.owner.SetWarehouseTracked(true);
	}

	/// <summary>
	/// Builds the warehouse from its code and leaves the saved and duplicate checks to
	/// Add(WarehouseContext).
	/// </summary>
	public void Add(string whseCode) 
	{
		RecordBase.RejectNull(
			this.owner,
			"A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item."
		);

		this.Add(new WarehouseContext(this.owner,new Warehouse(whseCode)));
	}

	public void Add(Warehouse whse)
	{
		RecordBase.RejectNull(
			this.owner,
			"A warehouse context can only be added to a WarehouseContextCollection linked to an inventory item."
		);

		this.Add(new WarehouseContext(this.owner,whse));
	}

	/// <summary>
	/// Saves each linked context in list order.
	/// </summary>
	internal void Save()
	{
		foreach (WarehouseContext item in this.InnerList) 
			item.Save();
	}
}
