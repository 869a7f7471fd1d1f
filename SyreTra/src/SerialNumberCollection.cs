/*
 * Holds the serial number objects attached to one stock transaction line, all belonging to a
 * single inventory item. Each line-based constructor records which kind of line it serves in a
 * source type, which a Save overload sets when no constructor did. It then loads any serial numbers already stored for a saved line, and
 * only afterwards takes the inventory item from that line. Move checks every serial number's
 * current location against the kind of movement, writes its new location and account, saves it,
 * and posts a serial number transaction built from the shared movement parameters. Save writes the
 * links back: order and docket lines are cleared and rewritten, while transfer lines get rows in
 * the serial group that matches the transfer's process state.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Contains a collection of serial number objects.
	/// </summary>
	/// <remarks>
	/// <para>The collection is primarily used to retain serial numbers associated with inventory
	/// transactions.</para>
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SerialNumberCollection : CollectionBase
	{
		#region Declarations

        /// <summary>
        /// The inventory item to which the serial numbers in the collection belong. In other words,
        /// the serial numbers in the collection are collectively identfied by the inventory item according to
        /// which serial numbers are tracked.
        /// </summary>
		private InventoryItem owner;

        /// <summary>
        /// The type of object from which the serial numbers in the collection are related.
        /// </summary>
		private Type source;

        /// <summary>
        /// The module to which the inventory serial numbers relate to.
        /// </summary>
		private Module module;

        /// <summary>
        /// Following from an inventory transaction, associated serial numbers already
        /// exist in the database, bt might in fact not be associated the transaction anymore.
        /// For example, when an inventory adjustments document is created with ten lines off
        /// which seven are serialised, then the serials that were captured refer to lines already saved
        /// in the database (and may need to be deleted at this time).
        /// </summary>
		private ArrayList deletedItems = new ArrayList();
		
        /// <summary>
        /// Idenitifes the order detail to which the serial collection is related.
        /// </summary>
		private OrderDetail orderDetail = null;

        /// <summary>
        /// Idenitifes the retail docket detail to which the serial collection is related.
        /// </summary>
		private RetailDocketDetail docketDetail = null;

        /// <summary>
        /// Identifies the job detail object to which the collection relates.
        /// </summary>
        private JobDetail jobDetail = null;

        /// <summary>
        /// Identifies the inter-branch transfer line to which the collection relates.
        /// </summary>
        private WarehouseIBTLine ibtDetail = null;

        /// <summary>
        /// Contains movement paramaters for serial numbers.
        /// </summary>
		private SerialNumberTransaction.MovementParameters movementParameters = new SerialNumberTransaction.MovementParameters();

		#endregion

		#region Instantiation

		/// <summary>
		/// Instantiates the collection object.
		/// </summary>
		public SerialNumberCollection() : base()
		{
			// Every collection starts in the inventory module. Add refuses serial numbers only
			// when the module is General Ledger.
			this.Module = Module.Inventory;
		}

		/// <summary>
		/// Instantiates the object based on an order detail record. If the order is saved, serial numbers
		/// are loaded, otherwise the initial values are set.
		/// </summary>
		/// <param name="orderDetail">The order detail to which the collection relates.</param>
		public SerialNumberCollection(OrderDetail orderDetail) : this()
		{
			// The source decides which loader, which save branch and which item lookup apply. It
			// is read-only once set here, so this choice holds for the collection's whole life.
			source = typeof(OrderDetail);
			this.orderDetail = orderDetail;
			// Loading comes before InitiateDefaults, so owner is still null and the first loaded
			// serial number sets it through Add.
			Load();
			InitiateDefaults();
		}

        /// <summary>
        /// Instantiates the object based on a job detail record. If the job detail is saved, serial numbers
        /// are loaded, otherwise the initial values are set.
        /// </summary>
        /// <param name="jobDetail">The job detail to which the collection relates.</param>
        public SerialNumberCollection(JobDetail jobDetail)
            : this()
        {
            // Job lines load through their serial number group rather than the invoice line table.
            source = typeof(JobDetail);
            this.jobDetail = jobDetail;
            Load();
            InitiateDefaults();
        }

		/// <summary>
		/// Instantiates the object based on a retail docket detail record. If the docket is saved, serial numbers
		/// are loaded, otherwise the initial values are set.
		/// </summary>
		/// <param name="docketDetail">The retail docket detail to which the collection relates.</param>
		public SerialNumberCollection(RetailDocketDetail docketDetail) : this()
		{
			// Docket lines are read from the same invoice line serial table as order lines.
			source = typeof(RetailDocketDetail);
			this.docketDetail = docketDetail;
			Load();
			InitiateDefaults();
		}

        /// <summary>
        /// Instantiates the object based on a warehouse Inter-Branch Transfer (IBT) line record. If the IBT detail is saved, serial numbers
        /// are loaded, otherwise the initial values are set.
        /// </summary>
        /// <param name="ibtDetail">The IBT line to which the collection relates.</param>
        /// <param name="warehouseID">The identifier of the warehouse to which the serial numbers
        /// linked to the iBT line record belong.</param>
        public SerialNumberCollection(WarehouseIBTLine ibtDetail, int warehouseID)
            : this()
        {
            source = typeof(WarehouseIBTLine);
            this.ibtDetail = ibtDetail;
            // The warehouse identifier limits loading to serial numbers whose current account is
            // that warehouse.
            Load(warehouseID);
            InitiateDefaults();
        }

        #region Initialization Members
		private void InitiateDefaults()
		{
            // Takes the item from whichever line the source names. With no source, as after the
            // parameterless constructor, owner stays as it is. If serial numbers were loaded, the
            // InventoryItem setter throws when the line's item differs from theirs.
            if (this.source == typeof(OrderDetail))
                this.InventoryItem = this.orderDetail.InventoryItem;
            else if(this.source == typeof(JobDetail))
                this.InventoryItem = this.jobDetail.InventoryItem;
            else if (this.source == typeof(RetailDocketDetail))
                this.InventoryItem = this.docketDetail.InventoryItem;
            else if (this.source == typeof(WarehouseIBTLine))
                this.InventoryItem = this.ibtDetail.InventoryItem;

			// Resets the module after loading, so the collection stays in the inventory module.
			this.Module = Module.Inventory;

		}
        #endregion
		#endregion

		#region Public Functions

		/// <summary>
		/// Loads the collection with data retrieved from a possibly saved order, job or retail docket detail object.
		/// </summary>
		private void Load()
		{
			// Load based on type:
			if (source == typeof(OrderDetail) && orderDetail != null && orderDetail.IsSaved)
				LoadFromOrderDetail();
            else if (source == typeof(JobDetail) && jobDetail != null && jobDetail.IsSaved)
                LoadFromJobDetail();
			else if (source == typeof(RetailDocketDetail) && docketDetail != null && docketDetail.IsSaved)
				LoadFromRetailDocketDetail();
		}

        /// <summary>
        /// Loads the collection with data retrieved from a possibly saved warehouse inter-branch transfer record.
        /// </summary>
        /// <param name="warehouseID">The identifier of the warehouse to which the serial numbers
        /// linked to the iBT line record belong.</param>
        private void Load(int warehouseID)
        {
            // Load based on type:
            if (source == typeof(WarehouseIBTLine) && ibtDetail != null && ibtDetail.IsSaved)
                LoadFromIBTDetail(warehouseID);
        }

        /// <summary>
		/// Loads all the records for the order detail record.
		/// </summary>
		private void LoadFromOrderDetail()
		{
			// A line with identifier 0 has never been stored, so it has no serial rows to load.
			if( orderDetail.LongID == 0L )
				throw new EvolutionException("A serial number collection can only be recalled from a saved OrderDetail record.");
				
			// Order lines are keyed in the invoice line serial table by the line's identifier.
			DataTable table = DBInvoiceLineSN.List("",string.Format("iSerialInvoiceLineID = {0}",orderDetail.LongID));
			
			// Sorting by the row identifier restores the order in which Save inserted the codes.
			foreach (DataRow row in table.Select(string.Empty,"idInvoiceLineSN"))
			{
				// The stored text may be a plain code or "code!id". AddSerialNumber splits it.
				string serialNo = (string)row["cSerialNumber"];


				AddSerialNumber(serialNo);

			}
		}

		/// <summary>
		/// Loads all the records for the retail docket detail record.
		/// </summary>
		private void LoadFromRetailDocketDetail()
		{
			if( docketDetail.LongID == 0L )
				throw new EvolutionException("A serial number collection can only be recalled from a saved RetailDocketDetail record.");
				
			// Uses the same table and key as order lines.
			DataTable table = DBInvoiceLineSN.List("",string.Format("iSerialInvoiceLineID = {0}",docketDetail.LongID));
			
			foreach (DataRow row in table.Select(string.Empty,"idInvoiceLineSN"))
			{
				string serialNo = (string)row["cSerialNumber"];
                AddSerialNumber(serialNo);
			}
		}

        /// <summary>
        /// Loads all the records for the job detail record.
        /// </summary>
        private void LoadFromJobDetail()
        {
            // Checked by the line's identifier, even though the query itself filters on the job's
            // serial group.
            if (jobDetail.LongID == 0L)
                throw new EvolutionException("A serial number collection can only be recalled from a saved JobDetail record.");

            // The join supplies the code from SerialMF, ordered below by the link row identifier.
            DataTable table = DBSerialNumberLink.List("inner join [SerialMF] sn on core.iSerialMfID = sn.SerialCounter",
                string.Format("iSerialNumberGroupID = {0}", jobDetail.SerialNumberGroupID));

            foreach (DataRow row in table.Select(string.Empty, "IDSerialNumberLink"))
            {
                string serialNo = (string)row["SerialNumber"];
                AddSerialNumber(serialNo);
            }
        }

        /// <summary>
        /// Loads all the serial numbers corresponding to the inter-branch transfer line record, within
        /// the context of the warehouse from which i is loading the serial numbers.
        /// </summary>
        /// <param name="warehouseID">The identifier of the warehouse to which the serial numbers
        /// linked to the iBT line record belong.</param>
        private void LoadFromIBTDetail(int warehouseID)
        {
            if (ibtDetail.LongID == 0L)
                throw new EvolutionException("A serial number collection can only be recalled from a saved WarehouseIBTLine record.");

            // Only the issued serial group is read. The join lets the filter keep serial numbers
            // whose current account link equals the given warehouse.
            DataTable table = DBInterBranchTransferLineSerial.List("inner join [SerialMF] sn on core.iSerialMfID = sn.SerialCounter",
                string.Format("iSNGroupID = {0} and CurrentAccLink = {1}", ibtDetail.IssuedSerialGroupID, warehouseID));

            foreach (DataRow row in table.Select(string.Empty, "IDWhseIBTLineSN"))
            {
                string serialNo = (string)row["SerialNumber"];
                AddSerialNumber(serialNo);
            }
        }

        /// <summary>
        /// Create a new SerialNumber from data.
        /// </summary>
        /// <param name="serialNo">The stored serial number, optionally followed by '!' and the serial number identifier.</param>
        private void AddSerialNumber(string serialNo)
        {
            SerialNumber sn = null;
            // Every part of the pattern is optional, so the match always succeeds. Example:
            // "X9!120" gives code "X9" and identifier 120, so row 120 is loaded directly. "X9" has
            // no identifier and is looked up by code and the line's item.
            Match matchInfo = Regex.Match(serialNo, "(?<serno>[^!]*)(?<sep>!(?<id>\\d+))?");
            if(matchInfo.Success)
            {
                serialNo = matchInfo.Groups["serno"].Value;
                if (matchInfo.Groups["id"].Success)
                {
                    // Loading by identifier pins the exact row, which matters when an item has
                    // several rows with the same code.
                    sn = new SerialNumber(int.Parse(matchInfo.Groups["id"].Value));
                }
                else
                {
                    // Any source other than order, job or transfer line falls through to the
                    // docket line.
                    int item = (source == typeof(OrderDetail))
                              ? orderDetail.InventoryItemID
                              : (source == typeof(JobDetail))
                              ? jobDetail.InventoryItemID
                              : (source == typeof(WarehouseIBTLine))
                              ? ibtDetail.InventoryItemID
                              : docketDetail.InventoryItemID;
                    sn = new SerialNumber(serialNo, item);
                }
            }
            // Goes through Add, so the module, item and duplicate checks apply to loaded serial
            // numbers too.
            Add(sn);
        }

		/// <summary>
		/// Replaces each serial number in the collection with the one found at the specified location.
		/// </summary>
		/// <param name="location">The new location.</param>
		internal void CascadeLocation(SerialNumberLocation location)
		{
			// An Unknown location leaves every entry untouched.
			if (SerialNumberLocation.Unknown != location)
			{
				for (int index = this.InnerList.Count-1; index >=0; index--)
				{
					// Each entry is replaced by a fresh lookup of its code and item at the given
					// location. Where no row is there, the entry becomes an unsaved record with
					// that code and item; items allowing duplicates always get one. Replacement
					// bypasses the checks in Add.
					this.InnerList[index] = new SerialNumber(((SerialNumber)this.InnerList[index]).Code, ((SerialNumber)this.InnerList[index]).StockItemID, location);
				}
			}
		}

		/// <summary>
		/// Moves serial numbers to the respective locations.
		/// </summary>
		internal void Move()
		{
			// Both a movement type and an inventory transaction are required. The transaction
			// supplies the date, references, warehouse, bin, job and project for every posting.
			if (movementParameters == null)
				throw new EvolutionException("No serial number movement parameters were specified.");

			if (movementParameters.Movement == SerialNumberTransaction.SerialNumberMovement.Unknown || movementParameters.Transaction == null)
				throw new EvolutionException("Serial number movement parameters specified are incomplete.");

			// The account that receives the serial numbers, such as the customer on a sale. It may
			// be null.
			AccountBase account = null;
			if (movementParameters.NewAccount != null)
				account = movementParameters.NewAccount;

			SerialNumberTransaction.SerialNumberMovement movement = movementParameters.Movement;
			InventoryTransaction traT = movementParameters.Transaction;

			foreach (SerialNumber serNum in InnerList)
			{
				SerialNumberLocation target = SerialNumberLocation.Unknown;
				// Location checks apply only to strictly tracked items. For other items any
				// current location is accepted.
				bool isStrict = serNum.StockItem.IsStrictSerialTracked;
				
				// Determine new location from the nature of the movement:
				switch (movement)
				{
					case SerialNumberTransaction.SerialNumberMovement.Purchased:
						// Purchases accept serial numbers that are new (Unknown) or held by a
						// supplier.
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.Unknown && serNum.CurrentLocation != SerialNumberLocation.Supplier)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));

						// Coming into stock, the stored account link is cleared to 0.
						target = SerialNumberLocation.InStock;
						serNum.CurrentAccount = null;
						break;

					case SerialNumberTransaction.SerialNumberMovement.Returned:
						// Returns, sales, losses and job issues all require a strictly tracked
						// serial number to be in stock.
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", serNum.Code));

						// A return hands the serial number to the movement account, such as the
						// supplier.
						target = SerialNumberLocation.Supplier;
						// The serial number is with the currently selected supplier.
						serNum.CurrentAccount = account;
						break;

					case SerialNumberTransaction.SerialNumberMovement.Sold:
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", serNum.Code));

						target = SerialNumberLocation.Customer;
						serNum.CurrentAccount = account;
						break;
                    case SerialNumberTransaction.SerialNumberMovement.Credited:
                        // Credit notes accept serial numbers that are new or held by a customer.
                        if (isStrict && (serNum.CurrentLocation != SerialNumberLocation.Unknown && serNum.CurrentLocation != SerialNumberLocation.Customer))
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));
                        target = SerialNumberLocation.InStock;
						serNum.CurrentAccount = null;
                        break;
					case SerialNumberTransaction.SerialNumberMovement.Gained:
						// Gains accept serial numbers that are new, have no location, or were
						// previously written out of stock.
						if (isStrict && !(serNum.CurrentLocation == SerialNumberLocation.Unknown || serNum.CurrentLocation == SerialNumberLocation.None || serNum.CurrentLocation == SerialNumberLocation.OutOfStock))
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));

						serNum.CurrentAccount = null;
						target = SerialNumberLocation.InStock;
						break;

					case SerialNumberTransaction.SerialNumberMovement.Lost:
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", serNum.Code));

						// A lost serial number becomes OutOfStock with its account cleared, a
						// state that a later gain accepts again.
						target = SerialNumberLocation.OutOfStock;
						serNum.CurrentAccount = null;
						break;

					case SerialNumberTransaction.SerialNumberMovement.IssuedWIP:
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be issued to a job from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));

						// Issued to a job, the serial number takes the movement account as its
						// holder.
						target = SerialNumberLocation.JobWIP;
						serNum.CurrentAccount = account;
						break;

					case SerialNumberTransaction.SerialNumberMovement.ReturnedWIP:
						// A job return brings the serial number back into stock but keeps the
						// movement account, whereas purchases and credits clear it.
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.JobWIP)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be received from a job given its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));

						target = SerialNumberLocation.InStock;
						serNum.CurrentAccount = account;
						break;

					case SerialNumberTransaction.SerialNumberMovement.IssuedWarehouseTransfer:
					case SerialNumberTransaction.SerialNumberMovement.ReceivedWarehouseTransfer:
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be transferred between warehouses from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));
						// A strictly tracked warehouse transfer also requires the serial number to
						// sit in the transaction's warehouse, compared through the stored account
						// link.
						if (isStrict && serNum.CurrentAccountID != traT.Warehouse.ID)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' resides in '{1}' and cannot be transfered from warehouse '{2}'", serNum.Code, serNum.CurrentAccount.ToString(), traT.Warehouse.Code.ToString()));

						// Transfers keep the location and change only the holding account. For
						// example, an in-stock serial number stays InStock while its account moves
						// to the new warehouse.
						target = serNum.CurrentLocation;
						serNum.CurrentAccount = account;
						break;

					case SerialNumberTransaction.SerialNumberMovement.Unknown:
						throw new EvolutionException(string.Format("The nature of the movement for serial number '{0}' is 'Unknown'", serNum.Code));

					// Branch transfers check the location but not which warehouse currently holds
					// the serial number.
					case SerialNumberTransaction.SerialNumberMovement.IssuedBranchTransfer:
					case SerialNumberTransaction.SerialNumberMovement.ReceivedBranchTransfer:
						if (isStrict && serNum.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be transferred between warehouses from its current location, '{1}'", serNum.Code, serNum.CurrentLocation.ToString()));

						target = serNum.CurrentLocation;
						serNum.CurrentAccount = account;
						break;
				}

				// Also catches a non-strict transfer of a serial number whose location is Unknown,
				// because transfers copy the current location.
				if (target == SerialNumberLocation.Unknown)
					throw new EvolutionException(string.Format("The target location for serial number '{0}' could not be determined", serNum.Code));

				// Written only after every check has passed, so a rejected movement leaves this
				// serial number's location unchanged.
				serNum.CurrentLocation = target;
                // If a new serial number assign to the inventory item in the transaction
                if (serNum.ID == 0 && serNum.StockItem == null) serNum.StockItem = (InventoryItem)movementParameters.Transaction.Account;
				// Saving comes first, so the serial number is stored before the transaction refers
				// to it.
				serNum.Save();
				
				// Builds the history row for this movement from the serial number, the movement
				// type and the transaction's details.
				SerialNumberTransaction trans = new SerialNumberTransaction();
				trans.Account = serNum;
				trans.Type = movement;

                // Without an account, the transaction keeps its default owner.
                if(account != null)
				  trans.Owner = account;
				
				trans.Date = traT.Date;
				trans.TranCodeID = traT.TransactionCodeID;
				trans.Reference = traT.Reference;
				trans.Reference2 = traT.Reference2;
				trans.WarehouseID = traT.WarehouseID;
				trans.BinID = traT.BinLocationID;
				trans.JobCardID =  traT.JobCardID;             
				trans.ProjectID = traT.ProjectID; 

				// Posts once per serial number, so a collection of three gives three transactions.
				// An exception partway leaves the earlier serial numbers already moved and posted.
				trans.Post();
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		/// Gets the serial numbers based on a number specified to get from the collection.
		/// </summary>
		public SerialNumber this[string serialNumber]
		{
			get 
			{ 
				foreach (SerialNumber serNum in this.InnerList)
				{
					// The match ignores case, and the first match wins when codes repeat.
					if (String.Compare(serNum.Code,serialNumber,true) == 0)
						return serNum;
				}
				// Throws rather than returning null when no code matches.
				throw new EvolutionException("Serial number not found in collection");
			}
		}

		/// <summary>
		/// Gets the serial number based on the index within the collection.
		/// </summary>
		public SerialNumber this[int index]
		{
			// An out-of-range index fails inside the underlying list.
			get { return (SerialNumber) this.InnerList[index]; }
		}

		/// <summary>
		/// Gets or sets the module to which the inventory serial numbers relate to.
		/// </summary>
		internal Module Module
		{
			get { return module; }
			set { module = value; }
		}

		/// <summary>
		/// Gets or sets the inventory item to which the serial numbers in the collection belong.
		/// </summary>
		public InventoryItem InventoryItem
		{
			get { return owner; }
			set 
			{
                // Once there are serial numbers in the collection one cannot create a new collection
                // based on a new inventory item. This would otherwise result in an inconsistency as
                // the collection creates the node 'SerialNumbers' with the inventory item ID as an attribute.
				if (this.InnerList.Count != 0)
                {
					// While serial numbers are present, only the same item may be assigned; null
					// or another item throws. An empty collection accepts any value, including
					// null.
					if (value == null || value.ID != this.owner.ID)
						throw new EvolutionException ("The serial number collection's stock item cannot be changed while there are serial numbers in the collection.");
                }
                owner = value;
			}
		}

		/// <summary>
		/// Gets or sets the serial number movement parameters to use when moving stock.
		/// </summary>
		public SerialNumberTransaction.MovementParameters MovementParameters
		{
			// One parameters object serves every serial number in a Move call. Setting it to null
			// makes Move throw.
			get { return movementParameters; }
			set { movementParameters = value; }
		}

		#endregion

		#region Add / Remove Members

		/// <summary>
		/// Adds a serial number to the collection.
		/// </summary>
        /// <param name="sn"> The SerialNumber object to which to add
        /// to the table.</param>
		public void Add(SerialNumber sn)
		{
			// Module is Inventory unless changed internally, so this rejection only applies after
			// such a change.
			if (this.Module == Module.GL)
				throw new EvolutionException("A serial number cannot be added to General Ledger order detail lines.");
				
            // While the stock item reference of the SN child might have priority, there needs to be a verification
            // performed at some point to avoid users from adding sn's that belong to different inventory items.
            if (owner == null)
				owner = sn.StockItem;
			else if (sn.StockItem.ID != owner.ID)
				throw new EvolutionException("A serial number collection can only consist of serial numbers belonging to the same inventory item.");

            // Validate for duplicate serial numbers accordingly.
			if (!sn.StockItem.AllowDuplicateSerialNumber)
			{
				// The duplicate check ignores case, so "ab1" and "AB1" count as the same serial
				// number.
				foreach (SerialNumber serNos in InnerList)
				{
					if (sn.Code.Equals(serNos.Code,StringComparison.OrdinalIgnoreCase))
						throw new EvolutionException("The serial number item does not allow for duplicate serial numbers to be added.");
				}
			}

            // Add to the collection.
            InnerList.Add(sn);
		}

		/// <summary>
		/// Adds a serial number to the collection.
		/// </summary>
		/// <param name="sn">The serial number code to add.</param>
		public void Add(string sn)
		{
			// This form needs the item up front because it builds the serial number from it.
			if (owner == null)
				throw new EvolutionException("When using the Add(string sn) function, a value must be assigned to StockItem.");
			if(!owner.IsSerialTracked)
				throw new EvolutionException("A serial number cannot be added to a non-serialized Inventory Item.");

			// The constructor reuses the stored row for this code and item when the item forbids
			// duplicates; otherwise it creates a new unsaved record.
			Add(new SerialNumber(sn,owner));
		}

		/// <summary>
		/// Adds the supplied serial numbers to the list of serial numbers in the collection.
		/// </summary>
		/// <param name="serialNos">A series of serial numbers to add.</param>
		public void Add(params string[] serialNos)
		{
			foreach (string sn in serialNos)
			{
				// Codes are added in turn. A failure stops the loop but keeps the codes already
				// added.
				Add(sn);
			}
		}

		/// <summary>
		/// Removes the specified serial number from the collection.
		/// </summary>
		/// <param name="sn">The serial number to remove.</param>
		public void Remove(SerialNumber sn)
		{
			// Removes by object reference and does not touch stored rows.
			InnerList.Remove(sn);
		}

		#endregion

		#region Persistence Functions

        /// <summary>
        /// Saves the serial numbers to the order detail record's line serial table.
        /// </summary>
        /// <param name="orderDetail">The order detail record to which the serial numbers link.</param>
        public void Save(OrderDetail orderDetail)
        {
            // The source set at construction is kept; without one, the order line sets it.
            this.orderDetail = orderDetail;
            if (source == null)
                source = typeof(OrderDetail);
            Save();
        }

        /// <summary>
        /// Saves the serial numbers to the retail docket detail record's line serial table.
        /// </summary>
        /// <param name="docketDetail">The retail docket detail record to which the serial numbers link.</param>
        public void Save(RetailDocketDetail docketDetail)
        {
            this.docketDetail = docketDetail;
            if (source == null)
                source = typeof(RetailDocketDetail);
            Save();
        }

        /// <summary>
        /// Saves the serial numbers to the warehouse inter-branch transfer detail record's line serial table.
        /// </summary>
        /// <param name="ibtDetail">The warehouse IBT line record to which the serial numbers link.</param>
        public void Save(WarehouseIBTLine ibtDetail)
        {
            this.ibtDetail = ibtDetail;
            if (source == null)
                source = typeof(WarehouseIBTLine);
            Save();
        }

        /// <summary>
		/// Saves the serial number collection.
		/// </summary>
		public void Save()
		{
			// Both stay 0 unless an order or docket line supplies them.
			int invoiceID = 0;
			long orderDetailLineID = 0L;

            // At least one of the order, docket or transfer lines must be set.
            if (orderDetail == null && docketDetail == null && ibtDetail == null)
					throw new EvolutionException("The serial number collection cannot be persisted independent from an order detail | retail docket detail record.");

            // The line must already be stored, because its identifier keys the serial rows.
            if (orderDetail != null && orderDetail.LongID.Equals(0L)) //order line is never saved before - return - nothing to save
				throw new EvolutionException("The serial number collection cannot be saved as it belongs to an order detail record that has not yet been saved.");

			if (docketDetail != null && docketDetail.LongID.Equals(0L)) //order line is never saved before - return - nothing to save
				throw new EvolutionException("The serial number collection cannot be saved as it belongs to a retail docket detail record that has not yet been saved.");
            
            //
            // Save the order or retail docket detail numbers:
            //
            if (source == typeof(OrderDetail) || source == typeof(RetailDocketDetail))
            {
                // Determine appropriate identifiers depending on type:
                invoiceID = orderDetail != null ? orderDetail.Document.ID : docketDetail != null ? docketDetail.Document.ID : 0;
                orderDetailLineID = orderDetail != null ? orderDetail.LongID : docketDetail != null ? docketDetail.LongID : 0L;
                // Existing rows for the line are deleted before the current list is inserted.
                // Saving twice therefore does not double the rows, and serial numbers removed from
                // the list disappear.
                Delete(orderDetailLineID);
                foreach (SerialNumber sns in this.InnerList)
                {
                    // For strictly tracked items with a stored row, the text is "code!id", such as
                    // "X9!120", which lets the loaders reload that exact row. Otherwise only the
                    // code is written.
                    DBInvoiceLineSN sn = new DBInvoiceLineSN();
                    sn.iSerialInvoiceID = invoiceID; //compulsory value, just in case there is no serial number at all
                    sn.iSerialInvoiceLineID = orderDetailLineID; //compulsory value, just in case there is no serial number at all
                    //only appends serial number ID identifier for strictly serial tracked items (not first come first serv.
                    //this will avoid duplication maintenance issues and also allows Barcode caption string to remain pure: single barcode with serial number.
                    if (this.owner.IsStrictSerialTracked && sns.IsSaved)
                        sn.cSerialNumber = string.Format("{0}!{1}", sns.Code, sns.ID);
                    else
                        sn.cSerialNumber = sns.Code;
                    sn.Insert();
                }
            }
            //
            // Save the inter-branch transfer numbers:
            //
            else if (source == typeof(WarehouseIBTLine))
            {
                // Unlike the invoice branch, transfer rows are not cleared first; a row already
                // stored for the transfer, group and serial number is skipped.
                foreach (SerialNumber sns in this.InnerList)
                {
                    int transID = this.ibtDetail.Transfer.ID; //compulsory value, just in case there is no serial number at all
                    int serNumGroupID = 0; //compulsory value, just in case there is no serial number at all - avoids multiple copies of "Strict" serial numbers
                    // Determine the serial numbers group ID depending on the state of the transfer:
                    switch (this.ibtDetail.Transfer.ProcessAction)
                    {
                        // Saved and shipped transfers write to the issued group, and acknowledged
                        // ones to the received group. Received stock goes to the damaged or
                        // variance group by quantity type. Any other state leaves the group at 0.
                        case IBTAction.Saved:
                        case IBTAction.ShipStock:
                            serNumGroupID = this.ibtDetail.IssuedSerialGroupID;
                            break;
                        case IBTAction.Acknowledge:
                            serNumGroupID = this.ibtDetail.ReceivedSerialGroupID;
                            break;
                        case IBTAction.ReceiveStock:
                            switch (this.ibtDetail.QuantityType)
                            {
                                case IBTQuantityType.Damaged:
                                    serNumGroupID = this.ibtDetail.DamagedSerialGroupID;
                                    break;
                                case IBTQuantityType.Variance:
                                    serNumGroupID = this.ibtDetail.VarianceSerialGroupID;
                                    break;
                            }
                            break;
                    }
                    int serialNumberID = sns.ID;
                    string newCriteria = string.Format("iWhseIBTID = {0} and iSNGroupID = {1} and iSerialMFID = {2}", transID, serNumGroupID, serialNumberID);
                    int serNumID = (int)DBInterBranchTransferLineSerial.GetID(newCriteria);
                    if (serNumID != -1)
                        continue;
                    DBInterBranchTransferLineSerial sn = new DBInterBranchTransferLineSerial();
                    // Links the row to the transfer's identifier and to the serial number's
                    // SerialCounter, which is 0 for a serial number that was never saved.
                    sn.iWhseIBTID = transID;
                    sn.iSNGroupID = serNumGroupID;
                    sn.iSerialMFID = sns.ID;
                    sn.Insert();
                }
            }
		}
		
		/// <summary>
		/// Removes any stale records from the invoice line records based on the order
		/// detail line record ID.
		/// </summary>
		/// <param name="lineID">The identifier of the detail line whose serial numbers are removed.</param>
		public void Delete(long lineID)
		{
			// Only the invoice line serial table is touched, so transfer and job links are
			// unaffected.
			DataTable table = DBInvoiceLineSN.List(string.Empty,string.Format("iSerialInvoiceLineID = {0}",lineID));
			
			foreach (DataRow row in table.Rows)
			{
				// Rows are deleted one at a time by their identifier.
				DBInvoiceLineSN.Delete((int)row["idInvoiceLineSN"]);
			}

		}

        /// <summary>
        /// Reset the serial number status to ITEM IN STOCK
        /// </summary>
        /// <param name="stockMovement">The direction of the stock movement.</param>
        internal void ResetSerial(InventoryOperation stockMovement)
        {
            // The array has one slot per serial number in the collection.
            int[] serialsInStock = new int[InnerList.Count];
            // The lambda returns -1 for every element, so slots not yet processed exclude no real
            // row.
            serialsInStock = Array.ConvertAll(serialsInStock, x => x = -1);
            int index = 0;
            int serialInStock = -1;
            foreach (SerialNumber serNum in InnerList)
            {
                // Passing the array lets each serial number skip rows already taken by earlier
                // ones. Its own result is stored at its position before the next call.
                serNum.ResetSerial(stockMovement, serialsInStock, out serialInStock);
                serialsInStock[index] = serialInStock;
                index++;
            }
        }
        #endregion
    }

}
