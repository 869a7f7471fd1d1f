namespace SyreTra
{
	using System;
	using System.Collections;
	using System.Data;

	using SyreTra.Internal.Database;
using System.Text.RegularExpressions;

	/// <summary>
	/// Serial no's are tracked against items. The number can track movement
	/// </summary>
	/// <example>
	/// var stockItem = new InventoryItem("IT111");
	/// var serial = new SerialNumber("Serial01",stockItem);
	/// serial.Save();
	/// </example>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SerialNumber : BranchedRecordBase
    {
        private AccountBase currentAccount;
        private InventoryItem stockItem;

        private DBSerialMF record = new DBSerialMF();

		/// <summary>
		/// Instantiates a new instance
		/// </summary>
        public SerialNumber()
        {
			// A new serial starts at this location value until a movement sets it.
			record.CurrentLoc = (int)SerialNumberLocation.Unknown;
		}

		/// <summary>
		/// Instantiates a previously persisted instance
		/// </summary>
		/// <param name="id"></param>
        public SerialNumber(int id) 
		{
			record.Get(id);
		}

		internal SerialNumber(long id) : this(Utils.TransitionIntDownCast(id)) { }

		/// <summary>
		/// Instantiates a new instance
		/// </summary>
		/// <param name="code">The serial number identifier</param>
		/// <param name="stockItem">The stock item the serial number belongs to</param>
		public SerialNumber(string code, InventoryItem stockItem) : this(code, stockItem.ID)
		{
			this.stockItem = stockItem;
		}
		
		/// <summary>
		/// Instantiates a new instance
		/// </summary>
		/// <param name="code">The serial number identifier</param>
		/// <param name="stockID">The ID of stock item the serial number belongs to</param>
		public SerialNumber(string code, int stockID) : this(code, stockID, SerialNumberLocation.Unknown) { }

		/// <summary>
		/// Instantiates a new instance
		/// </summary>
		/// <param name="code">The serial number identifier</param>
		/// <param name="stockID">The ID of stock item the serial number belongs to</param>
		/// <param name="location">The location of the serial number</param>
		public SerialNumber(string code, int stockID, SerialNumberLocation location) : this()
		{
			// The code is escaped because it is placed inside a quoted criteria literal. The stock
			// ID is an int and needs no quoting.
			string criteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1}", EscapeSqlLiteral(code), stockID);

			// Unknown means any location, so no location filter is added.
			if(location != SerialNumberLocation.Unknown)
				criteria += string.Format(" and CurrentLoc = {0}", (int)location);

			int Id = DBSerialMF.GetID(criteria);
            var allowDuplicateSerialNo = new InventoryItem(stockID).AllowDuplicateSerialNumber ;

			// With duplicate serial codes allowed, an existing match is never loaded. A fresh
			// unsaved serial with this code is built instead, so saving it inserts a new record
			// rather than updating the matched one.
			if(Id == -1 | allowDuplicateSerialNo)
			{
				this.Code = code;
				this.StockItemID = stockID;
			}
			else
				record.Get(Id);
		}

		/// <summary>
		/// Doubles single quotes so a value can be embedded in a criteria string literal
		/// </summary>
		internal static string EscapeSqlLiteral(string value)
		{
			// A null input stays null. Other input has each single quote doubled, which keeps a
			// code containing a quote from ending the SQL literal early.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// The inventory item the serial number belongs to
		/// </summary>
		public InventoryItem StockItem
		{
			get
			{
				// The item is loaded lazily from the stored link and cached. A link of 0 returns
				// null.
				if(stockItem == null && record.SNStockLink != 0)
					stockItem = new InventoryItem(record.SNStockLink);

				return stockItem;
			}set
			{
				// Service items cannot carry serial numbers. A null value throws here before the
				// link is changed.
				if(value.IsServiceItem)
					throw new EvolutionException("A serial number cannot belong to a service item.");

				record.SNStockLink = value.ID;
				stockItem = value;
			}
		}

		/// <summary>
		/// The ID of the stock ytem the serial number belongs to
		/// </summary>
		public int StockItemID
		{
			get { return record.SNStockLink; }	
			set { record.SNStockLink = value; }
		}

		/// <summary>
		/// Returns the <c>Code</c> property
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Code;
		}

		public int LotID
		{
			get { return record.iSNLotID; }
			set { record.iSNLotID = value;}
		}

        public override int ID
        {
            get { return record.SerialCounter; }
        }

        public override long LongID
        {
            get { return record.SerialCounter; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
		/// Gets a value indicating the serial number identifier
		/// </summary>
		/// <exception cref="EvolutionException">Once a serial number has been saved, its identifier [code] cannot be altered.</exception>
		public string Code
		{
			get { return record.SerialNumber; }
			set
			{
				// A code can be set only while the serial is unsaved, meaning while its ID is 0.
				if(this.ID != 0)
					throw new EvolutionException("An existing serial number's identifier cannot be altered");
					
				record.SerialNumber = value;
			}
		}

		/// <summary>
		/// Gets the date of last movement of the serial number
		/// </summary>
		public DateTime LastMovement
		{
			get{ return record.SNDateLMove; }
		}

		/// <summary>
		/// Gets the location to which the serial number belongs
		/// </summary>
		public SerialNumberLocation CurrentLocation
		{
			get{ return (SerialNumberLocation)record.CurrentLoc;}
			internal set{ record.CurrentLoc = (int)value;}
		}

		/// <summary>
		/// Gets the account ID of the account to which the serial number currently belongs
		/// </summary>
		internal int CurrentAccountID
		{
			get { return record.CurrentAccLink; }
		}

		/// <summary>
		/// Gets [resolves] the account to which the serial number currently belongs
		/// </summary>
		public AccountBase CurrentAccount
		{
			get
			{
				// The account is resolved once from the location and the account link, then
				// cached. Locations without a case here return null.
				if(currentAccount == null)
				{
					switch(this.CurrentLocation)
					{
						case SerialNumberLocation.Supplier:
							currentAccount = new Supplier(record.CurrentAccLink);
							break;
						case SerialNumberLocation.Customer:
							currentAccount = new Customer(record.CurrentAccLink);
							break;
						case SerialNumberLocation.InStock:
							currentAccount = new Warehouse(record.CurrentAccLink);
							break;
						case SerialNumberLocation.JobWIP:
							currentAccount = new JobCard(record.CurrentAccLink);
							break;
					}
				}
				
				return currentAccount;
			}
			internal set
			{
				// A null value clears the stored link and the cached account.
				if(value == null)
				{
					record.CurrentAccLink = 0;
					currentAccount = null;
					return;
				}
				
				record.CurrentAccLink = value.ID;
				currentAccount = value;
			}
		}

		/// <summary>
		/// Static function for returning the ID of a serial number for a specified criteria
		/// </summary>
		/// <param name="criteria">The criteria to use</param>
		/// <returns>The serial number's ID</returns>
        public static int Find(string criteria)
        {
			return DBSerialMF.GetID(criteria);
		}

		/// <summary>
		/// Determines whether a serial number exists for an item
		/// </summary>
		/// <param name="serialNumber">The serial number identifier</param>
		/// <param name="item">The stock item</param>
		/// <returns>A boolean value</returns>
		public static bool Exists(string serialNumber, InventoryItem item)
		{
			// Find returns -1 when no record matches, so any other ID means the serial exists.
			return Find(string.Format("SerialNumber = '{0}' and SNStockLink = {1}", EscapeSqlLiteral(serialNumber), item.ID)) == -1 ? false : true;
        }

        protected internal override void OnSave()
        {
			// Saving requires a linked stock item. An ID of 0 inserts a new record; any other ID
			// updates the existing one.
			if(record.SNStockLink == 0) 
				throw new EvolutionException("The serial number is not linked to a stock item.");

			if(this.ID == 0) 
				record.Insert();
			else
				record.Update();
		}

        protected internal override void OnDelete()
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Static function to return a list of serial numbers
		/// </summary>
		/// <param name="criteria">The criteria to impose on the list</param>
		/// <returns>A set of records</returns>
		public static DataTable List(string criteria)
		{
            return DBSerialMF.List(string.Empty, criteria);
		}

		/// <summary>
		/// Function to return a list of serial numbers
		/// </summary>
		/// <param name="criteria">The criteria to impose on the list</param>
		/// <param name="sortOrder">The sort order to impose in the returned list</param>
		/// <returns>A set of records</returns>
		public static DataTable List(string criteria, string sortOrder)
		{
            return DBSerialMF.List(string.Empty, criteria, sortOrder);
		}

		/// <summary>
		/// Function to return a list of serial numbers on hand at a particular item
		/// </summary>
		/// <param name="item">The inventory item in question</param>
		/// <param name="currentLocation">The serial number's current location</param>
		/// <returns>A set of records</returns>
		public static DataTable List(InventoryItem item, SerialNumberLocation currentLocation)
		{
            return DBSerialMF.List(string.Empty, string.Format("SNStockLink = {0} and CurrentLoc = {1}", item.ID, (int)currentLocation), "SerialNumber");
		}

		/// <summary>
		/// Function to return a collection of serial numbers
		/// </summary>
		/// <param name="criteria">The selection criteria to use</param>
		/// <returns>An array of <see cref="SerialNumber"/> objects</returns>
		public static SerialNumber[] _Select(string criteria)
		{
			return _Select(criteria, string.Empty);
		}

		/// <summary>
		/// Function to return a collection of serial numbers
		/// </summary>
		/// <param name="criteria">The selection criteria to use</param>
		/// <param name="sortOrder">The sort order to use</param>
		/// <returns>An array of <see cref="SerialNumber"/> objects</returns>
		public static SerialNumber[] _Select(string criteria, string sortOrder)
		{
			DataTable list = List(criteria, sortOrder);

            var serialNumbers = new SerialNumber[list.Rows.Count];

			// Each row is loaded directly into a new object, so no extra query runs per serial.
			for(int i=0; i < list.Rows.Count; i++)
			{
				var sn = new SerialNumber();
				sn.record.Get(list.Rows[i]);
				serialNumbers[i] = sn;
			}

			return serialNumbers;
		}

        /// <summary>
        /// This only acts on a stock decrease (InventoryOperation.Decrease) whose serial has a code and a stock item. It
        /// rebinds this object to the stored record found. serialInStock is -1 when nothing matched
        /// or when the movement does not apply.
        /// </summary>
        internal void ResetSerial(InventoryOperation stockMovement, int[] serialsInStock, out int serialInStock)
        {
            serialInStock = -1;

            var serialNos = string.Join(",", Array.ConvertAll(serialsInStock, x => x.ToString()));

            if (stockMovement == InventoryOperation.Decrease && !string.IsNullOrEmpty(Code) && StockItem != null)
            {
                var allowDuplicateSerialNo = new InventoryItem(StockItem.ID).AllowDuplicateSerialNumber;
                var criteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1}", EscapeSqlLiteral(Code), StockItem.ID) ;

                if (allowDuplicateSerialNo)
                {
                    // Where duplicate codes are allowed, the code and item alone can match several
                    // records. Adding the location and excluding IDs already claimed picks a
                    // record not yet taken by an earlier entry in the same collection.
                    criteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1} and CurrentLoc = {2} and SerialCounter not in ({3})", EscapeSqlLiteral(Code), StockItem.ID, 1, serialNos);
                }

                int id = DBSerialMF.GetID(criteria);
                serialInStock = id;

                if (id != -1)
                    record.Get(id);
            }
        } 
	}

    /// <summary>
    /// A collection of serialnumbers
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SerialNumberCollection : CollectionBase
    {
        #region Variables

        private InventoryItem owner;

        private Type source;
        private OrderDetail orderDetail;
        private RetailDocketDetail docketDetail;
        private JobDetail jobDetail;
        private WarehouseIBTLine ibtDetail;

        private ArrayList deletedItems = new ArrayList();

        private SerialNumberTransaction.MovementParameters movementParameters = new SerialNumberTransaction.MovementParameters();
        private Module module;

        #endregion

        /// <summary>
        /// Instantiates a new instance
        /// </summary>
        public SerialNumberCollection()
        {
			this.Module = Module.Inventory;
		}
        #region Constructors

        public SerialNumberCollection(OrderDetail orderDetail)
            : this()
        {
            source = typeof(OrderDetail);
            this.orderDetail = orderDetail;
            this.Load();
            InitiateDefaults();
        }

        public SerialNumberCollection(JobDetail jobDetail) 
			: this()
        {
            source = typeof(JobDetail);
            this.jobDetail = jobDetail;
            this.Load();
            InitiateDefaults();
        }

        public SerialNumberCollection(RetailDocketDetail docketDetail)
            : this()
        {
            source = typeof(RetailDocketDetail);
            this.docketDetail = docketDetail;
            this.Load();
            InitiateDefaults();
        }

        public SerialNumberCollection(WarehouseIBTLine ibtDetail, int warehouseID)
            : this()
        {
            source = typeof(WarehouseIBTLine);
            this.ibtDetail = ibtDetail;
            this.Load(warehouseID);
            InitiateDefaults();
        }

        #endregion

        /// <summary>
		/// Sets some default values
		/// </summary>
		private void InitiateDefaults()
		{
			// The line's item becomes the collection's owner, which Add(string) needs before it
			// can create serials.
			if(source == typeof(OrderDetail))
			{
				this.InventoryItem = orderDetail.InventoryItem;
			}
			else if(source == typeof(JobDetail))
			{
				this.InventoryItem = jobDetail.InventoryItem;
			}
			else if(source == typeof(RetailDocketDetail))
			{
				this.InventoryItem = docketDetail.InventoryItem;
			}
			else if(source == typeof(WarehouseIBTLine))
			{
				this.InventoryItem = ibtDetail.InventoryItem;
			}

			this.Module = Module.Inventory;
		}

		/// <summary>
		/// Loads the collection from its data store
		/// </summary>
		private void Load()
		{
			// Only saved lines are loaded. An unsaved line leaves the collection empty.
			if(source == typeof(OrderDetail))
			{
				if(orderDetail != null && orderDetail.IsSaved)
					LoadFromOrderDetail();
			}
			else if(source == typeof(JobDetail))
			{
				if(jobDetail != null && jobDetail.IsSaved)
					LoadFromJobDetail();
			}
			else if(source == typeof(RetailDocketDetail))
			{
				if(docketDetail != null && docketDetail.IsSaved)
					LoadFromRetailDocketDetail();
			}
		}

        /// <summary>
        /// Loads the collection from its data store
        /// </summary>
        private void Load(int warehouseID)
        {
            if (source == typeof(WarehouseIBTLine))
            {
                if (ibtDetail != null && ibtDetail.IsSaved)
                    LoadFromIBTDetail(warehouseID);
            }
        }

		/// <summary>
		/// Loads the serial numbers from order detail
		/// </summary>
		private void LoadFromOrderDetail()
		{
			if(orderDetail.LongID == 0)
				throw new EvolutionException("A serial number collection can only be recalled from a saved OrderDetail record.");

			// Rows are sorted by link ID so the serials are returned in the order they were
			// stored.
			DataRow[] rows = DBInvoiceLineSN.List(string.Empty, string.Format("iSerialInvoiceLineID = {0}", orderDetail.LongID)).Select(string.Empty,"idInvoiceLineSN");

			foreach(DataRow row in rows)
            {
                string serialNo = (string)row["cSerialNumber"];
				AddSerialNumber(serialNo);
			}
		}

		/// <summary>
		/// Loads the serial numbers from retailDocket detail
		/// </summary>
		private void LoadFromRetailDocketDetail()
		{
			if(docketDetail.LongID == 0)
				throw new EvolutionException("A serial number collection can only be recalled from a saved RetailDocketDetail record.");

			DataRow[] rows = DBInvoiceLineSN.List(string.Empty, string.Format("iSerialInvoiceLineID = {0}", docketDetail.LongID)).Select(string.Empty,"idInvoiceLineSN");

			foreach(DataRow row in rows)
            {
                var serialNo = (string)row["cSerialNumber"];
				AddSerialNumber(serialNo);
			}
		}


		/// <summary>
		/// Loads the serial numbers from job detail
		/// </summary>
		private void LoadFromJobDetail()
		{
			if(jobDetail.LongID == 0)
				throw new EvolutionException("A serial number collection can only be recalled from a saved JobDetail record.");

			// Job serials are linked through a serial group, and the join supplies the serial code
			// for each link.
			DataRow[] rows = DBSerialNumberLink.List("inner join [SerialMF] sn on core.iSerialMfID = sn.SerialCounter", string.Format("iSerialNumberGroupID = {0}", jobDetail.SerialNumberGroupID)).Select(string.Empty, "IDSerialNumberLink");

			foreach(DataRow row in rows)
            {
                string serialNo = (string)row["SerialNumber"];
				AddSerialNumber(serialNo);
			}
		}

        private void LoadFromIBTDetail(int warehouseID)
        {
            if (ibtDetail.LongID == 0)
                throw new EvolutionException("A serial number collection can only be recalled from a saved WarehouseIBTLine record.");

	        const string join = "inner join [SerialMF] sn on core.iSerialMfID = sn.SerialCounter";
            // Only serials in the issued group that are currently held by the given warehouse are
            // loaded.
            var criteria = string.Format("iSNGroupID = {0} and CurrentAccLink = {1}", ibtDetail.IssuedSerialGroupID, warehouseID);
            
            DataRow[] rows = DBInterBranchTransferLineSerial.List(join, criteria).Select(string.Empty, "IDWhseIBTLineSN");

            foreach (DataRow row in rows)
            {
                var serialNo = (string)row["SerialNumber"];
                AddSerialNumber(serialNo);
            }
        }

		/// <summary>
		/// Adds a serial number object to the collection
		/// </summary>
		/// <param name="serialNo">A serial number string in 'SerialNumber!iden' format</param>
		private void AddSerialNumber(string serialNo)
		{
			SerialNumber sn = null;

			// The stored text is either the plain code or "code!id". When the id part is present,
			// that exact record is loaded by ID, which tells apart duplicate codes on the same
			// item. Otherwise the record is looked up by code and item.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(serialNo, "(?<serno>[^!]*)(?<sep>!(?<id>\\d+))?");
		
			if(m.Success)
			{
				serialNo = m.Groups["serno"].Value;
				
				if(m.Groups["id"].Success)
					sn = new SerialNumber(int.Parse(m.Groups["id"].Value));
				else
				{
					// The item ID comes from whichever line type the collection was built from.
					// Any source other than the three named ones falls through to the docket
					// detail.
					int stockItem = source==typeof(OrderDetail) ? orderDetail.InventoryItemID : 
						source==typeof(JobDetail) ? jobDetail.InventoryItemID : 
						source==typeof(WarehouseIBTLine) ? ibtDetail.InventoryItemID : 
						docketDetail.InventoryItemID;
					sn = new SerialNumber(serialNo, stockItem);
				}
			}
			Add(sn);
		}

		/// <summary>
		/// Used to cascade the serial location throughout the collection
		/// </summary>
		/// <param name="location"></param>
		internal void CascadeLocation(SerialNumberLocation location)
		{
			if(location != SerialNumberLocation.Unknown)
			{
				// Each entry is replaced with a serial looked up by code, item and the given
				// location. This rebinds entries to the stored record at that location when one
				// exists. Unknown leaves the collection untouched.
				for(int i=InnerList.Count-1; i>=0; i--)
				{
					InnerList[i] = new SerialNumber(((SerialNumber)InnerList[i]).Code, ((SerialNumber)InnerList[i]).StockItemID, location);
				}
			}			
		}


		/// <summary>
		/// Used to move the serial numbers contained in the collection
		/// </summary>
		internal void Move()
		{
			// A movement needs a known movement type and a transaction. A new account is optional.
			if(movementParameters == null)
				throw new EvolutionException("No serial number movement parameters were specified.");

			if(movementParameters.Movement == SerialNumberTransaction.SerialNumberMovement.Unknown || movementParameters.Transaction == null)
				throw new EvolutionException("Serial number movement parameters specified are incomplete.");
			
			AccountBase target = null ;
			if(movementParameters.NewAccount != null)
				target = movementParameters.NewAccount;

			var movement = movementParameters.Movement;
        	var transaction = movementParameters.Transaction;

            foreach (SerialNumber sn in InnerList)
			{
				var newLoc = SerialNumberLocation.Unknown;

				// The location checks below apply only to strict-tracked items. For other items, a
				// serial moves whatever its current location.
				bool strictSerialTracked = sn.StockItem.IsStrictSerialTracked;

				switch(movement)
				{
					case SerialNumberTransaction.SerialNumberMovement.Purchased:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.Unknown && sn.CurrentLocation != 0)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));
						newLoc = SerialNumberLocation.InStock;
						// Movements into stock clear the account link. Movements out of stock set
						// it to the target account, which may be null.
						sn.CurrentAccount = null;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Returned:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", sn.Code));
						
						newLoc = SerialNumberLocation.Supplier;
						sn.CurrentAccount = target;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Sold:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", sn.Code));
						
						newLoc = SerialNumberLocation.Customer;
						sn.CurrentAccount = target;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Credited:
						if (strictSerialTracked && (sn.CurrentLocation != SerialNumberLocation.Unknown && sn.CurrentLocation != SerialNumberLocation.Customer))
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));
						
						newLoc = SerialNumberLocation.InStock;
						sn.CurrentAccount = null;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Gained:
						if (strictSerialTracked && (sn.CurrentLocation != SerialNumberLocation.Unknown && sn.CurrentLocation != 0 && sn.CurrentLocation != SerialNumberLocation.OutOfStock))
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be brought into stock from its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));

						newLoc = SerialNumberLocation.InStock;
						sn.CurrentAccount = null;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Lost:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed since the serial number '{0}' is not in stock", sn.Code));
						newLoc = SerialNumberLocation.OutOfStock;
						sn.CurrentAccount = null;
						break;
					case SerialNumberTransaction.SerialNumberMovement.IssuedWIP:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be issued to a job from its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));
						newLoc = SerialNumberLocation.JobWIP;
						sn.CurrentAccount = target;
						break;
					case SerialNumberTransaction.SerialNumberMovement.ReturnedWIP:
						if (strictSerialTracked &&sn.CurrentLocation != SerialNumberLocation.JobWIP)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be received from a job given its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));
						newLoc = SerialNumberLocation.InStock;
						sn.CurrentAccount = target;
						break;
					case SerialNumberTransaction.SerialNumberMovement.IssuedWarehouseTransfer :
					case SerialNumberTransaction.SerialNumberMovement.ReceivedWarehouseTransfer :
						if(strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be transferred between warehouses from its current location, '{1}'",sn.Code,sn.CurrentLocation.ToString()));
						if (strictSerialTracked && sn.CurrentAccountID != transaction.Warehouse.ID)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' resides in '{1}' and cannot be transfered from warehouse '{2}'", sn.Code, sn.CurrentAccount.ToString(), transaction.Warehouse.Code));
							
						// A warehouse transfer keeps the location and changes only the owning
						// account. For strict-tracked items, the serial must be in stock at the
						// transaction's warehouse.
						newLoc = sn.CurrentLocation;
						sn.CurrentAccount = target;
						break;
					case SerialNumberTransaction.SerialNumberMovement.Unknown :
						throw new EvolutionException(string.Format("The nature of the movement for serial number '{0}' is 'Unknown'", sn.Code));
					// Manufactured and Dismantled leave newLoc Unknown, so the check after the
					// switch throws for them.
					case SerialNumberTransaction.SerialNumberMovement.Manufactured :
					case SerialNumberTransaction.SerialNumberMovement.Dismantled:
						break;
					case SerialNumberTransaction.SerialNumberMovement.WIP_KitAssembly:
					case SerialNumberTransaction.SerialNumberMovement.WIP_KitDissassembly:
						if (strictSerialTracked && sn.CurrentLocation != SerialNumberLocation.InStock)
							throw new EvolutionException(string.Format("The current transaction cannot be completed because the serial number '{0}' cannot be transferred between warehouses from its current location, '{1}'", sn.Code, sn.CurrentLocation.ToString()));

						// Kit assembly and disassembly keep the location and change only the
						// owning account.
						newLoc = sn.CurrentLocation;
						sn.CurrentAccount = target;
						break;
				}

				// Any movement that leaves the target location undetermined stops the whole loop.
				// Serials already processed stay saved and posted.
				if(newLoc == SerialNumberLocation.Unknown)
					throw new EvolutionException(string.Format("The target location for serial number '{0}' could not be determined",sn.Code));

				// The location is set only after the switch has checked the serial's prior
				// location, because those checks read CurrentLocation before it changes.
				sn.CurrentLocation = newLoc;

				// A new serial with no item takes it from the transaction's account. This must
				// happen before Save, which throws when no stock item is linked.
				if(sn.ID == 0 && sn.StockItem == null)
                    sn.StockItem = (InventoryItem)movementParameters.Transaction.Account;
				sn.Save();

				// One transaction record is posted per serial after it is saved, so it can
				// reference the saved serial's ID.
				var snTran = new SerialNumberTransaction();
				snTran.Account = sn;
				snTran.Type = movement;
                if(target != null)
					snTran.Owner = target;
				
				snTran.Date = transaction.Date;
				snTran.TranCodeID = transaction.TransactionCodeID;
				snTran.Reference = transaction.Reference;
				snTran.Reference2 = transaction.Reference2;
				snTran.WarehouseID = transaction.WarehouseID;
				snTran.BinID = transaction.BinLocationID;
				snTran.JobCardID = transaction.JobCardID;
				snTran.ProjectID = transaction.ProjectID;
				snTran.Post();
			}
		}

        /// <summary>
        /// Gets the serial number for the specified serial id
        /// </summary>
        public SerialNumber this[string serialNumber]
        {
            get
            {
                // The lookup ignores case and returns the first match. A missing code throws
                // instead of returning null.
                foreach (SerialNumber sn in InnerList)
                    if (string.Compare(sn.Code, serialNumber, true) == 0)
                        return sn;
                
				throw new EvolutionException("Serial number not found in collection");
			}
		}

        /// <summary>
        /// Gets the serial number for the specified index
        /// </summary>
        public SerialNumber this[int index]
        {
            get { return (SerialNumber)InnerList[index]; }
        }

		#region Properties
		
		internal Module Module
		{
			get{ return module; }
			set{ module = value; }
		}

        /// <summary>
        /// Gets [sets] the inventory item the collection belongs to
        /// </summary>
        /// <exception cref="EvolutionException">The specified inventory does not match the one that was previously set.</exception>
        public InventoryItem InventoryItem
        {
            get { return owner; }
            set
            {
                // Once the collection holds serials, the item can only be set again to one with
                // the same ID. A null value throws in that case.
                if (InnerList.Count != 0)
                    if (value == null || value.ID != owner.ID)
                        throw new EvolutionException("The serial number collection's stock item cannot be changed while there are serial numbers in the collection.");
                owner = value;
            }
        }

		/// <summary>
		/// Gets [sets] the parameters of a sertial number movement
		/// </summary>
		public SerialNumberTransaction.MovementParameters MovementParameters
		{
			get{ return movementParameters; }
			set{ movementParameters = value; }
		}
		#endregion

		/// <summary>
		/// Adds a serial number object to the collection
		/// </summary>
		/// <param name="sn">A <see cref="SerialNumber"/> object</param>
		/// <exception cref="EvolutionException">If the serial number does not belong to the appropriate stock item.</exception>
		public void Add(SerialNumber sn)
		{
			// General Ledger lines cannot carry serial numbers.
			if(this.Module == Module.GL)
				throw new EvolutionException("A serial number cannot be added to General Ledger order detail lines.");

			// The first serial added fixes the owner when none is set. Every later serial must
			// belong to the same item ID.
			if(owner == null)
				owner = sn.StockItem;
			else if(sn.StockItem.ID != owner.ID) 
				throw new EvolutionException("A serial number collection can only consist of serial numbers belonging to the same inventory item.");

			// Duplicate codes are rejected only for items that do not allow them, and the
			// comparison ignores case. Such items may hold repeated codes.
			var serialNoExists = !sn.StockItem.AllowDuplicateSerialNumber;
            
			if (serialNoExists)
			{
                foreach (SerialNumber s in InnerList)
                {
                    if (sn.Code.Equals(s.Code, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new EvolutionException("The serial number item does not allow for duplicate serial numbers to be added.");
                    }
                }
			}
            
            InnerList.Add(sn);
		}

		/// <summary>
		/// Adds a serial number object to the collection
		/// </summary>
		/// <param name="sn">The serial number identifier</param>
		/// <exception cref="EvolutionException">If the stock item belonging to the serial number's has not been specified or the stock item is not serial tracked.</exception>
		public void Add(string sn)
		{
			// A code alone needs an owning item, and that item must be serial tracked.
			if(this.owner == null)
				throw new EvolutionException("When using the Add(string sn) function, a value must be assigned to StockItem.");

			if(!owner.IsSerialTracked)
				throw new EvolutionException("A serial number cannot be added to a non-serialized Inventory Item.");
			
			this.Add(new SerialNumber(sn, owner));
		}

		/// <summary>
		/// Adds a serial number object to the collection
		/// </summary>
		/// <param name="serialNos">An array of <see cref="System.String"/> objects</param>
		/// <exception cref="EvolutionException">If the stock item belonging to the serial number's has not been specified or the stock item is not serial tracked.</exception>
		public void Add(params string[] serialNos)
		{
			foreach(string serialNo in serialNos)
				this.Add(serialNo);
		}

		/// <summary>
		/// Removes a serial number object from the collection
		/// </summary>
		/// <param name="sn">The serial number to remove</param>
		public void Remove(SerialNumber sn)
		{
			InnerList.Remove(sn);
		}

		/// <summary>
		/// Persists the serial number collection to the data store
		/// </summary>
		/// <param name="orderDetail"></param>
		public void Save(OrderDetail orderDetail)
		{
			this.orderDetail = orderDetail;
			if (source == null)
				source = typeof(OrderDetail);
			this.Save();
		}

		/// <summary>
		/// Persists the serial number collection to the data store
		/// </summary>
		/// <param name="docketDetail"></param>
		public void Save(RetailDocketDetail docketDetail)
		{
			this.docketDetail = docketDetail;
			if (source == null)
				source = typeof(RetailDocketDetail);
			this.Save();
		}

        /// <summary>
		/// Persists the serial number collection to the data store
		/// </summary>
		/// <param name="ibtDetail"></param>
		public void Save(WarehouseIBTLine ibtDetail)
		{
			this.ibtDetail = ibtDetail;
			if (source == null)
				source = typeof(WarehouseIBTLine);
			this.Save();
		}

		/// <summary>
		/// Persists the serial number collection to the data store
		/// </summary>
		public void Save()
		{
			int docID = 0;
			long lineID = 0;
			
			// A collection can only be saved against an order, docket or transfer line. An order
			// or docket line must already be saved, meaning its ID is not 0.
			if(orderDetail == null && docketDetail == null && ibtDetail == null)
				throw new EvolutionException("The serial number collection cannot be persisted independent from an order detail | retail docket detail record.");

			if(orderDetail != null)
            {
				long lid = orderDetail.LongID;
				if(lid == 0)
					throw new EvolutionException("The serial number collection cannot be saved as it belongs to an order detail record that has not yet been saved.");
			}

			if(docketDetail != null)
            {
                var lid = docketDetail.LongID;
				if(lid == 0)
					throw new EvolutionException("The serial number collection cannot be saved as it belongs to a retail docket detail record that has not yet been saved.");
			}
			
			if(source == typeof(OrderDetail) || source == typeof(RetailDocketDetail))
			{
				docID = orderDetail != null ? orderDetail.Document.ID : docketDetail != null ? docketDetail.Document.ID : 0;
				lineID = orderDetail != null ? orderDetail.LongID : docketDetail != null ? docketDetail.LongID : 0;
				
				// The line's existing serial links are deleted before the current contents are
				// inserted, so saving replaces the set instead of appending to it. Serials removed
				// from the collection drop out this way.
				this.Delete(lineID);

				foreach(SerialNumber sn in InnerList)
				{
                    var record = new DBInvoiceLineSN();
					record.iSerialInvoiceID = docID;
					record.iSerialInvoiceLineID = lineID;

					if (owner.IsStrictSerialTracked && sn.IsSaved)
					{
                        // Strict-tracked items that are already saved store "code!id", so a reload
                        // binds to the same record even when codes repeat. Other items store the
                        // code alone and are resolved by code and item on reload.
                        record.cSerialNumber = string.Format("{0}!{1}", sn.Code, sn.ID);  
					}
					else
					{
						record.cSerialNumber = sn.Code;
					}
					record.Insert();
				}
			}

			else if (source == typeof(WarehouseIBTLine))
			{
				foreach (SerialNumber sn in InnerList)
				{
					int WhseIBTId = ibtDetail.Transfer.ID;
					int snGroupID = 0;

                    // The serial group receiving the links depends on the transfer's current
                    // action. For ReceiveStock, a quantity type other than Damaged or Variance
                    // leaves the group at 0.
                    switch (ibtDetail.Transfer.ProcessAction)
					{
						case IBTAction.Saved:
						case IBTAction.ShipStock:
							snGroupID = ibtDetail.IssuedSerialGroupID;
							break;
						case IBTAction.Acknowledge:
							snGroupID = ibtDetail.ReceivedSerialGroupID;
							break;
						case IBTAction.ReceiveStock:
                            switch (ibtDetail.QuantityType)
							{
								case IBTQuantityType.Damaged:
									snGroupID = ibtDetail.DamagedSerialGroupID;
									break;
								case IBTQuantityType.Variance:
									snGroupID = ibtDetail.VarianceSerialGroupID;
									break;
							}
							break;
					}

					int snid = sn.ID;
                    if (DBInterBranchTransferLineSerial.GetID(string.Format("iWhseIBTID = {0} and iSNGroupID = {1} and iSerialMFID = {2}", WhseIBTId, snGroupID, snid)) != -1)
                        continue;

                    var record = new DBInterBranchTransferLineSerial
					{
						iWhseIBTID = WhseIBTId,
						iSNGroupID = snGroupID,
						iSerialMFID = sn.ID
					};

					record.Insert();
				}
			}
		}

		/// <summary>
		/// Internal function to delete serial numbers associated with an order detail
		/// </summary>
		/// <param name="lineID"></param>
		public void Delete(long lineID)
		{
			DataTable serialNumbers = DBInvoiceLineSN.List(string.Empty, string.Format("iSerialInvoiceLineID = {0}", lineID));

			foreach(DataRow row in serialNumbers.Rows)
            {
                // Links are removed one row at a time by their own ID.
                DBInvoiceLineSN.Delete((int)row["idInvoiceLineSN"]);
			}
		}

        internal void ResetSerial(InventoryOperation stockMovement)
        {
            // -1 marks a slot as not yet claimed, so the exclusion list never matches a real ID.
            var serialsInStock = new int[InnerList.Count];
            serialsInStock = Array.ConvertAll(serialsInStock, x => x = -1);
            var count = 0;
            int serialInStock = -1;

            foreach (SerialNumber serialNumber in InnerList)
            {
                // Each serial is passed the IDs already claimed by earlier entries, so that with
                // duplicate serial codes allowed, two entries with the same code resolve to
                // different stored records. The array starts as all -1 and is filled in order, so
                // unfilled slots hold -1.
                serialNumber.ResetSerial(stockMovement, serialsInStock, out serialInStock);
                serialsInStock[count] = serialInStock;

                count++;
            }
        }
    }
}
