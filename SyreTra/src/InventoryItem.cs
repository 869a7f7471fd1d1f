/*
 * Wraps one stock item row (record) and its item-level detail row (detail), plus lazily built
 * collections for costs, quantities, warehouse contexts, prices, barcodes, supplier links,
 * segments, attributes, images and notes. Loading reads the row by ID and then finds the detail
 * row whose warehouse ID is -1 for warehouse-tracked items or 0 otherwise. OnSave writes the same
 * markers for new items, and the listings filter on them too. Getters build related objects on
 * first use and cache them, while setters write through to the row or the detail. OnSave
 * validates, auto-numbers, inserts or updates, then saves only the collections that were built.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;


#endregion

namespace SyreTra
{
	/// <summary>
	/// Represents a stock takeon item.
	/// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
	public class InventoryItem : AccountBase
	{
        #region Member variables
        public bool IsLoading { get; internal set; } = false;
		/// <summary>
		/// The stock item row that most properties read and write. ID and LongID come from its
		/// StockLink, and the code, descriptions, tracking flags, unit IDs, matrix IDs and
		/// attribute XML are all stored on it.
		/// </summary>
		internal SyreTra.Internal.Database.DBStkItem
            record = new SyreTra.Internal.Database.DBStkItem();

		/// <summary>
		/// Item-level detail holding group, category, pack code, tax types, default barcode and the
		/// negative-stock flag. loadVariables replaces this empty instance with the row found for
		/// warehouse ID -1 or 0, and OnSave sets that marker on new items before saving it.
		/// </summary>
		internal InventoryDetail detail = new InventoryDetail();

		/// <summary>
		/// Built on first read of Quantity, for no warehouse and no bin. OnSave fills it for new
		/// items, and _Refresh clears it so the next read rebuilds it.
		/// </summary>
		protected InventoryQtyCollection quantityData = null;
		/// <summary>
		/// Built on first read of Cost. Which warehouse it covers depends on isCostPerWarehouse and
		/// on the current warehouseContext at that moment, and SetWarehouseContexts may replace it
		/// later.
		/// </summary>
		protected InventoryCostsCollection costData = null;

        /// <summary>
        /// Hides the base member. WarehouseContexts builds it on first read, for the current
        /// warehouse context when one is set, and rebuilds it only when that context moves to
        /// another warehouse. OnSave saves it only after it has been built.
        /// </summary>
        private new WarehouseContextCollection warehouseData = null;
        /// <summary>
        /// The warehouse ID warehouseData was built for, or 0 when it holds every warehouse.
        /// </summary>
        private int warehouseDataWhseID = 0;
        /// <summary>
        /// The current warehouse context. The warehouse indexers and SetWarehouseContexts replace
        /// it, and the Cost and WarehouseContexts getters read it, so looking up one warehouse
        /// changes what later reads of those properties see.
        /// </summary>
        private new WarehouseContext warehouseContext = null;
        private PackCode packCode = null;
        private ItemCategory itemCategory = null;
        private InventoryGroup group = null;
        private InventorySegmentCollection segments = null;

		Unit
			stockUnit = null;
		private Unit
			sellingUnit = null;
		private Unit
			purchaseUnit = null;

		SellingPriceCollection
			sellingPrices = null;

		Supplier
			prefSupplier = null;

		LotStatus
			lotStatus = null;
		CustomerDiscMatrixHeader
			salesDiscMatrixRow = null;
		SupplierDiscMatrixHeader
			purchasesDiscMatrixRow = null;
		private AttributeGroup _attributeGroup = null;
		private AttributeCollection _attributes = null;
		private AttributeGroupType _attributeGroupType = null;
		/// <summary>
		/// Set once AllowNegativeStock is assigned explicitly, so setDefaultAllowNegative on save
		/// leaves that choice alone instead of forcing negative stock on.
		/// </summary>
		private bool negOverride = false;
        /// <summary>
        /// Joins the simple code and each segment value in ReCode. For example, simple code SHIRT
        /// with segment values RED and L gives SHIRT/RED/L, and the descriptions are joined the
        /// same way.
        /// </summary>
        internal const string SEGMENT_SEPARATOR = "/";
		/// <summary>
		/// Copied from the stock defaults in every constructor. When it is true and the item is
		/// warehouse-tracked, costs are kept per warehouse instead of once for the item, which
		/// changes how Cost, GetItemUnitCost and addNewCostCollection behave.
		/// </summary>
		internal bool isCostPerWarehouse = false;
		#endregion

        #region InventoryItem Constructors

		/// <summary>
		/// Creates a new <c>InventoryItem</c> object.
		/// </summary>
		public InventoryItem()
		{
			// The by-code constructor chains here first, so these new-item defaults are then
			// replaced by the values of the loaded row.
			this.Active = true;	// This assumes you want the item active
			this.IsCommissionable = true;
            this.MininumGPPercentage = 0;
			this.xAttribute = string.Empty;
			this.isCostPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
			// Created without the item; the loading constructors instead call
			// InitiateImageCollection, which passes this item to the collection.
			image = new InventoryImageCollection();
			InitiateNoteCollection();
        }

		/// <summary>
		/// Creates a new <c>InventoryItem</c> object based on the supplied object ID.
		/// </summary>
		/// <param name="id">The ID of the item to open.</param>
		public InventoryItem(int id)
		{
                // The row must be read before loadVariables, because the choice of detail row
                // depends on the row's warehouse-tracked flag. This constructor does not chain to
                // the parameterless one, so every value comes from the row rather than from
                // new-item defaults.
                record.Get(id);
                isCostPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
                loadVariables(id);
                // The image, note, supplier link and barcode collections are created with the
                // loaded item, so they can read and save its related rows.
                InitiateImageCollection();
                InitiateNoteCollection();
                InitiateInventoryLinkCollection();
                InitiateBarCodeCollection();                
        }

		/// <summary>
		/// Creates a new <c>InventoryItem</c> object based on the supplied object code.
		/// </summary>
		/// <param name="code">The code of the item to open.</param>
		public InventoryItem(string code): this()
		{
            // FindByCode returns -1 when no item has the code, which becomes an exception here.
            // GetByCode returns null for the same case.
            int id = InventoryItem.FindByCode(code);
            if (id == -1)
            {
                throw new EvolutionException(string.Format("Inventory item '{0}' not found", code));
            }

            // Same load sequence as the ID constructor. The defaults set by the chained
            // constructor are overwritten once the row is read.
            record.Get(id);
            isCostPerWarehouse = Defaults.STDefaults.bCostPerWarehouse;
            loadVariables(id);
            InitiateImageCollection();
            InitiateNoteCollection();
            InitiateInventoryLinkCollection();
            InitiateBarCodeCollection();
        }

		/// <summary>
		/// Reloads the item's record and discards the cached related data.
		/// </summary>
		public void _Refresh()
		{
			// Rereads the row by the current ID and its item-level detail, then drops the cached
			// related objects so the lazy getters rebuild them from the reloaded values on their
			// next read.
			record.Get(ID);
			long refreshedDetailID = detail.FindByStockIDAndWarehouseID(ID, this.IsWarehouseTracked ? -1 : 0);
			detail = refreshedDetailID == -1 ? new InventoryDetail() : new InventoryDetail(refreshedDetailID);
			quantityData = null;
			costData = null;
			warehouseData = null;
			packCode = null;
			itemCategory = null;
			group = null;
			segments = null;
			stockUnit = null;
			salesDiscMatrixRow = null;
			sellingPrices = null;
			barCodeData = null;
			linkedSupplier = null;
			defaultInvTaxType = defaultCrnTaxType = defaultGrvTaxType = defaultRtsTaxType = null;
			// Clears the paths remembered by SetItemImage and SetItemImages.
			imagePaths = new string[0];
		}

		/// <summary>
		/// Loads the item-level detail for the item and, when the item has an attribute group,
		/// loads its group type. It throws when no detail row with the expected warehouse marker
		/// exists.
		/// </summary>
		private void loadVariables(int id)
		{
			long 
				detailID = 0;

			// Warehouse-tracked items keep their item-level details under warehouse ID -1, and
			// other items under 0. OnSave writes the same markers, and List filters on both.
			int
				warehouseID = this.IsWarehouseTracked ? -1 : 0;

			detailID = detail.FindByStockIDAndWarehouseID(id, warehouseID);

			if(detailID == -1)
			{
				throw new EvolutionException(string.Format("No detail record was found for inventory item '{0}'.",this.Code));
			}
			detail = new InventoryDetail(detailID);

			//The following piece of code is retained for backwards
			//compatibilty, the xml data is now used
			if(this.IsAttribute)
				this.AttributeGroupType = new AttributeGroupType(this.AttributeGroupID);
		}
        #endregion

        #region Indexer

		/// <summary>
		/// Provides access to nested inventory items.
		/// </summary>
		public InventoryItem this[string code]
		{
			get
			{
				// Loads a separate item by code, with no link to this instance's data, and throws
				// when the code is not found.
				return new InventoryItem(code);
			}
		}

		/// <summary>
		/// Returns a textual description of this Inventory Item object.
		/// </summary>
		/// <returns>A textual description of this Inventory Item object.</returns>
		public override string ToString()
		{
			// For example, an item with code ABC001 gives "Inventory item (ABC001)".
			return "Inventory item ("+this.Code+")";
        }
        #endregion

        #region Static Methods

		/// <summary>
		/// Returns <c>true</c> if an inventory item with the supplied code exists.
		/// </summary>
		/// <param name="code">The code of the item whose existence must be checked.</param>
		/// <returns><c>true</c> if an inventory item with the supplied code exists.</returns>
		public static bool _Exists(string code)
		{
			// True when FindByCode returns any ID other than -1.
			return (InventoryItem.FindByCode(code) != -1);
		}
        #endregion

        #region Collections

		internal int StockingUnitID { get { return record.iUOMStockingUnitID; } }

		/// <summary>
		/// The unit in which this item is stocked.
		/// </summary>
		public Unit StockingUnit
		{
			get
			{
				// Loads the unit only when an ID above zero is stored. An ID of 0 leaves the
				// getter returning null until a unit is assigned.
				if(stockUnit == null && record.iUOMStockingUnitID > 0)
					stockUnit = new Unit(record.iUOMStockingUnitID);
				return stockUnit;
			}
			set
			{
				// Rejects units that have not been saved yet, so the ID stored on the row refers
				// to an existing unit.
				RecordBase.RejectUnsaved(value);
				// Assigning the same unit again returns before the existing-item check, so this is
				// allowed even after the item has been saved.
				if(RecordBase.AreEqual(this.StockingUnit, value))
					return;
				if(this.ID > 0) throw new EvolutionException("The stocking unit of an existing inventory item cannot be modified.");
				if(value == null )
					record.iUOMStockingUnitID = 0;
				else {
					record.iUOMStockingUnitID = value.ID;
					// Goes through IsUnitsOfMeasure, which throws when the stock defaults do not
					// allow units of measure.
					IsUnitsOfMeasure = true; //MoreUOM

				}
				stockUnit = value;
			}
		}

		/// <summary>
		/// The unit in which this item is sold by default.
		/// </summary>
		public Unit DefaultSellingUnit
		{
			get
			{
				// Same lazy pattern as StockingUnit: a stored ID of 0 gives null.
				if(sellingUnit == null && record.iUOMDefSellUnitID > 0)
					sellingUnit = new Unit(record.iUOMDefSellUnitID);
				return sellingUnit;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value == null )
					record.iUOMDefSellUnitID = 0;
				else {
					record.iUOMDefSellUnitID = value.ID;
					// Throws when the stock defaults disallow units of measure. It also throws on
					// a saved item that is not yet a units-of-measure item, because
					// IsUnitsOfMeasure cannot change once the item has an ID.
					this.IsUnitsOfMeasure = true; //MoreUOM
				}
				sellingUnit = value;
			}
		}

		/// <summary>
		/// The ID of the unit in which this item is sold by default.
		/// </summary>
		public int DefaultSellingUnitID
		{
			get 
			{ 
				return record.iUOMDefSellUnitID; 
			}
			set
			{
				// Only a changed ID clears the cached unit, so the next read of DefaultSellingUnit
				// loads the new unit. Unlike the object setter, this path does not turn units of
				// measure on.
				if(value != record.iUOMDefSellUnitID)
				{
					record.iUOMDefSellUnitID = value;
					sellingUnit = null;
				}
			}
		}

		/// <summary>
		/// The unit in which this item is purchased by default.
		/// </summary>
		public Unit DefaultPurchaseUnit
		{
			get
			{
				// Loaded only when a purchase unit ID above zero is stored.
				if(purchaseUnit == null && record.iUOMDefPurchaseUnitID > 0)
					purchaseUnit = new Unit(record.iUOMDefPurchaseUnitID);
				return purchaseUnit;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value == null )
					record.iUOMDefPurchaseUnitID = 0;
				else {
					record.iUOMDefPurchaseUnitID = value.ID;
					// Has the same units-of-measure effect and the same exceptions as the selling
					// unit setter.
					IsUnitsOfMeasure = true; //MoreUOM
				}
				purchaseUnit = value;
			}
		}

		/// <summary>
		/// The ID of the unit in which this item is purchased by default.
		/// </summary>
		public int DefaultPurchaseUnitID
		{
			get 
			{ 
				return record.iUOMDefPurchaseUnitID; 
			}
			set
			{
				// A changed ID clears the cached purchase unit so DefaultPurchaseUnit reloads it.
				// Units of measure are not turned on here.
				if(value != record.iUOMDefPurchaseUnitID)
				{
					record.iUOMDefPurchaseUnitID = value;
					purchaseUnit = null;
				}
			}
		}

        #endregion

        #region AccountBase Overrides

		/// <summary>
		/// The <c>Module</c> that owns this record.
		/// </summary>
		public override SyreTra.Module Module
		{
			get 
			{
				return SyreTra.Module.Inventory;
			}
		}

		///<inheritdoc/>
		public override int ID
		{
			// Setters throughout the class treat an ID other than 0 as an existing item and refuse
			// to change locked settings.
			get { return record.StockLink; }
		}
		///<inheritdoc/>
		public override long LongID
		{
			get { return record.StockLink; }
		}

		internal override int getBranchID() {
			// The branch is kept on the row and is read by the branched base logic.
			return this.record.BranchID;
		}

		internal override void setBranchID(int value) {
			this.record.BranchID=value;
		}

		///<inheritdoc/>
		public override string Code
		{
			get { return record.Code; }
			set
			{
				// Rejects codes that contain an apostrophe; a null code passes this check.
				if(value != null && value.Contains("'"))
					throw new EvolutionException(string.Format("Inventory Item Code '{0}' is invalid", value));
				// Both the full code and the simple code get the value. For segmented items,
				// ReCode then rebuilds the full code as the simple code plus the segment values.
				record.Code = record.cSimpleCode = value;
				if(this.IsSegmented)
					this.ReCode();
			}
		}
		/// <summary>
		/// The simple inventory code set on the item - for unsegmented items this code alone
		/// identifies the items, and the <c>Code</c> property is set equal to this value; including
		/// the segment values to define a unique item's product code.
		/// </summary>
		public string ShortCode
		{
			get { return record.cSimpleCode; }
		}

		///<inheritdoc/>
		public override string Description
		{
			get { return record.Description_1; }
			set 
			{
				// Short desc also to set
				record.Description_1 = record.cExtDescription = value;
			}
		}

		///<inheritdoc/>
		public override bool Active
		{
			get
			{
				return record.ItemActive;
			}
			set
			{
				record.ItemActive = value;
			}
		}
	#endregion

        #region Finds and Get's

		/// <summary>
		/// Retrieves the ID of an object of this record type that matches the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the desired object.</param>
		/// <returns>The ID of the associated object, or -1 if not found.</returns>
		public static int Find(string criteria)
		{
			// Returns -1 when nothing matches, and every caller here tests for that value.
			return SyreTra.Internal.Database.DBStkItem.GetID(criteria);
		}

		/// <summary>
		/// Retrieves the ID of the inventory item with the specified code.
		/// </summary>
		/// <param name="code">An inventory item code.</param>
		/// <returns>The ID of the matching inventory item.</returns> 
		public static int FindByCode(string code)
		{
			// Doubles apostrophes so the code is matched literally inside the quoted filter; for
			// example, O'Neil becomes 'O''Neil'. A null code searches for the empty code.
			return Find(string.Format("Code = '{0}'", (code ?? string.Empty).Replace("'", "''")));
		}

		/// <summary>
		/// Retrieves an instance of an object of this record type that matches the filter.
		/// </summary>
        /// <param name="criteria">The filter that identifies the object to be retreived.</param>
        /// <returns>An instance of an object of this record type that matches the filter, or null.</returns>
		public static InventoryItem Get(string criteria)
		{
			int
				id = Find(criteria);
			// Returns null rather than throwing when nothing matches; a match is loaded through
			// the ID constructor with its full detail.
			if(id == -1)
				return null;
			return new InventoryItem(id);
		}

		internal double GetItemUnitCost(WarehouseContext whseContext)
		{
			// With per-warehouse costing on a warehouse-tracked item, the cost comes from the
			// warehouse context, and is 0 when no context is given. Otherwise the item-level
			// UnitCost for the item's costing method is used.
			if(isCostPerWarehouse && this.IsWarehouseTracked)
				return whseContext != null ? whseContext.UnitCost : 0;
			return this.UnitCost;
		}

		internal double GetItemUnitCost(Warehouse warehouse)
		{
			if(warehouse == null)
				return GetItemUnitCost((WarehouseContext)null);
			// Goes through the indexer, which also makes that warehouse the current context for
			// later Cost and WarehouseContexts reads.
			return GetItemUnitCost(this[warehouse]);
		}

		internal double GetItemWarehouseQtyFree(int warehouseID)
		{
			// 0 and -1 are the item-level markers, not real warehouses, so they give 0 instead of
			// reading a quantity record.
			if(warehouseID == 0 || warehouseID == -1)
				return 0;
			InventoryQty
				qty = new InventoryQty(this, warehouseID);
			return qty.QtyFree;
		}

		internal double GetItemWarehouseLotQtyFree(int warehouseID, int lotID)
		{
			// Gives 0 unless both the warehouse ID and the lot ID are real (neither 0 nor -1).
			if(warehouseID == 0 || warehouseID == -1 || lotID == 0 || lotID == -1)
				return 0;
			InventoryQty
				qty = new InventoryQty(this, warehouseID, lotID, 0);
			return qty.QtyFree;
		}

		internal int GetItemCostVarianceAccountID(WarehouseContext whseContext)
		{
			// Warehouse-tracked items must supply a context and use its group's account when that
			// account is nonzero, while other items use their own group. An unset account falls
			// back to the default cost variance account; a tracked item never falls back to the
			// item group.
			if(this.IsWarehouseTracked) {
				if(whseContext == null)
					throw new EvolutionException("Item '{0}' is warehouse-tracked, but no warehouse context was specified while retrieving the cost variance account.", this.Code);
				if(whseContext.Group != null && whseContext.Group.CostVarianceAccountID != 0)
					return whseContext.Group.CostVarianceAccountID;
			} else if(this.Group != null && this.Group.CostVarianceAccountID != 0)
				return this.Group.CostVarianceAccountID;
			return Defaults.CostVarianceAccountID;
		}

		internal int GetItemCostVarianceAccountID(Warehouse warehouse)
		{
			if(warehouse == null)
				return GetItemCostVarianceAccountID((WarehouseContext)null);
			// Resolves the context through the WarehouseContexts collection. A null warehouse
			// takes the null-context path, which throws for warehouse-tracked items.
			return GetItemCostVarianceAccountID(this.WarehouseContexts[warehouse]);
		}

		internal int GetItemPurchasesCostVarianceAccountID(WarehouseContext whseContext)
		{
			// Same selection order as the cost variance account, but for the purchases cost
			// variance account and its default.
			if(this.IsWarehouseTracked) {
				if(whseContext == null)
					throw new EvolutionException("Item '{0}' is warehouse-tracked, but no warehouse context was specified while retrieving the purchases cost variance account.", this.Code);
				if(whseContext.Group != null && whseContext.Group.PurchasesCostVarianceAccountID != 0)
					return whseContext.Group.PurchasesCostVarianceAccountID;
			} else if(this.Group != null && this.Group.PurchasesCostVarianceAccountID != 0)
				return this.Group.PurchasesCostVarianceAccountID;
			return Defaults.PurchasesCostVarianceAccountID;
		}

		internal int GetItemWipAccountID(WarehouseContext whseContext, GLAccount defaultAccount)
		{
			// Returns the ID of whichever account GetItemWipAccount chooses, including the
			// supplied default.
			return GetItemWipAccount(whseContext, defaultAccount).ID;
		}

		internal GLAccount GetItemWipAccount(WarehouseContext whseContext, GLAccount defaultAccount)
		{
			// Unlike the variance lookups, a missing context does not throw here. It skips the
			// warehouse group and falls back to the supplied default account.
			if(this.IsWarehouseTracked) {
				if(whseContext != null && whseContext.Group != null && whseContext.Group.WipAccount != null)
					return whseContext.Group.WipAccount;
			} else if(this.Group != null && this.Group.WipAccount != null)
				return this.Group.WipAccount;
			return defaultAccount;
		}

		internal int GetItemStockAccountID(WarehouseContext whseContext, GLAccount defaultAccount)
		{
			return GetItemStockAccount(whseContext, defaultAccount).ID;
		}

		internal GLAccount GetItemStockAccount(WarehouseContext whseContext, GLAccount defaultAccount)
		{
			// Same order as the WIP account: the warehouse group's account for tracked items, the
			// item group's account otherwise, then the supplied default.
			if(this.IsWarehouseTracked) {
				if(whseContext != null && whseContext.Group != null && whseContext.Group.StockAccount != null)
					return whseContext.Group.StockAccount;
			} else if(this.Group != null && this.Group.StockAccount != null)
				return this.Group.StockAccount;
			return defaultAccount;
		}

		internal int GetItemPurchasesCostVarianceAccountID(Warehouse warehouse)
		{
			if(warehouse == null)
				return GetItemPurchasesCostVarianceAccountID((WarehouseContext)null);
			// A null warehouse goes to the null-context path, which throws for warehouse-tracked
			// items.
			return GetItemPurchasesCostVarianceAccountID(this.WarehouseContexts[warehouse]);
		}

		internal int GetItemAdjustmentAccountID(WarehouseContext whseContext)
		{
			// Uses the same selection as the variance lookups, but when nothing is configured the
			// result is 0 rather than a default account, so callers must handle 0.
			if(this.IsWarehouseTracked) {
				if(whseContext == null)
					throw new EvolutionException("Item '{0}' is warehouse-tracked, but no warehouse context was specified while retrieving the purchases cost variance account.", this.Code);
				if(whseContext.Group != null && whseContext.Group.AdjustmentAccountID != 0)
					return whseContext.Group.AdjustmentAccountID;
			} else if(this.Group != null && this.Group.AdjustmentAccountID != 0)
				return this.Group.AdjustmentAccountID;
			return 0;
		}

		internal int GetAdjustmentAccountID(Warehouse warehouse)
		{
			// Goes straight to the WarehouseContexts collection, with no separate path for a null
			// warehouse.
			return GetItemAdjustmentAccountID(this.WarehouseContexts[warehouse]);
		}

		public static InventoryItem GetByCode(string code)
		{
			int
                    id = InventoryItem.FindByCode(code);
			// Same lookup as the by-code constructor, but returns null when the code is unknown.
			if(id == -1)
				return null;
			return new InventoryItem(id);
		}
        #endregion

        #region Record Manipulation

		/// <summary>
		/// Saves the object to the database.
		/// </summary>
		protected internal override void OnSave()
		{
			// Runs first so the default negative-stock flag is on the detail before the detail is
			// saved below.
			this.setDefaultAllowNegative();
			// Auto-numbering must run before the empty and duplicate checks, so a blank code on a
			// new item can be filled in first.
			this.generateCode();
			RecordBase.RejectEmpty(this.Code, "Inventory Item code cannot be empty.");
			// Passes the ID found for this code to RejectDuplicate, which decides whether it
			// clashes with this item.
			RejectDuplicate(InventoryItem.FindByCode(this.Code), new EvolutionException("An Stock Item with code '{0}' already exists.", this.Code));

			this.ValidateUnitOfMeasure();
			this.ValidateLinkedSupplier();
			// Builds the attribute XML from the assigned group type only while no group has been
			// deserialized from the row's XML.
			if(this.AttributeGroup == null) this.InitiateAttributes();
			
			if(!IsSaved) {
				record.dStkitemTimeStamp = DateTime.Now;
				// The row is inserted before the detail, cost and quantity records are set up,
				// because those are built against this item.
				record.Insert();
				detail.InventoryItem = this;
				if(this.IsWarehouseTracked) {
					// -1 marks the item-level detail of a warehouse-tracked item, matching the
					// value loadVariables looks up.
					detail.WarehouseID = -1;
					if(this.WarehouseContexts == null | this.WarehouseContexts.Count == 0){
						// When there are no warehouse contexts yet, the item is linked to every
						// warehouse flagged as the default or for adding new stock.
						foreach(DataRow whse in Warehouse.List("DefaultWhse = 1 or AddNewStock = 1").Rows)
						{
							this.WarehouseContexts.Add(new WarehouseContext(this, (int)whse["WhseLink"]));
						}
					}
				} else {
					detail.WarehouseID = 0;
				}
				// Both helpers act only on empty collections, so costs and quantities set before
				// the first save are kept.
				this.addNewCostCollection();
				this.addNewQuantityCollection();
				// A lot-tracked item must have an initial lot status by this point. IsLotTracked
				// fills it from the stock defaults when lot tracking is turned on.
				if(this.IsLotTracked && this.InitialLotStatus == null)
					throw new EvolutionException("No initial lot status has been configured on lot-tracked inventory item '{0}'.", this.Code);
			} else {
				// Existing items are only updated; the insert-only setup above runs just once, on
				// the first save.
				record.Update();
			}
			
			// Barcodes are saved before the detail so the default barcode can be copied onto the
			// detail and persisted by the detail save below.
			if(barCodeData != null) {
				barCodeData.Save();
				if(this.Barcode.IsDefaultSet())
					detail.BarCode = this.Barcode.ReturnDefault();
			}
			// Each related object is saved only if it has been built or assigned; a null field
			// means it was never read or changed, so there is nothing to write.
			if(detail != null) detail.Save();
			if(costData != null) costData.Save();
			if(sellingPrices != null) sellingPrices.Save();
			if(warehouseData != null) warehouseData.Save();
			if(stockUnit != null) stockUnit.Save();
			if(image != null) image.Save(this);
			if(note != null) note.Save();
			if(linkedSupplier != null) linkedSupplier.Save();
		}
		/// <summary>
		/// Adds starting quantity records only when there are none: one per default or new-stock
		/// warehouse for a warehouse-tracked item, otherwise a single record for warehouse 0.
		/// </summary>
		private void addNewQuantityCollection() {
			if(this.Quantity.Count == 0) 
			{
				if(this.IsWarehouseTracked) {
					foreach(DataRow whse in Warehouse.List("DefaultWhse = 1 or AddNewStock = 1").Rows)
					{
						this.Quantity.Add(new InventoryQty(this, (int)whse["WhseLink"]));
					}
				} else 
					this.Quantity.Add(new InventoryQty(this, 0));
			}
		}
		/// <summary>
		/// Adds starting cost records only when none exist. It adds one per default or new-stock
		/// warehouse when the item is warehouse-tracked and costed per warehouse, otherwise one
		/// item-level record with no warehouse.
		/// </summary>
		private void addNewCostCollection() {
			if(this.Cost.Count == 0) {
				if(this.IsWarehouseTracked && isCostPerWarehouse) {
					foreach(DataRow whse in Warehouse.List("DefaultWhse = 1 or AddNewStock = 1").Rows)
					{
						this.Cost.Add(new InventoryCosts(this, new Warehouse((int)whse["WhseLink"])));
					}
				} else
					this.Cost.Add(new InventoryCosts(this, (Warehouse)null));
			}
		}
		/// <summary>
		/// Turns negative stock on for new items only when the defaults allow negative quantities
		/// and default to it, and AllowNegativeStock was not set explicitly. It never turns the
		/// flag off.
		/// </summary>
		private void setDefaultAllowNegative() {
			if (!this.IsSaved &&
				Defaults.Inventory.AllowNegativeQty &&
				Defaults.Inventory.AllowNegStockDef &&
				!this.negOverride
				)
			{
				this.detail.AllowNegativeStock = true;
			}
		}

		/// <summary>
		/// A units-of-measure item must have a stocking unit before it can be saved.
		/// </summary>
		private void ValidateUnitOfMeasure() {
			if(this.IsUnitsOfMeasure)	// MoreUOM Validation
				RecordBase.RejectNull(this.StockingUnit, "The units of measure item has no stocking unit specified.");
		}
		private void ValidateBarcode() {
			if(!Utils.IsNullOrEmpty(this.Barcode) && this.Barcode.Count > 0) {
				if(!this.Barcode.IsDefaultSet())
					throw new EvolutionException("No default barcode has been specified for inventory item '{0}'.", this.Code);
			}
		}
		/// <summary>
		/// Runs only when supplier links exist. Exactly one link must be marked preferred, and the
		/// item may not be linked twice to the same supplier; the out values name the duplicate in
		/// the message.
		/// </summary>
		private void ValidateLinkedSupplier()
		{
			string
				invCode = string.Empty,
				suppCode = string.Empty,
				suppName = string.Empty;
			if(!Utils.IsNullOrEmpty(this.LinkedSupplier)) {
				
				if(!this.LinkedSupplier.IsDefaultSet())
					throw new EvolutionException("No preferred supplier has been specified for inventory item '{0}'.", this.Code);

				if(!this.LinkedSupplier.ValidDefaultSet())
					throw new EvolutionException("More than one preferred supplier has been specified for inventory item '{0}'.", this.Code);

				if(this.LinkedSupplier.IsItemDuplicated(out invCode, out suppCode, out suppName))
					throw new EvolutionException("Inventory item : '{0}' already linked to the supplier : '{1}'.", invCode, suppName);
			}
		}
		/// <summary>
		/// With a group type assigned, this checks the forced fixed attributes, adds the group
		/// type's values to the attribute collection, and converts it to a group. Setting
		/// AttributeGroup stores the group ID on the row, and the group is then serialized into
		/// xAttribute. Without a group type the XML is cleared.
		/// </summary>
		private void InitiateAttributes()
		{
			if(this._attributeGroupType != null) {
				ValidateFixedAttributes(this._attributeGroupType);
				AddAtrributeCollection(_attributeGroupType);
				this.AttributeGroup = AttributesHelper.AttributeGroupToXml(_attributeGroupType);
				this.xAttribute = AttributesSerialization.SerializeGroup(this.AttributeGroup);
			} else
				this.xAttribute = string.Empty;
		}
		/// <summary>
		/// Only a new item with a blank code is auto-numbered. Automatic numbering must be enabled
		/// and a description must exist, because the description seeds the code.
		/// </summary>
		private void generateCode() {
			if(Code.Length == 0 && ID == 0)
			{
				// Auto-generate code
				SyreTra.Internal.Database.DBStDfTbl
					stDefaults = Defaults.STDefaults;
				//Need to check that "Manual accounting numbering" is actually turned on
				if(!stDefaults.AutoCode)
					throw new EvolutionException("Inventory Item code is blank and automatic numbering is not enabled.");
				if(Description.Length == 0)
				{
					throw new EvolutionException("Inventory Item code is blank and one could not be generated since the description is also blank.");
				}
				// Assigning through Code applies the apostrophe check and, for segmented items,
				// ReCode.
				Code = this._GenerateAccountCode(this.Description);
				Debug.WriteLine("Code generated: " + this.Code);
			}
		}
		/// <summary>
		/// Generates the next available account code based on the supplied 'seed'.
		/// </summary>
		/// <param name="seed">The characters to base the account code on.</param>
		/// <returns>The generated next available account code.</returns>
		public string _GenerateAccountCode(string seed)
		{
			// Generates a code only for unsaved items, and only when there is a description or
			// AutoAlphaLength is 0. For example, ID 0 with an empty description and
			// AutoAlphaLength 3 returns an empty string.
			if(ID == 0 && (Description.Length > 0 || SyreTra.Defaults.ARDefaults.AutoAlphaLength == 0))
			{
				SyreTra.Internal.Database.DBCliDef accDefaults = SyreTra.Defaults.ARDefaults;
				// Passes the STKITEM table and its Code column, AutoAlphaLength, AutoLength and
				// the seed from ARDefaults, with UpperAccNo equal to "Y" as the final flag.
				return Defaults._GenerateAccountCode("STKITEM", "Code", accDefaults.AutoAlphaLength, accDefaults.AutoLength, seed, accDefaults.UpperAccNo == "Y");
			}
			else
				return string.Empty;
		}

		internal void ReCode()
		{
			// Rebuilds the full code and the extended description from the simple code and the
			// description, adding each segment's value and description in segment order.
			StringBuilder
				segmentCode = new StringBuilder(),
				segmentCodeDesc = new StringBuilder();
			bool
				encounteredBlankSegmentValue = false;
			foreach(InventorySegmentValue val in this.Segments) {
				// Blank segments may only come last. Once a null value is seen, any later non-null
				// value throws; for example, RED, null, L throws, while RED, L, null gives /RED/L.
				if(encounteredBlankSegmentValue && val != null)
					throw new EvolutionException("Segment values may not be omitted. Item: '{0}'; expected configuration:\n{1}; segments supplied: {2}",
						this.Code, this.segments.GetFriendlySegmentConfiguration(), this.segments.GetCompiledSegmentCode());
				if(val == null) {
					encounteredBlankSegmentValue = true;
					continue;
				}
				segmentCode.Append(InventoryItem.SEGMENT_SEPARATOR);
				segmentCode.Append(val.Value);
				segmentCodeDesc.Append(InventoryItem.SEGMENT_SEPARATOR);
				segmentCodeDesc.Append(val.Description);
			}
            // Written to the row directly rather than through Code, whose setter would call ReCode
            // again.
            record.Code = record.cSimpleCode + segmentCode.ToString();
			// Starts from Description each time, so segment descriptions are added to the plain
			// description rather than to a previously extended one.
			record.cExtDescription = Description + segmentCodeDesc.ToString();
		}
		#endregion

        #region Static listing

		/// <summary>
		/// Retrieves an array of inventory items matching the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the required items.</param>
		/// <returns>An array containing inventory items matching the supplied filter,</returns>
		public static InventoryItem[] _Select(string criteria)
		{
			// Sorts by code unless a sort order is given.
			return _Select(criteria, "code");
		}
		/// <summary>
		/// Retrieves an array of inventory items matching the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the required items.</param>
		/// <param name="sortOrder">Specifies the required sorting order.</param>
		/// <returns>An array containing inventory items matching the supplied filter,</returns>
		public static InventoryItem[] _Select(string criteria, string sortOrder)
		{
			DataTable
				dataTable = List(criteria, sortOrder);
			InventoryItem[]
				objects = new InventoryItem[dataTable.Rows.Count];

			for(int i=0;i<dataTable.Rows.Count;i++) {
				InventoryItem
					item = new InventoryItem();
				// Each item is filled from its listing row, then its item-level detail is loaded,
				// and the other collections load lazily by the item's ID.
				item.record.Get(dataTable.Rows[i]);
				item.loadVariables(item.ID);
				objects[i] = item;
			}

			return objects;
		}
		/// <summary>
		/// Retrieves a collection of inventory items matching the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the required items.</param>
		/// <returns>A collection containing inventory items matching the supplied filter,</returns>
		public static DataTable List(string criteria)
		{
			return List(criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves a collection of inventory items matching the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the required items.</param>
		/// <returns>A collection containing inventory items matching the supplied filter,</returns>
		public static DataTable _ListCurrentBranch(string criteria)
		{
			// Adds the current branch filter on StkItem_iBranchID, then runs the usual listing
			// with its detail-row restriction.
			return List(BranchedRecordBase.CombineBranchFilter(criteria, "StkItem_iBranchID"));
		}

		/// <summary>
		/// Retrieves a collection of inventory items matching the supplied filter.
		/// </summary>
		/// <param name="criteria">The filter that identifies the required items.</param>
		/// <param name="sortOrder">Specifies the required sorting order.</param>
		/// <returns>A collection containing inventory items matching the supplied filter,</returns>
		public static DataTable List(string criteria, string sortOrder)
		{
			// Always limits the joined detail rows to the item-level markers 0 and -1, so
			// per-warehouse detail rows do not repeat an item. Empty criteria use only that
			// restriction; otherwise the caller's filter is appended with "and".
			criteria = criteria == string.Empty ? "det.WhseID in (0,-1)" : string.Format("det.WhseID in (0,-1) and {0}",criteria);
			// Joins the item-level details and the stock categories, so filters and sort orders
			// may refer to det and cat columns as well as to the core item.
			return SyreTra.Internal.Database.DBStkItem.List
				("left join _etblStockDetails det on core.StockLink = det.StockID\r\n                                    left join _etblStockCategories cat on det.ItemCategoryID = cat.idStockCategories", criteria, sortOrder);
		}
        #endregion

        #region Description Manipulation

		/// <summary>
		/// The second description set on the item.
		/// </summary>
		public string Description_2
		{
			get
			{
				return record.Description_2;
			}
			set
			{
				record.Description_2 = value;
			}
		}

		/// <summary>
		/// The third description set on the item.
		/// </summary>
		public string Description_3
		{
			get
			{
				return record.Description_3;
			}
			set
			{
				record.Description_3 = value;
			}
		}
		#endregion

		#region Internal properties and fields

		/// <summary>
		/// The unit cost for the costing method indicated on the item.
		/// </summary>
		public double UnitCost
		{
			get
			{
                    // Reads whichever stored cost matches the item's costing method, through the
                    // Cost collection.
                    return this.GetUnitCostByMethod(this.CostingMethod);
			}
			internal set
			{
				this.SetUnitCostByMethod(this.CostingMethod, value);
			}
		}

        /// <summary>
        /// Maps each costing method to its cost property. Any method not listed returns 0.
        /// </summary>
        internal double GetUnitCostByMethod(InventoryCostingMethod costingMethod)
        {
            switch (costingMethod)
            {
                case InventoryCostingMethod.WeightedAverage:
                    return this.AverageUnitCost;
                case InventoryCostingMethod.Latest:
                    return this.LatestUnitCost;
                case InventoryCostingMethod.Lowest:
                    return this.LowestUnitCost;
                case InventoryCostingMethod.Highest:
                    return this.HighestUnitCost;
                case InventoryCostingMethod.Standard:
                    return this.StandardUnitCost;
                default:
                    return 0.0;
            }
        }

        internal void SetUnitCostByMethod(InventoryCostingMethod costingMethod, double cost)
        {
            // Writes only the cost for the given method; any method not listed leaves all costs
            // unchanged.
            switch (costingMethod)
            {
                case InventoryCostingMethod.WeightedAverage:
                    this.AverageUnitCost = cost;
                    break;
                case InventoryCostingMethod.Latest:
                    this.LatestUnitCost = cost;
                    break;
                case InventoryCostingMethod.Lowest:
                    this.LowestUnitCost = cost;
                    break;
                case InventoryCostingMethod.Highest:
                    this.HighestUnitCost = cost;
                    break;
                case InventoryCostingMethod.Standard:
                    this.StandardUnitCost = cost;
                    break;
            }
        }
        /// <summary>
        /// Identifies the valuation method for the item.
        /// </summary>
        public InventoryCostingMethod CostingMethod
        {
            get
            {
                // Stored as an int on the row and cast back to the enum.
                return (InventoryCostingMethod)record.iItemCostingMethod; 
            }
            set
            {
                // Setting the current value again is a no-op. Otherwise only unsaved items may
                // change method, and Highest and Lowest are rejected, although their costs can
                // still be read through GetUnitCostByMethod.
                if(value == this.CostingMethod) return;
                if(this.IsSaved)
                    throw new EvolutionException("Cannot alter the costing method through the InventoryItem object; use the Evolution front end for this.");
                if(value == InventoryCostingMethod.Highest || value == InventoryCostingMethod.Lowest)
                    throw new EvolutionException("'{0}' cost is not a supported item costing method.", value);
                record.iItemCostingMethod = (int)value; }
        }
        /// <summary>
        /// The average unit cost of the item.
        /// </summary>
        public double AverageUnitCost
        {
            // These cost properties read the Cost collection, whose warehouse depends on the
            // current warehouse context when costs are kept per warehouse.
            get { return this.Cost.AverageUnitCost; }
            internal set { this.Cost.AverageUnitCost = value; }
        }

        /// <summary>
        /// The latest unit cost of the item.
        /// </summary>
        public double LatestUnitCost
        {
            get { return this.Cost.LatestUnitCost; }
            internal set { this.Cost.LatestUnitCost = value; }
        }

        /// <summary>
        /// The standard unit cost of the item.
        /// </summary>
        public double StandardUnitCost
        {
            get { return this.Cost.StandardUnitCost; }
            internal set { this.Cost.StandardUnitCost = value; }
        }

        /// <summary>
        /// The lowest unit cost of the item.
        /// </summary>
        public double LowestUnitCost
        {
            get { return this.Cost.LowestUnitCost; }
            internal set { this.Cost.LowestUnitCost = value; }
        }

        /// <summary>
        /// The highest unit cost of the item.
        /// </summary>
        public double HighestUnitCost
        {
            get { return this.Cost.HighestUnitCost; }
            internal set { this.Cost.HighestUnitCost = value; }
        }


        /// <summary>
        /// The last unit GRV cost (inclusive) of the item.
        /// </summary>
        public double LastGrvCost
        {
            get { return this.Cost.LastGRVCost; }
            set { 
                // Negative costs are rejected. Otherwise InstantiateCostCollection stores the
                // value, creating an item-level cost record when none exists yet.
                if(value < 0)
                    throw new EvolutionException("Last grv cost cannot be set to a negative value.");
                this.InstantiateCostCollection(value); }
        }

		/// <summary>
		/// The quantity of this item currently on hand.
		/// </summary>
		public double QtyOnHand
		{
            get
            {
                // This and the five quantity properties below read the item-level collection (no
                // warehouse, no bin) and give 0 when it holds no records.
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyOnHand;
                else
                    return 0;
            }
		}
		/// <summary>
		/// The quantity of this item currently on sales order
		/// </summary>
		public double QtyOnSalesOrder
		{
            get
            {
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyOnSalesOrder;
                else
                    return 0;
            }
		}
		/// <summary>
		/// The quantity of this item currently on order
		/// </summary>
		public double QtyOnPurchaseOrder
		{
            get
            {
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyOnPurchaseOrder;
                else
                    return 0;
            }
		}
		/// <summary>
		/// The quantity of this item currently reserved (on sales orders, consignments, etc.)
		/// </summary>
		public double QtyReserved
		{
            get
            {
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyReserved;
                else
                    return 0;
            }
		}
		/// <summary>
		/// The quantity of this item currently free for sale (i.e. not reserved)
		/// </summary>
		public double QtyFree
		{
            get
            {
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyFree;
                else
                    return 0;
            }
		}
		/// <summary>
		/// The quantity of this item currently WIP - work-in-progress::
		/// component of the item that has been allocated to a job card.
		/// </summary>
		public double QtyWIP
		{
            get
            {
                if (this.Quantity.Count > 0)
                    return this.Quantity.QtyWIP;
                else
                    return 0;
            }
            }

        /// <summary>
        /// Group configured on the Inventory Item.
        /// </summary>
        public InventoryGroup Group
        {
            get
            {
                // Read from the detail only while the cached value is null, so a group assigned
                // here is returned until _Refresh clears it.
                if(this.group == null)
                    if (detail.StockGroup != null)
                        this.group = detail.StockGroup;
                return this.group;
            }
            set { this.group = value;
                // Written to both the cache and the detail, so the detail save in OnSave persists
                // it.
                this.detail.StockGroup = value;
            }
        }

		/// <summary>
		/// Created by every constructor; OnSave saves it with this item passed in.
		/// </summary>
		InventoryImageCollection image = null;
		/// <summary>
		/// Holds the paths last given to SetItemImage or SetItemImages; _Refresh resets it to an
		/// empty array.
		/// </summary>
		private string[] imagePaths;
		InventoryImageCollection Image
		{
			get 
			{
				// Private access point used by ImageArray, ListImages and the image setters.
				return image;
			}
		}

		/// <summary>
		/// Created by InitiateNoteCollection in every constructor and saved by OnSave.
		/// </summary>
		NoteCollection note = null;
		/// <summary>
		/// The collection of notes for the stock item.
		/// </summary>
		public NoteCollection Note
		{
			get 
			{
				return note; 
			} 
		}

        /// <summary>
        /// The item category to which the item belongs.
        /// </summary>
        public ItemCategory ItemCategory
        {
            // Returns only what was assigned through this object. Unlike Group it is not read back
            // from the detail, so it is null on a freshly loaded item.
            get { return itemCategory; }
            set
            {
                itemCategory = value;
                // Also written to the detail so the category is saved with the detail.
                detail.ItemCategory = value;
            }
        }

        /// <summary>
        /// The pack code to which the item belongs.
        /// </summary>
        public PackCode PackCode
        {
            // Like ItemCategory, this returns only the value assigned here, not the one stored on
            // the detail.
            get { return packCode; }
            set
            {
                packCode = value;
                detail.PackCode = value;
            }
        }

        /// <summary>
        /// The default tax type for customer invoices.
        /// </summary>
        public TaxRate DefaultInvoicingTaxType
        {
            // Each tax type getter reads the detail. The matching field is set alongside the
            // detail and is cleared by _Refresh.
            get { return detail.DefaultInvoicingTaxType; }
            set
            {
                defaultInvTaxType = value;
                detail.DefaultInvoicingTaxType = value;
            }
        }
        /// <summary>
        /// The default tax type for customer credit notes.
        /// </summary>
        public TaxRate DefaultCreditNoteTaxType
        {
            get { return detail.DefaultCreditNoteTaxType; }
            set
            {
                defaultCrnTaxType = value;
                detail.DefaultCreditNoteTaxType = value;
            }
        }
        /// <summary>
        /// The default tax type for supplier goods received.
        /// </summary>
        public TaxRate DefaultGoodsReceivedTaxType
        {
            get { return detail.DefaultGoodsReceivedTaxType; }
            set
            {
                defaultGrvTaxType = value;
                detail.DefaultGoodsReceivedTaxType = value;
            }
        }
        /// <summary>
        /// The default tax type for supplier returns.
        /// </summary>
        public TaxRate DefaultReturnToSupplierTaxType
        {
            get { return detail.DefaultReturnToSupplierTaxType; }
            set
            {
                defaultRtsTaxType = value;
                detail.DefaultReturnToSupplierTaxType = value;
            }
        }

        /// <summary>
        /// Mirror what the tax type setters wrote; reads always go to the detail instead of these
        /// fields.
        /// </summary>
        TaxRate 
            defaultInvTaxType = null,
            defaultCrnTaxType = null,
            defaultGrvTaxType = null,
            defaultRtsTaxType = null;

        Barcode
            defaultBarCode = null;
        /// <summary>
        /// The default barcode configured on the item.
        /// </summary>
        public Barcode DefaultBarCode
        {
            get
            {


                // Taken from the detail on first read and then cached. OnSave copies the barcode
                // collection's default onto the detail.
                if (this.defaultBarCode == null)
                {
                    // Find default Barcode
                    this.defaultBarCode = detail.BarCode;
                }
                return this.defaultBarCode;
            }
        }

        /// <summary>
        /// Built by the loading constructors or on first read of Barcode. OnSave saves it and
        /// copies its default barcode to the detail.
        /// </summary>
        BarcodeCollection barCodeData = null;

        /// <summary>
        /// The supplier link collection. ValidateLinkedSupplier checks it during OnSave, which
        /// saves it last.
        /// </summary>
        InventoryLinkCollection linkedSupplier = null;

        /// <summary>
        /// Flag indicating whether negative stock is allowed for the item.
        /// </summary>
        public bool AllowNegativeStock
        {
            get
            {
                return this.detail.AllowNegativeStock;
            }
            set
            {
                // Turning negative stock on requires negative quantities to be allowed in the
                // inventory defaults. Either value sets negOverride, so the save-time default no
                // longer applies.
                if (value == true && Defaults.Inventory.AllowNegativeQty == false)
                    throw new EvolutionException("Inventory default setup does not to allow for a negative inventory quantity.");
                this.negOverride = true;
                this.detail.AllowNegativeStock = value;
            }
        }

        /// <summary>
        /// The first selling price configured for the item.
        /// </summary>
        public double SellingPrice1
        {
            get
            {
                // Position 0 is the first entry in the price collection; 0 is returned when there
                // are no entries.
                if (this.SellingPrices.Count > 0)
                    return SellingPrices[0].PriceExcl;
                else
                    return 0;
            }
            set
            {
                if (this.SellingPrices.Count > 0)
                {
                    this.SellingPrices[0].PriceExcl = value;
                }
                else
                {
                    // With no entry yet, the price goes through price list 1 from the stock
                    // defaults, which must be nonzero and must exist. The collection is then
                    // indexed by that price list.
                    int PriceListId1 = Defaults.STDefaults.iPriceListNameID1;
                    RecordBase.RejectZero(PriceListId1, "No Default Price List has been entered for Price List 1.");
                    bool PriceListExists = PriceList.Find(string.Format("IDPriceListName = {0}", PriceListId1)) != -1;
                    if (!PriceListExists) throw new EvolutionException("Price List not found.");
                    PriceList pricelist = new PriceList(PriceListId1);
                    this.SellingPrices[pricelist].PriceExcl = value;
                }
            }
        }

        /// <summary>
        /// The second selling price configured for the item.
        /// </summary>
        public double SellingPrice2
        {
            get
            {
                // Position 1. When the collection has fewer than two entries, price list 2 from
                // the stock defaults is used; for example, with one stored price, setting
                // SellingPrice2 goes through iPriceListNameID2.
                if (this.SellingPrices.Count > 1)
                    return SellingPrices[1].PriceExcl;
                else
                    return 0;
            }
            set
            {
                if (this.SellingPrices.Count > 1)
                {
                    this.SellingPrices[1].PriceExcl = value;
                }
                else
                {
                    int PriceListId2 = Defaults.STDefaults.iPriceListNameID2;
                    RecordBase.RejectZero(PriceListId2, "No Default Price List has been entered for Price List 2.");
                    bool PriceListExists = PriceList.Find(string.Format("IDPriceListName = {0}", PriceListId2)) != -1;
                    if (!PriceListExists) throw new EvolutionException("Price List not found.");
                    PriceList pricelist = new PriceList(PriceListId2);
                    this.SellingPrices[pricelist].PriceExcl = value;
                }
            }
        }
        /// <summary>
        /// The third selling price configured for the item.
        /// </summary>
        public double SellingPrice3
        {
            get
            {
                // Position 2, falling back to price list 3 from the stock defaults when fewer than
                // three entries exist.
                if (this.SellingPrices.Count > 2)
                    return SellingPrices[2].PriceExcl;
                else
                    return 0;
            }
            set
            {
                if (this.SellingPrices.Count > 2)
                {
                    this.SellingPrices[2].PriceExcl = value;
                }
                else
                {
                    int PriceListId3 = Defaults.STDefaults.iPriceListNameID3;
                    RecordBase.RejectZero(PriceListId3, "No Default Price List has been entered for Price List .");
                    bool PriceListExists = PriceList.Find(string.Format("IDPriceListName = {0}", PriceListId3)) != -1;
                    if (!PriceListExists) throw new EvolutionException("Price List not found.");
                    PriceList pricelist = new PriceList(PriceListId3);
                    this.SellingPrices[pricelist].PriceExcl = value;
                }
            }
        }


        /// <summary>
        /// The default selling price configured for the item.
        /// </summary>
        public double DefaultSellingPrice
        {
            get
            {
                // Indexes the price collection by the default price list and returns its exclusive
                // price.
                return SellingPrices[PriceList.GetDefault()].PriceExcl;
            }
        }

        /// <summary>
        /// The preferred supplier on the item, based on the value of the <c>PrefSupp</c> column
        /// in the <c>_etblInventoryLinks</c> table for the first supplier.
        /// </summary>
        public Supplier PreferredSupplier
        {
            get
            {
                // Cached only when a supplier is found (ID above 0). While none is found, every
                // read repeats the lookup by code.
                if (prefSupplier == null)
                {
                    int
                        prefSupplierID = InventoryLink.FindPreferedSupplier(this.Code, string.Empty);
                    if (prefSupplierID > 0)
                        prefSupplier = new Supplier(prefSupplierID);
                }
                return prefSupplier;
            }
        }

        /// <summary>
        /// The minimum gross profit (GP) percentage at which this item may be sold.
        /// </summary>
        public double MininumGPPercentage
        {
            get { return record.fStockGPPercent; }
            set
            {
                record.fStockGPPercent = value;
            }
        }

        /// <summary>
        /// Establishes whether or not the item is a warehouse-tracked item.
        /// </summary>
        public new bool IsWarehouseTracked
        {
            // Hides the base member with the row's warehouse flag.
            get { return record.WhseItem; }
            set {
                if(record.WhseItem == value) return;
                // Once the item has an ID the flag is fixed. SetWarehouseTracked skips this check
                // for internal callers.
                if(ID != 0) throw new EvolutionException("An existing item's warehouse status may not be altered.");
                this.SetWarehouseTracked(value);
            }
        }
        internal void SetWarehouseTracked(bool value) {record.WhseItem = value; }

        /// <summary>
        /// Establishes whether or not the item is a service item.
        /// </summary>
        public bool IsServiceItem
        {
            get { return record.ServiceItem; }
            set
            {
                record.ServiceItem = value;
            }
        }
		/// <summary>
		/// Establishes whether or not the item is serial tracked.
		/// </summary>
		public bool IsSerialTracked
		{
			get { return record.SerialItem; }
			set {
				if(record.SerialItem == value) return;
				if(ID != 0) throw new EvolutionException("An existing item's serial tracking configuration may not be altered.");
				// Sets the serial flag and then strict serial tracking to the same value. This is
				// allowed because the item has no ID here.
				this.IsStrictSerialTracked = record.SerialItem = value;
			}
		}
		/// <summary>
		/// Establishes whether or not duplicate serial numbers are allowed on the item.
		/// </summary>
		public bool AllowDuplicateSerialNumber
		{
			get { return record.DuplicateSN; }
			set {
				if(record.DuplicateSN == value) return;
				if(ID != 0) throw new EvolutionException("An existing item's serial tracking configuration may not be altered.");
				// Ignored while strict serial tracking is on, which IsSerialTracked switches on
				// together with serial tracking.
				if(!this.IsStrictSerialTracked)
					record.DuplicateSN = value;
			}
		}

		/// <summary>
		/// Establishes whether or not the item is lot tracked.
		/// </summary>
		public bool IsLotTracked
		{
			get { return record.bLotItem; }
			set {
				if(record.bLotItem == value) return;
				// Locked once saved. Turning lot tracking on also takes the default lot status
				// from the stock defaults, which OnSave requires for new lot-tracked items.
				if(this.IsSaved) throw new EvolutionException("An existing item's lot tracking status may not be altered.");
				this.SetLotTracked(value);
				if(value) record.iLotStatus = Defaults.STDefaults.iDefaultLotStatus;
			}
		}
		internal void SetLotTracked(bool value) {record.bLotItem = value; }

		internal void ValidateLot(Lot Lot) {
			// The exclusive-or is true only when exactly one of "a lot was given" and "the item is
			// lot-tracked" holds. The inner tests report which side is missing.
			if((Lot != null) ^ this.IsLotTracked) {
				if(Lot == null)
					throw new EvolutionException("No lot was specified for lot-tracked item '{0}'.", this.Code);
				if(!this.IsLotTracked)
					throw new EvolutionException("Lot {0} was specified for non-lot-tracked item '{1}'.", Lot.Code, this.Code);
			}
		}

		/// <summary>
		/// Establishes whether or not the item's lots expire.
		/// </summary>
		public bool _LotsExpire
		{
			get { return record.bLotMustExpire; }
			set {
				if(record.bLotMustExpire == value) return;
				if(this.IsSaved) throw new EvolutionException("An existing item's lot tracking expiry status may not be altered.");
				record.bLotMustExpire = value;
				// Any change to the expiry flag, including turning it off, also turns lot tracking
				// on.
				this.IsLotTracked = true;
			}
		}
		/// <summary>
		/// The ID of the sales matrix or price break set by which this item's sales prices may vary.
		/// </summary>
		public int SalesMtrxID
		{
			get { return record.SMtrxCol; }
			set { record.SMtrxCol = value; }
		}

		/// <summary>
		/// The sales matrix or price break set by which this item's sales prices may vary.
		/// </summary>
		public CustomerDiscMatrixHeader SalesMatrix
		{
			get
			{
				if(salesDiscMatrixRow == null)
				{
					// Loads the header only when a matrix ID above zero is stored.
					if(record.SMtrxCol > 0)
						salesDiscMatrixRow = new CustomerDiscMatrixHeader(record.SMtrxCol);
				}
				return salesDiscMatrixRow;
			}
			set 
			{ 
				salesDiscMatrixRow = value; 
				// Copies the header's ID into the row's SMtrxCol, or 0 when cleared.
				record.SMtrxCol = salesDiscMatrixRow == null ? 0 : salesDiscMatrixRow.ID;
			}
		}


		/// <summary>
		/// The ID of the purchases matrix or discount header row by which this item's purchase prices may vary.
		/// </summary>
		public int PurchasesMtrxID
		{
			get { return record.PMtrxCol; }
			set { record.PMtrxCol = value; }
		}

		/// <summary>
		/// The purchases matrix or discount header row by which this item's purchase prices may vary.
		/// </summary>
		public SupplierDiscMatrixHeader PurchasesMatrix
		{
			get
			{
				if(purchasesDiscMatrixRow == null)
				{
					// Loads the header only when a matrix ID above zero is stored.
					if(record.PMtrxCol > 0)
						purchasesDiscMatrixRow = new SupplierDiscMatrixHeader(record.PMtrxCol);
				}
				return purchasesDiscMatrixRow;
			}
			set 
			{ 
				purchasesDiscMatrixRow = value; 
				// Copies the header's ID into the row's PMtrxCol, or 0 when cleared.
				record.PMtrxCol = purchasesDiscMatrixRow == null ? 0 : purchasesDiscMatrixRow.ID;
			}
		}

		/// <summary>
		/// The starting status of this item's lots.
		/// </summary>
		public LotStatus InitialLotStatus
		{
			get
			{
				// Loaded only when a status ID above zero is stored.
				if(lotStatus == null && record.iLotStatus > 0)
					lotStatus = new LotStatus(record.iLotStatus);
				return lotStatus;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(RecordBase.AreEqual(this.InitialLotStatus, value))
					return;
				// A saved item that is not lot-tracked cannot take a lot status. On a new item,
				// assigning a status turns lot tracking on.
				if(this.IsSaved && !this.IsLotTracked) throw new EvolutionException("Cannot specify a lot status for a non-lot-tracked inventory item.");
				if(value == null )
					record.iLotStatus = 0;
				else {
					record.iLotStatus = value.ID;
					this.IsLotTracked = true;
				}
				lotStatus = value;
			}
		}

		/// <summary>
		/// The ID of the starting status of this item's lots.
		/// </summary>
		public int InitialLotStatusID
		{
			get 
			{ 
				return record.iLotStatus; 
			}
			set
			{
				// Only a changed ID clears the cached status, so InitialLotStatus reloads it on
				// its next read.
				if(value != record.iLotStatus)
				{
					record.iLotStatus = value;
					lotStatus = null;
				}
			}
		}

		/// <summary>
		/// Establishes whether or not the item is serial tracked.
		/// </summary>
		public bool IsStrictSerialTracked
		{
			get { return record.StrictSN; }
			set {
				if(record.StrictSN == value) return;
				// Locked once the item has an ID, like the other serial settings.
				if(ID != 0) throw new EvolutionException("An existing item's serial tracking configuration may not be altered.");
                record.StrictSN = value;
			}
		}
		/// <summary>
		/// Establishes whether or not the item is commissionable.
		/// </summary>
		public bool IsCommissionable
		{
			get { return record.bCommissionItem; }
			set { record.bCommissionItem = value;
			}
		}

		/// <summary>
		/// Establishes whether or not this item is managed on a segmented basis.
		/// </summary>
		public bool IsSegmented
		{
			// An item counts as segmented when the row holds a nonzero first segment value ID; the
			// Code setter then calls ReCode.
			get { return record.iInvSegValue1ID != 0; }
		}

        
        /// <summary>
        /// Establishes whether or not this item has Attribute defaults.
        /// </summary>
        public bool IsAttribute
        {
            // True when the row holds a nonzero attribute group ID.
            get { return record.iAttributeGroupID != 0; }
        }

        /// <summary>
        /// Establishes whether or not this item has Variable Fixed Attribute/s.
        /// </summary>
        public bool HasVariableAttributes
        {
            get
            {
                // Loads the attribute group type on every call, so repeated reads query it each
                // time.
                if (record.iAttributeGroupID.Equals(0))
                    return false;
                else
                    return new AttributeGroupType(record.iAttributeGroupID).HasVariableAttributes;
            }
        }

        /// <summary>
        /// The ID of the attribute group that defines the default attributes for this item.
        /// </summary>
        public int AttributeGroupID { get { return record.iAttributeGroupID; } }

        /// <summary>
        /// Returns the <see cref="AttributeGroupType"/> object associated with this
        /// item's attribute group.
        /// </summary>
        public AttributeGroupType AttributeGroupType
        {
            get { return _attributeGroupType; }
            set {
                // Once an existing item has an attribute group and a loaded group type, the group
                // type cannot be replaced. A null value is ignored rather than clearing it.
                if(this.ID != 0 && this.IsAttribute && this.AttributeGroupType != null)
                    throw new EvolutionException("An existing item's attribute group configuration may not be altered.");
                if(value != null)
                _attributeGroupType = value;

            }
        }

		internal AttributeGroup AttributeGroup
        {
            get
            {
                // Deserialized from the row's XML on first read and cached; it stays null while
                // that XML is empty.
                if (_attributeGroup == null &&
						!string.IsNullOrEmpty((string)record.xAttribute))
                    _attributeGroup = AttributesSerialization.DeserializeGroup((string)record.xAttribute);
                return _attributeGroup;
            }
            set
            {
                _attributeGroup = value;
                // The group ID string is parsed into the row's group ID, so a non-numeric ID
                // throws a FormatException.
                record.iAttributeGroupID = int.Parse(_attributeGroup.GroupID);
            }
        }
        
        /// <summary>
        /// This method will set the Stock item Attribute XML structure.
        /// </summary>
        /// <param name="attGroupType"></param>
        private void AddAtrributeCollection(AttributeGroupType attGroupType)
        {
			Attribute
				attribute= null;
			// Adds one attribute per type value of the group type. Each is tagged with version "1"
			// and copies the entry type, IDs, type name, value and tracking flags.
			foreach(AttributeTypeValue atVal in attGroupType.AttributeTypeValue) {
				attribute = new Attribute()
				{
					Version = "1",
					Entry = Convert.ToString(atVal.EntryTypes),
					AttributeEntryType = atVal.EntryTypes,
					TypeID = Convert.ToString(atVal._typeID),
					TypeName = atVal._typeName,
					ValueID = Convert.ToString(atVal._valueID),
					Value = atVal._valueValue,
					TrackBalances = atVal.TrackBalances,
					TrackQuantity = atVal.TrackQty,
					TrackCost = atVal.TrackCost
				};

				this.Attributes.Add(attribute);
			}
        }

        /// <summary>
        /// This will validate if the forced fixed attributes is... Forced
        /// </summary>
        /// <param name="attGroupType"></param>
        private static void ValidateFixedAttributes(AttributeGroupType attGroupType)
        {
            foreach(AttributeTypeValue atVal in attGroupType.AttributeTypeValue){
                // A fixed attribute marked for forced entry must have a non-empty value, or saving
                // throws.
                if (atVal.EntryTypes == AttributeEntryType.Fixed &&
						string.Compare(atVal._valueValue, string.Empty, true) == 0 &&
						atVal.ForceEntry)
                    throw new EvolutionException(string.Format("Please enter a value for forced Fixed Attribute '{0}'", atVal._typeName));
            }
        }

        /// <summary>
        /// Sets the default value for a variable fixed attribute.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void SetDefaultAttributeValue(string type, string value) {
            // Checks, in order, that the type, the value, the type within this item's group type,
            // and the type-value pair exist, each failing with its own message. AttributeGroupType
            // must already be set, because its code is used here.
            int typeId = AttributeType.FindByName(type);
            int valueId;

            if(typeId == -1) 
                throw new EvolutionException(string.Format("Attribute type '{0}' not found", type));
            
            valueId = AttributeValue.FindByValue(value);
            if(valueId == -1)
                throw new EvolutionException(string.Format("Attribute value '{0}' not found", value));
            
            int valGroupId = SyreTra.AttributeGroupType.FindByGroupType(this._attributeGroupType.Code, type);
			if(valGroupId == -1)
                throw new EvolutionException(string.Format("Attribute type '{0}' cannot be set for group '{1}'", type, this._attributeGroupType.Code));
			
			int attributeTypeValue = AttributeTypeValue.FindByTypeValue(type, value);
			if(attributeTypeValue == -1) 
				throw new EvolutionException(string.Format("Attribute type '{0}' and value '{1}' not found", type, value));

            // Only changes the in-memory group type. The value reaches xAttribute through
            // InitiateAttributes, which OnSave runs while no attribute group is stored.
            this._attributeGroupType.AttributeTypeValue.Update(new AttributeTypeValue(type, value));
        }

        /// <summary>
        /// Raw attribute XML on the row, typed as object. AttributeGroup deserializes it and
        /// InitiateAttributes writes it.
        /// </summary>
        internal object xAttribute {
            get { return record.xAttribute; }
            set { record.xAttribute = value; }
        }

        /// <summary>
        /// Builds a list of available attributes.
        /// </summary>
        /// <returns></returns>
        public DataTable ListItemAttributes()
        {
            // Delegates to the attributes helper with this item.
            return AttributesHelper.ListItemAttributes(this);
        }
        /// <summary>
        /// Returns a 'flattened' DataTable of the quantity attributes.
        /// </summary>
        /// <returns></returns>
        public DataTable ListItemAttributeQuantities()
        {
            // Uses the item-level quantity collection, not a warehouse or bin collection.
            return AttributesHelper.ListItemAttributeQuantities(this.Quantity);
        }
       
        /// <summary>
        /// Returns a DataTable, of the quantity attributes which are grouped by the allocations.
        /// </summary>
        /// <returns></returns>
        public DataTable ListItemAttributeQuantitiesGrouped()
        {
            return AttributesHelper.ListItemAttributeQuantitiesGrouped(this.Quantity);
        }

		/// <summary>
		/// This function will return attribute QtyonHand, it will check is the item is variable or 
		/// fixed attribute
		/// </summary>
		/// <param name="typeName">Attribute Type name to identify the attribute.</param>
		/// <param name="typeValue">Attribute value to identify the attribute.</param>
		/// <param name="whseID">Warehouse id; 0 if not warehouse else -1.</param>
		/// <param name="lotID">Lot id</param>
		/// <param name="binID">Bin id</param>
		/// <returns>QtyOnHand</returns>
        public double ItemAttributeQtyOnHand(string typeName, string typeValue, int whseID, int lotID, int binID)
        {
            // Filters the grouped quantity table to rows that match all six keys: type name,
            // value, this item, warehouse, lot and bin.
            double onHand = 0;

            int
				stockID = this.ID;

			DataTable
				attrQty = AttributesHelper.ListItemAttributeQuantitiesGrouped(this.Quantity);
			IEnumerable<double>
				onHandQuery;

            // Queries only when the table exists and has at least one row; otherwise 0 is
            // returned.
            if (attrQty != null && attrQty.Rows.GetEnumerator().MoveNext())
            {
                onHandQuery = from data in attrQty.AsEnumerable()
							  where 
							  (
								(data.Field<string>("typeName").Equals(typeName)) &&
								(data.Field<string>("value").Equals(typeValue)) &&
								(data.Field<int>("StockID").Equals(stockID)) &&
								(data.Field<int>("WhseID").Equals(whseID)) &&
								(data.Field<int>("LotID").Equals(lotID)) &&
								(data.Field<int>("BinLocationID").Equals(binID))
							   )
                              select
                                data.Field<double>("QtyOnHand");
                // onHand is overwritten for each match, so it ends with the last matching row's
                // quantity and stays 0 when nothing matches.
                foreach (double OnHand in onHandQuery)
                {
                    onHand = OnHand;
                }
            }
            return onHand;
        }
		/// <summary>
		/// Update QtyJOCWip Attributes
		/// </summary>
		/// <param name="transactionXML">Attribute structure in XML</param>
		/// <param name="whseID">Warehouse Id</param>
		/// <param name="lotID">Lot Id</param>
		/// <param name="binID">Bin Location ID</param>
		internal void UpdateItemAttributeQtyJCWip(System.Data.SqlTypes.SqlXml transactionXML, int whseID, int lotID, int binID)
        {
            // Merges a transaction's attribute XML into the stored quantity attribute XML at the
            // level the item tracks: item level for non-warehouse items, warehouse level, or bin
            // level. Each update is saved at once.
            string xattQty = string.Empty;
			string xattTransaction = Convert.ToString(transactionXML.Value);
			AttributeGroup
				attQty = null,
                attTransaction = null,
                updatedGroup = null;
            
			// isWhse needs a tracked item, a nonzero warehouse ID and an existing context.
			// isBinTracked adds that the warehouse allows multiple bins, and isBin adds that the
			// bin exists in that context.
			bool
				isWhse = this.IsWarehouseTracked && !(whseID.Equals(0)) && this.WarehouseContexts[whseID] != null,
				isBinTracked = this.IsWarehouseTracked && !(whseID.Equals(0)) && this.WarehouseContexts[whseID] != null && this.WarehouseContexts[whseID].Warehouse.AllowMultipleBins,
				isBin = this.IsWarehouseTracked & isBinTracked && this.WarehouseContexts[whseID] != null && this.WarehouseContexts[whseID].MultipleBinLocations[binID] != null;

            // Nothing happens unless the item has an attribute group and the transaction XML is
            // non-empty.
            if (this.IsAttribute && (!string.IsNullOrEmpty(xattTransaction)))
            {
				attTransaction = (!string.IsNullOrEmpty(xattTransaction)) ? AttributesSerialization.DeserializeGroup(xattTransaction) : attTransaction;
                //if not an inventory item and if it is not using warehousing
                if (!this.IsWarehouseTracked)
                {
					xattQty = (string)this.Quantity.xAttribute;
					// Blank stored XML leaves attQty null, and that null is passed to the merge.
					attQty = (!string.IsNullOrEmpty(xattQty)) ? AttributesSerialization.DeserializeGroup(xattQty) : attQty;
                    updatedGroup = AttributesHelper.UpdateItemAttributeQtyJCWip(attQty, attTransaction);
                    // Serialized with InsertLeadingChar applied, then saved immediately rather
                    // than on the next OnSave.
                    this.Quantity.xAttribute = AttributesSerialization.InsertLeadingChar(AttributesSerialization.SerializeGroup(updatedGroup));
                    this.Quantity.Save();
                }
				if (this.IsWarehouseTracked & isWhse)
				{
					// A warehouse without multiple bins updates the warehouse-level quantity. A
					// bin-tracked warehouse updates only the named bin's quantity, and only if
					// that bin exists.
					if (!isBinTracked) {
						xattQty = (string)(this.WarehouseContexts[whseID].Quantity).xAttribute;
						attQty = (!string.IsNullOrEmpty(xattQty)) ? AttributesSerialization.DeserializeGroup(xattQty) : attQty;
						updatedGroup = AttributesHelper.UpdateItemAttributeQtyJCWip(attQty, attTransaction);
						(this.WarehouseContexts[whseID].Quantity).xAttribute = AttributesSerialization.InsertLeadingChar(AttributesSerialization.SerializeGroup(updatedGroup));
						this.WarehouseContexts[whseID].Quantity.Save();
					}
					if (isBinTracked & isBin) {
						xattQty = (string)((this.WarehouseContexts[whseID]).MultipleBinLocations[binID]).Quantity.xAttribute;
						attQty = (!string.IsNullOrEmpty(xattQty)) ? AttributesSerialization.DeserializeGroup(xattQty) : attQty;
						updatedGroup = AttributesHelper.UpdateItemAttributeQtyJCWip(attQty, attTransaction);
						(this.WarehouseContexts[whseID].MultipleBinLocations[binID]).Quantity.xAttribute = AttributesSerialization.InsertLeadingChar(AttributesSerialization.SerializeGroup(updatedGroup));
						(this.WarehouseContexts[whseID].MultipleBinLocations[binID]).Quantity.Save();
					}
				}
            }
        }
        /// <summary>
        /// Determines if the Stock Item has More UOM.
        /// </summary>
        public bool IsUnitsOfMeasure
        {
            get { return record.bUOMItem; }
            set
            {
                // The defaults check comes before the unchanged-value return, so setting true
                // throws whenever the stock defaults disallow units of measure, even on an item
                // that already has them.
                if(value == true && Defaults.STDefaults.bUseUOM == false)
                    throw new EvolutionException("Inventory default setup does not to allow for a units of measure.");
                if(this.record.bUOMItem == value)
                    return;
                // Locked once the item has an ID. SetUnitsOfMeasure skips both checks for internal
                // callers.
                if(this.ID > 0)
                    throw new EvolutionException("The units of measure setting of an existing inventory item cannot be modified.");
                this.SetUnitsOfMeasure(value);
            }
        }
        internal void SetUnitsOfMeasure(bool value) {record.bUOMItem = value; }

        /// <summary>
        /// This member has been deprecated in favour of 'UserFields' which is the exact same
        /// thing, but with a clearer, easier to remember, appropriate name.
        /// </summary>
        [Obsolete("Use UserFields instead.")]
        public FieldCollection RawFieldData {
            get { return record.Fields; }
        }

        /// <summary>
        /// A collection of user fields - useful utility data stored on the record.
        /// </summary>
        public FieldCollection UserFields {
            get { return record.UserFields; }
        }

        /// <summary>
        /// Return whether or not the inventory item is linked to the warehouse
        /// </summary>
        /// <param name="warehouseCode">Warehouse Code to reference on.</param>
        /// <returns>Returns the status based on whether or not item is linked to the warehouse.</returns>
        public bool LinkedWarehouse(string warehouseCode) {
            // Counts the warehouse context rows for this item joined to the warehouse with that
            // code; any row means the item is linked. Apostrophes in the code are doubled for the
            // quoted filter.
            int counter = 0;
            DataTable
                warehouseContextList = WarehouseContext.List("join WhseMst on core.WhseID = WhseMst.WhseLink",string.Format("core.StockID = {0} and WhseMst.Code = '{1}'", this.ID, (warehouseCode ?? string.Empty).Replace("'", "''")));
            foreach(DataRow dr in warehouseContextList.Rows) {
                counter++;
            }
            if(counter > 0)
                return true;
            else
                return false;
        }

		internal bool IsAvailableWarehouse(Warehouse warehouse) {
			// Resolves the warehouse by its code rather than its ID, then looks for a detail row
			// for this item in that warehouse. An unknown code returns false.
			int
				warehouseID = Warehouse.FindByCode(warehouse.Code);
			if(warehouseID > 0) {
				string
					criteria = string.Format("StockID = {0} and WhseID = {1}", this.ID, warehouseID);
				long
					id = InventoryDetail.Find(criteria);
				if(id > 0)
					return true;
				else
					return false;
			} else
				return false;
		}

		/// <summary>
		/// This and the following three helpers create collections bound to this item; the loading
		/// constructors call them all.
		/// </summary>
		private void InitiateImageCollection() {
			image = new InventoryImageCollection(this);
		}

        private void InitiateNoteCollection() {
			note = new NoteCollection(this);
		}

		private void InitiateInventoryLinkCollection() {
			linkedSupplier = new InventoryLinkCollection(this);
		}

		private void InitiateBarCodeCollection() {
			barCodeData = new BarcodeCollection(this);
		}

        /// <summary>
        /// Returns an array of all currently loaded images for the item.
        /// </summary>
        /// <returns>An array of all currently loaded images for the item.</returns>
        public Image[] ImageArray()
        {
            // Fills the array in the image collection's order, taking each entry's ActualImage.
            Image[]
                images = new Image[Image.Count];
            for(int i=0;i<Image.Count;i++)
                images[i] = Image[i].ActualImage;
            return images;
        }

		/// <summary>
		/// Returns a list of the item's images.
		/// </summary>
		/// <returns>A list of the item's images.</returns>
		public DataTable ListImages()
		{
			DataTable
				table = DataTableImages();

			// Rows follow the column order set by DataTableImages, with this item's code on every
			// row.
			for(int i = 0; i < Image.Count; ++i)
				table.Rows.Add(this.Code, Image[i].ImageType, Image[i].Description, Image[i].ActualImage);

			return table;
		}

		/// <summary>
		/// This function will set the stock item images. Note that this function will not persist the image/s to the 
		/// record. To Save call "InventoryItem.Save()"
		/// </summary>
		/// <param name="args">array containing the imagepaths.</param>
		public void SetItemImage(params string[] args)
		{
			// Each path is validated in turn and added under its file name. The first invalid path
			// throws with the validation message, and paths added before it remain. Nothing is
			// written until OnSave.
			imagePaths = args;
			string
				error = string.Empty;
			foreach(string file in imagePaths)
			{
				if(FileValidation.FileValidate(file, out error))
					Image.Add(FileValidation.FileName(file), file);
				else
					throw new EvolutionException(error);
			}
		}

		/// <summary>
		/// This function will set the stock item images. Note that this function will not persist the image/s to the 
		/// record. To Save call "InventoryItem.Save()"
		/// </summary>
		/// <param name="imagePath">array containing the imagepaths.</param>
		public void SetItemImages(string[] imagePath)
		{
			// Same as SetItemImage, but takes an array instead of a params list.
			imagePaths = imagePath;
			string
				error = string.Empty;
			foreach (string file in imagePaths)
			{
				if (FileValidation.FileValidate(file, out error)) 					
					Image.Add(FileValidation.FileName(file), file);                
				else
					throw new EvolutionException(error);
			}
        }

        

        /// <summary>
        /// Sets a user field of the specified name.
        /// </summary>
        /// <param name="fieldName">The name assigned to the user field.</param>
        /// <param name="fieldValue">The new value to set on the user field.</param>
        public void SetUserField(string fieldName, object fieldValue) {
            // Writes into the row's user field collection by name; the value is stored with the
            // row.
            this.UserFields[fieldName] = fieldValue;
        }

        /// <summary>
        /// Retrieves the value of the named user field.
        /// </summary>
        /// <param name="fieldName">The name given to the user field whose value is required.</param>
        /// <returns>The value of the specified user field.</returns>
        public object GetUserField(string fieldName)
        {
            // Reads from the row's user field collection by name.
            return this.UserFields[fieldName];
        }

		private static DataTable DataTableImages()
		{
			// Builds a fresh table with Code, ImageType, ImageDesc and Image columns for
			// ListImages.
			DataTable
				table = new DataTable();
			table.Clear();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("ImageType", typeof(string));
            table.Columns.Add("ImageDesc", typeof(string));
            table.Columns.Add("Image", typeof(System.Drawing.Image));
			return table;
		}

        #endregion

        #region Warehouse Context

		private void InstantiateCostCollection(double lastGRVCost) {
			// With no cost records, this ensures an item-level collection and adds one record
			// carrying the GRV cost. Otherwise it sets the cost on the existing collection. Either
			// way the collection is then marked dirty.
			if(Cost == null || Cost.IsEmpty()) {
				if(costData == null)
					costData = new InventoryCostsCollection(this, null);
				InventoryCosts cost = new InventoryCosts(this, (Warehouse)null);
				cost.LastGRVCost = lastGRVCost;
				Cost.Add(cost);
			} else {
				Cost.LastGRVCost = lastGRVCost;
			}
			Cost.IsDirty = true;
		}
		/// <summary>
		/// This is an aggregate function on base currency, used when header foreign currency
		/// quantities and costs are to be used.
		/// 
		/// It is a way of getting your hands on the correct warehouse.
		/// </summary>
		/// <param name="warehouse">Warehouse</param>
        internal WarehouseContext SetWarehouseContexts(Warehouse warehouse) {
			// Throws for saved items that are not warehouse-tracked. A non-null warehouse replaces
			// the current context, the warehouse collection and, with per-warehouse costing, the
			// cost collection. A null warehouse returns the previous context unchanged.
			if(!this.IsWarehouseTracked && this.ID > 0) throw new EvolutionException("Inventory item '{0}' is not warehouse-tracked.", this.Code);
            if (warehouse != null)
            {
                warehouseContext = new WarehouseContext(this, warehouse);
                warehouseData = new WarehouseContextCollection(this, warehouse);
                warehouseDataWhseID = warehouse.ID;
				if(isCostPerWarehouse && this.IsWarehouseTracked) {
					costData = new InventoryCostsCollection(this, warehouse);
				}
            }
			return warehouseContext;
        }

		internal InventoryQtyCollection Quantity {
			get { 
				// Item-level quantities with no warehouse and no bin, built once and kept until
				// _Refresh.
				if(quantityData == null) {
					quantityData = new InventoryQtyCollection(this, (Warehouse)null, (InventoryBin)null);
				}
				return quantityData;
			}
		}
		internal InventoryCostsCollection Cost {
			get {
				if(costData == null){
					// The warehouse is taken from the current context at the first read only.
					// Later indexer calls do not change an existing cost collection;
					// SetWarehouseContexts does.
					if(isCostPerWarehouse && this.IsWarehouseTracked && this.warehouseContext != null) {
						costData = new InventoryCostsCollection(this, this.warehouseContext.Warehouse);
					}
					else
						costData = new InventoryCostsCollection(this, null);
				}
				return costData;
			}
		}

        /// <summary>
        /// Collection of warehouse contexts on stock item.
        /// </summary>
        public WarehouseContextCollection WarehouseContexts
        {
            get {
				// Throws for saved items that are not warehouse-tracked. When a current context
				// exists, the collection is built for that warehouse and rebuilt only when the
				// context moves to another warehouse; otherwise a full collection is built once.
				if(!this.IsWarehouseTracked && this.ID > 0) throw new EvolutionException("Inventory item '{0}' is not warehouse-tracked.", this.Code);
				if(this.warehouseContext != null && (this.warehouseData == null || this.warehouseDataWhseID != this.warehouseContext.Warehouse.ID)) {
					this.warehouseData = new WarehouseContextCollection(this, this.warehouseContext.Warehouse);
					this.warehouseDataWhseID = this.warehouseContext.Warehouse.ID;
				}
                if(warehouseData == null) {
                    warehouseData = new WarehouseContextCollection(this); 
                    warehouseDataWhseID = 0;
                }
                return warehouseData; 
            }
        }

		internal WarehouseContext this[Warehouse warehouse]
		{
			get
			{
				// Creates a new context for each non-null warehouse and stores it as current. A
				// null warehouse returns the current context unchanged, which may be null.
				if(!this.IsWarehouseTracked && this.ID > 0) throw new EvolutionException("Inventory item '{0}' is not warehouse-tracked.", this.Code);
				if(warehouse != null)
					this.warehouseContext = new WarehouseContext(this, warehouse); 
				return warehouseContext;
			}
		}

		internal WarehouseContext this[int warehouseID] {
			// Builds a new context for the ID on every call and stores it as the current one,
			// which the Cost and WarehouseContexts getters then follow.
			get {
				if(!this.IsWarehouseTracked && this.ID > 0)
					throw new EvolutionException("Inventory item '{0}' is not warehouse-tracked.", this.Code);
				if(warehouseID != 0 && warehouseID != -1)
					this.warehouseContext = new WarehouseContext(this, warehouseID);
				return this.warehouseContext;
			}
		}

        /// <summary>
        /// Collection of SellingPrices on item.
        /// </summary>
        public SellingPriceCollection SellingPrices
        {
            get
            {
                // Built on first read for this item. OnSave saves it only after it has been built,
                // for example by the SellingPrice setters.
                if (this.sellingPrices == null)
                    this.sellingPrices = new SellingPriceCollection(this);
                return this.sellingPrices;
            }
        }

        /// <summary>
        /// Collection of Barcodes on item.
        /// </summary>
        public BarcodeCollection Barcode
        {
            get
            {
                // Built on first read if no loading constructor created it. OnSave saves it before
                // the detail.
                if (barCodeData == null)
                {
                    this.barCodeData = new BarcodeCollection(this);
                }
                return barCodeData;
            }
        }

		/// <summary>
		/// A collection of segment values that comprise the stock item's segmentation.
		/// </summary>
		public InventorySegmentCollection Segments
		{
			get
			{
				// Built on first read; ReCode walks its values in order to rebuild the code.
				if(this.segments == null)
					this.segments = new InventorySegmentCollection(this);
				return this.segments;
			}
		}

        /// <summary>
        /// Collection of Attributes
        /// </summary>
        private AttributeCollection Attributes
        {
            get
            {
				// Filled by AddAtrributeCollection when OnSave builds attribute XML from the group
				// type.
				if(_attributes == null) {
					_attributes = new AttributeCollection(this);
				}
                return _attributes;
            }
        }

        /// <summary>
        /// Collection of Linked Supplier collection
        /// </summary>
        public InventoryLinkCollection LinkedSupplier
        {
            get
            {
                // Built on first read if no loading constructor created it. OnSave validates it
                // and then saves it.
                if (this.linkedSupplier == null)
                    linkedSupplier = new InventoryLinkCollection(this);
                return linkedSupplier;
            }
        }

		#endregion
	}
}
