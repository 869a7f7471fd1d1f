/*
 * Wraps one till row. A till is created empty and active, or loaded by ID or code, and OnSave
 * checks the code, the warehouse and code uniqueness before inserting or updating. On insert,
 * TillPrefix seeds every document numbering sequence of the till with next number 1, padding 4 and
 * a prefix made of the till code followed by the system default prefix for that document kind.
 * Docket numbers are issued through the static GetNextDocketNumber and CommitDocketNumber, which
 * pass the till to DocketNumberManager. The sequence state is exposed through read-only
 * properties.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents a retail till record with its associated methods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RetailTill : BranchedRecordBase {
        /// <summary>
        /// Backing row for every property; the till is unsaved while idTill is 0.
        /// </summary>
        internal DBRetailTill record = new DBRetailTill();

        /// <summary>
        /// A retail till record object constructor.
        /// </summary>
        public RetailTill() {
            // A new till starts active.
            record.bActive = true;
        }

        /// <summary>
        /// A retail till record object constructor.
        /// </summary>
        /// <param name="id">A retail till record identifier. The record will be loaded.</param>
        public RetailTill(int id) {
            record.Get(id);
        }

        /// <summary>
        /// A retail till record object constructor.
        /// </summary>
        /// <param name="code">An retail till record code. The record will be loaded.</param>
        public RetailTill(string code)
        {
            // GetID returns -1 when no till has the code. Here that becomes an exception, where
            // GetByCode returns null instead.
            int id = DBRetailTill.GetID(string.Format("cTillCode = '{0}'", EscapeQuotes(code)));
            if (id == -1)
                throw new EvolutionException("Retail till with code '{0}' does not exist.",
                    code);

            record.Get(id);
        }

        private static string EscapeQuotes(string value)
        {
            // Doubles single quotes so the code stays one SQL string literal: A'B becomes A''B. A
            // null passes through, and string.Format renders it as empty, so a null code searches
            // for an empty code.
            return value == null ? null : value.Replace("'", "''");
        }

        public override string ToString()
        {
          // GetType().Name gives the runtime class name, so a till coded T01 prints as RetailTill:
          // T01, and one with no code as RetailTill: (Unknown).
          return string.Format("{0}: {1}", GetType().Name, string.IsNullOrEmpty(Code) ? "(Unknown)" : Code);
        }

        protected internal override void OnSave() {
            // All checks run before any write, so a failed check leaves the row unsaved.
            RejectEmpty(Code, "Retail till code cannot be empty.");

            if (Warehouse == null)
                throw new EvolutionException("A warehouse needs to be specified for retail till : '{0}'.", Code);

            // RejectDuplicate receives the ID of whichever till already holds this code.
            RejectDuplicate(FindByCode(Code),
                new EvolutionException("A retail till with code '{0}' already exists.", Code));

            // Only a new till gets its sequences seeded, and this happens before Insert so they go
            // into the inserted row. An update keeps the stored sequences even if the default
            // prefixes have changed since.
            if (ID == 0) {
                this.TillPrefix(Code);
                this.record.Insert();
            } else {
                record.Update();
            }
        }

        /// <summary>
        /// Return a list of retail tills matching the criteria in an System.Data.DataTable.
        /// </summary>
        /// <param name="condition">An SQL WHERE clause that can be compiled against the DBRetailTill table.</param>
        public static DataTable List(string criteria) {
            // criteria is applied as the condition, with no joins.
            return DBRetailTill.List(string.Empty, criteria);
        }
        
        /// <summary>
        /// Return a list of retail tills, ones with pending receipts, matching the criteria in an System.Data.DataTable. 
        /// </summary>
        /// <returns>A System.Data.DataTable containing the records matching the criteria. The table schema matches DBRetailTill.</returns>
        public static DataTable _ListCurrentBranch(string criteria) {
            // Passes criteria through CombineBranchFilter with the _retTill_iBranchID column
            // before listing.
            return List(CombineBranchFilter(criteria, "_retTill_iBranchID"));
        }

        /// <summary>
        /// Search the database for the index of a retail docket till matching the criteria.
        /// </summary>
        public static int Find(string criteria) {
            // Returns -1 when nothing matches; Get, GetByCode and the code constructor test for
            // that value.
            return DBRetailTill.GetID(criteria);
        }

        /// <summary>
        /// Search for the identifier of a till by code.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int FindByCode(string code)
        {
            return Find(string.Format("cTillCode = '{0}'", EscapeQuotes(code)));
        }

        /// <summary>
        /// Get a retail till by it's where clause.
        /// </summary>
        /// <param name="criteria">An SQL criteria string.</param>
        /// <returns>The POS Code</returns>
        public static RetailTill Get(string criteria) {
            // Returns null rather than throwing when no till matches.
            int id = Find(criteria);
            return id == -1 ? null : new RetailTill(id);
        }

        /// <summary>
        /// Get a retail till by it's code.
        /// </summary>
        public static RetailTill GetByCode(string code)
        {
            int id = FindByCode(code);
            return id == -1 ? null : new RetailTill(id);
        }

        /// <summary>
        /// Seeds every sequence the same way: next 1, padding 4, and the till code joined to the
        /// default prefix for that RetailTransactions kind. A till coded T01 therefore gets an
        /// invoice prefix of T01 followed by the invoice default. Each default prefix is read once,
        /// when the till is inserted.
        /// </summary>
        private void TillPrefix(string code) {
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

            // The keep-aside prefix is stored in iAutoNumKeepAsidePrefix, the field that
            // AutoNumKeepAsidePrefix reads back.
            record.iAutoNumKeepAsideNext = 1;
            record.iAutoNumKeepAsidePad = 4;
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

        #region Public access members
        public static string GetNextDocketNumber(RetailTill till, RetailTransactions retailTrans)
        {
          // Numbers come from DocketNumberManager for the given till and transaction kind;
          // RetailTender.OnPost calls this for its ledger Reference and Reference2 values.
          return DocketNumberManager.Provision(till, retailTrans);
        }

        public static int CommitDocketNumber(RetailTill till, RetailTransactions retailTrans)
        {
          // Static like GetNextDocketNumber and takes the till explicitly; the int result is
          // whatever DocketNumberManager.CommitDocketNumber returns.
          return DocketNumberManager.CommitDocketNumber(till, retailTrans);
        }

        /// <summary>
        /// Cache for the Warehouse property, kept in step with record.iWarehouseID by its setter.
        /// </summary>
        private Warehouse wareHouse;

        /// <summary>
        /// Read-Only. Get the retail till number index.
        /// </summary>
        override public int ID {
            // ID and LongID both read idTill, which stays 0 until the row is inserted.
            get { return record.idTill; }
        }

        override public long LongID {
            get { return record.idTill; }
        }

        /// <summary>
        /// The branch accessors map BranchedRecordBase's branch onto record.BranchID.
        /// </summary>
        internal override int getBranchID() {
            return record.BranchID;
        }

        internal override void setBranchID(int value) {
            record.BranchID = value;
        }

        /// <summary>
        /// Get/Set the retail till number code.
        /// </summary>
        public string Code {
            get { return record.cTillCode; }
            set {
                // Once the till is saved (ID not 0), its code is fixed, though assigning the same
                // value is still allowed. A new till may change its code freely before saving, and
                // the code also seeds every sequence prefix at insert.
                if (ID != 0 && record.cTillCode != value)
                    throw new EvolutionException("An existing retail till's code cannot be changed");
                record.cTillCode = value;
            }
        }

        /// <summary>
        /// Get/Set whether the retail till represented by the record is active.
        /// </summary>
        public bool Active {
            // Only this flag, Code and Warehouse are writable; the sequence properties are
            // read-only.
            get { return record.bActive; }
            set { record.bActive = value; }
        }

        
        /// <summary>
        /// Get the index of the agent that is currently logged in at the till.
        /// </summary>
        public int CurrentAgentID
        {
            // Read-only here; this class never writes iCurrentAgentID.
            get { return record.iCurrentAgentID; }
        }

        public bool AutoNumPrependBranch {
            // Read straight from the row; TillPrefix does not set it.
            get { return record.bAutoNumPrependBranch; }
        }

        /// <summary>
        /// Invoice sequence, seeded from RetailTransactions.Invoice. Like every AutoNum property,
        /// it returns the value held in this object's row as loaded or seeded, without reading the
        /// database again.
        /// </summary>
        public int AutoNumInvNext {
            get { return record.iAutoNumInvNext; }
        }

        public int AutoNumInvPad {
            get { return record.iAutoNumInvPad; }
        }

        public string AutoNumInvPrefix {
            get { return record.cAutoNumInvPrefix; }
        }

        /// <summary>
        /// Order sequence, seeded from RetailTransactions.Order.
        /// </summary>
        public int AutoNumOrdNext {
            get { return record.iAutoNumOrdNext; }
        }

        public int AutoNumOrdPad {
            get { return record.iAutoNumOrdPad; }
        }

        public string AutoNumOrdPrefix {
            get { return record.cAutoNumOrdPrefix; }
        }

        /// <summary>
        /// Credit note sequence, seeded from RetailTransactions.CreditNote; RetailTender.OnPost
        /// draws its return references from this kind.
        /// </summary>
        public int AutoNumCrnNext {
            get { return record.iAutoNumCrnNext; }
        }

        public int AutoNumCrnPad {
            get { return record.iAutoNumCrnPad; }
        }

        public string AutoNumCrnPrefix {
            get { return record.cAutoNumCrnPrefix; }
        }

        /// <summary>
        /// Quote sequence, seeded from RetailTransactions.Quote.
        /// </summary>
        public int AutoNumQuoNext {
            get { return record.iAutoNumQuoNext; }
        }

        public int AutoNumQuoPad {
            get { return record.iAutoNumQuoPad; }
        }

        public  string AutoNumQuoPrefix {
            get { return record.cAutoNumQuoPrefix; }
        }

        /// <summary>
        /// Get/Set the retail till's location.
        /// </summary>
        public Warehouse Warehouse {
            // Loaded on first read and cached; a till with an iWarehouseID of 0 or less gives
            // null, which OnSave rejects.
            get {
                if (wareHouse == null) {
                    if (record.iWarehouseID > 0)
                        wareHouse = new Warehouse(record.iWarehouseID);
                    else
                        return null;
                }
                return wareHouse;
            }
            set {
                // value must not be null, because its ID is read unconditionally.
                wareHouse = value;
                record.iWarehouseID = value.ID;
            }
        }

        /// <summary>
        /// Cash-up sequence, seeded from RetailTransactions.Cashup.
        /// </summary>
        public int AutoNumCashUpNext {
            get { return record.iAutoNumCashUpNext; }
        }

        public int AutoNumCashUpPad {
            get { return record.iAutoNumCashUpPad; }
        }

        public string AutoNumCashUpPrefix {
            get { return record.cAutoNumCashUpPrefix; }
        }

        /// <summary>
        /// Petty cash sequence, seeded from RetailTransactions.PettyCash.
        /// </summary>
        public int AutoNumPettyCashNext {
            get { return record.iAutoNumPettyCashNext; }
        }

        public int AutoNumPettyCashPad {
            get { return record.iAutoNumPettyCashPad; }
        }

        public string AutoNumPettyCashPrefix {
            get { return record.cAutoNumPettyCashPrefix; }
        }

        /// <summary>
        /// Cash pickup sequence, seeded from RetailTransactions.CashPickup.
        /// </summary>
        public int AutoNumCashPickupNext {
            get { return record.iAutoNumCashPickupNext; }
        }

        public int AutoNumCashPickupPad {
            get { return record.iAutoNumCashPickupPad; }
        }

        public string AutoNumCashPickupPrefix {
            get { return record.cAutoNumCashPickupPrefix; }
        }

        /// <summary>
        /// Receipt sequence, seeded from RetailTransactions.Receipt.
        /// </summary>
        public int AutoNumReceiptNext {
          get { return record.iAutoNumReceiptNext; }
        }

        public int AutoNumReceiptPad {
          get { return record.iAutoNumReceiptPad; }
        }

        public string AutoNumReceiptPrefix {
          get { return record.cAutoNumReceiptPrefix; }
        }

        /// <summary>
        /// Refund sequence, seeded from RetailTransactions.Refund.
        /// </summary>
        public int AutoNumRefundNext {
          get { return record.iAutoNumRefundNext; }
        }

        public int AutoNumRefundPad {
          get { return record.iAutoNumRefundPad; }
        }

        public string AutoNumRefundPrefix {
          get { return record.cAutoNumRefundPrefix; }
        }

        /// <summary>
        /// Lay-by receipt sequence, seeded from RetailTransactions.LaybyReceipt.
        /// </summary>
        public int AutoNumLayByReceiptNext {
          get { return record.iAutoNumLayByReceiptNext; }
        }

        public int AutoNumLayByReceiptPad {
          get { return record.iAutoNumLayByReceiptPad; }
        }

        public string AutoNumLayByReceiptPrefix {
          get { return record.cAutoNumLayByReceiptPrefix; }
        }

        /// <summary>
        /// Lay-by refund sequence, seeded from RetailTransactions.LaybyRefund.
        /// </summary>
        public int AutoNumLayByRefundNext {
          get { return record.iAutoNumLayByRefundNext; }
        }

        public int AutoNumLayByRefundPad {
          get { return record.iAutoNumLayByRefundPad; }
        }

        public string AutoNumLayByRefundPrefix {
          get { return record.cAutoNumLayByRefundPrefix; }
        }

        /// <summary>
        /// Delivery note sequence, seeded from RetailTransactions.DeliverNote; RetailTender.OnPost
        /// takes an invoice's Reference2 from this kind.
        /// </summary>
        public int AutoNumDeliveryNoteNext {
          get { return record.iAutoNumDelivNoteNext; }
        }

        public int AutoNumDeliveryNotePad {
          get { return record.iAutoNumDelivNotePad; }
        }

        public string AutoNumDeliveryNotePrefix {
          get { return record.cAutoNumDelivNotePrefix; }
        }

        /// <summary>
        /// Lay-by sequence, seeded from RetailTransactions.Layby.
        /// </summary>
        public int AutoNumLayByNext {
          get { return record.iAutoNumLayByNext; }
        }

        public int AutoNumLayByPad {
          get { return record.iAutoNumLayByPad; }
        }

        public string AutoNumLayByPrefix {
          get { return record.cAutoNumLayByPrefix; }
        }

        /// <summary>
        /// Keep-aside sequence, seeded from RetailTransactions.KeepAside.
        /// </summary>
        public int AutoNumKeepAsideNext {
          get { return record.iAutoNumKeepAsideNext; }
        }

        public int AutoNumKeepAsidePad {
          get { return record.iAutoNumKeepAsidePad; }
        }

        public string AutoNumKeepAsidePrefix {
            get { return record.iAutoNumKeepAsidePrefix; }
        }

        /// <summary>
        /// Cash drawer handover sequence, seeded from RetailTransactions.CashDrawerHandover.
        /// </summary>
        public int AutoNumCashDrawerHandOverNext {
            get { return record.iAutoNumCashDrawerHandoverNext; }
        }
          
        public int AutoNumCashDrawerHandOverPad {
            get { return record.iAutoNumCashDrawerHandoverPad; }
        }

        public string AutoNumCashDrawerHandOverPrefix {
            get { return record.cAutoNumCashDrawerHandoverPrefix; }
        }

        /// <summary>
        /// Goods issue voucher sequence, seeded from RetailTransactions.GoodsIssueVoucher into the
        /// iAutoNumGIV fields.
        /// </summary>
        public int AutoNumGoodsIssueVoucherNext {
            get { return record.iAutoNumGIVNext; }
        }

        public int AutoNumGoodsIssueVoucherPad {
            get { return record.iAutoNumGIVPad; }
        }

        public string AutoNumGoodsIssueVoucherPrefix {
            get { return record.cAutoNumGIVPrefix; }
        }

        /// <summary>
        /// Customer goods return sequence, seeded from RetailTransactions.CustomerGoodsReturn into
        /// the iAutoNumCGR fields.
        /// </summary>
        public int AutoNumCustomerGoodsReturnNext {
            get { return record.iAutoNumCGRNext; }
        }

        public int AutoNumCustomerGoodsReturnPad {
            get { return record.iAutoNumCGRPad; }
        }

        public string AutoNumCustomerGoodsReturnPrefix {
            get { return record.cAutoNumCGRPrefix; }
        }
        #endregion
    }
}
