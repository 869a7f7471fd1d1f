/*
 * Wraps one stock group row held in a DBGrpTbl record and exposes its columns as properties.
 * Groups load by ID or by code and are written back through OnSave, which inserts when ID is 0 and
 * updates otherwise. Static helpers build a StGroup criteria string and resolve it to a primary
 * key, with -1 meaning no match, before an instance is built from that key. Each ledger account
 * link is an integer column paired with a GLAccount cache that loads on first read. Setting the
 * object or the ID keeps the column and the cache in step, and the two discount matrix links use
 * the same column-plus-cache pattern.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
    /// Represents an inventory group in SyreTra.
    /// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class InventoryGroup : BranchedRecordBase
	{
        /// <summary>
        /// Holds every column of the group. All properties read and write this object directly, and
        /// OnSave persists it. The default constructor leaves it as a new row, and OnSave treats an
        /// ID of 0 as not yet stored.
        /// </summary>
        private Internal.Database.DBGrpTbl record = new Internal.Database.DBGrpTbl();

		#region "Constructors"

		/// <summary>
        /// Initializes a new instance of the InventoryGroup class.
		/// </summary>
		public InventoryGroup()
		{
            // A new group starts with a minimum GP percentage of 0, and MinimumGPPercent returns
            // that value until it is set.
            this.record.fGroupGPPercent = 0;
		}

		/// <summary>
        /// Initializes a new instance of the InventoryGroup class by ID.
		/// </summary>
		public InventoryGroup(int id)
		{
			// Loads the row with this primary key. Unlike the code constructor, this constructor
			// does not check for -1 or for a missing row.
			this.record.Get(id);
        }

        /// <summary>
		/// Initializes a new instance of the InventoryGroup class.
		/// </summary>
		/// <param name="code">A string representing the code of the record to load.</param>
        public InventoryGroup(string code)
        {
            // Single quotes in the code are doubled before it is placed in the StGroup criteria,
            // so a code of A'B becomes the filter StGroup = 'A''B'.
            int id = Internal.Database.DBGrpTbl.GetID(String.Format("StGroup = '{0}'", EscapeCode(code)));
            // GetID reports no match as -1. Rather than return an empty instance, the constructor
            // throws, and the message shows the code as the caller passed it.
            if(id == -1) throw new EvolutionException(String.Format("Inventory Group '{0}' not found", code));

            this.record.Get(id);
        }

        #endregion

        /// <summary>
        /// Returns a string representation of an inventory group.
        /// </summary>
        /// <returns>A string representation</returns>
        public override string ToString()
        {
            // The text is built from Code alone, so two unsaved groups with the same code give the
            // same string.
            return String.Format("Inventory group ({0})", this.Code);
        }

        #region "Save Operations"

        /// <summary>
        /// Called from the Save method to perform record insertion or modification.
        /// </summary>
        protected internal override void OnSave()
        {
            // The code is checked first, so an empty code stops the save before the duplicate
            // lookup and before any insert or update.
            RejectEmpty(this.Code, "Inventory group code cannot be empty.");            
            
            // Check for duplicate
            RejectDuplicate(
                InventoryGroup.FindByCode(this.Code),
                new EvolutionException("An inventory group with code '{0}' already exists.", this.Code));

            // An ID of 0 marks a group that has never been stored, so it is inserted, and any
            // other ID updates the existing row. The duplicate lookup above gets the ID found for
            // this code, and for a stored group that ID can be the group's own.
            if (this.ID == 0)
                this.record.Insert();

            else
                this.record.Update();
        }

        #endregion

        #region "Static Methods"
        
        /// <summary>
        /// Returns a list of inventory groups as a DataTable.
        /// </summary>
        /// <param name="criteria">Optional criteria to refine the result set.</param>
        /// <returns>A DataTable</returns>
        public DataTable List(string criteria)
        {
            // Returns rows matching the optional criteria, sorted by the StGroup code column, with
            // an empty string as the first argument. Unlike Find and Get, this is an instance
            // method, so a caller needs an InventoryGroup object to call it.
            return Internal.Database.DBGrpTbl.List(string.Empty, criteria, "StGroup");
        }

        /// <summary>
        /// Returns the primary key for an inventory group that matches the criteria.
        /// </summary>
        /// <param name="criteria">A string representing the search criteria.</param>
        /// <returns>The primary key of the inventory group or -1 if not found or criteria is NULL.</returns>
        public static int Find(string criteria)
        {
            // The criteria go to GetID unchanged, so callers write the filter over the group
            // table's columns and quote any values themselves. A result of -1 means no row
            // matched.
            return Internal.Database.DBGrpTbl.GetID(criteria);
        }

        /// <summary>
        /// Returns the primary key for an inventory group that matches the code.
        /// </summary>
        /// <param name="code">A string representing the inventory group code.</param>
        /// <returns>The primary key of the inventory group or -1 if not found.</returns>
        public static int FindByCode(string code)
        {
            // Builds the same escaped StGroup filter as the code constructor, so both look up a
            // given code the same way.
            return Find(String.Format("StGroup = '{0}'", EscapeCode(code)));
        }

        /// <summary>
        /// Returns an Evolution inventory group that matches the criteria. 
        /// </summary>
        /// <param name="criteria">A string representing the search criteria.</param>
        /// <returns>An Evolution InventoryGroup object if found, otherwise NULL.</returns>
        public static InventoryGroup Get(string criteria)
        {
            // Resolves the key first and then loads a full instance by ID.
            int id = InventoryGroup.Find(criteria);
            // A missing group gives null here, where the code constructor throws instead.
            if (id == -1) return null;
            else return new InventoryGroup(id);
        }

        /// <summary>
        /// Returns an Evolution inventory group that matches the Code. 
        /// </summary>
        /// <param name="code">A string representing the search name.</param>
        /// <returns>An Evolution InventoryGroup object if found, otherwise NULL.</returns>
        public static InventoryGroup GetByCode(string code)
        {
            // For an unknown code this returns null, while new InventoryGroup(code) would throw.
            int id = InventoryGroup.FindByCode(code);
            if (id == -1) return null;
            else return new InventoryGroup(id);
        }

        private static string EscapeCode(string code)
        {
            // Doubles each single quote so the code can sit inside the quoted literal of a
            // criteria string, for example A'B becomes A''B. A null code passes through as null.
            return code == null ? null : code.Replace("'", "''");
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// The ID of the record. This property is read-only.
        /// </summary>
        public override int ID
        {
            // Read from the record's idGrpTbl column, which OnSave tests to choose between insert
            // and update.
            get { return this.record.idGrpTbl; }
        }

        /// <summary>
        /// The LongID of the record.
        /// </summary>
        public override Int64 LongID
        {
            // Returns the same idGrpTbl key as ID, widened to 64 bits.
            get { return this.record.idGrpTbl; }
        }

        /// <summary>
        /// Maps the base class's branch value onto the record's BranchID column, and the setter
        /// below writes to the same column.
        /// </summary>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// The code of the inventory group.
        /// </summary>
        public string Code
        {
            get { return this.record.StGroup; }
            set
            {
                // Only a group with ID 0 may take a new code. A stored group throws here, because
                // changing and cascading a stored code is not supported.
                if (this.ID != 0)
                    throw new EvolutionException("Modifying and cascading an inventory group code is not supported.");

                this.record.StGroup = value;
            }
        }

        /// <summary>
        /// Description of the inventory group.
        /// </summary>
        public string Description
        {
            get { return this.record.Description; }
            set { this.record.Description = value; }
        }

        /// <summary>
        /// Cache for the GLAccount behind PurchasesAccLink. A null value means either that it has
        /// not been loaded yet or that no account is linked.
        /// </summary>
        GLAccount purchasesAccount;
        /// <summary>
        /// The purchases account of the inventory group.
        /// </summary>
        public GLAccount PurchasesAccount
        {
            get
            {
                // The account loads on first read only when the link is positive. A link of 0
                // leaves the cache null, so the getter returns null and checks again on every
                // later read.
                if (this.purchasesAccount == null)
                    if (this.record.PurchasesAccLink > 0)
                        this.purchasesAccount = new GLAccount(this.record.PurchasesAccLink);
                return this.purchasesAccount;
            }
            set
            {
                // A null value clears the link to 0. Otherwise the account's ID is copied into the
                // record and the object itself becomes the cache, so a later read returns this
                // same instance without loading it again.
                RejectUnsaved(value);
                if (value == null)
                    this.record.PurchasesAccLink = 0;
                else
                    this.record.PurchasesAccLink = value.ID;

                this.purchasesAccount = value;
            }
        }

        /// <summary>
        /// The ID of the purchases account.
        /// </summary>
        public int PurchasesAccountID
        {
            get { return this.record.PurchasesAccLink; }
            set
            {
                // Only a changed ID drops the cached account, so writing the same ID keeps the
                // loaded object. After a change, the next read of PurchasesAccount loads the
                // account for the new ID.
                if (value != this.record.PurchasesAccLink)
                {
                    this.record.PurchasesAccLink = value;
                    this.purchasesAccount = null;
                }
            }
        }

        /// <summary>
        /// The sales, cost of sales, stock, both variance, adjustment and WIP accounts below follow
        /// the purchases pattern: an integer link in the record, a lazily loaded GLAccount, and an
        /// ID setter that resets that cache.
        /// </summary>
        GLAccount salesAccount;
        /// <summary>
        /// The sales account of the inventory group.
        /// </summary>
        public GLAccount SalesAccount
        {
            get
            {
                if (this.salesAccount == null)
                    if (this.record.SalesAccLink > 0)
                        this.salesAccount = new GLAccount(this.record.SalesAccLink);
                return this.salesAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.SalesAccLink = 0;
                else
                    this.record.SalesAccLink = value.ID;

                // Keeps the given object as the cache, so SalesAccount and SalesAccountID agree
                // after this setter runs.
                this.salesAccount = value;
            }
        }

        /// <summary>
        /// The ID of the sales account.
        /// </summary>
        public int SalesAccountID
        {
            get { return this.record.SalesAccLink; }
            set
            {
                if (value != this.record.SalesAccLink)
                {
                    this.record.SalesAccLink = value;
                    this.salesAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by the COSAccLink column.
        /// </summary>
        GLAccount cosAccount;
        /// <summary>
        /// The COS account of the inventory group.
        /// </summary>
        public GLAccount CostOfSalesAccount
        {
            get
            {
                if (this.cosAccount == null)
                    if (this.record.COSAccLink > 0)
                        this.cosAccount = new GLAccount(this.record.COSAccLink);
                return this.cosAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.COSAccLink = 0;
                else
                    this.record.COSAccLink = value.ID;

                this.cosAccount = value;
            }
        }

        /// <summary>
        /// The ID of the COS account.
        /// </summary>
        public int CostOfSalesAccountID
        {
            get { return this.record.COSAccLink; }
            set
            {
                if (value != this.record.COSAccLink)
                {
                    this.record.COSAccLink = value;
                    // Clearing the cache forces CostOfSalesAccount to load the account for the new
                    // COSAccLink on its next read.
                    this.cosAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by the StockAccLink column.
        /// </summary>
        GLAccount stockAccount;
        /// <summary>
        /// The stock account of the inventory group.
        /// </summary>
        public GLAccount StockAccount
        {
            get
            {
                if (this.stockAccount == null)
                    if (this.record.StockAccLink > 0)
                        this.stockAccount = new GLAccount(this.record.StockAccLink);
                return this.stockAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.StockAccLink = 0;
                else
                    this.record.StockAccLink = value.ID;

                // The stored object and StockAccLink now name the same account, and 0 with a null
                // cache when the value is null.
                this.stockAccount = value;
            }
        }

        /// <summary>
        /// The ID of the stock account.
        /// </summary>
        public int StockAccountID
        {
            get { return this.record.StockAccLink; }
            set
            {
                if (value != this.record.StockAccLink)
                {
                    this.record.StockAccLink = value;
                    this.stockAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by iStockCostVarianceAccID, while PurchasesCostVarianceAccount below uses
        /// CostVarianceAccLink. The property names and column names do not line up, so check the
        /// column before changing either property.
        /// </summary>
        GLAccount costVarAccount;
        /// <summary>
        /// The cost variance account of the inventory group.
        /// </summary>
        public GLAccount CostVarianceAccount
        {
            get
            {
                if (this.costVarAccount == null)
                    if (this.record.iStockCostVarianceAccID > 0)
                        this.costVarAccount = new GLAccount(this.record.iStockCostVarianceAccID);
                return this.costVarAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.iStockCostVarianceAccID = 0;
                else
                    this.record.iStockCostVarianceAccID = value.ID;

                this.costVarAccount = value;
            }
        }

        /// <summary>
        /// The ID of the cost variance account.
        /// </summary>
        public int CostVarianceAccountID
        {
            get { return this.record.iStockCostVarianceAccID; }
            set
            {
                if (value != this.record.iStockCostVarianceAccID)
                {
                    this.record.iStockCostVarianceAccID = value;
                    this.costVarAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by CostVarianceAccLink, not the iStockCostVarianceAccID column used by
        /// CostVarianceAccount.
        /// </summary>
        GLAccount purchCostVarAccount;
        /// <summary>
        /// The purchases cost variance account of the inventory group.
        /// </summary>
        public GLAccount PurchasesCostVarianceAccount
        {
            get
            {
                if (this.purchCostVarAccount == null)
                    if (this.record.CostVarianceAccLink > 0)
                        this.purchCostVarAccount = new GLAccount(this.record.CostVarianceAccLink);
                return this.purchCostVarAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.CostVarianceAccLink = 0;
                else
                    this.record.CostVarianceAccLink = value.ID;

                this.purchCostVarAccount = value;
            }
        }

        /// <summary>
        /// The ID of the purchases cost variance account.
        /// </summary>
        public int PurchasesCostVarianceAccountID
        {
            get { return this.record.CostVarianceAccLink; }
            set
            {
                if (value != this.record.CostVarianceAccLink)
                {
                    this.record.CostVarianceAccLink = value;
                    // Only this cache is reset, and the CostVarianceAccount cache for the other
                    // variance column is left as it is.
                    this.purchCostVarAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by the StockAdjustAccLink column.
        /// </summary>
        GLAccount adjAccount;
        /// <summary>
        /// The stock adjustment account of the inventory group.
        /// </summary>
        public GLAccount AdjustmentAccount
        {
            get
            {
                if (this.adjAccount == null)
                    if (this.record.StockAdjustAccLink > 0)
                        this.adjAccount = new GLAccount(this.record.StockAdjustAccLink);
                return this.adjAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.StockAdjustAccLink = 0;
                else
                    this.record.StockAdjustAccLink = value.ID;

                this.adjAccount = value;
            }
        }

        /// <summary>
        /// The ID of the adjustment account.
        /// </summary>
        public int AdjustmentAccountID
        {
            get { return this.record.StockAdjustAccLink; }
            set
            {
                if (value != this.record.StockAdjustAccLink)
                {
                    this.record.StockAdjustAccLink = value;
                    this.adjAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by the iWIPAccID column, and it follows the same load-on-first-read rule as the
        /// other accounts.
        /// </summary>
        GLAccount wipAccount;
        /// <summary>
        /// The WIP account of the inventory group.
        /// </summary>
        public GLAccount WipAccount
        {
            get
            {
                if (this.wipAccount == null)
                    if (this.record.iWIPAccID > 0)
                        this.wipAccount = new GLAccount(this.record.iWIPAccID);
                return this.wipAccount;
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    this.record.iWIPAccID = 0;
                else
                    this.record.iWIPAccID = value.ID;

                this.wipAccount = value;
            }
        }

        /// <summary>
        /// The ID of the WIP account.
        /// </summary>
        public int WipAccountID
        {
            get { return this.record.iWIPAccID; }
            set
            {
                if (value != this.record.iWIPAccID)
                {
                    this.record.iWIPAccID = value;
                    this.wipAccount = null;
                }
            }
        }

        /// <summary>
        /// The minimum GP percentage of the inventory group.
        /// </summary>
        public double MinimumGPPercent
        {
            // Stored as given with no range check. A group made by the default constructor starts
            // at 0.
            get { return this.record.fGroupGPPercent; }
            set { this.record.fGroupGPPercent = value; }
        }

        /// <summary>
        /// The sales matrix of the inventory group.
        /// </summary>
        public int SalesMtrxID
        {
            // Reads and writes SMtrxCol directly, which is the same column that SalesMatrix loads
            // from.
            get { return this.record.SMtrxCol; }
            set
            {
                this.record.SMtrxCol = value;
            }
        }
        
        CustomerDiscMatrixHeader salesDiscMatrixRow;
        public CustomerDiscMatrixHeader SalesMatrix
        {
            get
            {
                 // Loads the customer matrix header on first read, and only when SMtrxCol is
                 // positive. A value of 0 leaves the result null.
                 if (this.salesDiscMatrixRow == null)
                {
                    if (this.record.SMtrxCol > 0)
                        this.salesDiscMatrixRow = new CustomerDiscMatrixHeader(this.record.SMtrxCol);
                } 
                return this.salesDiscMatrixRow;
            }
            set
            {
                // The header object becomes the cache, and its ID is copied into SMtrxCol.
                this.salesDiscMatrixRow = value;
                this.record.SMtrxCol = salesDiscMatrixRow.ID;
            }
        }

        /// <summary>
        /// The purchase matrix of the inventory group.
        /// </summary>
        public int PurchasesMtrxID
        {
            // Reads and writes PMtrxCol directly, which is the same column that PurchasesMatrix
            // loads from.
            get { return this.record.PMtrxCol; }
            set
            {
                this.record.PMtrxCol = value;
            }
        }

        SupplierDiscMatrixHeader purchasesDiscMatrixRow;
        public SupplierDiscMatrixHeader PurchasesMatrix
        {
            get
            {
                // Loads the supplier matrix header on first read, and only when PMtrxCol is
                // positive. A value of 0 leaves the result null.
                if (this.purchasesDiscMatrixRow == null)
                {
                    if (this.record.PMtrxCol > 0)
                        this.purchasesDiscMatrixRow = new SupplierDiscMatrixHeader(this.record.PMtrxCol);
                }
                return this.purchasesDiscMatrixRow;
            }
            set
            {
                // The header object becomes the cache, and its ID is copied into PMtrxCol.
                this.purchasesDiscMatrixRow = value;
                this.record.PMtrxCol = purchasesDiscMatrixRow.ID;
            }
        }
        #endregion
    }
}
