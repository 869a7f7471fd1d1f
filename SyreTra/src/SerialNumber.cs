/*
 * Wraps one SerialMF row, through DBSerialMF, as a serial number tied to a stock item, a location
 * and the account that currently holds it. Constructors either load a row by identifier or look
 * one up by code and stock item. They fall back to a new unsaved record when no row matches or
 * when the item allows duplicate serial numbers. The stock item and the holding account are loaded
 * lazily from the stored links and cached in fields. Saving inserts or updates depending on
 * whether the record has an identifier yet. Static helpers run raw where clauses for lookup and
 * listing, and ResetSerial rebinds the object to a matching stored row.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represents an individual serial number record.
	/// </summary>
	/// <remarks>
	/// <para>Serial numbers are managed from the context of inventory items, therefore this
	/// class is not responsible for the management of serial number transactions.</para>
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SerialNumber : BranchedRecordBase
	{
		#region Declarations

		/// <summary>
		/// The underlying row. Every property reads and writes it directly, so changes stay in
		/// memory until OnSave runs.
		/// </summary>
		private DBSerialMF record = new DBSerialMF();
		/// <summary>
		/// Cache for CurrentAccount, filled on first read from CurrentAccLink and the current
		/// location.
		/// </summary>
		private AccountBase currentAccount = null;
		/// <summary>
		/// Cache for StockItem, filled on first read or supplied by the code-and-item constructor.
		/// </summary>
		private InventoryItem stockItem = null;

		#endregion

		#region Instantiation
	
		/// <summary>
		/// Instantiates the object as a new record.
		/// </summary>
		public SerialNumber() : base()
		{
            // New records start with the fixed location value 9 rather than zero. The
            // code-and-stock constructors chain through here, so they keep that value unless an
            // existing row is loaded over it.
            this.record.CurrentLoc = (int)SerialNumberLocation.Unknown;
		}

		/// <summary>
		/// Instantiates the object reading the specified record's values.
		/// </summary>
		/// <param name="id">The serial number identifier.</param>
		public SerialNumber(int id) : base()
		{
			// Loads the row whose SerialCounter matches, so ID and LongID then report this value.
			record.Get(id);
		}

		/// <summary>
		/// Instantiates the object reading the specified record's values.
		/// </summary>
		/// <param name="id">The serial number identifier.</param>
		internal SerialNumber(long id) : this(Utils.TransitionIntDownCast(id))
		{ }

		/// <summary>
		/// Instantiates a serial number given its code and stock item.
		/// </summary>
		/// <param name="code">The serial number code.</param>
		/// <param name="stockItem">The stock item to which the serial number belongs.</param>
		public SerialNumber(string code,InventoryItem stockItem) : this(code,stockItem.ID)
		{
            // Keeps the caller's item object so StockItem does not load a second copy. The chained
            // constructor has already set SNStockLink.
            this.stockItem = stockItem;
        }

		/// <summary>
		/// Instantiates a serial number given its code and stock item identifier.
		/// </summary>
		/// <param name="code">The serial number code.</param>
		/// <param name="stockID">The identifier of the stock item to which the serial number belongs.</param>
		public SerialNumber(string code,int stockID) : this(code,stockID,SerialNumberLocation.Unknown)
		{
		}

		/// <summary>
		/// Instantiates a serial number given its code, stock item identifier and location.
		/// </summary>
		/// <param name="code">The serial number code.</param>
		/// <param name="stockID">The identifier of the stock item to which the serial number belongs.</param>
		/// <param name="location">The location at which the serial number must reside.</param>
        public SerialNumber(string code, int stockID, SerialNumberLocation location)
            : this()
		{
			// Quotes in the code are doubled so the value stays inside the SQL literal; for
			// example O'Neil becomes 'O''Neil'. A null code searches for an empty string.
			string criteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1}",(code ?? string.Empty).Replace("'", "''"),stockID);
            // Unknown adds no location filter, so any row for this code and item matches.
            if (location != SerialNumberLocation.Unknown) criteria += string.Format(" and CurrentLoc = {0}", (int)location);
            int id = DBSerialMF.GetID(criteria);
            InventoryItem _stockItem = new InventoryItem(stockID);
            // Items that allow duplicate serial numbers always get a new unsaved record, even when
            // a matching row exists, so each capture becomes its own row on save.
            bool duplicates = _stockItem.AllowDuplicateSerialNumber;
            // Otherwise an existing row is reused. For example, code "A1" on item 7 found as row
            // 15 loads row 15, while no match gives a new record carrying "A1" and item 7.
            if (id == -1 | duplicates)
			{
                Code = code;
                StockItemID = stockID;
			}
            else
                record.Get(id);
   		}
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the stock item with which the serial number object is associated.
        /// </summary>
        public InventoryItem StockItem
        {
            // Returns null when there is no cached item and the stock link is 0, as on a fresh
            // record.
            get 
            {
                // Load the stock item given its identifier if not already set and a stock 
                // item identifier exists:
                if (stockItem == null && record.SNStockLink != 0) 
                    stockItem = new InventoryItem(record.SNStockLink);

                return stockItem; 
            }
            set 
            {
                // Rejects service items before touching the link, so a failed assignment leaves
                // both the link and the cache unchanged.
                if (value.IsServiceItem)
                    throw new EvolutionException("A serial number cannot belong to a service item.");

                record.SNStockLink = value.ID; 
                stockItem = value; 
            }
        }

        /// <summary>
        /// Reads and writes only the stored link, without the service item check that StockItem
        /// performs.
        /// </summary>
        public int StockItemID
        {
            get { return record.SNStockLink; }
            set { record.SNStockLink = value; }
        }

		#endregion
		
        #region ToString Override
		/// <summary>
		/// Returns the code, which is null on a new record until Code is set.
		/// </summary>
		public override string ToString()
		{
			return this.Code;
		}
		#endregion

        public int LotID
        {
            get { return record.iSNLotID; }
            set
            {
                record.iSNLotID = value;
            }
        }

		#region RecordBase Overrides

        /// <summary>
        /// Both ID and LongID come from SerialCounter, so a record that was never stored reports 0
        /// from either.
        /// </summary>
        public override int ID
        {
            get
            {
                return record.SerialCounter;
            }
        }

        public override long LongID
        {
            get
            {
                return record.SerialCounter;
            }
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

		#region Field Accessors

		/// <summary>
		/// Gets or sets the serial number this object represents.
		/// </summary>
		public string Code
		{
			get { return record.SerialNumber; }
			set 
			{ 
				// The code can only be set while the record has no identifier, that is, before it
				// is first inserted.
				if (ID != 0)
					throw new EvolutionException("An existing serial number's identifier cannot be altered");
				record.SerialNumber = value; 
			}
		}

		/// <summary>
		/// Gets the date during which the latest movement in or out of stock took place.
		/// </summary>
		public DateTime LastMovement
		{
			get { return record.SNDateLMove; }
		}


		internal int CurrentAccountID
		{
			get { return record.CurrentAccLink; }
		}

		#endregion

		#region Properties
		/// <summary>
		/// The stored integer is cast straight to the enum without a range check.
		/// </summary>
		public SerialNumberLocation CurrentLocation
		{
			get 
			{ 
				return (SerialNumberLocation) record.CurrentLoc; 
			}

			internal set 
			{
				record.CurrentLoc= (int)value;
			}
		}

		public AccountBase CurrentAccount
		{
			// Picks the account type from the location: supplier, customer, job card or warehouse.
			// Any other location leaves the result null. The object is built once and reused on
			// later reads.
			get 
			{
				// Instantiate the AccountBase object, given its identifier and the current 
				// location of the serial number:
				if (this.currentAccount == null)
				{
					switch (this.CurrentLocation)
					{
						case SerialNumberLocation.Supplier:
							this.currentAccount = new Supplier(record.CurrentAccLink);
							break;
						case SerialNumberLocation.Customer:
							this.currentAccount = new Customer(record.CurrentAccLink);
							break;
						case SerialNumberLocation.JobWIP:
							this.currentAccount = new JobCard(record.CurrentAccLink);
							break;
						case SerialNumberLocation.InStock:
							this.currentAccount = new Warehouse(record.CurrentAccLink);
							break;
					}
				}

				return this.currentAccount; 
			}
			// A null value writes 0 to the stored link.
			internal set 
            {
                // Adding the ability to set value to null
                if (value == null) {
                    record.CurrentAccLink = 0;
                    this.currentAccount = null;
                }
                else {
				    record.CurrentAccLink = value.ID;
				    this.currentAccount = value;
                }
			}
		}
		#endregion
		#region Static Methods

		/// <summary>
		/// Finds the identifier of a serial number, given search criteria.
		/// </summary>
		/// <param name="criteria">The where clause to determine existance.</param>
		/// <returns>The identifier of the serial number record if it exists; -1 otherwise.</returns>
        static public int Find(string criteria)
        {
            
            // The criteria text goes into the query as given, so callers must quote and escape
            // values themselves. A result of -1 means no row matched.
            return DBSerialMF.GetID(criteria);
        }

		/// <summary>
		/// Determines whether or not a specified serial number for an item exists.
		/// </summary>
		/// <param name="serialNumber">The serial number to find.</param>
		/// <param name="item">The stock item to which the serial number is to link.</param>
		/// <returns>True if the serial number exists; false otherwise.</returns>
		static public bool Exists(string serialNumber, InventoryItem item)
		{
			// Escapes quotes the same way as the lookup constructor. It matches on code and item
			// only, ignoring location.
			string componentCriteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1}",(serialNumber ?? string.Empty).Replace("'", "''"), item.ID);
			return (Find(componentCriteria) != -1);
		}

		#endregion

		#region Persistence Functions

		/// <summary>
		/// Implements the save functionality.
		/// </summary>
		protected internal override void OnSave()
		{
			// A row cannot be written without a stock item link.
			if (record.SNStockLink == 0)
				throw new EvolutionException("The serial number is not linked to a stock item.");
			// An identifier of 0 means the row was never inserted, so it is created; otherwise the
			// existing row is overwritten.
			if (ID == 0)
				record.Insert();
			else
				record.Update();
		}

		/// <summary>
		/// Deleting serial numbers is not supported.
		/// </summary>
		protected internal override void OnDelete()
		{
            // Always throws, so serial numbers are never removed through this class.
            throw new NotSupportedException();
		}

		/// <summary>
		/// Lists serial numbers matching the specified criteria.
		/// </summary>
		/// <param name="criteria">The where clause to apply.</param>
		/// <returns>A DataTable object containing the queried records.</returns>
		static public DataTable List(string criteria)
		{
			return DBSerialMF.List("",criteria);
		}

		/// <summary>
		/// Lists serial numbers matching the specified criteria and sort order.
		/// </summary>
		/// <param name="criteria">The where clause to apply.</param>
		/// <param name="sortOrder">The sort order to apply.</param>
		/// <returns>A DataTable object containing the queried records.</returns>
		static public DataTable List(string criteria, string sortOrder)
		{
			return DBSerialMF.List("",criteria,sortOrder);
		}

		/// <summary>
		/// Lists serial numbers that match the specified stock item and the current location.
		/// </summary>
		/// <param name="item">The stock item to which the serial numbers must be linked.</param>
		/// <param name="currentLocation">The current physical location at which the serial numbers must reside.</param>
		/// <returns>A list of serial number codes in a DataTable object.</returns>
        static public DataTable List(InventoryItem item, SerialNumberLocation currentLocation)
		{
			// Results are ordered by serial number code.
			return DBSerialMF.List("",string.Format("SNStockLink = {0} and CurrentLoc = {1}",item.ID, (int)currentLocation) ,"SerialNumber");
		}

		/// <summary>
		/// Finds serial numbers that match the specified criteria.
		/// </summary>
		/// <param name="criteria">The where clause to determine existance.</param>
		/// <returns>A collection of the found serial numbers.</returns>
		static public SerialNumber[] _Select(string criteria)
		{
			return _Select(criteria,string.Empty);
		}
        
		/// <summary>
		/// Finds serial numbers that match the specified criteria.
		/// </summary>
		/// <param name="criteria">The where clause to determine existance.</param>
		/// <param name="sortOrder">The sort order to apply to the resultant table.</param>
		/// <returns>A collection of the found serial numbers.</returns>
		static public SerialNumber[] _Select(string criteria, string sortOrder)
		{
			// Each row fills a new object directly, so building the array costs one query rather
			// than one per serial number.
			DataTable table = List(criteria,sortOrder);
			SerialNumber[] serialNumbers = new SerialNumber[table.Rows.Count];
			
			for (int i=0; i < table.Rows.Count; i++)
			{
				SerialNumber sn = new SerialNumber();
				sn.record.Get(table.Rows[i]);
				serialNumbers[i] = sn;
			}
			return serialNumbers;
		}
		#endregion

        /// <summary>
        /// When stock is being decreased, rebinds this object to a stored row while skipping rows
        /// already claimed by earlier serial numbers in the same batch. serialInStock returns the
        /// row found, or -1.
        /// </summary>
        internal void ResetSerial(InventoryOperation stockMovement, int[] serialsInStock, out int serialInStock)
        {
            serialInStock = -1;
            // The claimed identifiers become a comma separated list for the not-in filter.
            // Unclaimed slots hold -1, which matches no row.
            string serialStr = string.Join(",",Array.ConvertAll(serialsInStock, x => x.ToString()));

            if (stockMovement == InventoryOperation.Decrease)
            {
                if (!string.IsNullOrEmpty(Code) && StockItem != null)
                {
                    InventoryItem serialItem = new InventoryItem(StockItem.ID);
                    bool duplicates = serialItem.AllowDuplicateSerialNumber;
                    string criteria = string.Format("SerialNumber = '{0}' and SNStockLink = {1}", Code.Replace("'", "''"), StockItem.ID);
                    // Only items that allow duplicates need the narrower search: the row must be
                    // in stock and not already claimed. Example: two "A1" entries with rows 10 and
                    // 11 in stock. The first call excludes -1,-1 and gets 10; the second excludes
                    // 10,-1 and gets 11.
                    if (duplicates)
                        criteria += string.Format(" and CurrentLoc = {0} and SerialCounter not in ({1})", (int)SerialNumberLocation.InStock, serialStr);
                    int id = DBSerialMF.GetID(criteria);
                    serialInStock = id;
                    // When nothing matches, the object keeps its current values.
                    if(id != -1)
                        record.Get(id);
                }
            }
        }
    }
}
