/*
 * Wraps one retail till record (a DBRetailTill) so it can be loaded, looked up, validated and
 * saved, and exposes its per-document numbering values. A till loads by ID or by till code. Static
 * helpers query the table by free-form criteria, by escaped code, or limited to a branch column.
 * OnSave checks the code, the warehouse and that no other row holds the same code. It then either
 * inserts a new row after seeding every numbering field from the code, or updates the existing
 * row. Docket numbers are handed to DocketNumberManager, and the numbering values are exposed
 * through read-only properties.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// AutoDual exposes the class's members to COM clients through a generated dual interface.
    /// Every persisted value lives in record, and the properties read and write it directly. The
    /// only object kept beside it is the cached warehouse.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class RetailTill : BranchedRecordBase
    {
        #region DBFields

        /// <summary>
        /// Cache for the Warehouse property. It is filled from record.iWarehouseID on first read,
        /// or by the setter.
        /// </summary>
        private Warehouse wareHouse;
        internal DBRetailTill record = new DBRetailTill();

        #endregion

        #region Constructors

        /// <summary>
        /// A new till starts active. OnSave inserts it while its ID is still 0.
        /// </summary>
        public RetailTill()
        {
            record.bActive = true;
        }

        public RetailTill(int id)
        {
            record.Get(id);
        }

        public RetailTill(string code)
        {
            // The code is matched exactly on cTillCode. A null code becomes empty, and each single
            // quote is doubled so it stays inside the SQL string literal; for example, A'1 gives
            // cTillCode = 'A''1'.
            int id = DBRetailTill.GetID(String.Format("cTillCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
            // GetID answers -1 when no row matches. This constructor throws rather than leave an
            // unloaded till, whereas GetByCode returns null for the same miss.
            if (id == -1)
            {
                throw new EvolutionException("Retail till with code '{0}' does not exist.", code);
            }
            record.Get(id);
        }

        #endregion

        #region Base Overrides

        public override string ToString()
        {
            // Falls back to (Unknown) for a null or empty code. GetType().Name reports a derived
            // class's own name, so a till coded T01 prints as RetailTill: T01.
            string _code = string.IsNullOrEmpty(Code) ? "(Unknown)" : Code;
            return string.Format("{0}: {1}", GetType().Name, _code);
        }
        /// <summary>
        /// The checks run in order, so an empty code is reported before a missing warehouse, and
        /// both are reported before the duplicate lookup goes to the database.
        /// </summary>
        protected internal override void OnSave()
        {
            RejectEmpty(Code, "Retail till code cannot be empty.");

            // This reads the property rather than the field, so a till loaded with a positive
            // iWarehouseID passes without the warehouse ever being set explicitly.
            if (this.Warehouse == null)
            {
                throw new EvolutionException("A warehouse needs to be specified for retail till : '{0}'.", this.Code);
            }

            // FindByCode gives the ID of any row already holding this code, or -1 when there is
            // none. RejectDuplicate receives that ID together with the exception to raise.
            RejectDuplicate(FindByCode(Code), new EvolutionException("A retail till with code '{0}' already exists.", Code));
            // ID 0 means the record has not been inserted yet. Only this path seeds the numbering
            // fields, so later saves leave the running counters as they stand.
            if (ID == default(int))
            {
                TillPrefix(Code);
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Criteria is passed through as a raw filter expression, so callers must quote and escape
        /// any values in it the way FindByCode does.
        /// </summary>
        public static DataTable List(string criteria)
        {
            return DBRetailTill.List(string.Empty, criteria);
        }
        /// <summary>
        /// CombineBranchFilter joins the caller's criteria with a filter on the till branch column
        /// _retTill_iBranchID.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retTill_iBranchID"));
        }

        public static int Find(string criteria)
        {
            return DBRetailTill.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            return Find(String.Format("cTillCode = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns null when nothing matches rather than throwing, and otherwise loads a fresh till
        /// by the found ID.
        /// </summary>
        public static RetailTill Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
            {
                return null;
            }
            return new RetailTill(id);
        }

        public static RetailTill GetByCode(string code)
        {
            int id = FindByCode(code);
            if (id == -1)
            {
                return null;
            }
            return new RetailTill(id);
        }
        /// <summary>
        /// Seeds all seventeen document numbering sets on a new till. Each counter starts at 1 and
        /// each pad at 4. Each prefix is the till code followed by the default prefix that
        /// Defaults.GetRetailTillPrefix returns for that transaction type; for example, code T01
        /// with a default of INV gives T01INV.
        /// </summary>
        private void TillPrefix(string code)

        {
            record.iAutoNumInvNext = 1;
            record.iAutoNumInvPad = 4;
            record.cAutoNumInvPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Invoice));

            record.iAutoNumOrdNext = 1;
            record.iAutoNumOrdPad = 4;
            record.cAutoNumOrdPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Order));
            
            record.iAutoNumCrnNext = 1;
            record.iAutoNumCrnPad = 4;
            record.cAutoNumCrnPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.CreditNote));
            
            record.iAutoNumQuoNext = 1;
            record.iAutoNumQuoPad = 4;
            record.cAutoNumQuoPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Quote));
            
            record.iAutoNumCashUpNext = 1;
            record.iAutoNumCashUpPad = 4;
            record.cAutoNumCashUpPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Cashup));
            
            record.iAutoNumPettyCashNext = 1;
            record.iAutoNumPettyCashPad = 4;
            record.cAutoNumPettyCashPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.PettyCash));
            
            record.iAutoNumCashPickupNext = 1;
            record.iAutoNumCashPickupPad = 4;
            record.cAutoNumCashPickupPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.CashPickup));
            
            record.iAutoNumReceiptNext = 1;
            record.iAutoNumReceiptPad = 4;
            record.cAutoNumReceiptPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Receipt));
            
            record.iAutoNumRefundNext = 1;
            record.iAutoNumRefundPad = 4;
            record.cAutoNumRefundPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Refund));
            
            record.iAutoNumLayByReceiptNext = 1;
            record.iAutoNumLayByReceiptPad = 4;
            record.cAutoNumLayByReceiptPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.LaybyReceipt));
            
            record.iAutoNumLayByRefundNext = 1;
            record.iAutoNumLayByRefundPad = 4;
            record.cAutoNumLayByRefundPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.LaybyRefund));
            
            record.iAutoNumDelivNoteNext = 1;
            record.iAutoNumDelivNotePad = 4;
            record.cAutoNumDelivNotePrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.DeliverNote));
            
            record.iAutoNumLayByNext = 1;
            record.iAutoNumLayByPad = 4;
            record.cAutoNumLayByPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.Layby));
            
            record.iAutoNumKeepAsideNext = 1;
            record.iAutoNumKeepAsidePad = 4;
            // The keep-aside prefix is stored in the field named iAutoNumKeepAsidePrefix, which
            // the AutoNumKeepAsidePrefix property also reads.
            record.iAutoNumKeepAsidePrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.KeepAside));
            
            record.iAutoNumCashDrawerHandoverNext = 1;
            record.iAutoNumCashDrawerHandoverPad = 4;
            record.cAutoNumCashDrawerHandoverPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.CashDrawerHandover));

            record.iAutoNumGIVNext = 1;
            record.iAutoNumGIVPad = 4;
            record.cAutoNumGIVPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.GoodsIssueVoucher));

            record.iAutoNumCGRNext = 1;
            record.iAutoNumCGRPad = 4;
            record.cAutoNumCGRPrefix = string.Format("{0}{1}", code, Defaults.GetRetailTillPrefix(RetailTransactions.CustomerGoodsReturn));
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Return a document number to use based on the transaction.
        /// </summary>
        /// <param name="till">The till you are doing the retail on.</param>
        /// <param name="retailTrans">The type of retail transaction you are completing.</param>
        public static string GetNextDocketNumber(RetailTill till, RetailTransactions retailTrans)
        {
           // Hands the till and transaction type to DocketNumberManager.Provision for a number
           // string. CommitDocketNumber below is a separate call on the same manager and returns
           // an int.
           return DocketNumberManager.Provision(till, retailTrans);
        }

        public static int CommitDocketNumber(RetailTill till, RetailTransactions retailTrans)
        {
            return DocketNumberManager.CommitDocketNumber(till, retailTrans);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both IDs come from idTill, so LongID stays within the int range.
        /// </summary>
        override public int ID { get { return record.idTill; } }
        override public long LongID { get { return record.idTill;} }

        /// <summary>
        /// These overrides let BranchedRecordBase read and write the branch stored on the record.
        /// </summary>
        internal override int getBranchID()
        {
           return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;          
        }

        public string Code
        {
            get { return record.cTillCode; }
            set
            {
                // Once the till has an ID its code is fixed, which keeps it consistent with the
                // prefixes built from it at insert. Assigning the same code again is still
                // allowed, as is any change before the first save.
                if (ID != default(int) && record.cTillCode != value)
                {
                    throw new EvolutionException("An existing retail till's code cannot be changed");
                }
                record.cTillCode = value;
            }
        }

        public bool Active
        {
            get { return record.bActive; }
            set { record.bActive = value; }
        }

        /// <summary>
        /// Read-only here; nothing in this class writes iCurrentAgentID.
        /// </summary>
        public int CurrentAgentID { get { return record.iCurrentAgentID; } }

        public bool AutoNumPrependBranch { get { return record.bAutoNumPrependBranch; } }

        /// <summary>
        /// The numbering properties are read-only views of the record, and within this class they
        /// are written only by TillPrefix when a new till is inserted.
        /// </summary>
        public int AutoNumInvNext { get { return record.iAutoNumInvNext; } }
        public int AutoNumInvPad { get { return record.iAutoNumInvPad; } }
        public string AutoNumInvPrefix { get { return record.cAutoNumInvPrefix; } }

        public int AutoNumOrdNext { get { return record.iAutoNumOrdNext; } }
        public int AutoNumOrdPad { get { return record.iAutoNumOrdPad; } }
        public string AutoNumOrdPrefix { get { return record.cAutoNumOrdPrefix; } }

        public int AutoNumCrnNext { get { return record.iAutoNumCrnNext; } }
        public int AutoNumCrnPad { get { return record.iAutoNumCrnPad; } }
        public string AutoNumCrnPrefix { get { return record.cAutoNumCrnPrefix; } }

        public int AutoNumQuoNext { get { return record.iAutoNumQuoNext; } }
        public int AutoNumQuoPad { get { return record.iAutoNumQuoPad; } }
        public string AutoNumQuoPrefix { get { return record.cAutoNumQuoPrefix; } }

        public Warehouse Warehouse
        {
            get
            {
                // Loads the warehouse once from a positive iWarehouseID and caches it. With no ID
                // it returns null without caching anything, so a later read can still load it.
                if (wareHouse == null)
                {
                    if (record.iWarehouseID > 0)
                    {
                        wareHouse = new Warehouse(record.iWarehouseID);
                    }
                    else
                    {
                        return null;
                    }
                }
                return wareHouse;

            }
            set
            {
                // Expects a non-null warehouse, since its ID is copied into the record straight
                // away.
                wareHouse = value;
                record.iWarehouseID = value.ID;
            }
        }

        public int AutoNumCashUpNext { get { return record.iAutoNumCashUpNext; } }
        public int AutoNumCashUpPad { get { return record.iAutoNumCashUpPad; } }
        public string AutoNumCashUpPrefix { get { return record.cAutoNumCashUpPrefix; } }

        public int AutoNumPettyCashNext { get { return record.iAutoNumPettyCashNext; } }
        public int AutoNumPettyCashPad { get { return record.iAutoNumPettyCashPad; } }
        public string AutoNumPettyCashPrefix { get { return record.cAutoNumPettyCashPrefix; } }

        public int AutoNumCashPickupNext { get { return record.iAutoNumCashPickupNext; } }
        public int AutoNumCashPickupPad { get { return record.iAutoNumCashPickupPad; } }
        public string AutoNumCashPickupPrefix { get { return record.cAutoNumCashPickupPrefix; } }

        public int AutoNumReceiptNext { get { return record.iAutoNumReceiptNext; } }
        public int AutoNumReceiptPad { get { return record.iAutoNumReceiptPad; } }
        public string AutoNumReceiptPrefix { get { return record.cAutoNumReceiptPrefix; } }

        public int AutoNumRefundNext { get { return record.iAutoNumRefundNext; } }
        public int AutoNumRefundPad { get { return record.iAutoNumRefundPad; } }
        public string AutoNumRefundPrefix { get { return record.cAutoNumRefundPrefix; } }

        public int AutoNumLayByReceiptNext { get { return record.iAutoNumLayByReceiptNext; } }
        public int AutoNumLayByReceiptPad { get { return record.iAutoNumLayByReceiptPad; } }
        public string AutoNumLayByReceiptPrefix { get { return record.cAutoNumLayByReceiptPrefix; } }

        public int AutoNumLayByRefundNext { get { return record.iAutoNumLayByRefundNext; } }
        public int AutoNumLayByRefundPad { get { return record.iAutoNumLayByRefundPad; } }
        public string AutoNumLayByRefundPrefix { get { return record.cAutoNumLayByRefundPrefix; } }

        public int AutoNumDeliveryNoteNext { get { return record.iAutoNumDelivNoteNext; } }
        public int AutoNumDeliveryNotePad { get { return record.iAutoNumDelivNotePad; } }
        public string AutoNumDeliveryNotePrefix { get { return record.cAutoNumDelivNotePrefix; } }

        public int AutoNumLayByNext { get { return record.iAutoNumLayByNext; } }
        public int AutoNumLayByPad { get { return record.iAutoNumLayByPad; } }
        public string AutoNumLayByPrefix { get { return record.cAutoNumLayByPrefix; } }

        public int AutoNumKeepAsideNext { get { return record.iAutoNumKeepAsideNext; } }
        public int AutoNumKeepAsidePad { get { return record.iAutoNumKeepAsidePad; } }
        public string AutoNumKeepAsidePrefix { get { return record.iAutoNumKeepAsidePrefix; } }

        public int AutoNumCashDrawerHandOverNext { get { return record.iAutoNumCashDrawerHandoverNext; } }
        public int AutoNumCashDrawerHandOverPad { get { return record.iAutoNumCashDrawerHandoverPad; } }
        public string AutoNumCashDrawerHandOverPrefix { get { return record.cAutoNumCashDrawerHandoverPrefix; } }

        public int AutoNumGoodsIssueVoucherNext { get { return record.iAutoNumGIVNext; } }
        public int AutoNumGoodsIssueVoucherPad { get { return record.iAutoNumGIVPad; } }
        public string AutoNumGoodsIssueVoucherPrefix { get { return record.cAutoNumGIVPrefix; } }

        public int AutoNumCustomerGoodsReturnNext { get { return record.iAutoNumCGRNext; } }
        public int AutoNumCustomerGoodsReturnPad { get { return record.iAutoNumCGRPad; } }
        public string AutoNumCustomerGoodsReturnPrefix { get { return record.cAutoNumCGRPrefix; } }

        #endregion
    }
}
