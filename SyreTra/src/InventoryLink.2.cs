/*
 * Wraps one stock-link row (DBStockLinks) that ties an inventory item, a warehouse and a supplier
 * account together, with the module field set to the AP description. A new link starts from the
 * defaults in Initialise; an existing one takes the cached record from RecordCacheManager and
 * loads it by ID through _Get, and the four-ID constructor then applies owner IDs on top. The
 * InventoryItem, Warehouse and Supplier properties build their objects on demand from the stored
 * IDs, and their setters write the IDs back. OnSave writes only when both the item and the
 * supplier IDs are set. Static helpers find link IDs by codes and update the last GRV cost.
 */
namespace SyreTra
{
	using System;
	using System.Data;
  using System.Runtime.InteropServices;
  using SyreTra.Internal.Database;

  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class InventoryLink : BranchedRecordBase
	{
		#region Private Fields
      /// <summary>
      /// Every persisted value lives in this record; the properties below read and write its fields
      /// directly.
      /// </summary>
      private DBStockLinks record = new DBStockLinks();
		/// <summary>
		/// The stock, account and warehouse objects are filled on first read of their properties
		/// and reset to null in Clone.
		/// </summary>
		private InventoryItem stock;
		private Supplier account;
		private Warehouse warehouse;
		private bool isDirty;
    private double lastGRVCost;
    #endregion Private Fields

    /// <summary>
    /// Raised around record.Get in _Get and by the collection while it loads rows; nothing in this
    /// class reads it.
    /// </summary>
    public bool IsLoading { get; set; }

    /// <summary>
    /// <para>
    /// Default constructor.
    /// </para>
    /// </summary>
    internal InventoryLink() : base()
		{
			Initialise();
		}
		/// <summary>
		/// <para>
		/// Parameterised constructor.
		/// </para>
		/// </summary>
		/// <param name="id"></param>
    internal InventoryLink(int id) : base()
		{
      // The record is replaced with the cached instance for this ID before _Get loads the row into
      // it.
      record = (DBStockLinks)Internal.RecordCacheManager.Fetch(typeof(DBStockLinks), id);
			_Get(id);
		}
    internal InventoryLink(int id, int stockID, int warehouseID, int accountID)
      : this(id)
		{
			// SetOwner keeps the current ID wherever an argument is 0, so only the nonzero IDs
			// from the caller replace loaded values.
			SetOwner(stockID, warehouseID, accountID);
		}
		/// <summary>
		/// <para>
		/// Find the record ID based on a criteria.
		/// </para>
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		public static int Find(string criteria)
		{	 
      return DBStockLinks.GetID(criteria);
		}
    public static int FindByItemAndWarehouseAndSupplier(string itemCode, string whseCode, string supCode)
    {      
      // Each code is turned into an ID first; the three IDs and the AP module description then
      // form one criteria string, e.g. IDs 12, 3 and 40 give "iStockID = 12 and iWhseID = 3 and
      // iDCLink = 40 and cModule = '...'".
      int iStockID  = Utils.ReturnValue(InventoryItem.FindByCode(itemCode), -1, 0);
      int iWhseID   = Utils.ReturnValue(Warehouse.FindByCode(whseCode), -1, 0);
      int iDCLink   = Utils.ReturnValue(Supplier.FindByCode(supCode), -1, 0);

      return InventoryLink.Find(String.Format("iStockID = {0} and iWhseID = {1} and iDCLink = {2} and cModule = '{3}'", 
        iStockID,
        iWhseID, 
        iDCLink, 
        Utils.GetEnumDescription(Module.AP)));
    }
    /// <summary>
    /// Works in two steps: finds the link flagged as default supplier for the item and warehouse,
    /// then reads the supplier ID column of that row.
    /// </summary>
    public static int FindPreferedSupplier(string itemCode, string warehouseCode)
    {
      int iStockID = Utils.ReturnValue(InventoryItem.FindByCode(itemCode), -1, 0);
      int iWhseID = Utils.ReturnValue(Warehouse.FindByCode(warehouseCode), -1, 0);

      int iStockLinkID = InventoryLink.Find(string.Format("iStockID = {0} and iWhseID = {1} and cModule = '{2}' and bDefaultSupplier = {3}", 
        iStockID, 
        iWhseID,
        Utils.GetEnumDescription(Module.AP),
        1));

      // Returns the supplier ID of the first row listed for that link ID; when no row is listed
      // the method falls through to -1.
      foreach (DataRow row in DBStockLinks.List(string.Empty, string.Format("{0} = {1}", DBStockLinks.IDSTOCKLINKS, iStockLinkID), DBStockLinks.IDSTOCKLINKS).Rows)
        return (int)row[DBStockLinks.IDCLINK];

      return -1;
    }

    #region Implementation of RecordBase Abstracts
    /// <summary>
    /// <para>
    /// Overriden OnSave() method.
    /// </para>
    /// </summary>
    protected internal override void OnSave()
    {
      // When the Utils.IsNullOrValue check against 0 holds for StockID or SupplierID, the method
      // returns without writing and without raising an error, so a link needs both IDs before it
      // reaches the database.
      if (Utils.IsNullOrValue(StockID, 0) || Utils.IsNullOrValue(SupplierID, 0))
        return;

      // IsSaved comes from the base class and decides between a new row and an update of the
      // existing one.
      if (!IsSaved)
        record.Insert();
      else if (IsSaved)
        record.Update();
    }
		/// <summary>
		/// <para>
		/// Overriden OnDelete() method.
		/// </para>
		/// </summary>
		protected internal override void OnDelete()
		{
      record.Delete();
		}
		#endregion

    #region Internal Methods
    /// <summary>
    /// <para>
    /// Sets the owner of the inventory link.
    /// </para>
    /// </summary>
    /// <param name="stockID"></param>
    /// <param name="warehouseID"></param>
    /// <param name="accountID"></param>
    internal void SetOwner(int stockID, int warehouseID, int accountID)
		{			
			// Each argument replaces its field only when the Utils.IsNullOrValue check against 0
			// does not hold; e.g. SetOwner(12, 0, 40) on a link with WarehouseID 3 leaves 12, 3
			// and 40.
			StockID		= !Utils.IsNullOrValue(stockID,		0) ? stockID : StockID;
			WarehouseID = !Utils.IsNullOrValue(warehouseID,	0) ? warehouseID : WarehouseID;
			SupplierID	= !Utils.IsNullOrValue(accountID,	0) ? accountID : SupplierID;
		}
		internal void UpdateStockID(int stockID)
		{
			StockID = !Utils.IsNullOrValue(stockID, 0) ? stockID : StockID;
		}
		internal void UpdateSupplierID(int accountID)
		{
			SupplierID	= !Utils.IsNullOrValue(accountID, 0) ? accountID : SupplierID;
		}
		/// <summary>
		/// <para>
		/// Returns the owning inventory item.
		/// </para>
		/// </summary>
		internal InventoryItem ReturnOwner()
		{
			// Returns the cached stock object, which stays null until the InventoryItem property
			// has been read or set.
			return stock;
		}
		#endregion
		
		#region Save, Cancel, Delete and Clone
		/// <summary>
		/// <para>
		/// Deletes a link record.
		/// </para>
		/// </summary>
		internal void DeleteFinal()
		{
      record.Delete();
		}
		/// <summary>
		/// <para>
		/// Clone functionality.
		/// </para>
		/// </summary>
		/// <returns></returns>
		public InventoryLink Clone()
		{
			// The memberwise copy's cached item, supplier and warehouse objects are cleared. The
			// record is copied, with its row and owner IDs cleared.
			InventoryLink cloned = (InventoryLink)MemberwiseClone();
      cloned.stock = null;
      cloned.account = null;
      cloned.warehouse = null;
      cloned.record = (DBStockLinks)record.Clone();

      // With the row and owner IDs at 0 the clone counts as a new link, and its OnSave writes
      // nothing until StockID and SupplierID are given values again.
      cloned.record.idStockLinks = 0;
      cloned.record.iStockID = 0;
      cloned.record.iDCLink = 0;
      cloned.record.iWhseID = 0;
			
			return cloned;
    }
		#endregion

		#region Public properties
 	  public override int ID
 	  { 
      get { return record.idStockLinks; }
    }
		
		public override long LongID
		{
      get { return record.idStockLinks; }
    }

    internal override int getBranchID()
    {
      return record.BranchID;
    }
    internal override void setBranchID(int value)
    {
      record.BranchID = value;
    }

    public int StockID
    {
      get { return record.iStockID; }
      set { record.iStockID = value; }
    }
    public InventoryItem InventoryItem
    {
      get
      {
        // Loaded once from iStockID and then returned as is; assigning StockID afterwards changes
        // only the record field, not this cached object. An ID of 0 gives null.
        if (stock == null && record.iStockID != 0)
          stock = new InventoryItem(record.iStockID);

        return stock;
      }
      set
      {
        stock = value;

        // The setter keeps the record's ID in step with the object; null stores 0.
        if (value == null)
          record.iStockID = 0;
        else
          record.iStockID = value.ID;
      }
    }
    public int WarehouseID
    {
      get { return record.iWhseID; }
      set { record.iWhseID = value; }
    }
    public Warehouse Warehouse
    {
      get
      {
        if (warehouse == null && record.iWhseID != 0)
          warehouse = new Warehouse(record.iWhseID);

        return warehouse;
      }
      set
      {
        warehouse = value;

        if (value == null)
          record.iWhseID = 0;
        else
          record.iWhseID = value.ID;
      }
    }
    public int SupplierID
    {
      get { return record.iDCLink; }
      set { record.iDCLink = value; }
    }
    public Supplier Supplier
    {
      get
      {
        if (account == null && record.iDCLink != 0)
          account = new Supplier(record.iDCLink);

        return account;
      }
      set
      {
        account = value;

        if (value == null)
          record.iDCLink = 0;
        else
          record.iDCLink = value.ID;
      }
    }
    public bool IsItemActive
    {
      get { return record.bItemActive; }
      set { record.bItemActive = value; }
    }
    public string ProductReference
    {
      get { return record.cProductReference; }
      set { record.cProductReference = value; }
    }
    public string AccountModule
    {
      get { return record.cModule; }
      set { record.cModule = value; }
    }
    public string SupplierInvCode
    {
      get { return record.cSupInvCode; }
      set { record.cSupInvCode = value; }
    }
    public bool IsDefaultSupplier
    {
      get { return record.bDefaultSupplier; }
      set { record.bDefaultSupplier = value; }
    }
    public bool IsSupplierOnHold
    {
      get { return record.bDCOnHold; }
      set { record.bDCOnHold = value; }
    }
    public DateTime DateTimeStamp
    {
      get { return record.dTimeStamp; }
      set { record.dTimeStamp = value; }
    }
    internal double LastGRVCost
    {
      get { return record.fLastGRVCost; }
      set { record.fLastGRVCost = value; }
    }
    public DateTime LastGRVCostDate
    {
      get { return record.dLastGRVCostDate; }
      set { record.dLastGRVCostDate = value; }
    }
      
    public bool IsDirty{ 
			get 
			{ 
				return isDirty;
			}
			internal set 
			{ 
				isDirty = value;
			}
		}
		public bool IsSupplierSaved
		{
      // True only for a positive ID; the collection's Save uses this to save a new supplier before
      // the link.
      get { return SupplierID > 0; }
		}
		public bool IsItemSaved
		{
			// True only for a positive ID; the collection's Save uses this to save a new item
			// before the link.
			get { return StockID > 0; }
		}
		#endregion

		#region Internal and Private Utils
		/// <summary>
		/// <para>
		/// Initialise the record.
		/// </para>
		/// </summary>
		internal void Initialise()
		{
			// Defaults for new links only; links loaded by ID take these values from the row.
			record.cModule				= Utils.GetEnumDescription(Module.AP);
			record.cSupInvCode			= string.Empty;
			record.bDefaultSupplier		= false;
		}
		/// <summary>
		/// <para>
		/// Gets an inventory link record based on an ID.
		/// </para>
		/// </summary>
		internal void _Get(int id)
		{
      try
      {
        IsLoading = true;
        record.Get(id);
      }
      finally
      {
        IsLoading = false;
      }
    }
		internal static void UpdateLastGRVCost(InventoryItem item, Warehouse whse, Supplier account, double grvCost, DateTime cstDate)
		{
      // A null item, warehouse or supplier becomes an empty code for the lookup below.
      string itemCode = item != null ? item.Code : string.Empty;
      string warehouseCode = whse != null ? whse.Code : string.Empty;
      string supplierCode = account != null ? account.Code : string.Empty;

		  int iStockLinkID = FindByItemAndWarehouseAndSupplier(itemCode, warehouseCode, supplierCode);
      // The code treats -1 as no matching link; a match is loaded by ID, given the new cost and
      // date, and saved at once.
      if (iStockLinkID != -1)
      {
        new InventoryLink(iStockLinkID)
        {
          LastGRVCost     = grvCost, 
          LastGRVCostDate = cstDate
        }.Save();
      }
    }

		#endregion
	}
}
