/*
 * Hands out document numbers for retail dockets on a till, one separate counter per transaction
 * type, each stored as a column on the till's _retTill row. CommitDocketNumber advances the chosen
 * counter in the database and returns the new value. Provision only formats the value held in
 * memory on the RetailTill object as prefix plus zero-padded number, and it does not touch the
 * database. Both methods pick their column, or their till property, with a switch on
 * RetailTransactions.
 */
using System;
using System.Data.SqlClient;
using SyreTra.Internal.Database;

namespace SyreTra
{
    internal static class DocketNumberManager
    {
        /// <summary>
        /// The parameters of the two methods have the same names and shadow these fields, so the
        /// methods read only their arguments.
        /// </summary>
        private static RetailTransactions retailTrans;
        private static RetailTill till;
        /// <summary>
        /// Runs the increment and then the read in one batch, so the command returns the counter
        /// value after the increment.
        /// </summary>
        private const string sqlIncInvoiceDocket = @"update _retTill 
                                                        set iAutoNumInvNext = iAutoNumInvNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumInvNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Same increment-and-read pattern on the order counter; every constant below differs only
        /// in its column.
        /// </summary>
        private const string sqlIncOrderDocket = @"update _retTill
                                                        set iAutoNumOrdNext = iAutoNumOrdNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumOrdNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Delivery-note counter column.
        /// </summary>
        private const string sqlIncDelivNoteDocket = @"update _retTill
                                                        set iAutoNumDelivNoteNext = iAutoNumDelivNoteNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumDelivNoteNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Credit-note counter column.
        /// </summary>
        private const string sqlIncCreditNoteDocket = @"update _retTill
                                                        set iAutoNumCrnNext = iAutoNumCrnNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCrnNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Quote counter column.
        /// </summary>
        private const string sqlIncQuoteDocket = @"update _retTill
                                                        set iAutoNumQuoNext = iAutoNumQuoNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumQuoNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Lay-by counter column.
        /// </summary>
        private const string sqlIncLayByDocket = @"update _retTill
                                                        set iAutoNumLayByNext = iAutoNumLayByNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Keep-aside counter column.
        /// </summary>
        private const string sqlIncKeepAsideDocket = @"update _retTill
                                                        set iAutoNumKeepAsideNext = iAutoNumKeepAsideNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumKeepAsideNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Goods-issue-voucher counter column.
        /// </summary>
        private const string sqlIncGIVDocket = @"update _retTill
                                                        set iAutoNumGIVNext = iAutoNumGIVNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumGIVNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Customer-goods-return counter column.
        /// </summary>
        private const string sqlIncCGRDocket = @"update _retTill
                                                        set iAutoNumCGRNext = iAutoNumCGRNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCGRNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Cash-up counter column.
        /// </summary>
        private const string sqlIncCashUpDocket = @"update _retTill
                                                        set iAutoNumCashUpNext = iAutoNumCashUpNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashUpNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Cash-drawer-handover counter column, whose name is longer than the RetailTill property
        /// prefix used in Provision.
        /// </summary>
        private const string sqlIncCashHandoverDocket = @"update _retTill
                                                        set iAutoNumCashDrawerHandoverNext = iAutoNumCashDrawerHandoverNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashDrawerHandoverNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Petty-cash counter column.
        /// </summary>
        private const string sqlIncPettyCashDocket = @"update _retTill
                                                        set iAutoNumPettyCashNext = iAutoNumPettyCashNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumPettyCashNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Cash-pickup counter column.
        /// </summary>
        private const string sqlIncCashPickupDocket = @"update _retTill
                                                        set iAutoNumCashPickupNext = iAutoNumCashPickupNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashPickupNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Receipt counter column.
        /// </summary>
        private const string sqlIncReceiptDocket = @"update _retTill
                                                        set iAutoNumReceiptNext = iAutoNumReceiptNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumReceiptNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Refund counter column.
        /// </summary>
        private const string sqlIncRefundDocket = @"update _retTill
                                                        set iAutoNumRefundNext = iAutoNumRefundNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumRefundNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Lay-by receipt counter column.
        /// </summary>
        private const string sqlIncLayByReceiptDocket = @"update _retTill
                                                        set iAutoNumLayByReceiptNext = iAutoNumLayByReceiptNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByReceiptNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Lay-by refund counter column.
        /// </summary>
        private const string sqlIncLayByRefundDocket = @"update _retTill
                                                        set iAutoNumLayByRefundNext = iAutoNumLayByRefundNext + 1
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByRefundNext
                                                        from _retTill
                                                        where idTill = @tillID and isnull(_retTill_iBranchID, 0) = @branchID";

        /// <summary>
        /// Both fields start out empty.
        /// </summary>
        static DocketNumberManager()
        {
            retailTrans = RetailTransactions.None;
            till = null;
        }

        /// <summary>
        /// Matches the row by till ID and by the context branch's ID, with a null branch column
        /// compared as 0, so a till row with no branch matches a context branch of ID 0.
        /// </summary>
        internal static int CommitDocketNumber(RetailTill till, RetailTransactions retailTrans)
        {
            SqlCommand command = DatabaseContext.DBConnection.CreateCommand();
            // Both parameters are set before the switch because every SQL text uses both of them.
            command.Parameters.AddWithValue("@tillID", till.ID);
            command.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);

            #region initialise command text
            switch (retailTrans)
            {
                // None gets no SQL text at all, unlike the unknown values that reach default.
                case RetailTransactions.None:
                    command.CommandText = string.Empty;
                    break;

                case RetailTransactions.Invoice:
                    command.CommandText = sqlIncInvoiceDocket;
                    break;

                case RetailTransactions.Order:
                    command.CommandText = sqlIncOrderDocket;
                    break;

                case RetailTransactions.DeliverNote:
                    command.CommandText = sqlIncDelivNoteDocket;
                    break;

                case RetailTransactions.CreditNote:
                    command.CommandText = sqlIncCreditNoteDocket;
                    break;

                case RetailTransactions.Quote:
                    command.CommandText = sqlIncQuoteDocket;
                    break;

                case RetailTransactions.Layby:
                    command.CommandText = sqlIncLayByDocket;
                    break;

                case RetailTransactions.KeepAside:
                    command.CommandText = sqlIncKeepAsideDocket;
                    break;

                case RetailTransactions.GoodsIssueVoucher:
                    command.CommandText = sqlIncGIVDocket;
                    break;

                case RetailTransactions.CustomerGoodsReturn:
                    command.CommandText = sqlIncCGRDocket;
                    break;

                case RetailTransactions.Cashup:
                    command.CommandText = sqlIncCashUpDocket;
                    break;

                case RetailTransactions.CashDrawerHandover:
                    command.CommandText = sqlIncCashHandoverDocket;
                    break;

                case RetailTransactions.PettyCash:
                    command.CommandText = sqlIncPettyCashDocket;
                    break;

                case RetailTransactions.CashPickup:
                    command.CommandText = sqlIncCashPickupDocket;
                    break;

                case RetailTransactions.Receipt:
                    command.CommandText = sqlIncReceiptDocket;
                    break;

                case RetailTransactions.Refund:
                    command.CommandText = sqlIncRefundDocket;
                    break;

                case RetailTransactions.LaybyReceipt:
                    command.CommandText = sqlIncLayByReceiptDocket;
                    break;

                case RetailTransactions.LaybyRefund:
                    command.CommandText = sqlIncLayByRefundDocket;
                    break;

                // Any value not listed above throws instead of returning a number.
                default:
                    throw new SyreTra.EvolutionException("Number generation for retail docket type '{0}' is not supported.", retailTrans.ToString());
            }
            #endregion

            // When no till row matches, the select returns no row, and a null or DBNull result
            // maps to 0 below.
            object result = DatabaseContext.ExecuteCommandScalar(command);
            return (result == null || result == DBNull.Value) ? 0 : (int)result;
        }

        /// <summary>
        /// Builds the displayed number from the till object's current next, pad and prefix values
        /// for this type.
        /// </summary>
        internal static string Provision(RetailTill till, RetailTransactions retailTrans)
        {
            int next = 0;
            int pad = 0;
            string prefix = null;

            #region initialise decomposed number information
            switch (retailTrans)
            {
                // None leaves the number at 0 and the prefix null, so the result is "0" when pad
                // is 0.
                case RetailTransactions.None:
                    pad = next = 0;
                    prefix = null;
                    break;

                // Unlike CommitDocketNumber there is no default case, so an unlisted value falls
                // through with next 0 and gives "0" instead of throwing.
                case RetailTransactions.Invoice:
                    next = till.AutoNumInvNext;
                    pad = till.AutoNumInvPad;
                    prefix = till.AutoNumInvPrefix;
                    break;

                case RetailTransactions.Order:
                    next = till.AutoNumOrdNext;
                    pad = till.AutoNumOrdPad;
                    prefix = till.AutoNumOrdPrefix;
                    break;

                case RetailTransactions.DeliverNote:
                    next = till.AutoNumDeliveryNoteNext;
                    pad = till.AutoNumDeliveryNotePad;
                    prefix = till.AutoNumDeliveryNotePrefix;
                    break;

                case RetailTransactions.CreditNote:
                    next = till.AutoNumCrnNext;
                    pad = till.AutoNumCrnPad;
                    prefix = till.AutoNumCrnPrefix;
                    break;

                case RetailTransactions.Quote:
                    next = till.AutoNumQuoNext;
                    pad = till.AutoNumQuoPad;
                    prefix = till.AutoNumQuoPrefix;
                    break;

                case RetailTransactions.Layby:
                    next = till.AutoNumLayByNext;
                    pad = till.AutoNumLayByPad;
                    prefix = till.AutoNumLayByPrefix;
                    break;

                case RetailTransactions.KeepAside:
                    next = till.AutoNumKeepAsideNext;
                    pad = till.AutoNumKeepAsidePad;
                    prefix = till.AutoNumKeepAsidePrefix;
                    break;

                case RetailTransactions.GoodsIssueVoucher:
                    next = till.AutoNumGoodsIssueVoucherNext;
                    pad = till.AutoNumGoodsIssueVoucherPad;
                    prefix = till.AutoNumGoodsIssueVoucherPrefix;
                    break;

                case RetailTransactions.CustomerGoodsReturn:
                    next = till.AutoNumCustomerGoodsReturnNext;
                    pad = till.AutoNumCustomerGoodsReturnPad;
                    prefix = till.AutoNumCustomerGoodsReturnPrefix;
                    break;

                case RetailTransactions.Cashup:
                    next = till.AutoNumCashUpNext;
                    pad = till.AutoNumCashUpPad;
                    prefix = till.AutoNumCashUpPrefix;
                    break;

                case RetailTransactions.CashDrawerHandover:
                    next = till.AutoNumCashDrawerHandOverNext;
                    pad = till.AutoNumCashDrawerHandOverPad;
                    prefix = till.AutoNumCashDrawerHandOverPrefix;
                    break;

                case RetailTransactions.PettyCash:
                    next = till.AutoNumPettyCashNext;
                    pad = till.AutoNumPettyCashPad;
                    prefix = till.AutoNumPettyCashPrefix;
                    break;

                case RetailTransactions.CashPickup:
                    next = till.AutoNumCashPickupNext;
                    pad = till.AutoNumCashPickupPad;
                    prefix = till.AutoNumCashPickupPrefix;
                    break;

                case RetailTransactions.Receipt:
                    next = till.AutoNumReceiptNext;
                    pad = till.AutoNumReceiptPad;
                    prefix = till.AutoNumReceiptPrefix;
                    break;

                case RetailTransactions.Refund:
                    next = till.AutoNumRefundNext;
                    pad = till.AutoNumRefundPad;
                    prefix = till.AutoNumRefundPrefix;
                    break;

                case RetailTransactions.LaybyReceipt:
                    next = till.AutoNumLayByReceiptNext;
                    pad = till.AutoNumLayByReceiptPad;
                    prefix = till.AutoNumLayByReceiptPrefix;
                    break;

                case RetailTransactions.LaybyRefund:
                    next = till.AutoNumLayByRefundNext;
                    pad = till.AutoNumLayByRefundPad;
                    prefix = till.AutoNumLayByRefundPrefix;
                    break;
            }
            #endregion

            // Padding is counted in digits of the number alone, not including the prefix.
            string retVal = next.ToString();
            // With prefix "INV", pad 6 and next 42 the result is "INV000042"; when next already
            // has more digits than pad, Math.Max stops a negative length and no zeros are added,
            // and a null prefix concatenates as nothing.
            return prefix + new string('0', Math.Max(pad - retVal.Length, 0)) + retVal;
        }
    }
}
