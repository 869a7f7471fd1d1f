/*
 * Models one line of a transfer between warehouses. It keeps the item, lot, serial numbers,
 * attribute quantities and the issued, received, damaged and variance quantities in a database
 * record, and turns each processing step into stock movements and ledger postings. A line must be
 * attached to its transfer with SetOwner before it is saved or processed, because both steps read
 * the owner's warehouses, dates, status and process action. OnSave prices the line, refreshes
 * pending transfer quantities and inserts or updates the record. Process then sets costs, syncs
 * attribute rows and calls ProcessStock. ProcessStock validates and posts a paired decrease and
 * increase transaction, whose debit-posting event adds stock, cost-variance and loan-account
 * ledger entries.
 */
using System;
using System.Data;
using System.Linq;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace SyreTra
{
	/// <summary>
	/// Summary description for WarehouseIBTLine.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class WarehouseIBTLine : BranchedRecordBase
    {
		#region Declarations

		#region Access Variables
		
		/// <summary>
		/// The transfer this line belongs to. SetOwner sets it and _Copy clears it. OnSave refuses
		/// to run while it is null, and Process, Validate and ProcessStock all read its process
		/// action, dates and warehouses.
		/// </summary>
		private WarehouseIBT owner;
		/// <summary>
		/// The backing database row. Every public quantity, ID and text property reads or writes it
		/// directly, and Insert, Update and Delete act on it.
		/// </summary>
		private DBInterBranchTransferLine record = new DBInterBranchTransferLine();
		/// <summary>
		/// Cached item, loaded on first read from the record's stock ID when that ID is positive.
		/// It stays null otherwise.
		/// </summary>
		private InventoryItem inventoryItem;
		
		private SerialNumberCollection serialNumbersIssued;
		private SerialNumberCollection serialNumbersReceived;
		private SerialNumberCollection serialNumbersDamaged;
		private SerialNumberCollection serialNumbersVariance;
		
		private Project project;
		private Lot lot;

		internal bool IsLoading;
		
		#region IBT FieldFields

		/// <summary>
		/// Warehouse IDs copied from the owner in SetOwner. They are a snapshot, so later changes
		/// to the owner's warehouses are not seen until SetOwner runs again. ProcessStock builds
		/// its Warehouse objects from them, and UpdateItemIBTQuantities receives them.
		/// </summary>
		private int warehouseFromID;
		private int warehouseToID;
		private int warehouseInTransitID;
		private int warehouseDamagedID;
		private int warehouseVarianceID;

		/// <summary>
		/// Per-unit costs filled by SetDefaultItemCost at the start of Process, from the item's
		/// cost in each warehouse. They live only in memory and are never written to the record.
		/// </summary>
		private double fromUnitCost;
		private double toUnitCost;
		private double gitUnitCost;
		private double varianceUnitCost;
		private double damagedUnitCost;
		/// <summary>
		/// Cost difference on the issued quantity valued at ToUnitCost versus FromUnitCost.
		/// ProcessStock computes it and ProcessCostVarAdj credits it when it is not zero.
		/// </summary>
		private double costVarianceValue;
			
		private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
		private AttributeGroup attributeGroup;
		
		/// <summary>
		/// One instance is shared by every line. UpdateItemIBTQuantities overwrites all of its
		/// fields before each Execute, so no value from an earlier line carries over.
		/// </summary>
		private static UpdateIBTQuantities updateIBTQuantities = new UpdateIBTQuantities();

		/// <summary>
		/// Selects which quantity ProcessStock moves. Process sets it before each call, and under
		/// ReceiveStock only the Damaged and Variance values lead to postings.
		/// </summary>
		private IBTQuantityType qtyType = IBTQuantityType.Issued;
		
		#endregion

		#region Inventory Tranaction related properties

		/// <summary>
		/// The two legs of one movement. tranFrom decreases stock in the source warehouse and
		/// tranTo increases it in the target. ProcessStock rebuilds both on every call.
		/// </summary>
		private InventoryTransaction tranFrom;
		private InventoryTransaction tranTo;
		
		#endregion

		#endregion 
		
		#region Processing Variables

		/// <summary>
		/// Working value for NextSerialGroupID, recomputed on every read.
		/// </summary>
		private int nextSerialGroupID;

		#endregion

		#endregion
		
		#region Constructors & Destructors

		/// <summary>
		/// Creates a new batch detail line 
		/// </summary>
		public WarehouseIBTLine()
		{
			// Starts with empty serial collections bound to warehouse 0 and an empty attribute
			// group, ready for values to be set before saving.
			Initialise();
        }

        /// <summary>
        /// Creates an object based on the keyed record. 
        /// </summary>
        /// <param name="ibtLineID"></param>
		public WarehouseIBTLine(WarehouseIBT owner, long ibtLineID)
		{
            // The row is loaded first, because the InventoryItem getter below reads the stock ID
            // from it.
            record.Get(ibtLineID);

            // NOTE : Because the XML does NOT reference the Serial records 
            // i.e. Record Relationship exists, we needs to pull the Serial records
            if (this.InventoryItem.IsSerialTracked)
            {
                // Each serial collection is bound to the warehouse where its serials sit at this
                // status. Before issue, issued serials are in the source warehouse; in transit,
                // they are in the goods-in-transit warehouse. Once complete, received, damaged and
                // variance serials are in their destination warehouses. For any other status the
                // collections of a serial item stay null.
                switch (owner.Status)
                {
                    case IBTStatus.UnprocessedIssue:
                        serialNumbersIssued = new SerialNumberCollection(this, owner.WarehouseFrom.ID);
                        serialNumbersReceived = new SerialNumberCollection(this, 0);
                        serialNumbersDamaged = new SerialNumberCollection(this, 0);
                        serialNumbersVariance = new SerialNumberCollection(this, 0);
                        break;

                    case IBTStatus.InTransit:
                        serialNumbersIssued = new SerialNumberCollection(this, owner.InTransitWarehouseID);
                        serialNumbersReceived = new SerialNumberCollection(this, 0);
                        serialNumbersDamaged = new SerialNumberCollection(this, 0);
                        serialNumbersVariance = new SerialNumberCollection(this, 0);
                        break;

                    case IBTStatus.Completed:
                        serialNumbersIssued = new SerialNumberCollection(this, 0);
                        serialNumbersReceived = new SerialNumberCollection(this, owner.WarehouseTo.ID);
                        serialNumbersDamaged = new SerialNumberCollection(this, owner.DamagedWarehouseID);
                        serialNumbersVariance = new SerialNumberCollection(this, owner.VarianceWarehouseID);
                        break;
                }
            }
            else
            {
                // Non-serial items still get collections, bound to warehouse 0, so later calls on
                // them find objects rather than null.
                serialNumbersIssued = new SerialNumberCollection(this, 0);
                serialNumbersReceived = new SerialNumberCollection(this, 0);
                serialNumbersDamaged = new SerialNumberCollection(this, 0);
                serialNumbersVariance = new SerialNumberCollection(this, 0);
            }

            // The attribute group is created empty here and filled through SetAttributeQuantities.
            attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);

        }
        
        
        /// <summary>
        /// Creates a new batch detail line and gets the relevant values from the database.
        /// </summary>
        /// <param name="id">The record to pull from the database.</param>
        public WarehouseIBTLine(long id)
		{
            // Only the record is loaded. With this constructor the serial and attribute
            // collections and the owner stay null.
            record.Get(id);
        }

        #endregion

        #region Overrides 

        /// <summary>
        /// fully qualified name and its ID in brackets.
        /// </summary>
        /// <returns>string.</returns>
        public override string ToString()
        {
            // For example, a line with ID 42 gives "WarehouseIBTLine : 42".
            return string.Format("{0} : {1}", GetType().Name, Convert.ToString(ID));
        }

        #endregion


        #region Public Properties
        /// <summary>
        /// Returns the record ID of the warehouseIBT line.
        /// </summary>
        /// <value>Primary key of the WarehouseIBT line as an integer.</value>
        public override int ID
		{
			// The long key is cast to int here, while LongID returns it unchanged.
			get {return (int)record.IDWhseIBTLines;}
		}
		
		///<summary>Returns the primary key of the WarehouseIBT line as an long.</summary>
		public override long LongID
		{
			get{return record.IDWhseIBTLines;}
		}

        /// <summary>
        /// Gets the record ID of the Warehouse Inter Branch Transfer the Warehouse Inter Branch Transfer Line belongs to.
        /// </summary>
		private int WarehouseIBTID
		{
			get{return record.iWhseIBTID;}
		}

		/// <summary>
		/// Gets/Sets the inventory item of the WarehouseIBT
		/// </summary>
		public InventoryItem InventoryItem
		{
			get
			{
				if (inventoryItem == null)
					if (record.iStockID > 0)
						inventoryItem = new InventoryItem(record.iStockID);
				return inventoryItem;	
			}
			set
			{
                // Both checks run before anything changes, so a rejected item leaves the line as
                // it was.
                ValidateBranchRelation(value);
				RecordBase.RejectUnsaved(value);
                // Stored attribute quantities belong to the previous item and are dropped. The
                // xAttribute setter ignores only null, so the empty string is written.
                xAttribute = string.Empty;
				if (value != null) 
				{
					inventoryItem = value;

                    // Serial collections are bound to the new item so that they validate against
                    // it when the line is saved.
                    SerialNumberPropertySet(value);

                    record.iStockID = value.ID;
					record.bIsSerialItem = value.IsSerialTracked;
					record.bIsLotItem = value.IsLotTracked;
				}
                else
                {
                    // A null item clears only the stock ID. The serial and lot flags keep their
                    // previous values.
                    record.iStockID = 0;
                }
            }
        }

		/// <summary>
		/// record ID of the warehouseIBT line's item.
		/// </summary>
		public int InventoryItemID
		{
			get{return record.iStockID;}
			// A new InventoryItem is built only when the ID changes. It goes through the
			// InventoryItem setter, so the branch, saved and serial checks and the flag updates
			// all apply.
			set{if (value != InventoryItemID) InventoryItem = new InventoryItem(value);}
		}
		
		#region Cost Related properties
		
		/// <summary>
		/// Iner-branch Transfer (IBT) Line From Cost. 
		/// </summary>
		private double FromUnitCost
		{
			get { return fromUnitCost; }
			set	{	fromUnitCost = value;	}
		}
		
		/// <summary>
		/// Iner-branch Transfer (IBT) Line To Cost. 
		/// </summary>
		private double ToUnitCost
		{
			get { return toUnitCost; }
			set	{	toUnitCost = value;	}
		}
		
		/// <summary>
		/// Iner-branch Transfer (IBT) Line In-Transit Cost. 
		/// </summary>
		private double GITUnitCost
		{
			get { return gitUnitCost; }
			set	{	gitUnitCost = value;	}
		}
		
		/// <summary>
		/// Iner-branch Transfer (IBT) Line Variance Cost. 
		/// </summary>
		private double VarianceUnitCost
		{
			get { return varianceUnitCost; }
			set	{	varianceUnitCost = value;	}
		}
		
		/// <summary>
		/// Iner-branch Transfer (IBT) Line Damaged Cost. 
		/// </summary>
		private double DamagedUnitCost
		{
			get { return damagedUnitCost; }
			set	{	damagedUnitCost = value;	}
		}

		#endregion

		/// <summary>
		/// Reference of the warehouseIBT line.
		/// </summary>
		public string Reference
		{
			get{return record.cReference;}
            set{record.cReference = value;}
        }

		/// <summary>
		/// Description of the warehouseIBT line.
		/// </summary>
		public string Description
		{
			get{return record.cDescription;}
            set{record.cDescription = value;}
        }

		/// <summary>
		/// Returns the collection of Serial Numbers that has been issued.
		/// </summary>
		public SerialNumberCollection SerialNumbersIssued
		{
			get{return serialNumbersIssued;}
		}

		/// <summary>
		/// Returns the collection of Serial Numbers that has been received.
		/// </summary>
		public SerialNumberCollection SerialNumbersReceived
		{
			get{return serialNumbersReceived;}
		}

		/// <summary>
		/// Returns the collection of Serial Numbers that has been damaged.
		/// </summary>
		public SerialNumberCollection SerialNumbersDamaged
		{
			get{return serialNumbersDamaged;}
		}

		/// <summary>
		/// Returns the collection of Serial Numbers that has been varianced.
		/// </summary>
		public SerialNumberCollection SerialNumbersVariance
		{
			get{return serialNumbersVariance;}
		}
		
		/// <summary>
		/// Project business object of the WarehouseIBT line.
		/// </summary>
		public Project Project
		{
			get
			{
				if (project == null)
					if (record.iProjectID > 0)
						project = new Project(record.iProjectID);
				return project;
			}
			set
			{
                // The branch and saved checks run first. The ID is stored, as 0 for null, and the
                // object is cached for the getter.
                ValidateBranchRelation(value);
				RecordBase.RejectUnsaved(value);
				if (value == null) 
					record.iProjectID = 0;
				else
					record.iProjectID = value.ID;
				project = value;
			}
		}
		
		/// <summary>
		/// Project record ID of the WarehouseIBT line.
		/// </summary>
		public int ProjectID
		{
			get{return record.iProjectID;}
			set
			{
				// Clearing the cache makes the getter reload the project for the new ID on its
				// next read.
				if (value != record.iProjectID) 
				{
					record.iProjectID = value;
					project = null;
				}
			}
		}

        /// <summary>
        /// Lot number of the warehouseIBT line.
		/// Note - Warehouse management costing is not save or used since this is only a warehouse transfer line.
		/// </summary>
        public Lot Lot
        {
			get
			{
				if (lot == null) 
				{	
					// The stored lot ID is used first. Without one, the lot is looked up by number
					// for the current item. With neither, the getter returns null.
					if (record.iLotID > 0)
						lot = new Lot(record.iLotID);
					else if (record.cLotNumber.Length > 0 && InventoryItem != null)
						lot = new Lot(record.cLotNumber, InventoryItem);
				}
				return lot;
			
			}
			set
			{
				if (value == null) 
				{
					record.iLotID = 0;
					record.cLotNumber = string.Empty;
				}
				else
				{
					// A lot with no item is looked up against this line's item, or rejected when
					// the line has no item either. A lot that has an item must match the line's
					// item. When the line has no item yet, it takes the lot's item through
					// InventoryItemID.
					if (value.InventoryItemID == 0) 
					{
						if (InventoryItemID != 0)
							value.FindExisting(InventoryItemID);
						else throw new EvolutionException("An inventory item must be specified when specified a lot number on an inter-branch transfer.");
					}
					else
					{
						if (InventoryItemID != 0)
						{
							if (value.InventoryItemID != InventoryItemID) 
								throw new EvolutionException("Lot number '{0}' belongs to item '{1}' and cannot be used with item '{2}'",
									value.Code, value.InventoryItem.Code, InventoryItem.Code);
						}
						else 
						{
							InventoryItemID = value.InventoryItemID;
						}
					}

					// With processing false, only the null check runs. Status, negative-quantity
					// and expiry checks are left to processing mode.
					validateLot(value, false);
					
					// Both the ID and the code are stored, so the getter can rebuild the lot from
					// either one.
					record.iLotID = value.ID;
					record.cLotNumber = value.Code;
				}

				lot = value;
			}
		}
		
        public int LotID
		{
			get
			{
				return record.iLotID;
			}
			set
			{
				if (value != record.iLotID)
				{
					record.iLotID = value;
					// The lot is loaded only to copy its code into the record. The cache is
					// cleared so the getter reloads the lot.
					record.cLotNumber = new Lot(value).Code;
					lot = null;
				}
			}
		}

		/// <summary>
		/// Group numbers that link this line to its saved serial number rows. OnSave and Process
		/// assign them from NextSerialGroupID just before saving the matching collection.
		/// </summary>
		public int IssuedSerialGroupID
		{
			get { return record.iSNIssuedGroupID; }
			internal set { record.iSNIssuedGroupID = value; }
		}

		public int ReceivedSerialGroupID
		{
			get { return record.iSNReceivedGroupID; }
			internal set { record.iSNReceivedGroupID = value; }
		}
		
		public int DamagedSerialGroupID
		{
			get { return record.iSNDamagedGroupID; }
			internal set { record.iSNDamagedGroupID = value; }
		}
		
		public int VarianceSerialGroupID
		{
			get { return record.iSNVarianceGroupID; }
			internal set { record.iSNVarianceGroupID = value; }
		}

		#region Quantity Related properties

		/// <summary>
		/// Quantity (issued) of the warehouseIBT line.
		/// </summary>
		public double QuantityIssued
		{
			get{return record.fQtyIssued;}
			// Every set is rounded to the stock quantity decimals. For example, with 2 decimals
			// 3.14159 is stored as 3.14. The other quantity setters do the same.
			set { record.fQtyIssued = Math.Round(value, (int)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// Quantity received of the warehouseIBT line.
		/// </summary>
		public double QuantityReceived
		{
			get{return record.fQtyReceived;}
			set { record.fQtyReceived = Math.Round(value, (int)Defaults.STDefaults.QuantDec); }
        }

        /// <summary>
        /// Quantity damaged of the warehouseIBT line.
        /// </summary>
        public double QuantityDamaged
		{
			get{return record.fQtyDamaged;}
			set { record.fQtyDamaged = Math.Round(value, (int)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// Quantity variance of the warehouseIBT line.
		/// </summary>
		public double QuantityVariance
		{
			get{return record.fQtyVariance;}
			set { record.fQtyVariance = Math.Round(value, (int)Defaults.STDefaults.QuantDec); }
		}

		/// <summary>
		/// Quantity outstanding of the warehouseIBT line.
		/// </summary>
		public double QuantityOutstanding
		{
			// The quantity still unaccounted for: issued minus received, variance and damaged. For
			// example, issued 10, received 7, variance 1 and damaged 1 gives 1. The result is
			// rounded like the stored quantities.
			get { return Math.Round(record.fQtyIssued - (record.fQtyReceived + record.fQtyVariance + record.fQtyDamaged), (int)Defaults.STDefaults.QuantDec); }
		}

		#endregion

		#region Pre Inventory Transaction Processed

		/// <summary>
		/// Per-unit cost used when shipping. SetLineCost sets it on save and UpdateLineVariables
		/// sets it on ship, and ProcessStock passes it to both legs.
		/// </summary>
		private double IssueCost
		{
			get { return record.fIssuedCost; }
			set { record.fIssuedCost = value; }
		}

		/// <summary>
		/// Per-unit cost for Acknowledge and ReceiveStock postings. UpdateLineVariables replaces it
		/// with the goods-in-transit cost for those actions.
		/// </summary>
		public double ReceiveCost
		{
			get { return record.fNewReceiveCost; }
			set { record.fNewReceiveCost = value; }
		}

		/// <summary>
		/// Serialized XML string; a collection of Quantity and Attribute Collection.
		/// </summary>
		internal object xAttribute
		{
			get	{ return record.xIBTAttribute; }
			// A null value is ignored, so the stored XML can be replaced but is never cleared
			// through this setter with null.
			set { if (value != null) record.xIBTAttribute = value; }
		}

		/// <summary>
		/// A collection of Quantity in WarehouseIBTLine Level (2nd level).
		/// </summary>
		internal AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
		{
			get	{ return attributeTxQuantityGroup; }
		}
		
		private AttributeGroup AttributeGroup
		{
			get
			{
                // The item's attribute XML is deserialized on every read, so the group always
                // follows the current item. Non-attribute items and a missing item give null.
                if (InventoryItem != null && InventoryItem.IsAttribute)
                    attributeGroup = AttributesSerialization.DeserializeGroup((string)InventoryItem.xAttribute);
                else
                    attributeGroup = null;
                return attributeGroup;
            }
        }
		#endregion

		#region Post Inventory Transaction Processed

		private int NextSerialGroupID
		{
			get
			{
				// The result is the highest iSNGroupID across every serial row plus 1, and 1 when
				// there are no rows. For example, a highest group of 7 gives 8.
				nextSerialGroupID = 1;

				DataTable Table = DBInterBranchTransferLineSerial.List(string.Empty, string.Empty);
				// MoveNext only tests that at least one row exists before the maximum is taken.
				if (Table != null && Table.Rows.GetEnumerator().MoveNext())
					nextSerialGroupID += Convert.ToInt32(Table.AsEnumerable().Max(row => row["iSNGroupID"]));
				
				return nextSerialGroupID;
			}
		}
		
		public WarehouseIBT Transfer
		{
			get { return owner; }
		}

		internal IBTQuantityType QuantityType
		{
			get { return qtyType; }
		}

		#endregion

		#endregion
		
		#region Public methods

		/// <summary>
		/// Finds the record ID (IDWhseIBTLine) based on the criteria given.
		/// </summary>
		/// <param name="criteria">Name of column (without prefix) and the value for that column.</param>
		/// <returns>Id of the warehouseIBT line row/record in the database</returns>
		public static int Find(string criteria)
		{
			// The key returned for the criteria is cast to int.
			return (int)DBInterBranchTransferLine.GetID(criteria);
		}

		/// <summary>
		/// Saves the current line into the database (if deemed appropriate.
		/// </summary>
		protected internal override void OnSave()
		{
			// The owner must exist and be saved, because its ID is written into the line as the
			// foreign key.
			RecordBase.RejectNull(owner, "A warehouseIBT batch detail record needs to be part of a batch collection.");
			RecordBase.RejectUnsaved(owner, "A warehouseIBT batch detail record cannot be saved before its owner.");
            record.iWhseIBTID = owner.ID;
            // Both text fields are required. An empty value throws before any costs or quantities
            // are touched.
            RecordBase.RejectEmpty(Description, "No line description has been entered.");
            RecordBase.RejectEmpty(Reference, "No line reference has been entered.");

            // Costs are re-read from the source warehouse on every save, overwriting values set
            // earlier.
            SetLineCost();

            if (InventoryItem != null)
            {
                // Attribute quantities are serialized into the record before it is written, so the
                // row carries the current per-attribute split.
                if (InventoryItem.IsAttribute) CommitDetailXml();

                // Pending transfer quantities are pushed with the issued amount on every save, for
                // new and existing lines alike.
                UpdateItemIBTQuantities(warehouseFromID, warehouseToID, QuantityIssued);
            }

            if (ID == 0)
            {
                record.Insert();

                // Serials are saved only after Insert, so the line has its ID. The group number is
                // the next free serial group.
                if (InventoryItem.IsSerialTracked)
                {
                    IssuedSerialGroupID = NextSerialGroupID;
                    serialNumbersIssued.Save(this);                    
                }
            }
            else
            {
                record.Update();
            }
		}

		private void SaveFinal()
		{
            // Writes back changes made after the serial collections were saved, such as a newly
            // assigned serial group ID.
            record.Update();
		}

        internal void DeleteFinal()
		{
			record.Delete();
		}

		/// <summary>
		/// List the warehouseIBT lines based on the criteria given.
		/// </summary>
		/// <param name="criteria">Name of column (without prefix) and the value for that column.</param>
		/// <returns>DataTable of column(s) and row(s) of the relevant warehouseIBT lines.</returns>
		public DataTable List(string criteria)
		{
			// Uses only the criteria, not this line's values, so any instance can list any lines.
			return DBInterBranchTransferLine.List(string.Empty, criteria);
		}

		internal override int getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		#endregion

		#region Protected internal methods

		/// <summary>
		/// Links a warehouseIBT object to the current warehouseIBT line.
		/// </summary>
		/// <param name="ibt">WarehouseIBT to link to warehouseIBT line.</param>
		protected internal void SetOwner(WarehouseIBT ibt)
		{
			// Warehouse IDs are copied from the owner, and a missing from or to warehouse is
			// stored as 0.
			owner = ibt;
			warehouseFromID = owner.WarehouseFrom != null ? owner.WarehouseFrom.ID : 0;
			warehouseToID = owner.WarehouseTo != null ? owner.WarehouseTo.ID : 0;
			warehouseInTransitID = owner.InTransitWarehouseID;
			warehouseDamagedID = owner.DamagedWarehouseID;
			warehouseVarianceID = owner.VarianceWarehouseID;
		}

		#endregion

		#region Internal methods

		internal void Initialise()
		{
			// Each collection is rebuilt unbound and then emptied, so a reused line starts with no
			// serials and no attribute rows.
			serialNumbersIssued = new SerialNumberCollection(this, 0);
			serialNumbersIssued.Clear();

			serialNumbersReceived = new SerialNumberCollection(this, 0);
			serialNumbersReceived.Clear();

			serialNumbersDamaged = new SerialNumberCollection(this, 0);
			serialNumbersDamaged.Clear();

			serialNumbersVariance = new SerialNumberCollection(this, 0);
			serialNumbersVariance.Clear();

			attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
			attributeTxQuantityGroup.Clear();
		}
		
		private void SetDefaultItemCost()
		{
			// Each cost is the item's unit cost in the warehouse indexed on that line, read at the
			// moment Process starts.
			FromUnitCost = InventoryItem[owner.WarehouseFrom].UnitCost;
			ToUnitCost = InventoryItem[owner.WarehouseFrom].UnitCost;
			GITUnitCost = InventoryItem[owner.InTransitWarehouseID].UnitCost;
			VarianceUnitCost = InventoryItem[owner.VarianceWarehouseID].UnitCost;
			DamagedUnitCost = InventoryItem[owner.DamagedWarehouseID].UnitCost;
		}

		/// <summary>
		/// All Serial Properties has to be connected to InventoryItem for validation when save 
		/// occurs.
		/// </summary>
		/// <param name="item"></param>
		private void SerialNumberPropertySet(InventoryItem item)
		{
			// Only serial-tracked items bind the collections to the item and the inventory module.
			// Other items leave them as they were.
			if (item != null && item.IsSerialTracked)
			{
				serialNumbersIssued.InventoryItem = item;
				serialNumbersReceived.InventoryItem = item;
				serialNumbersDamaged.InventoryItem = item;
				serialNumbersVariance.InventoryItem = item;

				serialNumbersIssued.Module = Module.Inventory;
				serialNumbersReceived.Module = Module.Inventory;
				serialNumbersDamaged.Module = Module.Inventory;
				serialNumbersVariance.Module = Module.Inventory;
			}
		}
		
		private void validateLot(Lot value, bool processing)
		{
			if (value == null) return;

			if (processing)
			{
				// An unsaved lot without a status receives the item's initial lot status before
				// the status check.
				if (!value.IsSaved && value.Status == null && InventoryItemID != 0)
                    value.Status = InventoryItem.InitialLotStatus;

				if (value.Status == null)
					throw new EvolutionException("Lot '{0}' has no status specified.", value.Code);

				// Negative issued quantities are rejected for lot items in processing mode.
				if (QuantityIssued < 0)
					throw new NotImplementedException("Negative quantity on lot tracked items is not currently supported.");

				// Expiry is checked against the transfer's issue date, and only when the item's
				// lots expire.
				if (owner.IssuedDate > value.ExpiryDate && InventoryItemID != 0 && InventoryItem._LotsExpire)
					throw new EvolutionException("Lot '{0}' (inventory item '{1}') expired and cannot be issued.  Expiry date: {2:g}; issue date: {3:g}", 
						value.Code, InventoryItem.Code, value.ExpiryDate, owner.IssuedDate);
			}
		}
		#endregion

		#region Public Methods

		/// <returns>AttributeTxQuantityGroup</returns>
		public AttributeTxQuantityGroup ListAttributeQuantities()
		{
			return AttributesHelper.ListAttributeQuantities
				(AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.BatchLine);
		}

		/// <summary>
		/// Set the volume of the collection of <see cref="AttributeValue"/>.  This method checks whether
		/// <see cref="InventoryItem"/> is not null and is attribute.  
		/// </summary>
		/// <param name="args">indexable array of (TypeId, ValueId)</param>
		public void SetAttributeQuantities(
			double issued, 
			double received, 
			double damaged, 
			double variance, 
			params AttributeTypeValue[] args)
		{
			if (InventoryItem == null) throw 
				new EvolutionException("An Inventory Item needs to be set first.");
			if (!InventoryItem.IsAttribute) throw 
				new EvolutionException("Only Attribute Inventory Item can be set.");
			if (InventoryItem.IsAttribute && !InventoryItem.HasVariableAttributes) throw 
				new EvolutionException("Only Inventory Item with Variable Attributes can be set with this method");

			// The values are checked against the item before any quantities change, so invalid
			// input leaves the rows untouched.
			AttributesHelper.AttributeValidations(InventoryItem, args);

			// The helper returns a negative index when no row has this attribute combination. A
			// negative index, such as -1, adds a new row. Zero or more resets the existing row at
			// that position.
			int index = ReturnTransactionQtyIndex(args);
			if(Math.Abs(index) != index)
				AddTransactionQty(issued, received, damaged, variance, args);
			else
				ResetTransactionQty(issued, received, damaged, variance, index);

			// Line quantities are rebuilt from all attribute rows, so they always equal the rows'
			// totals.
			ReCalcLineQuantity();
		}

		private int ReturnTransactionQtyIndex(params AttributeTypeValue[] args)
		{
			return AttributesHelper.TransactionQtyIndex(AttributeTxQuantityGroup, args);
		}

		private void ResetTransactionQty(
			double issued, 
			double received, 
			double damaged, 
			double variance,
			int index)
		{
            // Passes the new values, the row position and the owner's current process action to
            // the helper.
            AttributesHelper.ResetIBTQty(AttributeTxQuantityGroup, issued, received, damaged, variance, index, owner.ProcessAction);
        }

		private void AddTransactionQty(
			double issued, 
			double received, 
			double damaged, 
			double variance, 
			params AttributeTypeValue[] args)
		{
			// One Attribute is built per type-value pair. The new row holds the four quantities
			// and that attribute combination.
			AttributeCollection attributeCollection = new AttributeCollection();
			foreach (AttributeTypeValue typeValue in args)
			{
				Attribute attribute = AttributesHelper.CreateAttribute(typeValue);
				attributeCollection.Add(attribute);
			}

			AttributeTxQuantityCollection collection =
				new AttributeTxQuantityCollection(AttributeTxQuantityGroup)
			{
				QtyIssued = issued,
				QtyReceived = received,
				QtyDamaged = damaged,
				QtyVariance = variance					
			};
			collection.Add(attributeCollection);
			AttributeTxQuantityGroup.Add(collection);
		}

		private void ReCalcLineQuantity()
		{
			// Each total passes through the rounding setters above.
			QuantityIssued = AttributeTxQuantityGroup.TotalQtyIssued;
			QuantityReceived = AttributeTxQuantityGroup.TotalQtyReceived;
			QuantityDamaged = AttributeTxQuantityGroup.TotalQtyDamaged;
			QuantityVariance = AttributeTxQuantityGroup.TotalQtyVariance;
		}

		internal void CommitDetailXml()
		{
			// Serializes the item's attribute group together with this line's quantities into
			// xAttribute. It is called on save and after UpdateLineVariables changes the rows.
			xAttribute = AttributesSerialization.IBTLineAttribute(
				AttributeGroup,
				AttributeTxQuantityGroup,
				QuantitySource.IBT,
				QuantityGroupType.BatchLine);
		}
		
		internal void Process()
		{
            // Costs and attribute rows must be set before any posting, because ProcessStock reads
            // FromUnitCost, ToUnitCost, IssueCost and ReceiveCost. UpdateLineVariables also writes
            // the record.
            SetDefaultItemCost();
            UpdateLineVariables();

            switch (owner.ProcessAction)
            {
                #region Ship Stock
                case IBTAction.ShipStock:
                    // Shipping makes one movement from source to goods in transit, then updates
                    // the pending quantities.
                    qtyType = IBTQuantityType.Issued;
                    ProcessStock();
                    UpdateItemIBTQuantities(warehouseFromID, warehouseToID, QuantityIssued);
                    break;
                #endregion

                #region Acknowledge Arrival
                case IBTAction.Acknowledge:
                    qtyType = IBTQuantityType.Received;

                    // Received serials get a new group and are saved, and the record is updated to
                    // hold that group before stock is moved.
                    if (InventoryItem.IsSerialTracked)
                    {
                        ReceivedSerialGroupID = NextSerialGroupID;
                        SerialNumbersReceived.Save(this);
                        SaveFinal();
                    }

                    ProcessStock();
                    // Pending quantities for the receipt use the goods-in-transit warehouse as the
                    // source.
                    UpdateItemIBTQuantities(warehouseInTransitID, warehouseToID, QuantityIssued);
                    break;
                #endregion

                #region Receive Stock
                case IBTAction.ReceiveStock:
                    qtyType = IBTQuantityType.Received;
                    // The received quantity itself is not posted here. ProcessStock runs only for
                    // non-zero damaged and variance amounts, each with its own qtyType and serial
                    // group. For example, damaged 2 and variance 0 gives one call.
                    UpdateItemIBTQuantities(warehouseInTransitID, warehouseToID, QuantityIssued);

                    if (QuantityDamaged != 0)
                    {
                        qtyType = IBTQuantityType.Damaged;
                        if (InventoryItem.IsSerialTracked)
                        {
                            DamagedSerialGroupID = NextSerialGroupID;
                            SerialNumbersDamaged.Save(this);
                            SaveFinal();
                        }
                        ProcessStock();
                    }

                    if (QuantityVariance != 0)
                    {
                        qtyType = IBTQuantityType.Variance;
                        if (InventoryItem.IsSerialTracked)
                        {
                            VarianceSerialGroupID = NextSerialGroupID;
                            SerialNumbersVariance.Save(this);
                            SaveFinal();
                        }
                        ProcessStock();
                    }
                    break;
                    #endregion
            }

        }

        /// <summary>
        /// Set specific Attribute Group Collection Variables
        /// </summary>
		internal void UpdateLineVariables()
		{
            // Each attribute row records its issued quantity as the previous quantity. On
            // Acknowledge and ReceiveStock, its received quantity is set equal to its issued
            // quantity.
            if (InventoryItem.IsAttribute && AttributeTxQuantityGroup != null)
            {
                foreach (AttributeTxQuantityCollection AttributeTxQuantity in AttributeTxQuantityGroup)
                {
                    switch (owner.ProcessAction)
                    {
                        case IBTAction.ShipStock:
                            AttributeTxQuantity.QtyPrevious = AttributeTxQuantity.QtyIssued;
                            break;
                        case IBTAction.Acknowledge:
                            AttributeTxQuantity.QtyPrevious = AttributeTxQuantity.QtyIssued;
                            AttributeTxQuantity.QtyReceived = AttributeTxQuantity.QtyIssued;
                            break;
                        case IBTAction.ReceiveStock:
                            AttributeTxQuantity.QtyPrevious = AttributeTxQuantity.QtyIssued;
                            AttributeTxQuantity.QtyReceived = AttributeTxQuantity.QtyIssued;
                            break;
                    }
                }

                CommitDetailXml();
            }

            if (owner.ProcessAction == IBTAction.ShipStock)
            {
                // On ship, issue and receive costs both take the source warehouse cost. Later
                // steps take the goods-in-transit cost.
                IssueCost = ReceiveCost = FromUnitCost;
            }
            if (owner.ProcessAction == IBTAction.Acknowledge || owner.ProcessAction == IBTAction.ReceiveStock)
            {
                ReceiveCost = GITUnitCost;
            }

            // Apply Changes not reflected on the db
            // I.e. Qty Cols and Serial relationship
            if (ID == 0) record.Insert(); else record.Update();
        }

        public bool Validate()
        {
            // Every failed check throws. Reaching the end always returns true.
            if (InventoryItem == null) throw
                new EvolutionException("Inter-branch transfer's inventory item is not set.");
            if (owner.WarehouseFrom == null) throw
                new EvolutionException("The \"from\" warehouse is not set.");
            if (owner.WarehouseTo == null) throw
                new EvolutionException("The \"to\" warehouse is not set.");
            // Warehouses are compared by code, not by ID or reference.
            if (owner.WarehouseFrom.Code == owner.WarehouseTo.Code) throw
                new EvolutionException("You cannot transfer to and from the same warehouse.");
            // Only zero is rejected here. A negative quantity passes this check.
            if (QuantityIssued == 0) throw
                new EvolutionException("An Inter-branch transfer expects a quantity to be issued.");

            if (owner.ProcessAction == IBTAction.ShipStock)
            {
                // Stock is checked only when shipping, and skipped when the source warehouse
                // allows negative stock. For example, issuing 5 with 3 free throws.
                double qty = availableQty(InventoryItem, owner.WarehouseFrom, Lot);
                if (!InventoryItem[owner.WarehouseFrom].AllowNegativeStock)
                {
                    if (QuantityIssued > qty)
                        throw new EvolutionException("Insufficient quantity of item '{0}' available. Issued: {1} Available: {2}",
                            InventoryItem.Code, this.QuantityIssued, qty);
                }

                if (InventoryItem.IsSerialTracked)
                {
                    // Every issued serial must be in stock and currently held in the source
                    // warehouse.
                    foreach (SerialNumber serialNumber in SerialNumbersIssued)
                    {
                        if (serialNumber.CurrentLocation != SerialNumberLocation.InStock)
                            throw new EvolutionException("Serial number ({0}) within issuing warehouse ({1}) currently not in stock.",
                                serialNumber.Code, owner.WarehouseFrom.Code);
                        if (!owner.WarehouseFrom.Equals(serialNumber.CurrentAccount))
                            throw new EvolutionException("Issuing warehouse ({0}) does not correspond to serial number's ({1}) current warehouse ({2}).",
                                owner.WarehouseFrom, serialNumber.Code, serialNumber.CurrentAccount);
                    }
                }
            }

            return true;
        }

        internal static double availableQty(InventoryItem item, Warehouse warehouse, Lot lot)
        {
            double res = 0;
            // A null lot is treated as no lot, which gives the warehouse total rather than the lot
            // quantity.
            int lotID = lot != null ? lot.ID : 0;

            // Items that are not warehouse tracked, or a null warehouse, give 0 free.
            if (item != null && item.IsWarehouseTracked && warehouse != null)
            {
                if (lotID > 0)
                    res = item.GetItemWarehouseLotQtyFree(warehouse.ID, lotID);
                else res = item.GetItemWarehouseQtyFree(warehouse.ID);
            }
            else res = 0;

            return res;
        }

        internal bool ProcessStock() 
        {
            if (!Validate())
                throw new EvolutionException("Inter-branch transfer could not be processed since validation failed.");

            tranFrom = new InventoryTransaction();
            tranTo = new InventoryTransaction();

            // Each product is currency-rounded before the difference is taken. For example, issued
            // 4 at a to cost of 12.50 and a from cost of 12.00 gives 50.00 - 48.00 = 2.00.
            costVarianceValue = Utils.CurrencyRound(Utils.CurrencyRound(QuantityIssued * ToUnitCost) -
                Utils.CurrencyRound(QuantityIssued * FromUnitCost));

            tranTo.ModID = owner.ModID;
            // Shipping uses the issue date. Acknowledge and ReceiveStock use the received date.
            tranTo.Date = owner.ProcessAction == IBTAction.ShipStock ? owner.IssuedDate : owner.ReceivedDate;

            tranTo.TransactionCode = owner.IBTTransCode;
            // The debit handler picks accounts and adds extra ledger lines. The credit handler
            // only marks the posting as handled.
            tranTo.GLCreditPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLCreditPosting);
            tranTo.GLDebitPosting += new TransactionBase.GLPostingEventHandler(tranFrom_GLDebitPosting);

            tranTo.Account = InventoryItem;

            tranTo.Description = Description;
            tranTo.Reference = Reference;
            tranTo.Reference2 = owner.Number;
            // Shipping uses IssueCost and later steps use ReceiveCost. The selling price is set to
            // the same figure.
            tranTo.UnitCost = owner.ProcessAction == IBTAction.ShipStock ? IssueCost : ReceiveCost;
            tranTo.UnitSellingPrice = owner.ProcessAction == IBTAction.ShipStock ? IssueCost : ReceiveCost;

            // these details are the same for tranFrom and tranTo
            tranFrom = (InventoryTransaction)tranTo.Clone();

            // Warehouse objects are built from the IDs captured in SetOwner, not from the owner's
            // current warehouses.
            Warehouse whseFrom = new Warehouse(this.warehouseFromID);
            Warehouse whseTo = new Warehouse(this.warehouseToID);
            Warehouse whseGIT = new Warehouse(this.warehouseInTransitID);
            Warehouse whseDam = new Warehouse(this.warehouseDamagedID);
            Warehouse whseVar = new Warehouse(this.warehouseVarianceID);

            #region process tranfrom tranto
            switch (owner.ProcessAction)
            {
                #region Ship Stock
                case IBTAction.ShipStock:
                    // source transaction
                    tranFrom.Operation = InventoryOperation.Decrease;
                    // Shipping decreases the source warehouse and increases goods in transit. On
                    // both legs the serials' new account is the goods-in-transit warehouse.
                    tranFrom.Quantity = QuantityIssued;
                    tranFrom.Warehouse = whseFrom;

                    tranFrom.SerialNumbers = SerialNumbersIssued;
                    tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;

                    tranFrom.Lot = this.Lot;
                    tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;

                    tranFrom.SerialNumbers.MovementParameters.NewAccount = whseGIT;

                    // The decrease leg gets the inverse attribute XML, so attribute quantities
                    // leave the source. Non-attribute items get empty XML.
                    if (InventoryItem.IsAttribute) tranFrom.xAttribute = 
						AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup,
						AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    else tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);

                    // The source leg is posted before the target leg is set up.
                    tranFrom.Post();

                    // target transaction
                    tranTo.Operation = InventoryOperation.Increase;
                    tranTo.Quantity = QuantityIssued;
                    tranTo.Warehouse = whseGIT;

                    tranTo.SerialNumbers = SerialNumbersIssued;
                    tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;

                    tranTo.Lot = this.Lot;
                    tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;

                    tranTo.SerialNumbers.MovementParameters.NewAccount = whseGIT;

                    if (InventoryItem.IsAttribute) tranTo.xAttribute =
						AttributesSerialization.InventoryTransactionAttribute(AttributeGroup,
                        AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    else tranTo.xattribute = Utils.StringToSqlXML(string.Empty);

                    tranTo.Post();
                    break;
                #endregion

                #region Acknowledge Arrival
                case IBTAction.Acknowledge:
                    // source transaction
                    tranFrom.Operation = InventoryOperation.Decrease;
                    // Acknowledge moves the received quantity from goods in transit to the
                    // destination, using the received serial collection on both legs.
                    tranFrom.Quantity = QuantityReceived;
                    tranFrom.Warehouse = whseGIT;

                    tranFrom.SerialNumbers = SerialNumbersReceived;
                    tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;

                    tranFrom.Lot = this.Lot;
                    tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;

                    tranFrom.SerialNumbers.MovementParameters.NewAccount = whseTo;

                    if (InventoryItem.IsAttribute) tranFrom.xAttribute =
						AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, 
						AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    else tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);

                    tranFrom.Post();

                    // target transaction
                    tranTo.Operation = InventoryOperation.Increase;
                    tranTo.Quantity = QuantityReceived;
                    tranTo.Warehouse = whseTo;
                    tranTo.Lot = this.Lot;

                    tranTo.SerialNumbers = SerialNumbersReceived;
                    tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;

                    tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;

                    tranTo.SerialNumbers.MovementParameters.NewAccount = whseTo;

                    if (InventoryItem.IsAttribute) tranTo.xAttribute =
						AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, 
						AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                    else tranTo.xattribute = Utils.StringToSqlXML(string.Empty);

                    tranTo.Post();
                    break;
                #endregion

                #region Receive Stock
                case IBTAction.ReceiveStock:

                    // Only Damaged and Variance have cases. A Received qtyType posts nothing.
                    switch (qtyType)
                    {
                        #region Receive Stock - Damaged
                        case IBTQuantityType.Damaged:
                            // source transaction
                            tranFrom.Operation = InventoryOperation.Decrease;
                            // Damaged stock moves from goods in transit to the damaged warehouse.
                            tranFrom.Quantity = QuantityDamaged;
                            tranFrom.Warehouse = whseGIT;

                            tranFrom.SerialNumbers = SerialNumbersDamaged;
                            tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;

                            tranFrom.Lot = this.Lot;
                            tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;

                            tranFrom.SerialNumbers.MovementParameters.NewAccount = whseDam;

                            if (InventoryItem.IsAttribute) tranFrom.xAttribute =
								AttributesSerialization.InventoryTransactionAttributeInverse(AttributeGroup, 
								AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            else tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);

                            tranFrom.Post();

                            // target transaction
                            tranTo.Operation = InventoryOperation.Increase;
                            tranTo.Quantity = QuantityDamaged;
                            tranTo.Warehouse = whseDam;

                            tranTo.SerialNumbers = SerialNumbersDamaged;
                            tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;

                            tranTo.Lot = this.Lot;
                            tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;

                            tranTo.SerialNumbers.MovementParameters.NewAccount = whseDam;

                            if (InventoryItem.IsAttribute) tranTo.xAttribute =
								AttributesSerialization.InventoryTransactionAttribute(AttributeGroup, 
								AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            else tranTo.xattribute = Utils.StringToSqlXML(string.Empty);

                            tranTo.Post();
                            break;
                        #endregion

                        #region Receive Stock - Variance
                        case IBTQuantityType.Variance:
                            // source transaction
                            tranFrom.Operation = InventoryOperation.Decrease;
                            // Variance stock moves from goods in transit to the variance
                            // warehouse.
                            tranFrom.Quantity = QuantityVariance;
                            tranFrom.Warehouse = whseGIT;

                            tranFrom.SerialNumbers = SerialNumbersVariance;
                            tranFrom.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseFrom;

                            tranFrom.Lot = this.Lot;
                            tranFrom.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_from_whse;

                            tranFrom.SerialNumbers.MovementParameters.NewAccount = whseVar;

                            if (InventoryItem.IsAttribute) tranFrom.xAttribute =
								AttributesSerialization.InventoryTransactionAttributeInverse(
                                AttributeGroup, AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            else tranFrom.xattribute = Utils.StringToSqlXML(string.Empty);

                            tranFrom.Post();

                            // target transaction
                            tranTo.Operation = InventoryOperation.Increase;
                            tranTo.Quantity = QuantityVariance;
                            tranTo.Warehouse = whseVar;

                            tranTo.SerialNumbers = SerialNumbersVariance;
                            tranTo.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.IBTWarehouseTo;

                            tranTo.Lot = this.Lot;
                            tranTo.LotMovementParameters.Movement = LotTransaction.LotMovement.Transfer_to_whse;

                            tranTo.SerialNumbers.MovementParameters.NewAccount = whseVar;

                            if (InventoryItem.IsAttribute) tranTo.xAttribute =
								AttributesSerialization.InventoryTransactionAttribute(
								AttributeGroup, AttributeTxQuantityGroup, QuantitySource.IBT, QuantityGroupType.InventoryTransaction);
                            else tranTo.xattribute = Utils.StringToSqlXML(string.Empty);

                            tranTo.Post();
                            break;
                            #endregion
                    }
                    break;
                    #endregion
            }
            #endregion

            return true;
        }

        private void tranFrom_GLDebitPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
        {
            InventoryTransaction invtran = sender as InventoryTransaction;
            InventoryItem item = invtran.Account as InventoryItem;
            // The item's context for the leg's own warehouse decides which stock account the entry
            // uses.
            WarehouseContext context = item[invtran.Warehouse];

            // The AR/AP account is cleared. The stock account comes from the warehouse's group if
            // it has one, else from the item's group, else it is left unchanged.
            e.GLTransaction.ARAPAccountID = 0;
            if (context != null && context.Group != null && context.Group.StockAccountID != 0)
                e.GLTransaction.Account = new GLAccount(context.Group.StockAccountID);
            else if (item.Group != null && item.Group.StockAccountID != 0)
                e.GLTransaction.Account = new GLAccount(item.Group.StockAccountID);

            // Extra postings run after the account is chosen, so their clones copy it.
            ProcessCostVarAdj(invtran, e);
            ProcessGLLoanAccounts(invtran, e, owner.ProcessAction);
        }

        internal bool ProcessCostVarAdj(object arg0, object arg1)
        {
            // Exact runtime types are compared, so a subclass of either argument returns false
            // without posting.
            if (arg0.GetType() != typeof(InventoryTransaction) || arg1.GetType() != typeof(TransactionBase.GLPostingEventArgs))
                return false;
            else
            {
                InventoryTransaction invtran = (InventoryTransaction)arg0;
                TransactionBase.GLPostingEventArgs e = (TransactionBase.GLPostingEventArgs)arg1;

                // Runs only for the decrease leg during ReceiveStock with a non-zero variance. For
                // example, 2.00 is posted as a credit of 2.00.
                if (invtran.Operation == InventoryOperation.Decrease && costVarianceValue != 0 && owner.ProcessAction == IBTAction.ReceiveStock)
                {
                    GLTransaction glCostVar = (GLTransaction)e.GLTransaction.Clone();
                    // Uses the item's adjustment account for the goods-in-transit warehouse, or
                    // the transaction code's credit account when that account is 0.
                    glCostVar.AccountID = InventoryItem.GetAdjustmentAccountID(new Warehouse(owner.InTransitWarehouseID));

                    if (glCostVar.AccountID == 0) glCostVar.AccountID = owner.IBTTransCode.CreditAccountID;

                    glCostVar.Credit = costVarianceValue;
                    glCostVar.Post();
                }
                else return false;

                return true;
            }
        }

        internal static bool ProcessGLLoanAccounts(object arg0, object arg1, IBTAction arg2)
		{
			if (arg0.GetType() != typeof(InventoryTransaction) || arg1.GetType() != typeof(TransactionBase.GLPostingEventArgs))
				return false;
			else
			{
				InventoryTransaction invtran = (InventoryTransaction)arg0;
				TransactionBase.GLPostingEventArgs e = (TransactionBase.GLPostingEventArgs)arg1;

				// Loan entries are added only when the current branch is not global and loan
				// accounts are enabled for inter-branch transfers.
				if (!DatabaseContext._ContextBranch.IsGlobal && Defaults.InterBranchTransfersGlobal.IsLoanAccount)
				{
					switch (invtran.Operation)
					{
						case InventoryOperation.Decrease:
							// On the decrease leg, shipping uses the branch loan account and other
							// steps use the global one. The inverted clone offsets the original
							// entry.
							GLTransaction glLoanOut = (GLTransaction)e.GLTransaction.Clone();
							if (arg2 == IBTAction.ShipStock)
								glLoanOut.AccountID = Defaults.InterBranchTransfersGlobal.BranchLoanAccount.ID;
							else glLoanOut.AccountID = Defaults.InterBranchTransfersGlobal.GlobalLoanAccount.ID;

							glLoanOut.Invert();
							glLoanOut.Post();
							break;
						case InventoryOperation.Increase:
							// The increase leg mirrors the decrease leg: shipping uses the global
							// loan account and other steps use the branch one.
							GLTransaction glLoanIn = (GLTransaction)e.GLTransaction.Clone();
							if (arg2 == IBTAction.ShipStock) 
								glLoanIn.AccountID = Defaults.InterBranchTransfersGlobal.GlobalLoanAccount.ID; 
							else glLoanIn.AccountID = Defaults.InterBranchTransfersGlobal.BranchLoanAccount.ID;

							glLoanIn.Invert();
							glLoanIn.Post();
							break;
						// Cost adjustments get no loan entries but still return true.
						case InventoryOperation.CostAdjustment:
							break;
					}
				}
				else return false;

				return true;
			}
		}
        
        void tranFrom_GLCreditPosting(TransactionBase sender, TransactionBase.GLPostingEventArgs e)
		{
			// code only to let the sender know that the transaction is handled
			e.Posted = true;
		}
		
		private void UpdateItemIBTQuantities(int warehouseFromID, int warehouseToID, double qty)
		{
			// A missing item gives stock ID 0.
			updateIBTQuantities.StockID = InventoryItem != null ? InventoryItem.ID : 0;
			updateIBTQuantities.FromWhseID = warehouseFromID;
			updateIBTQuantities.ToWhseID = warehouseToID;
			updateIBTQuantities.LotID = Lot != null ? Lot.ID : 0;
			// No bin location is used, and the line is always sent as an existing transfer.
			updateIBTQuantities.BinLocationID = 0;
			updateIBTQuantities.Quantity = qty;
			updateIBTQuantities.IBTEnum = (int)owner.ProcessAction;
			updateIBTQuantities.IsExistingIBT = true;
			
			// Attribute items send per-attribute quantities for the current action. Others send
			// empty XML.
			if (InventoryItem.IsAttribute)
				updateIBTQuantities.xAttributeChild =
					Utils.StringToSqlXML(AttributesSerialization.IBTItemAttribute(
					AttributeGroup, AttributeTxQuantityGroup, owner.ProcessAction));
			else updateIBTQuantities.xAttributeChild = Utils.StringToSqlXML(string.Empty);
			
			updateIBTQuantities.Execute();
		}
		
		private void SetLineCost()
		{
			if (owner.WarehouseFrom != null)
			{
				// Both costs take the item's unit cost in the source warehouse. Without a source
				// warehouse, the previous values stay.
				IssueCost = 
					InventoryItem.GetItemUnitCost(owner.WarehouseFrom);
				ReceiveCost = 
					InventoryItem.GetItemUnitCost(owner.WarehouseFrom);
			}
		}
		
		/// <summary>
		/// explicitly clone the WarehouseIBT
		/// </summary>
		internal WarehouseIBTLine Clone()
		{
			// MemberwiseClone copies references, so the serial and attribute collections are
			// shared with the original. Only the record reference is replaced, with what
			// record.Clone() returns.
			WarehouseIBTLine clone = (WarehouseIBTLine)MemberwiseClone();
			clone.record = (DBInterBranchTransferLine)record.Clone();
			return clone;
		}

		public WarehouseIBTLine _Copy()
		{
			WarehouseIBTLine copy = Clone();
			// Issued quantity is kept while the other quantities are cleared.
			copy.ResetQuantities();
			copy.Detach();
			// Without an owner, OnSave rejects the copy until SetOwner is called.
			copy.owner = null;

			return copy;
		}
		
		private void ResetQuantities()
		{
			// The issued quantity and costs are not touched.
			record.fQtyDamaged = record.fQtyOverDamaged = record.fQtyApproved = 0;
			record.fQtyReceived = record.fQtyOverDelivered = 0;
			record.fQtyVariance = record.fQtyRequired = 0;
			// Attribute row quantities are cleared alongside the line columns, so a later
			// ReCalcLineQuantity does not restore old values.
			AttributesHelper.ClearIBTQty(AttributeTxQuantityGroup);
		}
		
		private void Detach()
		{
			// ID 0 makes the next OnSave insert a new row instead of updating.
			record.IDWhseIBTLines = 0;
			SerialNumbersIssued.Clear();
			SerialNumbersReceived.Clear();
			serialNumbersDamaged.Clear();
			serialNumbersVariance.Clear();
		}
		#endregion
	}
}
