/*
 * Wraps one inventory group row, held in a DBGrpTbl record, as a business object with lookup,
 * validation and save logic. Static lookups build SQL criteria text, escaping the code where one
 * is given, and turn the row ID they get back into a loaded instance, or into null or an exception
 * when nothing matches. Each linked GL account and discount matrix is exposed twice: as a raw
 * integer link column on the record, and as an object loaded on first read and cached in a field.
 * OnSave checks the code, then inserts or updates the record depending on whether it already has
 * an ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// AutoDual makes COM interop generate a dual class interface from the public members, so COM
    /// clients can bind to these properties by name or through the vtable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryGroup : BranchedRecordBase
    {
        #region Variables

        /// <summary>
        /// Every property reads and writes this record directly, so unsaved changes live here until
        /// OnSave inserts or updates it.
        /// </summary>
        DBGrpTbl record = new DBGrpTbl();

        /// <summary>
        /// Cached account objects, each built on first read from its link column on record; the
        /// matching ID setter sets the field back to null so the next read reloads it.
        /// </summary>
        GLAccount salesAccount;
        GLAccount purchasesAccount;
        GLAccount cosAccount;
        GLAccount stockAccount;
        GLAccount costVarAccount;
        GLAccount purchCostVarAccount;
        GLAccount adjAccount;
        GLAccount wipAccount;

        /// <summary>
        /// Cached discount matrix headers, loaded on first read from SMtrxCol and PMtrxCol like the
        /// account fields.
        /// </summary>
        CustomerDiscMatrixHeader salesDiscMatrixRow;

        SupplierDiscMatrixHeader purchasesDiscMatrixRow;

        #endregion

        #region Constructors

        /// <summary>
        /// A new group keeps ID 0 until saved, which is what lets Code be set and makes OnSave
        /// choose Insert.
        /// </summary>
        public InventoryGroup()
        {
            record.fGroupGPPercent = 0;
        }

        /// <summary>
        /// Loads the row with this ID into record.
        /// </summary>
        public InventoryGroup(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Unlike GetByCode, a code that matches no row raises an exception here instead of
        /// returning null.
        /// </summary>
        public InventoryGroup(string code)
        {
            // The code is escaped before going into the criteria text, so a code of A'B becomes
            // StGroup = 'A''B'.
            int instanceId = DBGrpTbl.GetID(string.Format("StGroup = '{0}'", EscapeSqlLiteral(code)));

            if (instanceId == -1)
                throw new EvolutionException(string.Format("Inventory Group '{0}' not found", code));

            record.Get(instanceId);
        }


        #endregion

        #region Object Overrides

        public override string ToString()
        {
            return string.Format("Inventory group ({0})", this.Code);
        }

        #endregion

        #region Overridden functions from BusinessObject

        /// <summary>
        /// The code is validated before the database is written: empty codes are rejected first,
        /// then RejectDuplicate receives the ID of any existing row with the same code.
        /// </summary>
        protected internal override void OnSave()
        {
            RejectEmpty(Code, "Inventory group code cannot be empty.");
            RejectDuplicate(FindByCode(Code), new EvolutionException("An inventory group with code '{0}' already exists.", Code));
            // ID 0 marks a row that was never saved; any other ID is updated in place.
            if (this.ID == 0)
                record.Insert();
            else
                record.Update();
        }

        #endregion

        #region Public static functions

        /// <summary>
        /// The criteria text is passed through unescaped, and rows come back ordered by StGroup.
        /// </summary>
        public DataTable List(string criteria)
        {
            return DBGrpTbl.List(string.Empty, criteria, "StGroup");
        }

        /// <summary>
        /// The criteria is a raw SQL condition used as it stands; callers in this class treat -1 as
        /// no match.
        /// </summary>
        public static int Find(string criteria)
        {
            return DBGrpTbl.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return Find(string.Format("StGroup = '{0}'", EscapeSqlLiteral(code)));
        }

        /// <summary>
        /// Returns null rather than throwing when the criteria matches nothing.
        /// </summary>
        public static InventoryGroup Get(string criteria)
        {
            int instanceId = Find(criteria);

            if (instanceId == -1)
                return null;

            return new InventoryGroup(instanceId);
        }

        public static InventoryGroup GetByCode(string code)
        {
            int instanceId = FindByCode(code);

            if (instanceId == -1)
                return null;

            return new InventoryGroup(instanceId);
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null stays
        /// null, which string.Format then renders as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Public instance properties

        public override int ID
        {
            get { return record.idGrpTbl; }
        }


        /// <summary>
        /// Same row ID as ID, widened to long.
        /// </summary>
        public override long LongID
        {
            get { return record.idGrpTbl; }
        }

        /// <summary>
        /// Branch ID is kept on the record itself, so it is saved with the rest of the row.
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
        /// The code identifies the group in FindByCode, the code constructor and the duplicate
        /// check in OnSave.
        /// </summary>
        public String Code
        {
            get { return record.StGroup; }
            set
            {
                // Only a group that has not yet been saved (ID 0) may take a new code; once a row
                // exists the setter throws.
                if (this.ID != 0)
                    throw new EvolutionException("Modifying and cascading an inventory group code is not supported.");
                record.StGroup = value; ;
            }
        }

        public String Description
        {
            get { return record.Description; }
            set { record.Description = value; }
        }

        /// <summary>
        /// Reading builds a GLAccount only when nothing is cached and the link is positive, so a
        /// link of 0 reads as null.
        /// </summary>
        public GLAccount PurchasesAccount
        {
            get 
            {
                if ((purchasesAccount == null) && (record.PurchasesAccLink > 0))
                    purchasesAccount = new GLAccount(record.PurchasesAccLink);
                return purchasesAccount; 
            }
            set 
            {
                // RejectUnsaved runs before the link or cache is touched, so if it throws, both
                // keep their old values.
                RejectUnsaved(value);
                // Null clears the link to 0; otherwise the account's ID is stored and the object
                // itself becomes the cached value.
                if (value == null)
                    record.PurchasesAccLink = 0;
                else
                    record.PurchasesAccLink = value.ID;
                purchasesAccount = value;
            }
        }

        /// <summary>
        /// Raw link column behind PurchasesAccount; 0 means no account.
        /// </summary>
        public int PurchasesAccountID
        {
            get { return record.PurchasesAccLink; }
            set 
            {
                // The cache is dropped only on a real change, so setting the same ID keeps the
                // loaded account.
                if (value != record.PurchasesAccLink)
                {
                    record.PurchasesAccLink = value;
                    purchasesAccount = null;
                }
            }
        }

        /// <summary>
        /// Same lazy-load and cache pattern as PurchasesAccount, backed by SalesAccLink.
        /// </summary>
        public GLAccount SalesAccount
        {
            get 
            {
                if ((salesAccount == null) && (record.SalesAccLink > 0))
                    salesAccount = new GLAccount(record.SalesAccLink);
                return salesAccount; 
            }
            set 
            {
                RejectUnsaved(value);
                if (value == null)
                    record.SalesAccLink = 0;
                else
                    record.SalesAccLink = value.ID;
                salesAccount = value;
            }
        }

        public int SalesAccountID
        {
            get { return record.SalesAccLink; }
            set             
            {
                if (value != record.SalesAccLink)
                {
                    record.SalesAccLink = value;
                    salesAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by COSAccLink, with the same null-for-0 rule as the other accounts.
        /// </summary>
        public GLAccount CostOfSalesAccount
        {
            get 
            {
                if ((cosAccount == null) && (record.COSAccLink > 0))
                    cosAccount = new GLAccount(record.COSAccLink);
                return cosAccount; 
            }
            set 
            {
                RejectUnsaved(value);
                if (value == null)
                    record.COSAccLink = 0;
                else
                    record.COSAccLink = value.ID;
                cosAccount = value;
            }
        }

        public int CostOfSalesAccountID
        {
            get { return record.COSAccLink; }
            set
            {
                if (value != record.COSAccLink)
                {
                    record.COSAccLink = value;
                    cosAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by StockAccLink.
        /// </summary>
        public GLAccount StockAccount
        {
            get
            {
                if ((stockAccount == null) && (record.StockAccLink > 0))
                    stockAccount = new GLAccount(record.StockAccLink);
                return stockAccount; 
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.StockAccLink = 0;
                else
                    record.StockAccLink = value.ID;
                stockAccount = value;
            }
        }

        public int StockAccountID
        {
            get { return record.StockAccLink; }
            set
            {
                if (value != record.StockAccLink)
                {
                    record.StockAccLink = value;
                    stockAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by iStockCostVarianceAccID, not CostVarianceAccLink; that column belongs to
        /// PurchasesCostVarianceAccount.
        /// </summary>
        public GLAccount CostVarianceAccount
        {
            get 
            {
                if ((costVarAccount == null) && (record.iStockCostVarianceAccID > 0))
                    costVarAccount = new GLAccount(record.iStockCostVarianceAccID);
                return costVarAccount; 
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iStockCostVarianceAccID = 0;
                else
                    record.iStockCostVarianceAccID = value.ID;
                costVarAccount = value;
            }
        }

        public int CostVarianceAccountID
        {
            get { return record.iStockCostVarianceAccID; }
            set
            {
                if (value != record.iStockCostVarianceAccID)
                {
                    record.iStockCostVarianceAccID = value;
                    costVarAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by CostVarianceAccLink, while CostVarianceAccount uses iStockCostVarianceAccID.
        /// </summary>
        public GLAccount PurchasesCostVarianceAccount
        {
            get 
            {
                if ((purchCostVarAccount == null) && (record.CostVarianceAccLink > 0))
                    purchCostVarAccount = new GLAccount(record.CostVarianceAccLink);
                return purchCostVarAccount; 
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.CostVarianceAccLink = 0;
                else
                    record.CostVarianceAccLink = value.ID;
                purchCostVarAccount = value;
            }
        }

        public int PurchasesCostVarianceAccountID
        {
            get { return record.CostVarianceAccLink; }
            set
            {
                if (value != record.CostVarianceAccLink)
                {
                    record.CostVarianceAccLink = value;
                    purchCostVarAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by StockAdjustAccLink.
        /// </summary>
        public GLAccount AdjustmentAccount
        {
            get
            {
                if ((adjAccount == null) && (record.StockAdjustAccLink > 0))
                    adjAccount = new GLAccount(record.StockAdjustAccLink);
                return adjAccount; 
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.StockAdjustAccLink = 0;
                else
                    record.StockAdjustAccLink = value.ID;
                adjAccount = value;
            }
        }

        public int AdjustmentAccountID
        {
            get { return record.StockAdjustAccLink; }
            set
            {
                if (value != record.StockAdjustAccLink)
                {
                    record.StockAdjustAccLink = value;
                    adjAccount = null;
                }
            }
        }

        /// <summary>
        /// Backed by iWIPAccID.
        /// </summary>
        public GLAccount WipAccount
        {
            get
            {
                if ((wipAccount == null) && (record.iWIPAccID > 0))
                    wipAccount = new GLAccount(record.iWIPAccID);
                return wipAccount; 
            }
            set
            {
                RejectUnsaved(value);
                if (value == null)
                    record.iWIPAccID = 0;
                else
                    record.iWIPAccID = value.ID;
                wipAccount = value;
            }
        }

        public int WipAccountID
        {
            get { return record.iWIPAccID; }
            set
            {
                if (value != record.iWIPAccID)
                {
                    record.iWIPAccID = value;
                    wipAccount = null;
                }
            }
        }

        /// <summary>
        /// Starts at 0 for groups made with the parameterless constructor; loaded groups take the
        /// stored value.
        /// </summary>
        public double MinimumGPPercent
        {
            get { return record.fGroupGPPercent; }
            set { record.fGroupGPPercent = value; }
        }

        /// <summary>
        /// Raw SMtrxCol value behind SalesMatrix; the setter writes only the column.
        /// </summary>
        public int SalesMtrxID
        {
            get
            {
                return this.record.SMtrxCol;
            }
            set
            {
                this.record.SMtrxCol = value;
            }
        }

        /// <summary>
        /// Builds a CustomerDiscMatrixHeader on first read when SMtrxCol is positive; the setter
        /// caches the given header and copies its ID into SMtrxCol.
        /// </summary>
        public CustomerDiscMatrixHeader SalesMatrix
        {
            get
            {
                if ((salesDiscMatrixRow == null) && (record.SMtrxCol > 0))
                    salesDiscMatrixRow = new CustomerDiscMatrixHeader(record.SMtrxCol);
                return salesDiscMatrixRow;
            }
            set
            {
                salesDiscMatrixRow = value;
                record.SMtrxCol = salesDiscMatrixRow.ID;
            }
        }

        /// <summary>
        /// Raw PMtrxCol value behind PurchasesMatrix; the setter writes only the column.
        /// </summary>
        public int PurchasesMtrxID
        {
            get
            {
                return this.record.PMtrxCol;
            }
            set
            {
                this.record.PMtrxCol = value;
            }
        }

        /// <summary>
        /// Builds a SupplierDiscMatrixHeader on first read when PMtrxCol is positive; the setter
        /// caches the given header and copies its ID into PMtrxCol.
        /// </summary>
        public SupplierDiscMatrixHeader PurchasesMatrix
        {
            get
            {
                if ((purchasesDiscMatrixRow == null) && (record.PMtrxCol > 0))
                    purchasesDiscMatrixRow = new SupplierDiscMatrixHeader(record.PMtrxCol);
                return purchasesDiscMatrixRow;
            }
            set
            {
                purchasesDiscMatrixRow = value;
                record.PMtrxCol = purchasesDiscMatrixRow.ID;
            }
        }
        #endregion
    }
}
