/*
 * Hands out document numbers per till, one counter for each kind of retail document. Provision
 * builds a display number from the values already held on a RetailTill object: prefix, then zero
 * padding, then the next value. It does not touch the database. CommitDocketNumber increments the
 * matching counter column of that till's _retTill row in one SQL batch. It then returns the new
 * value read back from that row. The row is matched by till ID and the current context branch.
 * Both methods branch on the same RetailTransactions values, so adding a document kind means
 * adding a counter query, a Commit case and a Provision case.
 */
using System;
using System.Data.SqlClient;

namespace SyreTra
{
   internal static class DocketNumberManager
   {
      /// <summary>
      /// Set only by the static constructor. Both methods take a till and a type as parameters,
      /// which hide these fields by name inside them.
      /// </summary>
      private static RetailTransactions retailTrans;
      private static RetailTill till;
      /// <summary>
      /// Pattern shared by every query below. The update adds 1 to one counter column of the till's
      /// row, and the select in the same batch returns the new value. A counter at 5 becomes 6, and
      /// 6 is returned. IsNull maps a null branch to 0, so a till without a branch matches when the
      /// context branch ID is 0.
      /// </summary>
      private const string sqlIncInvoiceDocket = @"update _retTill 
                                                        set iAutoNumInvNext = iAutoNumInvNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumInvNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      /// <summary>
      /// Order counter, used for RetailTransactions.Order.
      /// </summary>
      private const string sqlIncOrderDocket = @"update _retTill
                                                        set iAutoNumOrdNext = iAutoNumOrdNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumOrdNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Delivery note counter, used for RetailTransactions.DeliverNote.
      /// </summary>
      private const string sqlIncDelivNoteDocket = @"update _retTill
                                                        set iAutoNumDelivNoteNext = iAutoNumDelivNoteNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumDelivNoteNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Credit note counter, used for RetailTransactions.CreditNote.
      /// </summary>
      private const string sqlIncCreditNoteDocket = @"update _retTill
                                                        set iAutoNumCrnNext = iAutoNumCrnNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCrnNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Quote counter, used for RetailTransactions.Quote.
      /// </summary>
      private const string sqlIncQuoteDocket = @"update _retTill
                                                        set iAutoNumQuoNext = iAutoNumQuoNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumQuoNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Lay-by counter, used for RetailTransactions.Layby.
      /// </summary>
      private const string sqlIncLayByDocket = @"update _retTill
                                                        set iAutoNumLayByNext = iAutoNumLayByNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Keep-aside counter, used for RetailTransactions.KeepAside.
      /// </summary>
      private const string sqlIncKeepAsideDocket = @"update _retTill
                                                        set iAutoNumKeepAsideNext = iAutoNumKeepAsideNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumKeepAsideNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Counter used for RetailTransactions.GoodsIssueVoucher.
      /// </summary>
      private const string sqlIncGIVDocket = @"update _retTill
                                                        set iAutoNumGIVNext = iAutoNumGIVNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumGIVNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Counter used for RetailTransactions.CustomerGoodsReturn.
      /// </summary>
      private const string sqlIncCGRDocket = @"update _retTill
                                                        set iAutoNumCGRNext = iAutoNumCGRNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCGRNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Cash-up counter, used for RetailTransactions.Cashup.
      /// </summary>
      private const string sqlIncCashUpDocket = @"update _retTill
                                                        set iAutoNumCashUpNext = iAutoNumCashUpNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashUpNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Cash drawer handover counter. Its column name differs from the Provision property name,
      /// AutoNumCashDrawerHandOverNext.
      /// </summary>
      private const string sqlIncCashHandoverDocket = @"update _retTill
                                                        set iAutoNumCashDrawerHandoverNext = iAutoNumCashDrawerHandoverNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashDrawerHandoverNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Petty cash counter, used for RetailTransactions.PettyCash.
      /// </summary>
      private const string sqlIncPettyCashDocket = @"update _retTill
                                                        set iAutoNumPettyCashNext = iAutoNumPettyCashNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumPettyCashNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Cash pickup counter, used for RetailTransactions.CashPickup.
      /// </summary>
      private const string sqlIncCashPickupDocket = @"update _retTill
                                                        set iAutoNumCashPickupNext = iAutoNumCashPickupNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumCashPickupNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Receipt counter, used for RetailTransactions.Receipt.
      /// </summary>
      private const string sqlIncReceiptDocket = @"update _retTill
                                                        set iAutoNumReceiptNext = iAutoNumReceiptNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumReceiptNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Refund counter, used for RetailTransactions.Refund.
      /// </summary>
      private const string sqlIncRefundDocket = @"update _retTill
                                                        set iAutoNumRefundNext = iAutoNumRefundNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumRefundNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";

      /// <summary>
      /// Lay-by receipt counter, used for RetailTransactions.LaybyReceipt.
      /// </summary>
      private const string sqlIncLayByReceiptDocket = @"update _retTill
                                                        set iAutoNumLayByReceiptNext = iAutoNumLayByReceiptNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByReceiptNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Lay-by refund counter, used for RetailTransactions.LaybyRefund. It is the last query the
      /// switch in CommitDocketNumber can select.
      /// </summary>
      private const string sqlIncLayByRefundDocket = @"update _retTill
                                                        set iAutoNumLayByRefundNext = iAutoNumLayByRefundNext + 1
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID
                                                        select iAutoNumLayByRefundNext
                                                        from _retTill
                                                        where idTill = @tillID and IsNull(_retTill_iBranchID, 0) = @branchID";
      
      /// <summary>
      /// Gives the shadowed static fields their starting values when the type is first used.
      /// </summary>
      static DocketNumberManager()
      {
         retailTrans = RetailTransactions.None;
         till = null;
      }

      /// <summary>
      /// Increments the till's counter in the database and returns the new value. Only till.ID is
      /// read from the till, so the Next values held on that RetailTill object are not updated by
      /// this call.
      /// </summary>
      internal static int CommitDocketNumber(RetailTill till, RetailTransactions retailTrans)
      {
         // This will set the next docket number and return it
         SqlCommand dbCommand = DatabaseContext.DBConnection.CreateCommand();
         // The command runs on the shared DatabaseContext connection. It uses parameters for till
         // and branch, so neither value is spliced into the SQL text.
         dbCommand.Parameters.AddWithValue("@tillID", till.ID);
         // The branch comes from the current database context, not from the till, so the till row
         // must belong to the context branch to be found.
         dbCommand.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);

         switch (retailTrans)
         {
            // None leaves the command text empty, so no counter is named for it.
            case RetailTransactions.None: 
               dbCommand.CommandText = "";
               break;
            case RetailTransactions.Invoice:
               dbCommand.CommandText = DocketNumberManager.sqlIncInvoiceDocket;
               break;
            case RetailTransactions.Order:
               dbCommand.CommandText = DocketNumberManager.sqlIncOrderDocket;
               break;
            case RetailTransactions.DeliverNote:
               dbCommand.CommandText = DocketNumberManager.sqlIncDelivNoteDocket;
               break;
            case RetailTransactions.CreditNote:
               dbCommand.CommandText = DocketNumberManager.sqlIncCreditNoteDocket;
               break;
            case RetailTransactions.Quote:
               dbCommand.CommandText = DocketNumberManager.sqlIncQuoteDocket;
               break;
            case RetailTransactions.Layby:
               dbCommand.CommandText = DocketNumberManager.sqlIncLayByDocket;
               break;
            case RetailTransactions.KeepAside:
               dbCommand.CommandText = DocketNumberManager.sqlIncKeepAsideDocket;
               break;
            case RetailTransactions.GoodsIssueVoucher:
               dbCommand.CommandText = DocketNumberManager.sqlIncGIVDocket;
               break;
            case RetailTransactions.CustomerGoodsReturn:
               dbCommand.CommandText = DocketNumberManager.sqlIncCGRDocket;
               break;
            case RetailTransactions.Cashup:
               dbCommand.CommandText = DocketNumberManager.sqlIncCashUpDocket;
               break;
            case RetailTransactions.CashDrawerHandover:
               dbCommand.CommandText = DocketNumberManager.sqlIncCashHandoverDocket;
               break;
            case RetailTransactions.PettyCash:
               dbCommand.CommandText = DocketNumberManager.sqlIncPettyCashDocket;
               break;
            case RetailTransactions.CashPickup:
               dbCommand.CommandText = DocketNumberManager.sqlIncCashPickupDocket;
               break;
            case RetailTransactions.Receipt:
               dbCommand.CommandText = DocketNumberManager.sqlIncReceiptDocket;
               break;
            case RetailTransactions.Refund:
               dbCommand.CommandText = DocketNumberManager.sqlIncRefundDocket;
               break;
            case RetailTransactions.LaybyReceipt:
               dbCommand.CommandText = DocketNumberManager.sqlIncLayByReceiptDocket;
               break;
            case RetailTransactions.LaybyRefund:
               dbCommand.CommandText = DocketNumberManager.sqlIncLayByRefundDocket;
               break;
            // Any RetailTransactions value without its own case is rejected here rather than
            // silently numbered.
            default: 
               throw new EvolutionException("Number generation for retail docket type '{0}' is not supported.", retailTrans.ToString());
         }

         // The scalar is the first column of the first row of the select. If no till row matched,
         // the update changes nothing and the select returns no row.
         object obj = DatabaseContext.ExecuteCommandScalar(dbCommand);
         if (obj == null || obj == DBNull.Value)
         {
            // A missing row or a null counter gives 0, so callers must treat 0 as no number
            // issued.
            return 0;
         }
         // Unboxing with (int) succeeds only when the value comes back as an int; any other
         // numeric type would throw InvalidCastException.
         return (int)obj;
      }

      /// <summary>
      /// Formats the till's next number for one document kind, using only the given RetailTill
      /// object. It reads the counter, pad and prefix properties for that kind.
      /// </summary>
      internal static string Provision(RetailTill till,RetailTransactions retailTrans)
      {
         int nextNum = 0;
         int pad = 0;
         string prefix = null;
         switch (retailTrans)
         {
            // None, and any value without a case here, leave the number at 0, the pad at 0 and the
            // prefix null, so the result is "0".
            case RetailTransactions.None: nextNum = pad = 0;
               prefix = null;
               break;
            // Each case copies three properties of the till: the next number, the minimum digit
            // count and the text placed in front.
            case RetailTransactions.Invoice: nextNum = till.AutoNumInvNext;
               pad = till.AutoNumInvPad;
               prefix = till.AutoNumInvPrefix;
               break;
            case RetailTransactions.Order: nextNum = till.AutoNumOrdNext;
               pad = till.AutoNumOrdPad;
               prefix = till.AutoNumOrdPrefix;
               break;
            case RetailTransactions.DeliverNote: nextNum = till.AutoNumDeliveryNoteNext;
               pad = till.AutoNumDeliveryNotePad;
               prefix = till.AutoNumDeliveryNotePrefix;
               break;
            case RetailTransactions.CreditNote: nextNum = till.AutoNumCrnNext;
               pad = till.AutoNumCrnPad;
               prefix = till.AutoNumCrnPrefix;
               break;
            case RetailTransactions.Quote: nextNum = till.AutoNumQuoNext;
               pad = till.AutoNumQuoPad;
               prefix = till.AutoNumQuoPrefix;
               break;
            case RetailTransactions.Layby: nextNum = till.AutoNumLayByNext;
               pad = till.AutoNumLayByPad;
               prefix = till.AutoNumLayByPrefix;
               break;
            case RetailTransactions.KeepAside: nextNum = till.AutoNumKeepAsideNext;
               pad = till.AutoNumKeepAsidePad;
               prefix = till.AutoNumKeepAsidePrefix;
               break;
            case RetailTransactions.GoodsIssueVoucher: nextNum = till.AutoNumGoodsIssueVoucherNext;
               pad = till.AutoNumGoodsIssueVoucherPad;
               prefix = till.AutoNumGoodsIssueVoucherPrefix;
               break;
            case RetailTransactions.CustomerGoodsReturn: nextNum = till.AutoNumCustomerGoodsReturnNext;
               pad = till.AutoNumCustomerGoodsReturnPad;
               prefix = till.AutoNumCustomerGoodsReturnPrefix;
               break;
            case RetailTransactions.Cashup: nextNum = till.AutoNumCashUpNext;
               pad = till.AutoNumCashUpPad;
               prefix = till.AutoNumCashUpPrefix;
               break;
            case RetailTransactions.CashDrawerHandover: nextNum = till.AutoNumCashDrawerHandOverNext;
               pad = till.AutoNumCashDrawerHandOverPad;
               prefix = till.AutoNumCashDrawerHandOverPrefix;
               break;
            case RetailTransactions.PettyCash: nextNum = till.AutoNumPettyCashNext;
               pad = till.AutoNumPettyCashPad;
               prefix = till.AutoNumPettyCashPrefix;
               break;
            case RetailTransactions.CashPickup: nextNum = till.AutoNumCashPickupNext;
               pad = till.AutoNumCashPickupPad;
               prefix = till.AutoNumCashPickupPrefix;
               break;
            case RetailTransactions.Receipt: nextNum = till.AutoNumReceiptNext;
               pad = till.AutoNumReceiptPad;
               prefix = till.AutoNumReceiptPrefix;
               break;
            case RetailTransactions.Refund: nextNum = till.AutoNumRefundNext;
               pad = till.AutoNumRefundPad;
               prefix = till.AutoNumRefundPrefix;
               break;
            case RetailTransactions.LaybyReceipt: nextNum = till.AutoNumLayByReceiptNext;
               pad = till.AutoNumLayByReceiptPad;
               prefix = till.AutoNumLayByReceiptPrefix;
               break;
            case RetailTransactions.LaybyRefund: nextNum = till.AutoNumLayByRefundNext;
               pad = till.AutoNumLayByRefundPad;
               prefix = till.AutoNumLayByRefundPrefix;
               break;
         }
         // The number is written with ToString, with no separators added.
         string number = nextNum.ToString();
         // Zeros are added only up to the pad width, and a null prefix concatenates as empty. For
         // example, prefix INV, pad 6 and next 42 give INV000042. Pad 2 and next 123 give 123,
         // because Math.Max stops negative padding.
         return prefix + new string('0', Math.Max(pad - number.Length, 0)) + number;
      }
   }
}
