/*
 * Holds per-thread, per-branch default settings, turns database counters into formatted document
 * numbers, and checks postings against general-ledger periods and batch balances. Each module's
 * defaults are read from the database by the current branch ID the first time they are requested
 * on a thread. They are cached in thread-static fields, wrapped in public defaults objects, and
 * cleared by FlushModuleDefaults. Posting code adds to the thread's session debit and credit
 * totals. InitTranSession or StartNewBatch then checks that those totals balance and reserves the
 * next audit number through the manager that FlushModuleDefaults creates. A few shared SqlCommand
 * objects are prepared once in the static constructor, bound to the connection in
 * ReloadModuleDefaults, and guarded by locks while their parameters are set and executed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.IO;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Defaults encapsulates the application's default values and settings also providing generic methods to all domain objects.
    /// </summary>
    /// 
    ///   <example>
    ///   <code>
    ///   // Retrieve the currency rounding precision from the default settings
    ///   int rounding = Defaults.Currency.Rounding;
    ///   double currencyValue1 = 0.545222;
    ///   // Round currencyValue1 to the required precision according to the user defaults
    ///   double currencyValue2 = Functions.Round(currencyValue1, rounding);
    ///   </code>
    ///   </example>
    public class Defaults
    {
        /// <summary>
        /// Compares this thread's accumulated local and foreign debit and credit totals and aborts
        /// the open transaction if either pair differs by more than 0.005. For example, debits of
        /// 100.00 against credits of 99.99 give 0.01, which exceeds the tolerance and is reported
        /// as "0.01 DR". A gap of 0.004 is treated as rounding noise and passes.
        /// </summary>
        internal static void CheckBatchBalance()	// ! DO NOT REMOVE !
        {
            // A positive difference means debits exceed credits (DR); a negative one means credits
            // exceed debits (CR).
            double cr = (SessionGLDebit - SessionGLCredit);			// Core has to check for -ve debit!
            // The 0.005 tolerance is half a unit at two decimal places, so differences that would
            // round away at currency precision are not reported.
            if (System.Math.Abs(cr) > 0.005)
            {
                // The rollback runs before the throw, so the caller never receives an
                // out-of-balance batch with its transaction still open.
                DatabaseContext.RollbackTran();
                // Math.Abs gives the size of the variance, and the sign of cr picks the side
                // label.
                throw new EvolutionException("Session general ledger posting is out of balance. Variance: {0:N2} {1}.  Transaction rolled back.", System.Math.Abs(cr), cr < 0 ? "CR" : "DR");
            }
            // The foreign-currency totals are checked separately with the same tolerance, so a
            // balanced local posting can still fail on its foreign amounts.
            cr = (SessionGLForeignDebit - SessionGLForeignCredit);
            if (System.Math.Abs(cr) > 0.005)
            {
                DatabaseContext.RollbackTran();
                throw new EvolutionException("Session general ledger posting is out of balance. Variance: {0:N2} {1}.  Transaction rolled back.", System.Math.Abs(cr), cr < 0 ? "CR (foreign)" : "DR (foreign)");
            }
        }
        /// <summary>
        /// This method must be called after every successfull batch transaction. It performs GL batch balance validation and initialises the next batch.
        /// </summary>
        public static void StartNewBatch()
        {
            // Check that this session's transactions have balanced						
            CheckBatchBalance();
            // The balance check runs first, so a new audit number is reserved only after the
            // previous batch balanced. AuditMgr is the manager that FlushModuleDefaults creates
            // for this thread.
            AuditMgr.ReserveNext();
        }

        //  Null Date ::

        /// <summary>
        /// Returns a NullDate.
        /// </summary>
        public static DateTime NullDate
        {
            // Always returns the same value, set once when the type is initialised, even before
            // any session or connection exists.
            get
            {
                // Comparing a date against this value is how callers can tell an unset database
                // date from a real one.
                return nullDate;
            }
        }

        /// <summary>
        /// Thread-static, so each thread has its own audit number manager. FlushModuleDefaults must
        /// run on a thread before Audit or StartNewBatch can use it there.
        /// </summary>
        [ThreadStatic]
        private static AuditNoManager audit = null;

        /// <summary>
        /// Holds the IDs that GenerateUniqueID has already issued on this thread. It is created the
        /// first time UniqueIDList is read.
        /// </summary>
        [ThreadStatic]
        private static List<int> uniqueIDList = null;

        /// <summary>
        /// Running general-ledger totals for the current thread's session. Posting code adds to
        /// them, CheckBatchBalance compares them, and ResetTranSession sets them back to zero.
        /// </summary>
        [ThreadStatic]
        internal static double SessionGLDebit = 0, SessionGLCredit = 0;
        /// <summary>
        /// Foreign-currency counterparts of the session totals, balanced independently of the local
        /// amounts.
        /// </summary>
        [ThreadStatic]
        internal static double SessionGLForeignDebit = 0, SessionGLForeignCredit = 0;
        /// <summary>
        /// Written into username and audit fields of records created through this library.
        /// </summary>
        public const string USERNAME = "SDK";               // For audit & other date that populates a username field

        // Create a NullDate value before the user initialises a session
        private static DateTime nullDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

        /// <summary>
        /// A constant used internally for rounding currency and exchange rate decimal values to zero.
        /// </summary>
        internal const double ZEROOPVAL = 1.23e-9;

        /// <summary>
        /// Stays 0 until GET_EXCHANGE_RATE_PRECISION reads the branch's setting from Entities.
        /// </summary>
        internal static short EXCHANGE_RATE_PRECISION = default(short);
        /// <summary>
        /// Read once when the type is initialised, from the culture of the thread that first
        /// touches Defaults. For example, a culture with two currency decimals gives 2.
        /// </summary>
        internal static int CURRENCY_PRECISION = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;

        /// <summary>
        /// Finds the earliest period whose period date falls on or after the transaction date,
        /// which is the period containing that date. It returns the period's ID and its blocked
        /// flag. GetGLPeriod takes no period at all as meaning the date is past the last period.
        /// </summary>
        private static SqlCommand cmdSelectPeriod = new SqlCommand(
"select top 1 idPeriod as PerID, bBlocked as Blocked " +
"from _etblPeriod " +
"where dPeriodDate >= @TxDate " +
"order by dPeriodDate asc" );
       /// <summary>
       /// Finds any company entity whose commencement date is on or before the transaction date. No
       /// row means the date comes before commencement.
       /// </summary>
       private static SqlCommand cmdCommencementDate = new SqlCommand(
"Select top 1 idEntities from Entities " +
"where dCommencementDate <= @TxDate" );
       /// <summary>
       /// Finds any period on or after the date that belongs to a financial year not flagged as
       /// purged. Converting with style 112 gives yyyymmdd digit strings, so the comparison works
       /// by calendar day and ignores the time of day.
       /// </summary>
       private static SqlCommand cmdPurgedFinYear = new SqlCommand(
"Select top 1 idPeriod " +
"from _etblPeriod P " +
"inner join _etblPeriodYear Y on P.iYearID = Y.idYear " +
"where\tY.bPurged != 1 and (Convert(nVarChar(8), dPeriodDate, 112) >= Convert(nVarChar(8), @TxDate, 112))");
     /// <summary>
     /// Works like the purged-year check but tests the archived flag, so a date whose remaining
     /// years are all archived finds no row.
     /// </summary>
     private static SqlCommand cmdArcFinYear = new SqlCommand(
"Select top 1 idPeriod " +
"from _etblPeriod P " +
"inner join _etblPeriodYear Y on P.iYearID = Y.idYear " +
"where Y.bArchived != 1 and (Convert(nVarChar(8), dPeriodDate, 112) >= Convert(nVarChar(8), @TxDate, 112))");

        /// <summary>
        /// Returns the agent's own permission for a period as a "blocked" bit: 1 when the row has
        /// Allow = 0 and 0 otherwise. If the agent has no row, there is no result, and GetGLPeriod
        /// falls back to the group check.
        /// </summary>
        static SqlCommand cmdAgentPeriodPermissions = new SqlCommand("SELECT TOP 1 CAST(CASE WHEN Allow = 0 THEN 1 ELSE 0 END AS BIT) " +
            "FROM PeriodPermissions WHERE AgentType = 1 AND Period = @PeriodID AND AgentID = @AgentID ");
        /// <summary>
        /// Checks group-level permissions (AgentType 2) for any group the agent belongs to. The
        /// WHERE on iAgentID keeps only groups with the agent as a member, and TOP 1 takes one
        /// matching group's answer.
        /// </summary>
        static SqlCommand cmdAgentGroupPeriodPermissions = new SqlCommand("SELECT TOP 1 CAST(CASE WHEN Allow = 0 THEN 1 ELSE 0 END AS BIT) " +
                                                                                "FROM PeriodPermissions LEFT JOIN _rtblAgentGroupMembers ON AgentID = iGroupID " +
                                                                                "WHERE AgentType = 2 AND Period = @PeriodID AND iAgentID = @AgentID");
        /// <summary>
        /// Reads the branch's flag for disabling application statistics. IsStatsDisabled runs it
        /// only when the connection is open.
        /// </summary>
        static SqlCommand cmdAppStatsDisabled = new SqlCommand("Select top 1 bAppStatsDisabled from _etblSystemDefaults where _etblSystemDefaults_iBranchID = @branchID");
        /// <summary>
        /// ISNULL maps a null branch column to 0, so branch ID 0 matches the row that has no
        /// branch.
        /// </summary>
        static SqlCommand cmdExchangeRateDecimal = new SqlCommand("Select top 1 iExchangeRateDecimal from Entities where ISNULL(Entities_iBranchID,0) = @branchID" );

        /// <summary>
        /// Increments the its system-wide unique document reference number and returns it.
        /// </summary>
        public static string GetNextIncidentReference()
        {
            // The lock stops two threads from overwriting the shared command's parameter between
            // setting it and executing it.
            lock (cmdGetNextIncidentReference)
            {
                // The current context branch decides which branch's counter is advanced and which
                // prefix is used.
                cmdGetNextIncidentReference.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                return (string)DatabaseContext.ExecuteCommandScalar(cmdGetNextIncidentReference);
            }
        }
        /// <summary>
        /// Increments the its system-wide unique document reference number and returns it.
        /// </summary>
        public static string GetNextOpportunityReference()
        {
            lock (cmdGetNextOpportunityReference)
            {
                cmdGetNextOpportunityReference.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                return (string)DatabaseContext.ExecuteCommandScalar(cmdGetNextOpportunityReference);
            }
        }

        /// <summary>
        /// Increments the its system-wide unique document reference number and returns it.
        /// </summary>
        public static string GetNextJobNumber()
        {
            // A new command is built on each call, so no lock is needed. The SQL increments
            // JobDef.CurrentNumber and returns the formatted number from before the increment, or
            // an empty string when auto-numbering is off for the branch.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
            cmd.CommandText = sqlGetNextJobNumber;
            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }
        /// <summary>
        /// Increments the its system-wide unique document reference number and returns it.
        /// </summary>
        public static string GetNextJobQuoteNumber()
        {
            // Builds a fresh command the same way as GetNextJobNumber but runs the job-costing
            // quote counter query. That query returns an empty string when quote auto-numbering is
            // off.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
            cmd.CommandText = sqlGetNextJobQuoteNumber;
            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }

        /// <summary>
        /// Returns false when no open connection exists, so calling it before a session has started
        /// does not run a query.
        /// </summary>
        internal static bool IsStatsDisabled()
        {
            // The shared command is attached to the current connection here as well as in
            // ReloadModuleDefaults, so it uses whatever connection is active now.
            if (DatabaseContext.DBConnection.State == ConnectionState.Open)
            {
                cmdAppStatsDisabled.Connection = DatabaseContext.DBConnection;
                cmdAppStatsDisabled.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                return (bool)DatabaseContext.ExecuteCommandScalar(cmdAppStatsDisabled);
            }
            // A closed or broken connection counts as "statistics enabled".
            return false;
        }


        /// <summary>
        /// Loads the branch's exchange-rate decimal setting into EXCHANGE_RATE_PRECISION for later
        /// rounding.
        /// </summary>
        internal static void GET_EXCHANGE_RATE_PRECISION()
        {
            cmdExchangeRateDecimal.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
            // The unboxing cast to short succeeds only if the column is returned as a smallint,
            // matching the SmallInt parameter type set in the static constructor.
            EXCHANGE_RATE_PRECISION = (short)DatabaseContext.ExecuteCommandScalar(cmdExchangeRateDecimal);
        }

        #region Reserve document numbers :: ReserveNextNumber
        private const string sqlReserveSONumber = "update ordersdf \r\n" +
            "            set nextcustno = nextcustno + 1\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoCustNo = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then orderPrefix + isnull(replicate('0', cnopadlgth - len(nextcustno - 1)), '') + cast(nextcustno - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from ordersdf\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";

        /// <summary>
        /// Same pattern for sales quotes, using NextQuoteNo, QuotePrefix and PadQuoteLngth, gated
        /// by AutoQuote. When the number already has at least as many digits as the pad length,
        /// REPLICATE gets a zero or negative count and ISNULL turns the result into no padding.
        /// </summary>
        private const string sqlReserveSOQNumber = "update ordersdf \r\n" +
            "            set NextQuoteNo = NextQuoteNo + 1\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoQuote = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then QuotePrefix + isnull(replicate('0', PadQuoteLngth - len(NextQuoteNo - 1)), '') + cast(NextQuoteNo - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from ordersdf\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";

        /// <summary>
        /// Delivery note numbers come from the sales (iModule 0) OrdersDf row and use DN_POPrefix
        /// and DNoPadLgth. The result is empty when AutoDNNo is off.
        /// </summary>
        private const string sqlReserveDelNumber = "update OrdersDf\r\n" +
            "            set NextDNNo = NextDNNo + 1\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoDNNo = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then DN_POPrefix + isnull(replicate('0', DNoPadLgth - len(NextDNNo - 1)), '') + cast(NextDNNo - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from OrdersDf\r\n" +
            "         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";

        /// <summary>
        /// Inventory invoice numbers come from the branch's StDfTbl row. InvNum is incremented and
        /// the pre-increment value is formatted with InvPref and InvPad.
        /// </summary>
        private const string sqlReserveInvNumber = "update StDfTbl\r\n" +
            "            set InvNum = InvNum + 1\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoInvNum = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then InvPref + isnull(replicate('0', InvPad - len(InvNum - 1)), '') + cast(InvNum - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from StDfTbl\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID";

        /// <summary>
        /// Credit note numbers follow the invoice pattern on CrnNum, CrnPref and CrnPad, gated by
        /// AutoCrnNum.
        /// </summary>
        private const string sqlReserveCrnNumber = "update StDfTbl\r\n" +
            "            set CrnNum = CrnNum + 1\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoCrnNum = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then CrnPref + isnull(replicate('0', CrnPad - len(CrnNum - 1)), '') + cast(CrnNum - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from StDfTbl\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID";

        /// <summary>
        /// Purchase order numbers use the same columns as sales orders but the iModule 1 row of
        /// OrdersDf, so each module keeps its own counter and prefix.
        /// </summary>
        private const string sqlReservePONumber = "update ordersdf \r\n" +
            "            set nextcustno = nextcustno + 1\r\n" +
            "         where iModule = 1 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoCustNo = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then orderPrefix + isnull(replicate('0', cnopadlgth - len(nextcustno - 1)), '') + cast(nextcustno - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from ordersdf\r\n" +
            "         where iModule = 1 and isnull(OrdersDf_iBranchID, 0) = @branchID";

        /// <summary>
        /// Goods received voucher numbers come from StDfTbl's GrvNum counter, GrvPref and GrvPad,
        /// gated by AutoGrvNum.
        /// </summary>
        private const string sqlReserveGrvNumber = "update StDfTbl\r\n" +
            "            set GrvNum = GrvNum + 1\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoGrvNum = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then GrvPref + isnull(replicate('0', GrvPad - len(GrvNum - 1)), '') + cast(GrvNum - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from StDfTbl\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID";

        /// <summary>
        /// Return-to-supplier numbers come from StDfTbl's RtsNum counter, RtsPref and RtsPad, gated
        /// by AutoRtsNum.
        /// </summary>
        private const string sqlReserveRtsNumber = "update StDfTbl\r\n" +
            "            set RtsNum = RtsNum + 1\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoRtsNum = 1\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then RtsPref + isnull(replicate('0', RtsPad - len(RtsNum - 1)), '') + cast(RtsNum - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from StDfTbl\r\n" +
            "         where isnull(StDfTbl_iBranchID, 0) = @branchID";
        #endregion

        #region Generate document numbers :: GetNextDocNo

        /// <summary>
        /// Takes the next value from _rspRefGetNext, passes that same value to _rspRefCommit, and
        /// then formats it with the incident prefix and pad length from the branch's
        /// _rtblCMDefaults row. The stored procedures are called in that order within one batch.
        /// </summary>
        private static string sqlGetNextIncidentReference = "declare @nextNo int\r\n" +
            "            exec @nextNo = _rspRefGetNext 'HelpDeskIncident', @branchID\r\n" +
            "            exec _rspRefCommit 'HelpDeskIncident', @nextNo, @branchID\r\n" +
            "            select vIncidentPrefix + isnull(replicate('0', iIncidentPadLength - len(@nextNo)), '') + cast(@nextNo as varchar)\r\n" +
            "            from _rtblCMDefaults where isnull(_rtblCMDefaults_iBranchID, 0) = @branchID";
        private static SqlCommand cmdGetNextIncidentReference = new SqlCommand(sqlGetNextIncidentReference, DatabaseContext.DBConnection);

        /// <summary>
        /// Uses the same increment-then-format pattern on _rtblCMDefaults.cSFAOpportunityNextNum,
        /// gated by bSFAOpportunityAutoNum. It returns an empty string when auto-numbering is off
        /// for the branch.
        /// </summary>
        private static string sqlGetNextOpportunityReference = "update _rtblCMDefaults\r\n" +
            "            set cSFAOpportunityNextNum = cSFAOpportunityNextNum + 1\r\n" +
            "            where  bSFAOpportunityAutoNum = 1 and isnull(_rtblCMDefaults_iBranchID, 0) = @branchID\r\n" +
            "            select case @@rowcount \r\n" +
            "            when 1 \r\n" +
            "            then cSFAOpportunityPrefix + isnull(replicate('0', iSFAOpportunityPadTo - len(cSFAOpportunityNextNum - 1)), '') + cast(cSFAOpportunityNextNum - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from _rtblCMDefaults where isnull(_rtblCMDefaults_iBranchID, 0) = @branchID";
        private static SqlCommand cmdGetNextOpportunityReference = new SqlCommand(sqlGetNextOpportunityReference, DatabaseContext.DBConnection);

        /// <summary>
        /// Job number template used by GetNextJobNumber. The final select also filters on
        /// AutoNumber = 1, so it returns no row at all when auto-numbering is off, as well as an
        /// empty result from the CASE when the update did not match.
        /// </summary>
        private const string sqlGetNextJobNumber = "update JobDef \r\n" +
            "            set CurrentNumber = CurrentNumber + 1\r\n" +
            "         where AutoNumber = 1 and isnull(JobDef_iBranchID, 0) = @branchID\r\n" +
            "         select case @@rowcount \r\n" +
            "         when 1 \r\n" +
            "            then cJobPrefix + isnull(replicate('0', iJobPadTo - len(CurrentNumber - 1)), '') + cast(CurrentNumber - 1 as varchar)\r\n" +
            "         else\r\n" +
            "            '' end\r\n" +
            "         from JobDef\r\n" +
            "         where AutoNumber = 1 and isnull(JobDef_iBranchID, 0) = @branchID";
        private static SqlCommand cmdGetNextJobNumber = new SqlCommand(sqlGetNextJobNumber, DatabaseContext.DBConnection);

        /// <summary>
        /// cNextJCQuote is stored as text, so the UPDATE converts it to int, adds 1 and converts it
        /// back. The select then relies on implicit conversion to subtract 1 and recover the
        /// reserved number for formatting.
        /// </summary>
        private const string sqlGetNextJobQuoteNumber = "update JOBDEF set cNextJCQuote=convert(varchar, convert(int, cNextJCQuote)+1) where bAutoJCQuote = 1 and (isnull(JOBDEF_iBranchID,0) = @branchID) " +
            "select case @@rowcount " +
            "when 1 " +
            "then cJCQuotePrefix + isnull(replicate('0', iJCQuotePadTo - len(cNextJCQuote - 1)), '') + cast(cNextJCQuote - 1 as varchar) " +
            "else " +
            "'' end " +
            "from JobDef " +
            "where bAutoJCQuote = 1 and isnull(JobDef_iBranchID, 0) = @branchID";
        private static SqlCommand cmdGetNextJobQuoteNumber = new SqlCommand(sqlGetNextJobQuoteNumber, DatabaseContext.DBConnection);

        #endregion

        /// <summary>
        /// Each raw database record (underscore-prefixed) is cached next to the public wrapper
        /// built from it. All of them are thread-static, so each thread loads its own copy for its
        /// own branch context.
        /// </summary>
        [ThreadStatic]
        static DBStDfTbl _STDefaults = null;
        [ThreadStatic]
        static InventoryDefaults stDefaults = null;
        [ThreadStatic]
        static DBStDfTbl _STDefaultsGlobal = null;
        [ThreadStatic]
        static DBOrdersDf _SODefaults = null;
        [ThreadStatic]
        internal static DBOrdersDf _PODefaults = null;
        [ThreadStatic]
        internal static DBCliDef _ARDefaults = null;
        [ThreadStatic]
        static ARDefaults arDefaults;
        [ThreadStatic]
        internal static DBVenDef _APDefaults = null;
        [ThreadStatic]
        static APDefaults apDefaults;
        [ThreadStatic]
        internal static DBWhDefaults _WHDefaults = null;
        [ThreadStatic]
        internal static DBCMDefaults _CMDefaults = null;
        [ThreadStatic]
        static ContactManagementDefaults cmDefaults = null;
        [ThreadStatic]
        static GLDefaults glDefaults;
        [ThreadStatic]
        internal static DBJobDef _JCDefaults = null;
        [ThreadStatic]
        static JobDefaults jcDefaults = null;
        [ThreadStatic]
        static DBRetailDefaults _RTDefaults = null;
        [ThreadStatic]
        static RetailDefaults rtDefaults = null;
        [ThreadStatic]
        static DBWhDefaults _IBTDefaults = null;
        [ThreadStatic]
        static WarehouseIBTDefaults ibtDefaults = null;
        [ThreadStatic]
        static DBWhDefaults _IBTDefaultsGlobal = null;
        [ThreadStatic]
        static WarehouseIBTDefaults ibtDefaultsGlobal = null;
        [ThreadStatic]
        static DBTaxDefaults _TAXDefaults = null;
        [ThreadStatic]
        static TaxDefaults taxDefaults = null;
        [ThreadStatic]
        static DBARAPBatchDefaults _ARBatchDefaults = null;
        [ThreadStatic]
        static ARBatchDefaults arBatchDefaults = null;
        [ThreadStatic]
        static DBARAPBatchDefaults _APBatchDefaults = null;
        [ThreadStatic]
        static APBatchDefaults apBatchDefaults = null;
        
        /// <summary>
        /// Flush all defaults in-memory.
        /// </summary>
        /// <remarks>This method does not reload the defaults (use ReloadModuleDefaults for that). It does however
        /// cause a new AuditNo manager to be created</remarks>
        internal static void FlushModuleDefaults()
        {
            // A new audit manager is created here, so after a flush the next audit number comes
            // from a fresh manager rather than the previous one. The cached raw records and
            // wrappers below are set to null, so the next property access reloads them from the
            // database for the branch in effect at that moment.
            audit = new AuditNoManager();
            _STDefaults = null;
            _SODefaults = null;
            _PODefaults = null;
            _ARDefaults = null;
            _APDefaults = null;
            _WHDefaults = null;
            _CMDefaults = null;
            _JCDefaults = null;
            _RTDefaults = null;
            _TAXDefaults = null;
            _ARBatchDefaults = null;
            _APBatchDefaults = null;
            cmDefaults = null;
            glDefaults = null;
            arDefaults = null;
            apDefaults = null;
            stDefaults = null;           
            jcDefaults = null;
            rtDefaults = null;        
            taxDefaults = null;
            arBatchDefaults = null;
            apBatchDefaults = null;

            // The retail transaction codes are cleared here as well, so they reload for the
            // current branch context.
            retailInvoiceTranCode = null;
            // Derived retail codes are cleared together with the base invoice code, so they are
            // recreated from the reloaded retail defaults.
            retailIssueStockTranCode = null;
            retailReturnTranCode = null;
            retailReceiveStockTranCode = null;
            purchInvTranCode = null;
            purchGrvTranCode = null;
            purchCrnTranCode = null;
            saleInvTranCode = null;
            saleCrnTranCode = null;
            // whseTrfTranCode and purchCrnTranCode are thread-static. Clearing them here
            // affects only the current thread.
            whseTrfTranCode = null;
            // The price list and the zero tax rates depend on branch defaults, so they are dropped
            // too. BranchContextActive becomes false until ReloadModuleDefaults checks the branch
            // table again.
            defaultPriceList = null;
            debtorsZeroTaxRate = null;
            creditorsZeroTaxRate = null;
            BranchContextActive = false;
        }

        /// <summary>
        /// Flush and reload all defaults in-memory
        /// </summary>
        public static void ReloadModuleDefaults()
        {            
            // Reloading is lazy: after the flush, each module's defaults are fetched again the
            // next time they are accessed, not here.
            FlushModuleDefaults();
            if(DatabaseContext.DBConnection.State == ConnectionState.Open)
            {
                // Checks whether _etblBranch contains any row. Branch context is considered active
                // only when at least one branch exists.
                SqlQueryBuilder q = SqlQueryBuilder.Query("_etblBranch");
                q.Top = 1;
                // Convert.ToBoolean turns the existence query's scalar into a bool.
                BranchContextActive = Convert.ToBoolean(DatabaseContext.ExecuteCommandScalar(q.ToStringExists()));

                // Attaches the shared period, permission, statistics and exchange-rate commands to
                // the current connection. The other prepared commands keep the connection they
                // were given when created.
                cmdSelectPeriod.Connection = DatabaseContext.DBConnection;
                cmdAgentPeriodPermissions.Connection = DatabaseContext.DBConnection;
                cmdAgentGroupPeriodPermissions.Connection = DatabaseContext.DBConnection;
                cmdAppStatsDisabled.Connection = DatabaseContext.DBConnection;
                cmdExchangeRateDecimal.Connection = DatabaseContext.DBConnection;
            }
        }

        /// <summary>
        /// Returns the document storage path configured in the firm defaults.
        /// </summary>
        [Obsolete("Deprecated. Use Defaults.ContactManagement.DocumentStoragePath instead.")]
        public static string DocumentStoragePath
        {
            // Delegates to the contact management defaults, so it loads them for the current
            // branch if they are not cached yet.
            get
            {
                return Defaults.ContactManagement.DocumentStoragePath;
            }
        }

        /// <summary>
        /// Get access to the system contact management defaults. Raises exceptions for outgoing email integrations that have not been configured.
        /// </summary>
        public static ContactManagementDefaults ContactManagement
        {
            get
            {
                // The wrapper is built once per thread from the branch's raw record and reused
                // until FlushModuleDefaults clears it.
                if (cmDefaults == null)
                {
                    cmDefaults = new ContactManagementDefaults(CMDefaults);
                }
                return cmDefaults;
            }
        }
        /// <summary>
        /// Loads the contact management defaults row for the current context branch on first use.
        /// Later calls return the cached record without querying.
        /// </summary>
        internal static DBCMDefaults CMDefaults
        {
            get
            {
                if (_CMDefaults == null)
                {
                    _CMDefaults = new DBCMDefaults();
                    _CMDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                // Return defaults
                return _CMDefaults;
            }
        }
        /// <summary>
        /// Get access to the system job costing defaults.
        /// </summary>
        public static JobDefaults JobCosting
        {
            get
            {
                if (jcDefaults == null)
                {
                    jcDefaults = new JobDefaults(JCDefaults);
                }
                return jcDefaults;
            }
        }
        /// <summary>
        /// Loads the job costing defaults row for the current context branch on first use and
        /// caches it for this thread.
        /// </summary>
        internal static DBJobDef JCDefaults
        {
            get
            {
                if (_JCDefaults == null)
                {
                    _JCDefaults = new DBJobDef();
                    _JCDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                // Return defaults
                return _JCDefaults;
            }
        }

        #region Access Modules Defaults Info
        /// <summary>
        /// Get access to the user defaults for general ledger
        /// </summary>
        public static GLDefaults GeneralLedger
        {
            get
            {
                // Unlike the other module wrappers, this one is built without a raw record passed
                // in.
                if (glDefaults == null)
                {
                    glDefaults = new GLDefaults();
                }
                return glDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for accounts receivable
        /// </summary>
        public static ARDefaults AccountsReceivable
        {
            get
            {
                if (arDefaults == null)
                {
                    arDefaults = new ARDefaults(ARDefaults);
                }
                return arDefaults;
            }
        }
        /// <summary>
        /// The accounts receivable record is internal but also read directly by other members, for
        /// example DebtorsZeroTaxRate, which takes its no-charge tax rate ID from it.
        /// </summary>
        internal static DBCliDef ARDefaults
        {
            get
            {
                if (_ARDefaults == null)
                {
                    _ARDefaults = new DBCliDef();
                    _ARDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                // Return defaults
                return _ARDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for accounts payable
        /// </summary>
        public static APDefaults AccountsPayable
        {
            get
            {
                if (apDefaults == null)
                {
                    apDefaults = new APDefaults(APDefaults);
                }
                return apDefaults;
            }
        }
        internal static DBVenDef APDefaults
        {
            get
            {
                if (_APDefaults == null)
                {
                    _APDefaults = new DBVenDef();
                    _APDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                // Return defaults
                return _APDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for inventory
        /// </summary>
        public static InventoryDefaults Inventory
        {
            get
            {
                if (stDefaults == null)
                {
                    stDefaults = new InventoryDefaults(STDefaults, STDefaultsGlobal);
                }
                return stDefaults;
            }
        }
        /// <summary>
        /// Branch-specific inventory defaults. Many settings properties further down read this
        /// record directly.
        /// </summary>
        internal static DBStDfTbl STDefaults
        {
            get
            {
                if (_STDefaults == null)
                {
                    _STDefaults = new DBStDfTbl();
                    _STDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                return _STDefaults;
            }
        }
        /// <summary>
        /// Branch ID 0 is passed explicitly, so this record holds the defaults row that has no
        /// branch, whatever the context branch is. InventoryDefaults receives both this record and
        /// the branch record.
        /// </summary>
        internal static DBStDfTbl STDefaultsGlobal
        {
            get
            {
                if (_STDefaultsGlobal == null)
                {
                    _STDefaultsGlobal = new DBStDfTbl();
                    _STDefaultsGlobal.GetByBranch(0);
                }
                return _STDefaultsGlobal;
            }
        }
        /// <summary>
        /// OrdersDf holds one row per module per branch. Filtering on iModule 0 selects the sales
        /// order settings.
        /// </summary>
        internal static DBOrdersDf SODefaults
        {
            get
            {
                if (_SODefaults == null)
                {
                    _SODefaults = new DBOrdersDf();
                    _SODefaults.GetByBranch(DatabaseContext._ContextBranch.ID, "iModule", 0);
                }
                return _SODefaults;
            }
        }
        /// <summary>
        /// The iModule 1 row of the same table holds the purchase order settings.
        /// </summary>
        internal static DBOrdersDf PODefaults
        {
            get
            {
                if (_PODefaults == null)
                {
                    _PODefaults = new DBOrdersDf();                    
                    _PODefaults.GetByBranch(DatabaseContext._ContextBranch.ID, "iModule", 1);
                }
                return _PODefaults;
            }
        }
        /// <summary>
        /// Loads the warehouse defaults row for the context branch.
        /// WarehouseTransferTransactionCode reads its transfer transaction code from it.
        /// </summary>
        internal static DBWhDefaults WHDefaults
        {
            get
            {
                if (_WHDefaults == null)
                {
                    _WHDefaults = new DBWhDefaults();
                    _WHDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                return _WHDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for warehouse Inter branch transfers
        /// </summary>
        public static WarehouseIBTDefaults InterBranchTransfers
        {
            get
            {
                if (ibtDefaults == null)
                {
                    ibtDefaults = new WarehouseIBTDefaults(IBTDefaults);
                }
                return ibtDefaults;
            }
        }
        /// <summary>
        /// Unlike the other records, this one is re-read from the database on every access, even
        /// when it is cached, so it reflects the current context branch.
        /// </summary>
        internal static DBWhDefaults IBTDefaults
        {
            get
            {
                if (_IBTDefaults == null)
                {
                    _IBTDefaults = new DBWhDefaults();                                        
                    _IBTDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                    
                }
                else
                {
                    _IBTDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                return _IBTDefaults;
            }
        }
        /// <summary>
        /// Global defaults are used for Inter-branch transfers, the branch context is not taken into account here.
        /// </summary>
        public static WarehouseIBTDefaults InterBranchTransfersGlobal
        {
            get
            {
                if (ibtDefaultsGlobal == null)
                {
                    ibtDefaultsGlobal = new WarehouseIBTDefaults(IBTDefaultsGlobal);
                }
                return ibtDefaultsGlobal;
            }
        }
        /// <summary>
        /// Loaded for branch 0 once per thread and not re-read, so it ignores later branch
        /// switches.
        /// </summary>
        internal static DBWhDefaults IBTDefaultsGlobal
        {
            get
            {
                if (_IBTDefaultsGlobal == null)
                {
                    _IBTDefaultsGlobal = new DBWhDefaults();                    
                    _IBTDefaultsGlobal.GetByBranch(0);
                }
                return _IBTDefaultsGlobal;
            }
        }
        /// <summary>
        /// Get access to the user defaults for point of sale
        /// </summary>
        public static RetailDefaults Retail
        {
            get
            {
                if (rtDefaults == null)
                {
                    rtDefaults = new RetailDefaults(RTDefaults);
                }
                return rtDefaults;
            }
        }
        /// <summary>
        /// The retail defaults record supplies the docket transaction code that the retail
        /// transaction code properties further down are built from.
        /// </summary>
        internal static DBRetailDefaults RTDefaults
        {
            get
            {
                if (_RTDefaults == null)
                {
                    _RTDefaults = new DBRetailDefaults();
                    _RTDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                // Return defaults
                return _RTDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for tax
        /// </summary>
        public static TaxDefaults Tax
        {
            get
            {
                if (taxDefaults == null)
                {
                    taxDefaults = new TaxDefaults(TaxDefaults);
                }
                return taxDefaults;
            }
        }
        /// <summary>
        /// Loads the tax defaults row for the context branch on first use and caches it for this
        /// thread.
        /// </summary>
        internal static DBTaxDefaults TaxDefaults
        {
            get
            {
                if (_TAXDefaults == null)
                {
                    _TAXDefaults = new DBTaxDefaults();
                    _TAXDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                }
                return _TAXDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for account receivable batch handling
        /// </summary>
        public static ARBatchDefaults ARBatch
        {
            get
            {
                if (arBatchDefaults == null)
                {
                    arBatchDefaults = new ARBatchDefaults(ARBatchDefaults);
                }
                return arBatchDefaults;
            }
        }
        /// <summary>
        /// The batch defaults table is shared by receivables and payables. The iDCModule filter
        /// value 0 selects the receivables row.
        /// </summary>
        internal static DBARAPBatchDefaults ARBatchDefaults
        {
            get
            {
                if (_ARBatchDefaults == null)
                {
                    _ARBatchDefaults = new DBARAPBatchDefaults();
                    _ARBatchDefaults.GetByBranch(DatabaseContext._ContextBranch.ID, "iDCModule", 0);
                }
                return _ARBatchDefaults;
            }
        }
        /// <summary>
        /// Get access to the user defaults for ap batch
        /// </summary>
        public static APBatchDefaults APBatch
        {
            get
            {
                if (apBatchDefaults == null)
                {
                    apBatchDefaults = new APBatchDefaults(APBatchDefaults);
                }
                return apBatchDefaults;
            }
        }
        /// <summary>
        /// The iDCModule value 1 selects the payables batch defaults row from the same table.
        /// </summary>
        internal static DBARAPBatchDefaults APBatchDefaults
        {
            get
            {
                if (_APBatchDefaults == null)
                {
                    _APBatchDefaults = new DBARAPBatchDefaults();
                    _APBatchDefaults.GetByBranch(DatabaseContext._ContextBranch.ID, "iDCModule", 1);
                }
                return _APBatchDefaults;
            }
        }

        #endregion

        /// <summary>
        /// Runs once per application domain before Defaults is first used. It records assembly
        /// details and adds each shared command's parameters a single time, so later code only sets
        /// their values.
        /// </summary>
        static Defaults() {
            AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AssemblyPath = Assembly.GetExecutingAssembly().Location;

            // The date parameters use DateTime. GetGLPeriod sets them to the date part of the
            // transaction date only.
            cmdSelectPeriod.Parameters.Add("@TxDate", System.Data.SqlDbType.DateTime);
            cmdCommencementDate.Parameters.Add("@TxDate", System.Data.SqlDbType.DateTime);
            cmdPurgedFinYear.Parameters.Add("@TxDate", System.Data.SqlDbType.DateTime);
            cmdArcFinYear.Parameters.Add("@TxDate", System.Data.SqlDbType.DateTime);
            cmdAgentPeriodPermissions.Parameters.Add("@AgentID", System.Data.SqlDbType.Int);
            cmdAgentPeriodPermissions.Parameters.Add("@PeriodID", System.Data.SqlDbType.Int);
            cmdAgentGroupPeriodPermissions.Parameters.Add("@AgentID", System.Data.SqlDbType.Int);
            cmdAgentGroupPeriodPermissions.Parameters.Add("@PeriodID", System.Data.SqlDbType.Int);
            cmdGetNextIncidentReference.Parameters.Add("@branchID", SqlDbType.Int);
            cmdGetNextOpportunityReference.Parameters.Add("@branchID", SqlDbType.Int);
            cmdAppStatsDisabled.Parameters.Add("@branchID", SqlDbType.Int);
            cmdExchangeRateDecimal.Parameters.Add("@branchID", SqlDbType.SmallInt);
        }
        /// <summary>
        /// Returns the version number of the underlying assembly.
        /// </summary>
        public static string AssemblyVersion { get; internal set; }
        /// <summary>
        /// Returns the assembly path of the underlying assembly.
        /// </summary>
        public static string AssemblyPath { get; internal set; }
        /// <summary>
        /// Exposes the database context's trace switch, so tracing in this class follows the same
        /// level setting.
        /// </summary>
        internal static TraceSwitch TraceSwitch
        {
            get
            {
                return DatabaseContext.TraceSwitch;
            }
        }
        /// <summary>
        /// Returns the expiry date for the registration
        /// </summary>
        public static DateTime RegistrationExpiryDate
        {
            get
            {
                return SyreTra.Internal.RegistrationUtil.ExpiryDate;
            }
        }
        /// <summary>
        /// Returns the number of registered users
        /// </summary>
        public static int RegisteredUsers
        {
            get
            {
                return SyreTra.Internal.RegistrationUtil.NumUsers;
            }
        }

        /// <summary>
        /// Set by ReloadModuleDefaults when at least one branch row exists, and cleared by
        /// FlushModuleDefaults.
        /// </summary>
        internal static bool BranchContextActive { get; set; }

        /// <summary>
        /// Gets the period during which the specified date falls.
        /// </summary>
        public static int GetGLPeriod(DateTime tranDate, bool errorIfBlocked)
        {
            // Results are copied into local rows while the lock is held and checked after the lock
            // is released.
            DataRow row, rowCommencement, rowPurged, rowArc;
            // One lock on cmdSelectPeriod guards all four shared date commands, because their
            // parameters are set together and then executed in sequence.
            lock (cmdSelectPeriod)
            {
                // Using .Date drops the time of day, so a transaction at any time on a day
                // resolves to the same period.
                cmdSelectPeriod.Parameters["@TxDate"].Value = tranDate.Date;
                cmdCommencementDate.Parameters["@TxDate"].Value = tranDate.Date;
                cmdPurgedFinYear.Parameters["@TxDate"].Value = tranDate.Date;
                cmdArcFinYear.Parameters["@TxDate"].Value = tranDate.Date;

                // Only the period query is enlisted in an active transaction. This is the only
                // transaction assignment made for these four commands here.
                if (DatabaseContext.DBTransaction != null)
                    cmdSelectPeriod.Transaction = DatabaseContext.DBTransaction;

                //Execute select period query
                row = DatabaseContext.ExecuteCommandSingleRow(cmdSelectPeriod);
                // Each of the four lookups answers one question: does a period exist, has the
                // company started, is the year still unpurged, and is it still unarchived. Each
                // answer is a row or null.
                rowCommencement = DatabaseContext.ExecuteCommandSingleRow(cmdCommencementDate);
                rowPurged = DatabaseContext.ExecuteCommandSingleRow(cmdPurgedFinYear);
                rowArc = DatabaseContext.ExecuteCommandSingleRow(cmdArcFinYear);
            }

            // The checks run in this order, so a date past the last period is reported before any
            // commencement, purge or archive problem.
            if (row == null)
                throw new EvolutionException("The transaction date '{0:d}' is after the closing date of the last financial period.", tranDate);

            if (rowCommencement == null)
                throw new EvolutionException("The transaction date '{0:d}' is before the commencement date.", tranDate);

            // A null row means every year covering this date or any later period is flagged as
            // purged.
            if (rowPurged == null)
                throw new EvolutionException("Transactions to the selected date '{0:d}' have been purged.", tranDate);

            if (rowArc == null)
                throw new EvolutionException("Transactions to the selected date '{0:d}' have been archived.", tranDate);

            // The blocked-period check is skipped when the caller does not ask for it or when this
            // exact tranDate value has already passed the check (the cache is keyed by the value
            // as passed, including its time).
            if (errorIfBlocked && !DatabaseContext.OpenPeriodDateCache.Contains(tranDate))
            {
                // A positive agent ID means a logged-in agent, whose personal or group permissions
                // can override the period's own blocked flag. Otherwise only the flag counts.
                if (DatabaseContext.CurrentAgentID > 0)
                {
                    // Holds the first answer found, in order of precedence: the agent's own
                    // permission, then a group permission, then the period's bBlocked flag.
                    object blockedOverride = null;

                    lock (cmdAgentPeriodPermissions)
                    {
                        if (DatabaseContext.DBTransaction != null)
                            cmdAgentPeriodPermissions.Transaction = DatabaseContext.DBTransaction;

                        //Get period permission for user for current period
                        cmdAgentPeriodPermissions.Parameters["@AgentID"].Value = DatabaseContext.CurrentAgentID;
                        // row["PerID"] comes from the period query, so permissions are checked for
                        // the same period that is returned.
                        cmdAgentPeriodPermissions.Parameters["@PeriodID"].Value = (int)row["PerID"];
                        blockedOverride = DatabaseContext.ExecuteCommandScalar(cmdAgentPeriodPermissions);
                    }

                    // Null means no personal permission row exists, so group permissions are
                    // consulted next.
                    if (blockedOverride == null)
                    {
                        lock (cmdAgentGroupPeriodPermissions)
                        {
                            if (DatabaseContext.DBTransaction != null)
                                cmdAgentGroupPeriodPermissions.Transaction = DatabaseContext.DBTransaction;

                            //Get period permission for the agent user belongs to for current period
                            cmdAgentGroupPeriodPermissions.Parameters["@AgentID"].Value = DatabaseContext.CurrentAgentID;
                            cmdAgentGroupPeriodPermissions.Parameters["@PeriodID"].Value = (int)row["PerID"];
                            blockedOverride = DatabaseContext.ExecuteCommandScalar(cmdAgentGroupPeriodPermissions);
                        }

                        // With no personal or group permission row, the period's own blocked flag
                        // decides. For example, an agent with a personal row where Allow is
                        // non-zero gets false here and may post even if bBlocked is set.
                        if (blockedOverride == null)
                        {
                            blockedOverride = row["Blocked"];
                        }
                    }

                    // The cast expects a bool, which the permission queries produce through CAST
                    // AS BIT and the period's bBlocked column supplies directly.
                    if ((bool)blockedOverride)
                    {
                        Trace.WriteLine(tranDate.ToString() + " - Blocked Period: " + row["PerID"]);
                        throw new EvolutionException("The GL period ({0}) for transaction date '{1:d}' is blocked.", row["PerID"], tranDate);
                    }
                }
                else
                {
                    // Callers without an agent, where CurrentAgentID is 0 or less, are governed
                    // only by the period's blocked flag.
                    if ((bool)row["Blocked"])
                    {
                        Trace.WriteLine(tranDate.ToString() + " - Blocked Period: " + row["PerID"]);
                        throw new EvolutionException("The GL period ({0}) for transaction date '{1:d}' is blocked.", row["PerID"], tranDate);
                    }
                }

                // The date is added only after it passes the blocked check. Dates that fail throw
                // before this point and are checked again on the next call.
                DatabaseContext.OpenPeriodDateCache.Add(tranDate);
            }
            // Returned whether or not the blocked check ran. The purge, archive and commencement
            // checks above run on every call.
            return (int)row["PerID"];
        }

        /// <summary>
        /// Gets the document number for the next document of type 'docType' and state 'docState'.
        /// </summary>
        /// <param name="docType">The type of document to number</param>
        /// <param name="docState">The state of the document</param>
        public static string GetNextInvDocNo(DocumentType docType, DocumentState docState)
        {
            // A new command per call, so the shared reservation SQL needs no locking. The branch
            // parameter is added before the switch picks which counter to advance.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
            // Each supported type maps to one of the reservation statements above. Sales orders
            // are the only type where the document state changes the choice.
            switch (docType)
            {
                case DocumentType.Invoice:
                    cmd.CommandText = sqlReserveInvNumber;
                    break;
                case DocumentType.CreditNote:
                    cmd.CommandText = sqlReserveCrnNumber;
                    break;
                case DocumentType.GoodsReceivedVoucher:
                    cmd.CommandText = sqlReserveGrvNumber;
                    break;
                case DocumentType.ReturnToSupplier:
                    cmd.CommandText = sqlReserveRtsNumber;
                    break;
                // Quotes and orders keep separate counters in the same OrdersDf row, so the state
                // must be checked before the SQL is chosen.
                case DocumentType.SalesOrder:
                    if (docState == DocumentState.Quote)
                    {
                        cmd.CommandText = sqlReserveSOQNumber;
                    }
                    else
                    {
                        cmd.CommandText = sqlReserveSONumber;
                    }
                    break;
                case DocumentType.PurchaseOrder:
                    cmd.CommandText = sqlReservePONumber;
                    break;
                case DocumentType.DeliveryNote:
                    cmd.CommandText = sqlReserveDelNumber;
                    break;
                // Any other type throws before a query runs, so no counter is touched.
                default:
                    throw new EvolutionException("Number generation for document type '{0}' is not supported.", docType.ToString());
            }

            // The result is the reserved number, or an empty string when auto-numbering is off for
            // that document type in the branch.
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }

        /// <summary>
        /// TransactionCode to use when converting an order to a sales invoice.
        /// </summary>
        public static TransactionCode SalesInvoiceTransactionCode
        {
            get
            {
                if (saleInvTranCode == null)
                {
                    // The code ID comes from the sales order defaults and is loaded once per
                    // thread until a flush.
                    saleInvTranCode = new TransactionCode(SODefaults.TrCodeID);
                }
                return saleInvTranCode;
            }
        }

        /// <summary>
        /// TransactionCode to use when converting an order to a sales credit note.
        /// </summary>
        public static TransactionCode SalesCreditNoteTransactionCode
        {
            get
            {
                if (saleCrnTranCode == null)
                {
                    // Sales credit notes take their code from the inventory defaults
                    // (CrnTrCodeID), not from the sales order record.
                    saleCrnTranCode = new TransactionCode(STDefaults.CrnTrCodeID);
                }
                return saleCrnTranCode;
            }
        }

        /// <summary>
        /// TransactionCode to use for purchase orders.
        /// </summary>
        public static TransactionCode PurchasesInvoiceTransactionCode
        {
            get
            {
                if (purchInvTranCode == null)
                {
                    purchInvTranCode = new TransactionCode(PODefaults.TrCodeID);
                }
                return purchInvTranCode;
            }
        }

        /// <summary>
        /// The default tax rate used when a zero-rated item is transacted on a sales document
        /// </summary>
        public static TaxRate DebtorsZeroTaxRate
        {
            get
            {
                if (debtorsZeroTaxRate == null)
                {
                    // Built from the accounts receivable no-charge tax rate ID and cached per
                    // thread until FlushModuleDefaults clears it.
                    debtorsZeroTaxRate = new TaxRate(ARDefaults.iTaxRateIdNoCharge);
                }
                return debtorsZeroTaxRate;
            }
        }

        /// <summary>
        /// The default tax rate used when a zero-rated item is transacted on a purchase document
        /// </summary>
        public static TaxRate CreditorZeroTaxRate
        {
            get
            {
                if (creditorsZeroTaxRate == null)
                {
                    creditorsZeroTaxRate = new TaxRate(APDefaults.iTaxRateIdNoCharge);
                }
                return creditorsZeroTaxRate;
            }
        }

        /// <summary>
        /// TransactionCode to use for goods received vouchers.
        /// </summary>
        public static TransactionCode PurchasesGrvTransactionCode
        {
            get
            {
                if (purchGrvTranCode == null)
                {
                    // GRV codes come from the purchase order defaults row (iModule 1).
                    purchGrvTranCode = new TransactionCode(PODefaults.iGrvTrCodeID);
                }
                return purchGrvTranCode;
            }
        }

        /// <summary>
        /// TransactionCode to use for returns to supplier.
        /// </summary>
        public static TransactionCode PurchasesCreditNoteTransactionCode
        {
            get
            {
                if (purchCrnTranCode == null)
                {
                    // The return-to-supplier code is taken from the inventory defaults'
                    // RtsTrCodeID.
                    purchCrnTranCode = new TransactionCode(STDefaults.RtsTrCodeID);
                }
                return purchCrnTranCode;
            }
        }

        /// <summary>
        /// These two cached codes are thread-static, like the codes below.
        /// </summary>
        [ThreadStatic]
        static TransactionCode purchCrnTranCode = null;
        [ThreadStatic]
        static TransactionCode whseTrfTranCode = null;

        /// <summary>
        /// Each cached code is created on first access per thread and cleared by
        /// FlushModuleDefaults, so a branch switch followed by a flush picks up that branch's
        /// codes.
        /// </summary>
        [ThreadStatic]
        static TransactionCode purchInvTranCode = null;
        [ThreadStatic]
        static TransactionCode saleInvTranCode = null;
        [ThreadStatic]
        static TransactionCode purchGrvTranCode = null;
        [ThreadStatic]
        static TransactionCode saleCrnTranCode = null;
        [ThreadStatic]
        static TaxRate debtorsZeroTaxRate = null;
        [ThreadStatic]
        static TaxRate creditorsZeroTaxRate = null;
        [ThreadStatic]
        static PriceList defaultPriceList = null;

        /// <summary>
        /// Returns the tran code that is used internally to flag functions that use this constant to adjust warehouse subquantity while performing an inventory transfer
        /// </summary>
        public static TransactionCode WarehouseTransferTransactionCode
        {
            get
            {
                if (whseTrfTranCode == null)
                {
                    // Built from the warehouse defaults' transfer code ID for the context branch.
                    whseTrfTranCode = new TransactionCode(WHDefaults.iWhTfTrCodeID);
                }
                return whseTrfTranCode;
            }
        }

        /// <summary>
        /// Returns the indicator for the costing method used by Inventory (FIFO, LIFO, AVCO, LOCATION COST).
        /// </summary>
        public static InventoryCostingMethod InventoryCostingMethod
        {
            get
            {
                // Any exception raised while the inventory defaults load or the field is read is
                // re-thrown as an EvolutionException, with the original message appended.
                try
                {
                    return (InventoryCostingMethod)STDefaults.iCostingMethod;
                }
                catch (Exception ex)
                {
                    throw new EvolutionException("No appropriate costing method has been configured in inventory defaults: " + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Returns the inventory default method used when updating inventory and allowing Evolution to integrate with the general ledger automatically
        /// </summary>
        public static InventoryIntegrationMethod InventoryIntegrationMethod
        {
            get
            {
                // The inventory defaults' perpetual flag selects Perpetual when set. Any other
                // value gives Periodic.
                if (STDefaults.bIsPerpetual)
                    return SyreTra.InventoryIntegrationMethod.Perpetual;
                return SyreTra.InventoryIntegrationMethod.Periodic;
            }
        }

        /// <summary>
        /// to be deprecated see CostVarianceAccountID
        /// </summary>
        public static int PurchasesCostVarianceAccountID
        {
            get
            {
                return PODefaults.iSInvGLVarAccID;
            }
        }

        /// <summary>
        /// Returns the GL account ID for the cost variance account configured in Inventory defaults.
        /// </summary>
        public static int CostVarianceAccountID
        {
            get
            {
                return STDefaults.iDefStockCostVarianceAccID;
            }
        }

        /// <summary>
        /// Returns the indicator to enforce the extorder number to always be entered into subledger transactions such as those in sales and retail.
        /// </summary>
        public static bool ForceExtOrdNum
        {
            get
            {
                return STDefaults.bForceExtOrderNum;
            }
        }

        /// <summary>
        /// Returns the indicator to enforce the unique extorder number requirement on all subledger transactions such as those in sales and retail.
        /// </summary>
        public static bool UniqueExtOrdNum
        {
            get
            {
                return STDefaults.bUniqueExtOrderNum;
            }
        }

        /// <summary>
        /// Returns the indicator to enforce the supplier invoice number to always be entered into subledger transactions such as those in purchases.
        /// </summary>
        public static bool ForceSupInvNum
        {
            get
            {
                return STDefaults.bForceSupplierInvNumber;
            }
        }

        /// <summary>
        /// Returns the indicator to enforce the unique supplier invoice number requirement on all subledger transactions such as those in purchases.
        /// </summary>
        public static bool UniqueSupInvNum
        {
            get
            {
                return STDefaults.bUniqueSupplierInvNum;
            }
        }
        /// <summary>
        /// Returns the default price list.
        /// </summary>
        public static PriceList DefaultPriceList
        {
            get
            {
                if (defaultPriceList == null)
                {
                    // The price list is found with the criteria bDefault = 1, and the result is
                    // wrapped and cached for this thread.
                    defaultPriceList = new PriceList(PriceList.Find("bDefault = 1"));
                }
                return defaultPriceList;
            }
        }
        /// <summary>
        /// Generates a new account code
        /// </summary>
        /// <param name="table">Name of the control table</param>
        /// <param name="field">Name of the linked/control field in the control table</param>
        /// <param name="prefixLength">Length of the code prefix</param>
        /// <param name="padLength">Total length the generated code is padded to</param>
        /// <param name="criteria">Criteria for the generated account code</param>
        /// <param name="capitalise">Whether or not the generated code is capitalised</param>
        public static string _GenerateAccountCode(string table, string field, int prefixLength, int padLength, string criteria, bool capitalise)
        {
            // The table and field names are placed into the SQL text, not passed as parameters, so
            // they are checked against the identifier pattern first. A null or empty name also
            // fails.
            if (!IsSqlIdentifier(table) || !IsSqlIdentifier(field))
                throw new EvolutionException("Invalid table or field name for account code generation.");

            //Create the command
            SqlCommand NextAccountCode = new SqlCommand
            {
                CommandText = string.Format(@"
                select @criteria = left(@criteria, @prefixLen) + '%'
                declare @suffixStart bigint, @suffixLen bigint
                select @suffixStart = @prefixLen + 1
                select @suffixLen = @padLen - @prefixLen

                declare @codePref varchar(20), @codePost varchar(20), @newPost varchar(20)

                select top 1 @codePref = substring({1}, 1, @prefixLen),
                                                  @codePost = cast(substring({1}, @suffixStart, len({1}) - @prefixLen) as bigint)
                                                  from {0} where {1} like @criteria and isnumeric(substring({1}, @suffixStart, len({1}) - @prefixLen)) > 0
                                                  order by 1 desc, 2 desc

                select @newPost = cast(cast(@codePost as bigint) + 1 as varchar(20))
                if @newPost is null
	                select @newPost = '1', @codePref = left(@criteria, @prefixLen)
                if @padLen - len(@codePref + @newPost) > 0 --pad:
	                select @newPost = replicate('0', @padLen - len(@codePref + @newPost)) + @newPost
                select @codePref +  @newPost", table, field)
            };

            //Add parameters
            NextAccountCode.Parameters.AddWithValue("@prefixLen", prefixLength);
            // The pad length is the total length of the code including the prefix. The SQL pads
            // the numeric suffix with zeros until prefix and suffix together reach it.
            NextAccountCode.Parameters.AddWithValue("@padLen", padLength);
            // Quotes and spaces are stripped from the criteria. For example, "AB C'D" becomes
            // "ABCD".
            string critSansQuotes = criteria.Replace("'", string.Empty).Replace(" ", string.Empty);
            // The extra character of length leaves room for the '%' that the SQL appends to
            // @criteria. Take prefixLen 3, padLen 7 and criteria "ABC": if the highest matching
            // code is ABC0041, the result is ABC0042; with no match, it is ABC0001.
            NextAccountCode.Parameters.Add("@criteria", System.Data.SqlDbType.VarChar, critSansQuotes.Length + 1).Value = critSansQuotes;

            //Get the value
            object val = DatabaseContext.ExecuteCommandScalar(NextAccountCode);
            // A DBNull result gives an empty string instead of a code.
            if (val == System.DBNull.Value) return string.Empty;

            //Capitalise if required
            if (capitalise) return val.ToString().ToUpper();
            return val.ToString();
        }

        private static bool IsSqlIdentifier(string name)
        {
            // Accepts only letters, digits, underscores, dots and square brackets, so
            // schema-qualified or bracketed names such as dbo.[Client] pass, while spaces, quotes
            // and semicolons fail.
            return !string.IsNullOrEmpty(name) && System.Text.RegularExpressions.Regex.IsMatch(name, @"^[A-Za-z0-9_\.\[\]]+$");
        }

        /// <summary>
        /// Returns the next audit number.
        /// </summary>
        public static string Audit
        {
            get
            {
                // Each read asks this thread's manager for an audit number. The manager exists
                // only after FlushModuleDefaults has run on the thread.
                return audit.GetAuditNo();
            }
        }
        /// <summary>
        /// Gives internal code the manager itself, which StartNewBatch uses to reserve the next
        /// number.
        /// </summary>
        internal static AuditNoManager AuditMgr
        {
            get
            {
                return audit;
            }
        }

        /// <summary>
        /// Returns the registered modules as a string.
        /// </summary>
        public static string GetModulesRegistered()
        {
            // Formats the registered module set held by RegistrationUtil as a single string.
            return SyreTra.Common.Registration.ModuleRegistration.ModulesToString(SyreTra.Internal.RegistrationUtil.ModulesRegistered);
        }

        /// <summary>
        /// The totals must be zeroed before StartNewBatch, because it checks the balance first and
        /// would otherwise report amounts left over from an earlier session on this thread.
        /// </summary>
        internal static void InitTranSession()
        {
            ResetTranSession();
            StartNewBatch();
        }



        /// <summary>
        /// Clears the local and foreign totals without any balance check, unlike StartNewBatch.
        /// </summary>
        internal static void ResetTranSession()
        {
            SessionGLDebit = SessionGLCredit = 0;
            SessionGLForeignDebit = SessionGLForeignCredit = 0;
        }

        /// <summary>
        /// Takes the highest group ID plus one, so an empty table gives 1.
        /// </summary>
        private const string sqlGetNextSNGroupNumber = "select isnull(max(iSerialNumberGroupID), 0) + 1 from _btblSerialNumberLink";
        internal static int GetNextSNGroupNumber()
        {
            return (int)DatabaseContext.ExecuteCommandScalar(sqlGetNextSNGroupNumber);
        }


        #region Constants

        /// <summary>
        /// Fixed three-letter retail document prefixes returned by GetRetailTillPrefix.
        /// </summary>
        private const string invoicePrefix = "INV";
        private const string orderPrefix = "ORD";
        private const string deliverNotePrefix = "DEL";
        private const string creditNotePrefix = "CRN";
        private const string quotePrefix = "QUO";
        private const string layByPrefix = "LAY";
        private const string keepAsidePrefix = "KPA";
        private const string goodsIssuePrefix = "GIV";
        private const string goodsReturnPrefix = "CGR";
        private const string cashUpPrefix = "CSU";
        private const string cashDrawerHandoverPrefix = "CDH";                  //No equivalent in retail code
        private const string pettyCashPrefix = "PTY";                           //No equivalent in retail code
        private const string cashPickupPrefix = "CSP";
        private const string receiptPrefix = "RRC";
        private const string refundPrefix = "RRF";
        private const string layByReceiptPrefix = "LFR";
        private const string layByRefundPrefix = "LRF";
        #endregion

        #region GetRetailIncrementedDocumentNo
        /// <summary>
        /// Maps a retail transaction type to its fixed prefix. None gives "NONE", and any value
        /// without a case gives "EMPTY".
        /// </summary>
        internal static string GetRetailTillPrefix(RetailTransactions retailTran)
        {
            switch (retailTran)
            {
                case RetailTransactions.None:
                    return "NONE";
                case RetailTransactions.Invoice:
                    return invoicePrefix;                    
                case RetailTransactions.Order:
                    return orderPrefix;                    
                case RetailTransactions.DeliverNote:
                    return deliverNotePrefix;                    
                case RetailTransactions.CreditNote:
                    return creditNotePrefix;                    
                case RetailTransactions.Quote:
                    return quotePrefix;                    
                case RetailTransactions.Layby:
                    return layByPrefix;                    
                case RetailTransactions.KeepAside:
                    return keepAsidePrefix;                    
                case RetailTransactions.GoodsIssueVoucher:
                    return goodsIssuePrefix;
                case RetailTransactions.CustomerGoodsReturn:
                    return goodsReturnPrefix;
                case RetailTransactions.Cashup:
                    return cashUpPrefix;
                case RetailTransactions.CashDrawerHandover:
                    return cashDrawerHandoverPrefix;
                case RetailTransactions.PettyCash:
                    return pettyCashPrefix;                    
                case RetailTransactions.CashPickup:
                    return cashPickupPrefix;
                case RetailTransactions.Receipt:
                    return receiptPrefix;
                case RetailTransactions.Refund:
                    return refundPrefix;
                case RetailTransactions.LaybyReceipt:
                    return layByReceiptPrefix;
                case RetailTransactions.LaybyRefund:
                    return layByRefundPrefix;
                default:
                    return "EMPTY";
            }
        }
        #endregion

        /// <summary>
        /// Thread-static retail codes, created from the retail defaults on first access and cleared
        /// by FlushModuleDefaults.
        /// </summary>
        [ThreadStatic]
        static TransactionCode retailInvoiceTranCode;
        [ThreadStatic]
        static TransactionCode retailIssueStockTranCode;
        [ThreadStatic]
        static TransactionCode retailReturnTranCode;
        [ThreadStatic]
        static TransactionCode retailReceiveStockTranCode;

        /// <summary>
        /// Loaded from the retail defaults' docket transaction code.
        /// </summary>
        public static TransactionCode RetailInvoiceTransactionCode
        {
            get
            {
                if (retailInvoiceTranCode == null)
                {
                    retailInvoiceTranCode = new TransactionCode(RTDefaults.iDocketTrCodeID);                    
                }
                return retailInvoiceTranCode;
            }
        }

        public static TransactionCode RetailIssueStockTransactionCode
        {
            get
            {
                if (retailIssueStockTranCode == null)
                {
                    // Takes its ID from the invoice code's linked code, so reading this property
                    // also creates RetailInvoiceTransactionCode if it does not exist yet.
                    retailIssueStockTranCode = new TransactionCode(RetailInvoiceTransactionCode.LinkedTrCodeID);
                }
                return retailIssueStockTranCode;
            }
        }

        public static TransactionCode RetailReturnTransactionCode
        {
            get
            {
                if (retailReturnTranCode == null)
                {
                    // Uses the same docket code ID as the invoice code but as a separate instance,
                    // so marking it reversed does not affect RetailInvoiceTransactionCode.
                    retailReturnTranCode = new TransactionCode(RTDefaults.iDocketTrCodeID);                    
                }
                // The cached instance is shared by callers, so Reversed is set again on every
                // read, and any change a caller made to the flag is undone the next time the
                // property is read.
                retailReturnTranCode.Reversed = true;//needs to always be reversed
                return retailReturnTranCode;
            }
        }

        public static TransactionCode RetailReceiveStockTransactionCode
        {
            get
            {
                if (retailReceiveStockTranCode == null)
                {
                    // Built from the linked code of the reversed return code. Reading it creates
                    // RetailReturnTransactionCode first if needed.
                    retailReceiveStockTranCode = new TransactionCode(RetailReturnTransactionCode.LinkedTrCodeID);
                }
                retailReceiveStockTranCode.Reversed = true;//needs to always be reversed
                return retailReceiveStockTranCode;
            }
        }

        /// <summary>
        /// Created empty on first use on each thread and never cleared here.
        /// </summary>
        internal static List<int> UniqueIDList
        {
            get
            {
                if (uniqueIDList == null)
                {
                    uniqueIDList = new List<int>();
                }
                return uniqueIDList;
            }
        }        
        /// <summary>
        /// Draws random numbers until one has not been issued before, then records it.
        /// </summary>
        internal static int GenerateUniqueID()
        {
            bool found = false;
            int returnValue = 0;
            while (!found)
            {                
                // Candidates come from Utils.Random with the bounds 1 and 100000000.
                returnValue = Utils.Random(1, 100000000);
                // Uniqueness is checked only against IDs issued on the same thread, because the
                // list is thread-static.
                if (!UniqueIDList.Contains(returnValue))
                {
                    found = true;
                    UniqueIDList.Add(returnValue);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reports whether the account already has a document of the order's kind with the same
        /// external order number. The out dictionary is the order's own uniqDocNum, so the flag set
        /// here is visible on the order.
        /// </summary>
        internal static bool ExtOrdNumExists(SyreTra.OrderBase orderBase, DrCrAccount account, string extOrdNum, out Dictionary<UniqueDocumentNumber, bool> uniqDocNum)
        {
            uniqDocNum = orderBase.uniqDocNum;
            // The ExtOrdNum entry is set to true only when the order already tracks that key. No
            // key is added.
            if (uniqDocNum.ContainsKey(UniqueDocumentNumber.ExtOrdNum))
                uniqDocNum[UniqueDocumentNumber.ExtOrdNum] = true;
            // A null or empty number returns false without a query, so blank numbers are never
            // treated as duplicates.
            if (!string.IsNullOrEmpty(extOrdNum))
            {
                // DocTypeParams supplies the placeholder names inside IN (...). The loop below
                // adds exactly that many @DocTypeN values, three for sales and two for purchases.
                using (SqlCommand cmd = new SqlCommand(string.Format("select top 1 AutoIndex from InvNum where ((AccountID = @AccountID)) and ((DocState in (@DocState))) and ((DocType in ({0}))) and ((ExtOrderNum = @ExtOrderNum))", DocTypeParams(orderBase))))
                {
                    cmd.Parameters.AddWithValue("@AccountID", account.ID);
                    cmd.Parameters.AddWithValue("@DocState", 4);
                    cmd.Parameters.AddWithValue("@ExtOrderNum", extOrdNum);
                    // DocumentTypes returns values in the same order as the placeholders, so
                    // @DocType0 and the following placeholders line up with the array indices.
                    int[] docTypes = DocumentTypes(orderBase);
                    for (int i = 0; i < docTypes.Length; i++) { cmd.Parameters.AddWithValue("@DocType" + i, docTypes[i]); }
                    return (DatabaseContext.ExecuteCommandSingleRow(cmd) != null);
                }
            }
            return false;
        }
        /// <summary>
        /// Same check for supplier invoice numbers. These are matched against the DeliveryNote
        /// column, with the additional condition DocFlag = 2.
        /// </summary>
        internal static bool SupInvNumExists(SyreTra.OrderBase orderBase, DrCrAccount account, string supInvNum, out Dictionary<UniqueDocumentNumber, bool> uniqDocNum)
        {
            uniqDocNum = orderBase.uniqDocNum;
            if (uniqDocNum.ContainsKey(UniqueDocumentNumber.SupInvNum))
                uniqDocNum[UniqueDocumentNumber.SupInvNum] = true;
            if (!string.IsNullOrEmpty(supInvNum))
            {
                // The query differs from ExtOrdNumExists in the DocFlag filter and in comparing
                // DeliveryNote instead of ExtOrderNum.
                using (SqlCommand cmd = new SqlCommand(string.Format("select top 1 AutoIndex from InvNum where ((AccountID = @AccountID)) and ((DocState in (@DocState))) and ((DocType in ({0}))) and (DocFlag = @DocFlag) and ((DeliveryNote = @DeliveryNote))", DocTypeParams(orderBase))))
                {
                    cmd.Parameters.AddWithValue("@AccountID", account.ID);
                    cmd.Parameters.AddWithValue("@DocState", 4);
                    cmd.Parameters.AddWithValue("@DocFlag", 2);
                    cmd.Parameters.AddWithValue("@DeliveryNote", supInvNum);
                    int[] docTypes = DocumentTypes(orderBase);
                    for (int i = 0; i < docTypes.Length; i++) { cmd.Parameters.AddWithValue("@DocType" + i, docTypes[i]); }
                    return (DatabaseContext.ExecuteCommandSingleRow(cmd) != null);
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the placeholder list for the IN clause. It must stay in step with DocumentTypes:
        /// three names for sales documents and two for purchase documents.
        /// </summary>
        private static string DocTypeParams(OrderBase orderBase)
        {
            if (orderBase is SalesDocumentBase) return "@DocType0 ,@DocType1 ,@DocType2";
            if (orderBase is PurchasesDocumentBase) return "@DocType0 ,@DocType1";
            return string.Empty;
        }

        /// <summary>
        /// Sales documents match invoices, credit notes and debit notes. Purchase documents match
        /// GRVs and returns to supplier.
        /// </summary>
        private static int[] DocumentTypes(OrderBase orderBase)
        {
            if (orderBase is SalesDocumentBase) return new int[] { (int)DocumentType.Invoice, (int)DocumentType.CreditNote, (int)DocumentType.DebitNote };
            if (orderBase is PurchasesDocumentBase) return new int[] { (int)DocumentType.GoodsReceivedVoucher, (int)DocumentType.ReturnToSupplier};
            return null;
        }

        /// <summary>
        /// Static but not thread-static, so the stream and the flag below are shared by every
        /// thread.
        /// </summary>
        static MemoryStream _sqlOutputStream = null;
        public static MemoryStream SqlOutputStream { get { return _sqlOutputStream; } set { _sqlOutputStream = value; } }
        static bool _outputSqlToStream = false;
        /// <summary>
        /// Gets or sets whether SQL commands are written to the SQL output stream.
        /// </summary>
        public static bool OutputSqlToStream
        {
            get
            {
                return _outputSqlToStream;
            }
            set
            {
                // Setting the same value again returns early. Otherwise the flag is simply stored.
                if (_outputSqlToStream == value) return;
                _outputSqlToStream = value;
            }
        }
        /// <summary>
        /// Writes one line to SqlOutputStream, which must be assigned beforehand. The line has the
        /// form EXEC &lt;CommandText&gt; followed by input parameter values in collection order,
        /// without parameter names. For example, a value of 5 and a null give "EXEC name '5',NULL".
        /// </summary>
        public static void AddCommandToStream(SqlCommand cmd)
        {
            // Values are positional, so the line matches the procedure only if the parameters were
            // added in the procedure's declared order.
            string s = string.Format("EXEC {0} ", cmd.CommandText);
            int p = 0; // Counting actual no of parameters, skipping those with Direction Output 
            foreach (SqlParameter param in cmd.Parameters)
            {
                // Output and ReturnValue parameters are skipped, and p counts only the values
                // actually written, so commas appear only between them.
                if (param.Direction != ParameterDirection.Input && param.Direction != ParameterDirection.InputOutput) continue;
                if (p > 0) s += ",";
                // A null reference, DBNull or a null SqlTypes value (INullable) is written as an
                // unquoted NULL.
                if ((param.Value is INullable && ((INullable)param.Value).IsNull) || ((param.Value == null) || (param.Value == DBNull.Value)))
                    s += "NULL";
                else if (param.SqlDbType == SqlDbType.Date)
                {
                    // Date values are written as 'yyyy-MM-dd' from either a DateTime or a
                    // SqlDateTime. DateTime and DateTime2 values below add hours, minutes, seconds
                    // and milliseconds.
                    if (param.Value.GetType() == typeof(DateTime))
                        s += string.Format("'{0}'", ((DateTime)param.Value).ToString("yyyy-MM-dd"));
                    else
                        s += string.Format("'{0}'", ((SqlDateTime)param.Value).Value.ToString("yyyy-MM-dd"));
                }
                else if (param.SqlDbType == SqlDbType.DateTime || param.SqlDbType == SqlDbType.DateTime2)
                {
                    if (param.Value.GetType() == typeof(DateTime))
                        s += string.Format("'{0}'", ((DateTime)param.Value).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    else
                        s += string.Format("'{0}'", ((SqlDateTime)param.Value).Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                else s += string.Format("'{0}'", param.SqlValue);
                // Every other type is written from SqlValue inside single quotes, numbers
                // included.
                p++;
            }
            // Each command ends with a newline, so the stream holds one statement per line.
            s += Environment.NewLine;
            // ASCII encoding replaces any character outside that range with '?', so non-ASCII text
            // in parameter values does not survive in the output.
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            SqlOutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
