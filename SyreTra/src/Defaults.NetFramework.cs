/*
 * Keeps per-thread cached default records for the active branch and builds numbering,
 * posting-period checks and transaction codes from them. Most defaults come in pairs: an internal
 * record loaded lazily by GetByBranch with the context branch ID, and a public wrapper built from
 * that record on first use. FlushModuleDefaults nulls both halves so the next access reloads.
 * ReloadModuleDefaults flushes, then points the shared commands at the connection that is open
 * now. Number reservation runs SQL batches that bump a counter row and return the formatted number
 * in one round trip. Per-thread session debit and credit totals are checked by CheckBatchBalance
 * before each new batch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Reflection;

namespace SyreTra
{
    /// <summary>
    /// Provides various application defaults. This class also configures the Evolution
    /// SDK and should be called at the beginning of your application.
    /// </summary>
    public class Defaults
    {
        /// <summary>
        /// audit starts null on every thread and is assigned only in FlushModuleDefaults. A thread
        /// must therefore call FlushModuleDefaults or ReloadModuleDefaults before it uses Audit,
        /// AuditMgr or StartNewBatch.
        /// </summary>
        [ThreadStatic]
        private static AuditNoManager audit = null;

        public const string USERNAME = "SDK";
        /// <summary>
        /// Set once in the static constructor and shared by all threads.
        /// </summary>
        private static DateTime nullDate;
        internal const double ZEROOPVAL = 1.23e-09;
        /// <summary>
        /// Filled by GET_EXCHANGE_RATE_PRECISION for the context branch. The field is plain static,
        /// so the value last read on any thread is the one every thread sees.
        /// </summary>
        internal static short EXCHANGE_RATE_PRECISION;
        /// <summary>
        /// Taken from the current culture when the type initialises, for example 2 for a currency
        /// shown with cents. Later culture changes don't update it.
        /// </summary>
        internal static int CURRENCY_PRECISION;

        /// <summary>
        /// These commands are created once per process in the static constructor and are not
        /// thread-static. Every thread reuses the same command objects and parameter collections
        /// and only changes parameter values before each run.
        /// </summary>
        private static SqlCommand cmdSelectPeriod;
        private static SqlCommand cmdCommencementDate;
        private static SqlCommand cmdPurgedFinYear;
        private static SqlCommand cmdArcFinYear;
        private static SqlCommand cmdAgentPeriodPermissions;
        private static SqlCommand cmdAgentGroupPeriodPermissions;
        private static SqlCommand cmdAppStatsDisabled;
        private static SqlCommand cmdExchangeRateDecimal;

        private const string sqlReserveSONumber = "update ordersdf \r\n            set nextcustno = nextcustno + 1\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoCustNo = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then orderPrefix + isnull(replicate('0', cnopadlgth - len(nextcustno - 1)), '') + cast(nextcustno - 1 as varchar)\r\n         else\r\n            '' end\r\n         from ordersdf\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";
        /// <summary>
        /// Quote numbers use the same iModule 0 row as sales orders but their own NextQuoteNo
        /// counter, prefix, pad length and AutoQuote switch, so quotes and orders are numbered
        /// independently.
        /// </summary>
        private const string sqlReserveSOQNumber = "update ordersdf \r\n            set NextQuoteNo = NextQuoteNo + 1\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoQuote = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then QuotePrefix + isnull(replicate('0', PadQuoteLngth - len(NextQuoteNo - 1)), '') + cast(NextQuoteNo - 1 as varchar)\r\n         else\r\n            '' end\r\n         from ordersdf\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";
        /// <summary>
        /// Delivery notes also read the iModule 0 row, using their own NextDNNo counter,
        /// DN_POPrefix and AutoDNNo switch.
        /// </summary>
        private const string sqlReserveDelNumber = "update OrdersDf\r\n            set NextDNNo = NextDNNo + 1\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoDNNo = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then DN_POPrefix + isnull(replicate('0', DNoPadLgth - len(NextDNNo - 1)), '') + cast(NextDNNo - 1 as varchar)\r\n         else\r\n            '' end\r\n         from OrdersDf\r\n         where iModule = 0 and isnull(OrdersDf_iBranchID, 0) = @branchID";
        private const string sqlReserveInvNumber = "update StDfTbl\r\n            set InvNum = InvNum + 1\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoInvNum = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then InvPref + isnull(replicate('0', InvPad - len(InvNum - 1)), '') + cast(InvNum - 1 as varchar)\r\n         else\r\n            '' end\r\n         from StDfTbl\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID";
        private const string sqlReserveCrnNumber = "update StDfTbl\r\n            set CrnNum = CrnNum + 1\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoCrnNum = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then CrnPref + isnull(replicate('0', CrnPad - len(CrnNum - 1)), '') + cast(CrnNum - 1 as varchar)\r\n         else\r\n            '' end\r\n         from StDfTbl\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID";
        /// <summary>
        /// Purchase orders reuse the sales-order column names (nextcustno, orderPrefix, cnopadlgth,
        /// AutoCustNo) on the iModule 1 row, so their sequence is separate from sales orders.
        /// </summary>
        private const string sqlReservePONumber = "update ordersdf \r\n            set nextcustno = nextcustno + 1\r\n         where iModule = 1 and isnull(OrdersDf_iBranchID, 0) = @branchID and AutoCustNo = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then orderPrefix + isnull(replicate('0', cnopadlgth - len(nextcustno - 1)), '') + cast(nextcustno - 1 as varchar)\r\n         else\r\n            '' end\r\n         from ordersdf\r\n         where iModule = 1 and isnull(OrdersDf_iBranchID, 0) = @branchID";
        private const string sqlReserveGrvNumber = "update StDfTbl\r\n            set GrvNum = GrvNum + 1\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoGrvNum = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then GrvPref + isnull(replicate('0', GrvPad - len(GrvNum - 1)), '') + cast(GrvNum - 1 as varchar)\r\n         else\r\n            '' end\r\n         from StDfTbl\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID";
        private const string sqlReserveRtsNumber = "update StDfTbl\r\n            set RtsNum = RtsNum + 1\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID and AutoRtsNum = 1\r\n         select case @@rowcount \r\n         when 1 \r\n            then RtsPref + isnull(replicate('0', RtsPad - len(RtsNum - 1)), '') + cast(RtsNum - 1 as varchar)\r\n         else\r\n            '' end\r\n         from StDfTbl\r\n         where isnull(StDfTbl_iBranchID, 0) = @branchID";

        /// <summary>
        /// Verifies that the session general ledger postings balance and rolls back the transaction if they don't.
        /// </summary>
        internal static void CheckBatchBalance()
        {
            // Debits 1000.004 against credits 1000.00 give a net of 0.004, which passes. Debits
            // 1000.01 against 1000.00 give 0.01, which fails and is reported as "0.01 DR". A
            // negative net means credits exceed debits and is reported as CR.
            double glNetBalance = SessionGLDebit - SessionGLCredit;
            if (Math.Abs(glNetBalance) > 0.0050) //A rounding problem has occurred somewhere, but machine precision should never cause a half cent variance
            {
                // The rollback runs before the throw, so the unbalanced postings are not committed
                // even if the caller catches the exception.
                DatabaseContext.RollbackTran();
                throw new EvolutionException("Session general ledger posting is out of balance. Variance: {0:N2} {1}.  Transaction rolled back.", Math.Abs(glNetBalance), glNetBalance < 0 ? "CR" : "DR");
            }
            // Foreign-currency totals are checked separately with the same tolerance, so a batch
            // that balances in home currency can still fail here.
            glNetBalance = SessionGLForeignDebit - SessionGLForeignCredit;
            if (Math.Abs(glNetBalance) > 0.0050) //A rounding problem has occurred somewhere, but machine precision should never cause a half cent variance
            {
                DatabaseContext.RollbackTran();
                throw new EvolutionException("Session general ledger posting is out of balance. Variance: {0:N2} {1}.  Transaction rolled back.", Math.Abs(glNetBalance), glNetBalance < 0 ? "CR (foreign)" : "DR (foreign)");
            }
        }

        /// <summary>
        /// Starts a new batch to be used by Evolution. This method won't work in Just-in-Time transaction modes.
        /// </summary>
        public static void StartNewBatch()
        {
            // The previous batch must balance before a new audit number is reserved. If it
            // doesn't, the transaction is rolled back, the exception propagates and ReserveNext is
            // never reached.
            CheckBatchBalance();
            AuditMgr.ReserveNext();
        }

        /// <summary>
        /// Return an appropriate "Null Date" or "Empty Date" value for which the whole year, month, day exists.
        /// </summary>
        public static DateTime NullDate
        {
            // Holds SqlDateTime.MinValue, the smallest value SQL Server's datetime type accepts,
            // so it can be written to datetime columns where DateTime.MinValue would be out of
            // range.
            get { return nullDate; }
        }

        //HelpDesk generate incident reference
        private static SqlCommand cmdGetNextIncidentReference = null;
        /// <summary>
        /// Unlike the other number batches, this one goes through the _rspRefGetNext and
        /// _rspRefCommit procedures and tests no auto-number switch. The prefix and pad come from
        /// the branch's contact-management defaults row and are formatted the same way as document
        /// numbers.
        /// </summary>
        private const string sqlGetNextIncidentReference = "declare @nextNo int\r\n            exec @nextNo = _rspRefGetNext 'HelpDeskIncident', @branchID\r\n            exec _rspRefCommit 'HelpDeskIncident', @nextNo, @branchID\r\n            select vIncidentPrefix + isnull(replicate('0', iIncidentPadLength - len(@nextNo)), '') + cast(@nextNo as varchar)\r\n            from _rtblCMDefaults where isnull(_rtblCMDefaults_iBranchID, 0) = @branchID";
        /// <summary>
        /// Generates the next available Incident reference from the defaults based on the active branch.
        /// </summary>
        public static string GetNextIncidentReference()
        {
            // The command is shared and keeps the connection it was given when the type
            // initialised; only its branch parameter is refreshed on each call.
            lock (cmdGetNextIncidentReference)
            {
                cmdGetNextIncidentReference.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                return (string)DatabaseContext.ExecuteCommandScalar(cmdGetNextIncidentReference);
            }
        }

        //Sales force automation generate opportunity reference
        //This is slightly different to SalesOrderNo generation to ensure that AutoSalesOrderNo doesn't disrupt this.
        private static SqlCommand cmdGetNextOpportunityReference = null;
        /// <summary>
        /// Same increment-then-format shape as document numbers, on the contact-management defaults
        /// row. With cSFAOpportunityNextNum 15, prefix 'OP' and pad 4, the counter becomes 16 and
        /// 'OP0015' is returned. With bSFAOpportunityAutoNum off, the result is an empty string.
        /// </summary>
        private const string sqlGetNextOpportunityReference = "update _rtblCMDefaults\r\n            set cSFAOpportunityNextNum = cSFAOpportunityNextNum + 1\r\n            where  bSFAOpportunityAutoNum = 1 and isnull(_rtblCMDefaults_iBranchID, 0) = @branchID\r\n            select case @@rowcount \r\n            when 1 \r\n            then cSFAOpportunityPrefix + isnull(replicate('0', iSFAOpportunityPadTo - len(cSFAOpportunityNextNum - 1)), '') + cast(cSFAOpportunityNextNum - 1 as varchar)\r\n         else\r\n            '' end\r\n         from _rtblCMDefaults where isnull(_rtblCMDefaults_iBranchID, 0) = @branchID";
        /// <summary>
        /// Generates the next available Opportunity reference from the defaults based on the active branch.
        /// </summary>
        public static string GetNextOpportunityReference()
        {
            // The branch is read from the context at call time, so the reference comes from the
            // active branch's row even if the thread's cached defaults belong to an earlier
            // branch.
            lock (cmdGetNextOpportunityReference)
            {
                cmdGetNextOpportunityReference.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                return (string)DatabaseContext.ExecuteCommandScalar(cmdGetNextOpportunityReference);
            }
        }

        //JobCosting job number generation
        private static string sqlGetNextJobNumber = null;
        private static SqlCommand cmdGetNextJobNumber = null;
        /// <summary>
        /// Generates the next available Job number from the defaults based on the active branch.
        /// </summary>
        public static string GetNextJobNumber()
        {
            // A new command is made from the current connection on every call, unlike the incident
            // and opportunity commands. Because the select in this batch also filters on
            // AutoNumber = 1, the batch yields no row when job auto-numbering is off for the
            // branch.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
            cmd.CommandText = sqlGetNextJobNumber;
            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }

        //JobCosting quote number generation
        private static string sqlGetNextJobQuoteNumber = null;
        private static SqlCommand cmdGetNextJobQuoteNumber = null;
        /// <summary>
        /// Generates the next available Job quote number from the defaults based on the active branch.
        /// </summary>
        public static string GetNextJobQuoteNumber()
        {
            // Built the same way as GetNextJobNumber, from the quote batch text set in the static
            // constructor.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();
            cmd.CommandText = sqlGetNextJobQuoteNumber;
            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }

        //Sales that are active needs to take the
        //Application Stats Status from the Contact Management Defaults
        internal static bool IsStatsDisabled()
        {
            // Returns false without querying when the connection isn't open.
            if (DatabaseContext.DBConnection.State == System.Data.ConnectionState.Open)
            {
                // The connection is reassigned on every call, so the shared command follows
                // whatever connection DatabaseContext holds now.
                cmdAppStatsDisabled.Connection = DatabaseContext.DBConnection;
                cmdAppStatsDisabled.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
                // The unboxing cast needs the scalar to be a bit value.
                return (bool)DatabaseContext.ExecuteCommandScalar(cmdAppStatsDisabled);
            }
            else
                return false;
        }

        /// <summary>
        /// Must run after a connection is available; the result is stored in the process-wide
        /// EXCHANGE_RATE_PRECISION rather than returned.
        /// </summary>
        internal static void GET_EXCHANGE_RATE_PRECISION()
        {
            // The parameter was declared SmallInt in the static constructor, so the branch ID is
            // sent as a smallint.
            cmdExchangeRateDecimal.Parameters["@branchID"].Value = DatabaseContext._ContextBranch.ID;
            // Unboxing to short succeeds only if iExchangeRateDecimal comes back as a smallint
            // value.
            EXCHANGE_RATE_PRECISION = (short)DatabaseContext.ExecuteCommandScalar(cmdExchangeRateDecimal);
        }

        /// <summary>
        /// Running GL totals for the current thread's session. ResetTranSession zeroes them and
        /// CheckBatchBalance compares debits with credits. The = 0 initialiser runs only on the
        /// thread that initialises the type; other threads start at the default 0 anyway.
        /// </summary>
        [ThreadStatic]
        internal static double SessionGLDebit = 0;
        [ThreadStatic]
        internal static double SessionGLCredit = 0;
        [ThreadStatic]
        internal static double SessionGLForeignDebit = 0;
        [ThreadStatic]
        internal static double SessionGLForeignCredit = 0;

        /// <summary>
        /// Runs once per process, on whichever thread first touches Defaults. Its assignments to
        /// thread-static fields reach only that thread; every other thread starts with those fields
        /// at null or false.
        /// </summary>
        static Defaults()
        {
            nullDate = SqlDateTime.MinValue.Value;

            // find out the currency precision 
            CURRENCY_PRECISION = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;

            // The period chosen is the first one whose period date falls on or after the
            // transaction date. With periods ending on the last day of each month, a date in
            // mid-February picks the February period. No row means the date lies past the last
            // period.
            cmdSelectPeriod = new SqlCommand("select top 1 idPeriod as PerID, bBlocked as Blocked from _etblPeriod where dPeriodDate >= @TxDate order by dPeriodDate asc");
            // Any entity whose commencement date is on or before the transaction date yields a
            // row; none means the date is before commencement.
            cmdCommencementDate = new SqlCommand("Select top 1 idEntities from Entities where dCommencementDate <= @TxDate");
            // Style 112 turns both sides into yyyymmdd text, so the time of day is ignored. A row
            // exists only if some period on or after the date belongs to a year not marked purged;
            // the next command applies the same test to archived years.
            cmdPurgedFinYear = new SqlCommand("Select top 1 idPeriod from _etblPeriod P inner join _etblPeriodYear Y on P.iYearID = Y.idYear where	Y.bPurged != 1 and (Convert(nVarChar(8), dPeriodDate, 112) >= Convert(nVarChar(8), @TxDate, 112))");
            cmdArcFinYear = new SqlCommand("Select top 1 idPeriod from _etblPeriod P inner join _etblPeriodYear Y on P.iYearID = Y.idYear where Y.bArchived != 1 and (Convert(nVarChar(8), dPeriodDate, 112) >= Convert(nVarChar(8), @TxDate, 112))");
			// Returns 1 when the agent's own permission row for the period has Allow = 0, meaning
			// blocked. Returns 0 when the period is allowed, and no row when the agent has no
			// entry for that period.
			cmdAgentPeriodPermissions = new SqlCommand("SELECT TOP 1 CAST(CASE WHEN Allow = 0 THEN 1 ELSE 0 END AS BIT) FROM PeriodPermissions WHERE AgentType = 1 AND Period = @PeriodID AND AgentID = @AgentID ");
			// Same test through groups: the join matches the permission's AgentID to a group ID,
			// and iAgentID selects the groups this agent belongs to.
			cmdAgentGroupPeriodPermissions = new SqlCommand("SELECT TOP 1 CAST(CASE WHEN Allow = 0 THEN 1 ELSE 0 END AS BIT) FROM PeriodPermissions LEFT JOIN _rtblAgentGroupMembers ON AgentID = iGroupID WHERE AgentType = 2 AND Period = @PeriodID AND iAgentID = @AgentID");
            // These commands keep the connection current at type initialisation;
            // ReloadModuleDefaults does not reassign it.
            cmdGetNextIncidentReference = new SqlCommand(sqlGetNextIncidentReference, DatabaseContext.DBConnection);
            cmdGetNextOpportunityReference = new SqlCommand(sqlGetNextOpportunityReference, DatabaseContext.DBConnection);
            // Job numbers follow the same counter pattern on JobDef. Because the select also
            // requires AutoNumber = 1, the batch returns no row, not an empty string, when
            // numbering is off.
            sqlGetNextJobNumber = "update JobDef \r\n            set CurrentNumber = CurrentNumber + 1\r\n         where AutoNumber = 1 and isnull(JobDef_iBranchID, 0) = @branchID\r\n         select case @@rowcount \r\n         when 1 \r\n            then cJobPrefix + isnull(replicate('0', iJobPadTo - len(CurrentNumber - 1)), '') + cast(CurrentNumber - 1 as varchar)\r\n         else\r\n            '' end\r\n         from JobDef\r\n         where AutoNumber = 1 and isnull(JobDef_iBranchID, 0) = @branchID";
            cmdGetNextJobNumber = new SqlCommand(sqlGetNextJobNumber, DatabaseContext.DBConnection);
            // cNextJCQuote is stored as text, so the update converts it to int, adds one and
            // converts it back: '7' becomes '8'. The select then subtracts 1 from the text, which
            // SQL Server converts to int implicitly, so it returns the prefix plus the padded 7.
            sqlGetNextJobQuoteNumber = "update JOBDEF set cNextJCQuote=convert(varchar, convert(int, cNextJCQuote)+1) where bAutoJCQuote = 1 and (isnull(JOBDEF_iBranchID,0) = @branchID) select case @@rowcount when 1 then cJCQuotePrefix + isnull(replicate('0', iJCQuotePadTo - len(cNextJCQuote - 1)), '') + cast(cNextJCQuote - 1 as varchar) else '' end from JobDef where bAutoJCQuote = 1 and isnull(JobDef_iBranchID, 0) = @branchID";
            cmdGetNextJobQuoteNumber = new SqlCommand(sqlGetNextJobQuoteNumber, DatabaseContext.DBConnection);
            // This filter compares the branch column directly without isnull, so it matches only
            // rows whose column equals the parameter.
            cmdAppStatsDisabled = new SqlCommand("Select top 1 bAppStatsDisabled from _etblSystemDefaults where _etblSystemDefaults_iBranchID = @branchID");

            
            cmdExchangeRateDecimal = new SqlCommand("Select top 1 iExchangeRateDecimal from Entities where ISNULL(Entities_iBranchID,0) = @branchID");
            
            // These nulls reach only the thread running the static constructor, leaving its lazy
            // getters to load on first use.
            _STDefaults = null;
            stDefaults = null;
            _STDefaultsGlobal = null;
            _SODefaults = null;
            _PODefaults = null;
            _ARDefaults = null;
            arDefaults = null;
            _APDefaults = null;
            apDefaults = null;
            _WHDefaults = null;
            _CMDefaults = null;
            cmDefaults = null;
            glDefaults = null;
            _JCDefaults = null;
            jcDefaults = null;
            _RTDefaults = null;
            rtDefaults = null;
            _IBTDefaults = null;
            ibtDefaults = null;
            _IBTDefaultsGlobal = null;
            ibtDefaultsGlobal = null;
            _TAXDefaults = null;
            taxDefaults = null;
            _ARBatchDefaults = null;
            arBatchDefaults = null;
            _APBatchDefaults = null;
            apBatchDefaults = null;
            defaultPriceList = null;

            // The SQL output stream and its flag are process-wide, not per thread.
            _sqlOutputStream = null;
            _outputSqlToStream = false;

            //Initialise commands to default thread;
            cmdSelectPeriod.Parameters.Add("@TxDate", SqlDbType.DateTime);
            cmdCommencementDate.Parameters.Add("@TxDate", SqlDbType.DateTime);
            cmdPurgedFinYear.Parameters.Add("@TxDate", SqlDbType.DateTime);
            cmdArcFinYear.Parameters.Add("@TxDate", SqlDbType.DateTime);
            cmdAgentPeriodPermissions.Parameters.Add("@AgentID", System.Data.SqlDbType.Int);
            cmdAgentPeriodPermissions.Parameters.Add("@PeriodID", System.Data.SqlDbType.Int);
            cmdAgentGroupPeriodPermissions.Parameters.Add("@AgentID", System.Data.SqlDbType.Int);
            cmdAgentGroupPeriodPermissions.Parameters.Add("@PeriodID", System.Data.SqlDbType.Int);
            cmdGetNextIncidentReference.Parameters.Add("@branchID", SqlDbType.Int);
            cmdGetNextOpportunityReference.Parameters.Add("@branchID", SqlDbType.Int);
            cmdAppStatsDisabled.Parameters.Add("@branchID", SqlDbType.Int);
            cmdExchangeRateDecimal.Parameters.Add("@branchID", SqlDbType.SmallInt);
            // Read once from the executing assembly when the type initialises.
            AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AssemblyPath = Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// Gets the version of the SyreTra assembly
        /// </summary>
        public static string AssemblyVersion { get; internal set; }

        /// <summary>
        /// Gets the path to the SyreTra assembly
        /// </summary>
        public static string AssemblyPath { get; internal set; }

        /// <summary>
        /// Gets the trace switch for the Evolution SDK
        /// </summary>
        internal static TraceSwitch TraceSwitch
        {
            get { return DatabaseContext.TraceSwitch; }
        }

        #region License Methods

        /// <summary>
        /// Gets the registration license's expiry date. The expiry date is determined by the time-base day as indicated by the license
        /// information encoded with the key.
        /// </summary>
        public static System.DateTime RegistrationExpiryDate
        {
            get
            {
                return Internal.RegistrationUtil.ExpiryDate;
            }
        }

        /// <summary>
        /// Gets the number of registered users that may use this application concurrently.
        /// </summary>
        public static int RegisteredUsers
        {
            get
            {
                return Internal.RegistrationUtil.NumUsers;
            }
        }

        #endregion

        // This flag is necessary for 1.7 branch context setting
        // using Db2kContextBase.Settings with default tables
        internal static bool BranchContextActive { get; set; }

        /// <summary>
        /// Clears every branch-dependent cache for the current thread so the next access reloads
        /// for the branch active then, and creates a fresh AuditNoManager. It does not clear
        /// _STDefaultsGlobal, _IBTDefaults, _IBTDefaultsGlobal, ibtDefaults, ibtDefaultsGlobal or
        /// the unique ID list, so those keep their loaded values.
        /// </summary>
        internal static void FlushModuleDefaults()
        {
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
            retailInvoiceTranCode = null;
            retailIssueStockTranCode = null;
            retailReturnTranCode = null;
            retailReceiveStockTranCode = null;
            purchInvTranCode = null;
            purchGrvTranCode = null;
            purchCrnTranCode = null;
            saleInvTranCode = null;
            saleCrnTranCode = null;
            whseTrfTranCode = null;
            defaultPriceList = null;
            debtorsZeroTaxRate = null;
            creditorsZeroTaxRate = null;
            // Reset here so the flag reflects only what ReloadModuleDefaults finds on the current
            // connection.
            BranchContextActive = false;
        }

        /// <summary>
        /// Reloads the defaults for this thread.
        /// </summary>
        public static void ReloadModuleDefaults()
        {
            // Flushing comes first, so cached defaults are dropped even when the connection is
            // closed; the lazy getters then load on the next access.
            FlushModuleDefaults();

            if (DatabaseContext.DBConnection.State == System.Data.ConnectionState.Open)
            {
                // A top-1 exists query: branch context counts as active when _etblBranch holds at
                // least one row.
                SqlQueryBuilder q = SqlQueryBuilder.Query("_etblBranch");
                q.Top = 1;
                BranchContextActive = Convert.ToBoolean(DatabaseContext.ExecuteCommandScalar(q.ToStringExists()));

                // Points the shared period, permission, statistics and exchange-rate commands at
                // the connection that is open now, because they were created without one.
                cmdSelectPeriod.Connection = DatabaseContext.DBConnection;
                cmdAgentPeriodPermissions.Connection = DatabaseContext.DBConnection;
                cmdAgentGroupPeriodPermissions.Connection = DatabaseContext.DBConnection;
                cmdAppStatsDisabled.Connection = DatabaseContext.DBConnection;
                cmdExchangeRateDecimal.Connection = DatabaseContext.DBConnection;
            }
        }

        /// <summary>
        /// Gets the default document storage path that has been configured in contact management defaults.
        /// </summary>
        [Obsolete("Deprecated. Use Defaults.ContactManagement.DocumentStoragePath instead.")]
        public static string DocumentStoragePath
        {
            get
            {
                return ContactManagement.DocumentStoragePath;
            }
        }

        /// <summary>
        /// Class encapsulates Evolution Contact Management related defaults and operations.
        /// </summary>
        public static ContactManagementDefaults ContactManagement
        {
            get
            {
                // Built over the internal CMDefaults record, so it is rebuilt from a freshly
                // loaded record on the first access after a flush.
                if (cmDefaults == null)
                    cmDefaults = new ContactManagementDefaults(CMDefaults);
                return cmDefaults;
            }
        }

        [ThreadStatic]
        private static ContactManagementDefaults cmDefaults = null;

        [ThreadStatic]
        internal static DBCMDefaults _CMDefaults = null;
        internal static DBCMDefaults CMDefaults
        {
            get
            {
                // GetByBranch uses the branch active at first access; switching branch later has
                // no effect until FlushModuleDefaults clears this field.
                if (_CMDefaults == null)
                    (_CMDefaults = new DBCMDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID);
				return _CMDefaults;
            }
        }

        /// <summary>
        /// Class encapsulates Evolution JobCosting related defaults and operations.
        /// </summary>
        public static JobDefaults JobCosting
        {
            get
            {
                // Wraps the JobDef record for the context branch; the wrapper and the record are
                // both cached per thread until flushed.
                if (jcDefaults == null)
                    jcDefaults = new JobDefaults(JCDefaults);
                return jcDefaults;
            }
        }

        [ThreadStatic]
        private static JobDefaults jcDefaults = null;

        [ThreadStatic]
        internal static DBJobDef _JCDefaults = null;
        internal static DBJobDef JCDefaults
        {
            get
            {
                if (_JCDefaults == null)
                    (_JCDefaults = new DBJobDef()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _JCDefaults;
            }
        }

        [ThreadStatic]
        private static GLDefaults glDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution GeneralLedger related defaults and operations.
        /// </summary>
        public static GLDefaults GeneralLedger
        {
            get
            {
                // Built without a defaults record, unlike the other wrappers.
                if (glDefaults == null)
                    glDefaults = new GLDefaults();
                return glDefaults;
            }
        }

        [ThreadStatic]
        private static ARDefaults arDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Accounts Receivables related defaults and operations.
        /// </summary>
        public static ARDefaults AccountsReceivable
        {
            get
            {
                // The ARDefaults named on the right is the internal DBCliDef getter below, not
                // this wrapper, so the debtors record loads first.
                if (arDefaults == null)
                    arDefaults = new ARDefaults(ARDefaults);
                return arDefaults;
            }
        }

        [ThreadStatic]
        internal static DBCliDef _ARDefaults = null;
        internal static DBCliDef ARDefaults
        {
            get
            {
                // Debtors defaults for the branch; DebtorsZeroTaxRate also reads this record.
                if (_ARDefaults == null)
                    (_ARDefaults = new DBCliDef()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _ARDefaults;
            }
        }

        [ThreadStatic]
        private static APDefaults apDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Accounts Payables related defaults and operations.
        /// </summary>
        public static APDefaults AccountsPayable
        {
            get
            {
                // The APDefaults named on the right is the internal DBVenDef getter, which loads
                // the creditors record first.
                if (apDefaults == null)
                    apDefaults = new APDefaults(APDefaults);
                return apDefaults;
            }
        }

        [ThreadStatic]
        internal static DBVenDef _APDefaults = null;
        internal static DBVenDef APDefaults
        {
            get
            {
                if (_APDefaults == null)
                    (_APDefaults = new DBVenDef()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _APDefaults;
            }
        }

        [ThreadStatic]
        private static InventoryDefaults stDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Inventory related defaults and operations.
        /// </summary>
        public static InventoryDefaults Inventory
        {
            get
            {
                // The inventory wrapper receives both the branch's record and the global branch 0
                // record.
                if (stDefaults == null)
                    stDefaults = new InventoryDefaults(STDefaults, STDefaultsGlobal);
                return stDefaults;
            }
        }

        [ThreadStatic]
        internal static DBStDfTbl _STDefaults = null;
        internal static DBStDfTbl STDefaults
        {
            get
            {
                // Branch-specific inventory defaults. Document numbering, credit-note and return
                // codes, costing method and the order-number flags all read this record.
                if (_STDefaults == null)
                    (_STDefaults = new DBStDfTbl()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _STDefaults;
            }
        }

        [ThreadStatic]
        internal static DBStDfTbl _STDefaultsGlobal = null;
        internal static DBStDfTbl STDefaultsGlobal
        {
            get
            {
                // Branch 0 is the global row. FlushModuleDefaults doesn't clear this field, so it
                // is read once per thread.
                if (_STDefaultsGlobal == null)
                    (_STDefaultsGlobal = new DBStDfTbl()).GetByBranch(0);
                return _STDefaultsGlobal;
            }
        }

        [ThreadStatic]
        internal static DBOrdersDf _SODefaults = null;
        internal static DBOrdersDf SODefaults
        {
            get
            {
                // Sales-order defaults are the OrdersDf row filtered on iModule = SalesOrder as
                // well as branch. PODefaults below reads the same table with the purchase-order
                // module.
                if (_SODefaults == null)
                    (_SODefaults = new DBOrdersDf()).GetByBranch(DatabaseContext._ContextBranch.ID, "iModule", (int)SalesModule.SalesOrder);
                return _SODefaults;
            }
        }

        [ThreadStatic]
        internal static DBOrdersDf _PODefaults = null;
        internal static DBOrdersDf PODefaults
        {
            get
            {
                if (_PODefaults == null)
                    (_PODefaults = new DBOrdersDf()).GetByBranch(DatabaseContext._ContextBranch.ID, "iModule", (int)SalesModule.PurchaseOrder);
                return _PODefaults;
            }
        }

        [ThreadStatic]
        internal static DBWhDefaults _WHDefaults = null;
        internal static DBWhDefaults WHDefaults
        {
            get
            {
                // Warehouse defaults for the branch; WarehouseTransferTransactionCode reads its
                // transfer code from here.
                if (_WHDefaults == null)
                    (_WHDefaults = new DBWhDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _WHDefaults;
            }
        }

        [ThreadStatic]
        private static WarehouseIBTDefaults ibtDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Warehouse Interbranch Transfers defaults and operations.
        /// </summary>
        public static WarehouseIBTDefaults InterBranchTransfers
        {
            get
            {
                if (ibtDefaults == null)
                    ibtDefaults = new WarehouseIBTDefaults(IBTDefaults);
                return ibtDefaults;
            }
        }

        [ThreadStatic]
        internal static DBWhDefaults _IBTDefaults = null;
        internal static DBWhDefaults IBTDefaults
        {
            get
            {
                // Unlike the other getters, this one calls GetByBranch again on every access, so
                // the record follows the current context branch even without a flush.
                if (_IBTDefaults == null)
                    (_IBTDefaults = new DBWhDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID);
                else
                    _IBTDefaults.GetByBranch(DatabaseContext._ContextBranch.ID);
                return _IBTDefaults;
            }
        }

        [ThreadStatic]
        private static WarehouseIBTDefaults ibtDefaultsGlobal = null;

        /// <summary>
        /// Class encapsulates Evolution Warehouse Interbranch Transfers defaults and operations.
        /// </summary>
        public static WarehouseIBTDefaults InterBranchTransfersGlobal
        {
            get
            {
                if (ibtDefaultsGlobal == null)
                    ibtDefaultsGlobal = new WarehouseIBTDefaults(IBTDefaultsGlobal);
                return ibtDefaultsGlobal;
            }
        }

        [ThreadStatic]
        internal static DBWhDefaults _IBTDefaultsGlobal = null;
        internal static DBWhDefaults IBTDefaultsGlobal
        {
            get
            {
                // Branch 0 row. FlushModuleDefaults doesn't clear it, so it is loaded once per
                // thread.
                if (_IBTDefaultsGlobal == null)
                    (_IBTDefaultsGlobal = new DBWhDefaults()).GetByBranch(0);
                return _IBTDefaultsGlobal;
            }
        }

        [ThreadStatic]
        private static RetailDefaults rtDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Retail defaults and operations.
        /// </summary>
        public static RetailDefaults Retail
        {
            get
            {
                if (rtDefaults == null)
                    rtDefaults = new RetailDefaults(RTDefaults);
                return rtDefaults;
            }
        }

        [ThreadStatic]
        internal static DBRetailDefaults _RTDefaults = null;
        internal static DBRetailDefaults RTDefaults
        {
            get
            {
                // Retail defaults record; the retail transaction code caches further down read
                // their docket code from it.
                if (_RTDefaults == null)
                    (_RTDefaults = new DBRetailDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _RTDefaults;
            }
        }

        [ThreadStatic]
        private static TaxDefaults taxDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution Tax defaults and operations.
        /// </summary>
        public static TaxDefaults Tax
        {
            get
            {
                if (taxDefaults == null)
                    taxDefaults = new TaxDefaults(TaxDefaults);
                return taxDefaults;
            }
        }

        [ThreadStatic]
        internal static DBTaxDefaults _TAXDefaults = null;
        internal static DBTaxDefaults TaxDefaults
        {
            get
            {
                // Tax defaults for the branch, cached per thread until flushed.
                if (_TAXDefaults == null)
                    (_TAXDefaults = new DBTaxDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID);
                return _TAXDefaults;
            }
        }

        [ThreadStatic]
        private static ARBatchDefaults arBatchDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution ARBatch defaults and operations.
        /// </summary>
        public static ARBatchDefaults ARBatch
        {
            get
            {
                if (arBatchDefaults == null)
                    arBatchDefaults = new ARBatchDefaults(ARBatchDefaults);
                return arBatchDefaults;
            }
        }

        [ThreadStatic]
        internal static DBARAPBatchDefaults _ARBatchDefaults = null;
        internal static DBARAPBatchDefaults ARBatchDefaults
        {
            get
            {
                // AR and AP batch defaults share one table, told apart by iDCModule: debtors
                // transactions here, creditors transactions in APBatchDefaults.
                if (_ARBatchDefaults == null)
                    (_ARBatchDefaults = new DBARAPBatchDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID, "iDCModule", (int)SalesModule.DebtorsTransaction);
                return _ARBatchDefaults;
            }
        }

        [ThreadStatic]
        private static APBatchDefaults apBatchDefaults = null;

        /// <summary>
        /// Class encapsulates Evolution APBatch defaults and operations.
        /// </summary>
        public static APBatchDefaults APBatch
        {
            get
            {
                if (apBatchDefaults == null)
                    apBatchDefaults = new APBatchDefaults(APBatchDefaults);
                return apBatchDefaults;
            }
        }

        [ThreadStatic]
        internal static DBARAPBatchDefaults _APBatchDefaults = null;
        internal static DBARAPBatchDefaults APBatchDefaults
        {
            get
            {
                if (_APBatchDefaults == null)
                    (_APBatchDefaults = new DBARAPBatchDefaults()).GetByBranch(DatabaseContext._ContextBranch.ID, "iDCModule", (int)SalesModule.CreditorsTransaction);
                return _APBatchDefaults;
            }
        }

        /// <summary>
        /// Finds the appropriate posting month that will be used for a particular transaction date.
        /// </summary>
        /// <param name="tranDate">The transaction date</param>
        /// <param name="errorIfBlocked">Raise an exception of the period is blocked</param>
        /// <exception cref="EvolutionException">Thrown if the date has no open posting period</exception>
        /// <returns>The transaction's GL posting period</returns>
        public static int GetGLPeriod(DateTime tranDate, bool errorIfBlocked)
        {
            DataRow periodRow, commencementRow, purgedRow, archivedRow;
            lock (cmdSelectPeriod)
            {
                // Only the date part is sent, so the time of day never moves a transaction into
                // another period.
                cmdSelectPeriod.Parameters["@TxDate"].Value = tranDate.Date;
                cmdCommencementDate.Parameters["@TxDate"].Value = tranDate.Date;
                cmdPurgedFinYear.Parameters["@TxDate"].Value = tranDate.Date;
                cmdArcFinYear.Parameters["@TxDate"].Value = tranDate.Date;

                // When a transaction is open, the period query is attached to it so it runs inside the
                // caller's transaction.
                if (DatabaseContext.DBTransaction != null)
                    cmdSelectPeriod.Transaction = DatabaseContext.DBTransaction;
                // All four lookups run before any is checked. The first missing row then decides the
                // error, in this order: past the last period, before commencement, purged, archived.
                periodRow = DatabaseContext.ExecuteCommandSingleRow(cmdSelectPeriod);
                commencementRow = DatabaseContext.ExecuteCommandSingleRow(cmdCommencementDate);
                purgedRow = DatabaseContext.ExecuteCommandSingleRow(cmdPurgedFinYear);
                archivedRow = DatabaseContext.ExecuteCommandSingleRow(cmdArcFinYear);
            }

            if (periodRow == null)
                throw new EvolutionException("The transaction date '{0:d}' is after the closing date of the last financial period.", tranDate);
            if (commencementRow == null)
                throw new EvolutionException("The transaction date '{0:d}' is before the commencement date.", tranDate);
            if (purgedRow == null)
                throw new EvolutionException("Transactions to the selected date '{0:d}' have been purged.", tranDate);
            if (archivedRow == null)
                throw new EvolutionException("Transactions to the selected date '{0:d}' have been archived.", tranDate);

            if (errorIfBlocked)
            {
                // OpenPeriodDateCache holds dates that already passed the block checks, and a hit
                // skips the permission queries entirely. A date is added only after passing, so a
                // blocked date is queried again on every call.
                if (!DatabaseContext.OpenPeriodDateCache.Contains(tranDate)) //only check against blocked periods if the transaction date would allow us to post successfully
                {
                    // With a signed-in agent, three sources are tried in order: the agent's own
                    // permission for the period, then the group permission, then the period's
                    // bBlocked flag. The first one that returns a value decides. Without an agent,
                    // only bBlocked is used.
                    if (DatabaseContext.CurrentAgentID > 0)
                    {
                        object check = null;
                        lock (cmdAgentPeriodPermissions)
                        {
                            if (DatabaseContext.DBTransaction != null)
                                cmdAgentPeriodPermissions.Transaction = DatabaseContext.DBTransaction;
                            cmdAgentPeriodPermissions.Parameters["@AgentID"].Value = DatabaseContext.CurrentAgentID;
                            cmdAgentPeriodPermissions.Parameters["@PeriodID"].Value = (int)periodRow["PerID"];
                            check = DatabaseContext.ExecuteCommandScalar(cmdAgentPeriodPermissions);
                        }
                        // A null scalar means the agent has no entry for this period, so the group
                        // rule is tried next.
                        if (check == null)
                        {
                            lock (cmdAgentGroupPeriodPermissions)
                            {
                                if (DatabaseContext.DBTransaction != null)
                                    cmdAgentGroupPeriodPermissions.Transaction = DatabaseContext.DBTransaction;

                                cmdAgentGroupPeriodPermissions.Parameters["@AgentID"].Value = DatabaseContext.CurrentAgentID;
                                cmdAgentGroupPeriodPermissions.Parameters["@PeriodID"].Value = (int)periodRow["PerID"];
                                check = DatabaseContext.ExecuteCommandScalar(cmdAgentGroupPeriodPermissions);
                            }
							// With no group rule either, the period's own blocked flag decides.
							if (check == null)
								check = periodRow["Blocked"];
						}
                        // True means blocked, because the permission queries return 1 where Allow
                        // = 0.
                        if ((bool)check)
                        {
                            System.Diagnostics.Trace.WriteLine(tranDate.ToString() + " - Blocked Period: " + periodRow["PerID"]?.ToString());
                            throw new EvolutionException("The GL period ({0}) for transaction date '{1:d}' is blocked.", periodRow["PerID"], tranDate);
                        }
                    }
                    else
                    {
                        if ((bool)periodRow["Blocked"])
                        {
                            System.Diagnostics.Trace.WriteLine(tranDate.ToString() + " - Blocked Period: " + periodRow["PerID"]?.ToString());
                            throw new EvolutionException("The GL period ({0}) for transaction date '{1:d}' is blocked.", periodRow["PerID"], tranDate);
                        }
                    }
                    // The cache key is the full tranDate value, not tranDate.Date, so only a
                    // repeat of the same DateTime skips the checks next time.
                    DatabaseContext.OpenPeriodDateCache.Add(tranDate);
                }
            }

            // The same period ID is returned whether or not errorIfBlocked was set.
            return (int)periodRow["PerID"];
        }

        /// <summary>
        /// Reserves the next document number for a document type from the defaults based on the active branch.
        /// </summary>
        /// <param name="docType">The document type</param>
        /// <param name="docState">The document state</param>
        /// <returns>A new document number</returns>
        /// <exception cref="EvolutionException">Thrown when the document type doesn't support it</exception>
        public static string GetNextInvDocNo(DocumentType docType, DocumentState docState)
        {
            // A fresh command per call; the branch parameter is bound before the switch chooses
            // the batch text.
            SqlCommand cmd = DatabaseContext.DBConnection.CreateCommand();

            cmd.Parameters.AddWithValue("@branchID", DatabaseContext._ContextBranch.ID);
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
                case DocumentType.SalesOrder:
                    // Sales orders in the Quote state draw from the quote counter; any other state
                    // uses the order counter.
                    if (docState == DocumentState.Quote)
                        cmd.CommandText = sqlReserveSOQNumber;
                    else
                        cmd.CommandText = sqlReserveSONumber;
                    break;
                case DocumentType.PurchaseOrder:
                    cmd.CommandText = sqlReservePONumber;
                    break;
                case DocumentType.DeliveryNote:
                    cmd.CommandText = sqlReserveDelNumber;
                    break;
                default:
                    throw new EvolutionException("Number generation for document type '{0}' is not supported.", docType.ToString());
            }
            // Returns an empty string when the branch has auto-numbering turned off for that
            // document type.
            return (string)DatabaseContext.ExecuteCommandScalar(cmd);
        }

        /// <summary>
        /// Gets the invoice or statement sales transaction code from inventory defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode saleInvTranCode = null;
        public static TransactionCode SalesInvoiceTransactionCode
        {
            get
            {
                // Read from the sales-order defaults record's TrCodeID and cached per thread until
                // FlushModuleDefaults.
                if (saleInvTranCode == null)
                {
                    saleInvTranCode = new TransactionCode(SODefaults.TrCodeID);
                }
                return saleInvTranCode;
            }
        }

        /// <summary>
        /// Gets the sales credit note transaction code from inventory defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode saleCrnTranCode = null;
        public static TransactionCode SalesCreditNoteTransactionCode
        {
            get
            {
                // Uses CrnTrCodeID from the branch inventory record.
                if (saleCrnTranCode == null)
                    saleCrnTranCode = new TransactionCode(STDefaults.CrnTrCodeID);
                return saleCrnTranCode;
            }
        }

        /// <summary>
        /// Gets the purchase invoice or statement transaction code from inventory defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode purchInvTranCode = null;
        public static TransactionCode PurchasesInvoiceTransactionCode
        {
            get
            {
                // Uses TrCodeID from the purchase-order defaults record.
                if (purchInvTranCode == null)
                    purchInvTranCode = new TransactionCode(PODefaults.TrCodeID);
                return purchInvTranCode;
            }
        }

        [ThreadStatic]
        private static TaxRate debtorsZeroTaxRate = null;

        /// <summary>
        /// Returns the zero rate from the debtor's defaults
        /// </summary>
        public static TaxRate DebtorsZeroTaxRate
        {
            get
            {
                // Built from the debtors defaults' no-charge tax rate ID.
                if (debtorsZeroTaxRate == null)
                    debtorsZeroTaxRate = new TaxRate(ARDefaults.iTaxRateIdNoCharge);
                return debtorsZeroTaxRate;
            }
        }

        [ThreadStatic]
        private static TaxRate creditorsZeroTaxRate = null;

        /// <summary>
        /// Returns the zero rate from the creditors's defaults
        /// </summary>
        public static TaxRate CreditorZeroTaxRate
        {
            get 
            {
                // Built from the creditors defaults' no-charge tax rate ID, cached per thread
                // until flushed.
                if (creditorsZeroTaxRate == null)
                    creditorsZeroTaxRate = new TaxRate(APDefaults.iTaxRateIdNoCharge);
                return creditorsZeroTaxRate;                   
            }
        }

        /// <summary>
        /// Gets the goods received voucher transaction code from inventory defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode purchGrvTranCode = null;
        public static TransactionCode PurchasesGrvTransactionCode
        {
            get
            {
                // The GRV code comes from the purchase-order defaults' iGrvTrCodeID.
                if (purchGrvTranCode == null)
                    purchGrvTranCode = new TransactionCode(PODefaults.iGrvTrCodeID);
                return purchGrvTranCode;
            }
        }

        /// <summary>
        /// Gets the purchase credit note transaction code from inventory defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode purchCrnTranCode = null;
        /// <summary>
        /// Its backing field is thread-static, like the other cached codes, so FlushModuleDefaults
        /// clears it only for the current thread. The ID comes from the inventory record's
        /// RtsTrCodeID.
        /// </summary>
        public static TransactionCode PurchasesCreditNoteTransactionCode
        {
            get
            {
                if (purchCrnTranCode == null)
                    purchCrnTranCode = new TransactionCode(STDefaults.RtsTrCodeID);
                return purchCrnTranCode;
            }
        }

        /// <summary>
        /// Gets the inter-branch transfer transaction code from warehouse defaults.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode whseTrfTranCode = null;
        /// <summary>
        /// Like the purchase credit-note code, this cache is per thread, so a flush clears it only
        /// for the current thread. The ID comes from the warehouse record's iWhTfTrCodeID.
        /// </summary>
        public static TransactionCode WarehouseTransferTransactionCode
        {
            get
            {
                if (whseTrfTranCode == null)
                    whseTrfTranCode = new TransactionCode(WHDefaults.iWhTfTrCodeID);
                return whseTrfTranCode;
            }
        }

        /// <summary>
        /// Gets the inventory costing method.
        /// </summary>
        public static InventoryCostingMethod InventoryCostingMethod
        {
            get
            {
                try
                {
                    // Any conversion failure is rethrown as EvolutionException with the original
                    // message appended. The enum cast itself accepts any integer, so a number that
                    // is not a defined costing method passes through unchanged.
                    return (InventoryCostingMethod)Convert.ToInt32(STDefaults.iCostingMethod);
                }
                catch (Exception ex)
                {
                    throw new EvolutionException("No appropriate costing method has been configured in inventory defaults: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Gets the inventory integration method.
        /// </summary>
        public static InventoryIntegrationMethod InventoryIntegrationMethod
        {
            get
            {
                // When bIsPerpetual is false, the method is periodic.
                if (STDefaults.bIsPerpetual)
                    return InventoryIntegrationMethod.Perpetual;
                return InventoryIntegrationMethod.Periodic;
            }
        }

        /// <summary>
        /// Gets the variance purchases account ID used for cost variance
        /// normally resulting from price differences.
        /// </summary>
        public static int PurchasesCostVarianceAccountID
        {
            get
            {
                // Read from purchase-order defaults, whereas CostVarianceAccountID reads the
                // inventory record.
                return PODefaults.iSInvGLVarAccID;
            }
        }

        /// <summary>
        /// Gets the variance inventory account ID used for cost variance
        /// normally resulting from price differences.
        /// </summary>
        public static int CostVarianceAccountID
        {
            get
            {
                return STDefaults.iDefStockCostVarianceAccID;
            }
        }

        /// <summary>
        /// Gets whether external order number entry is forced for all documents.
        /// </summary>
        public static bool ForceExtOrdNum
        {
            get
            {
                // These order-number flags are read on each access from the cached branch
                // inventory record, so they change only after a flush.
                return STDefaults.bForceExtOrderNum;
            }
        }

        /// <summary>
        /// Gets whether external order numbers must be unique for all documents
        /// with the same account.
        /// </summary>
        public static bool UniqueExtOrdNum
        {
            get
            {
                return STDefaults.bUniqueExtOrderNum;
            }
        }

        /// <summary>
        /// Gets whether supplier invoice number entry is forced for all documents.
        /// </summary>
        public static bool ForceSupInvNum
        {
            get
            {
                return STDefaults.bForceSupplierInvNumber;
            }
        }

        /// <summary>
        /// Gets whether supplier invoice numbers must be unique for all documents
        /// with the same account.
        /// </summary>
        public static bool UniqueSupInvNum
        {
            get
            {
                return STDefaults.bUniqueSupplierInvNum;
            }
        }

        [ThreadStatic]
        private static PriceList defaultPriceList = null;

        /// <summary>
        /// Gets the default price list object
        /// </summary>
        public static PriceList DefaultPriceList
        {
            get
            {
                // Found with the filter bDefault = 1 and cached per thread until flushed.
                if (defaultPriceList == null)
                    defaultPriceList = new PriceList(PriceList.Find("bDefault = 1"));
                return defaultPriceList;
            }
        }

        #region General purposes SQL method

        /// <summary>
        /// Used to get the next account code when being generated from the ARDefafults or APDefaults
        /// </summary>
        /// <param name="prefixLength">The length of the prefix</param>
        /// <param name="padLength">How much to pad the account code up to</param>
        /// <param name="criteria">The criteria for the existing accounts</param>
        /// <param name="capitalise">To capitalise the new code</param>
        /// <returns>The new account code</returns>
        public static string _GenerateAccountCode(string table, string field, int prefixLength, int padLength, string criteria, bool capitalise)
        {
            // {0} and {1} in the text become the table and column names; prefix length, pad length
            // and criteria go in as parameters.
            SqlCommand cmd = new SqlCommand();
            // With prefixLength 3, padLength 7 and criteria 'ABC', the pattern is 'ABC%'. Among
            // codes such as ABC0041 and ABC0007 whose suffix is numeric, ordering by prefix and
            // then suffix descending picks 41, and 42 is padded to 'ABC0042'. With no matching
            // code, @newPost is NULL, so numbering restarts at '1', giving 'ABC0001'. No padding
            // is added once prefix plus number already reach padLength.
            cmd.CommandText = string.Format(@"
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
                select @codePref +  @newPost", table, field);
            cmd.Parameters.AddWithValue("@prefixLen", prefixLength);
            cmd.Parameters.AddWithValue("@padLen", padLength);
            // Quotes and spaces are stripped before use, so both 'A B' and "A'B" become 'AB'.
            string crit = criteria.Replace("'", string.Empty).Replace(" ", string.Empty);
            // The parameter is one character longer than the stripped criteria so the '%' appended
            // in the batch still fits: 'SMI' (3 characters) becomes 'SMI%' in a 4-character
            // varchar.
            cmd.Parameters.Add("@criteria", SqlDbType.VarChar, crit.Length+1).Value = crit;
                  
            object result = DatabaseContext.ExecuteCommandScalar(cmd);
            // A database NULL gives an empty string; upper-casing applies only to a non-null
            // result.
            if (result == DBNull.Value)
                return string.Empty;
            else if (capitalise)
                return result.ToString().ToUpper();
            else
                return result.ToString();
        }

        #endregion

        #region Audit Method

        /// <summary>
        /// Gets the next available audit number from the defaults based on the active branch.
        /// </summary>
        public static string Audit
        {
            get
            {
                // Asks the thread's AuditNoManager for its number, so audit must already be set on
                // this thread.
                return audit.GetAuditNo();
            }
        }

        /// <summary>
        /// Gets the audit number manager object
        /// </summary>
        internal static AuditNoManager AuditMgr
        {
            get { return audit; }
        }

        #endregion

        /// <summary>
        /// Gets the currently registered Modules
        /// </summary>
        public static string GetModulesRegistered()
        {
            return Common.Registration.ModuleRegistration.ModulesToString(Internal.RegistrationUtil.ModulesRegistered);
        }

        internal static void InitTranSession()
        {
            // Totals are zeroed first, so StartNewBatch's balance check sees a clean session and
            // then reserves a new audit number.
            ResetTranSession();
            StartNewBatch();
        }

        internal static void ResetTranSession()
        {
            Defaults.SessionGLDebit = Defaults.SessionGLCredit = 0;
            Defaults.SessionGLForeignDebit = Defaults.SessionGLForeignCredit = 0;
        }

        /// <summary>
        /// The next group ID is one above the highest in use, and an empty link table gives 1. The
        /// unboxing cast in GetNextSNGroupNumber needs the scalar to be an int.
        /// </summary>
        private static string sqlGetNextSNGroupNumber = "select isnull(max(iSerialNumberGroupID), 0) + 1 from _btblSerialNumberLink";
        internal static int GetNextSNGroupNumber()
        {
            return (int)(DatabaseContext.ExecuteCommandScalar(sqlGetNextSNGroupNumber));
        }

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
        private const string cashDrawerHandoverPrefix = "CDH";
        private const string pettyCashPrefix = "PTY";
        private const string cashPickupPrefix = "CSP";
        private const string receiptPrefix = "RRC";
        private const string refundPrefix = "RRF";
        private const string layByReceiptPrefix = "LFR";
        private const string layByRefundPrefix = "LRF";

        /// <summary>
        /// Maps each retail transaction kind to its three-letter till prefix. None gives "NONE" and
        /// any value not listed gives "EMPTY".
        /// </summary>
        internal static string GetRetailTillPrefix(RetailTransactions retailTran)
        {
            switch (retailTran)
            {
                case RetailTransactions.None:
                    return "NONE";
                case RetailTransactions.Invoice: return invoicePrefix;
                case RetailTransactions.Order: return orderPrefix;
                case RetailTransactions.DeliverNote: return deliverNotePrefix;
                case RetailTransactions.CreditNote: return creditNotePrefix;
                case RetailTransactions.Quote: return quotePrefix;
                case RetailTransactions.Layby: return layByPrefix;
                case RetailTransactions.KeepAside: return keepAsidePrefix;
                case RetailTransactions.GoodsIssueVoucher: return goodsIssuePrefix;
                case RetailTransactions.CustomerGoodsReturn: return goodsReturnPrefix;
                case RetailTransactions.Cashup: return cashUpPrefix;
                case RetailTransactions.CashDrawerHandover: return cashDrawerHandoverPrefix;
                case RetailTransactions.PettyCash: return pettyCashPrefix;
                case RetailTransactions.CashPickup: return cashPickupPrefix;
                case RetailTransactions.Receipt: return receiptPrefix;
                case RetailTransactions.Refund: return refundPrefix;
                case RetailTransactions.LaybyReceipt: return layByReceiptPrefix;
                case RetailTransactions.LaybyRefund: return layByRefundPrefix;
                default:
                    return "EMPTY";
            }
        }

        /// <summary>
        /// The retail code caches are per thread and FlushModuleDefaults clears them, so each
        /// reloads for the branch active after a flush.
        /// </summary>
        [ThreadStatic]
        private static TransactionCode retailInvoiceTranCode = null;

        /// <summary>
        /// Gets the retail invoice transaction code from retail defaults.
        /// </summary>
        public static TransactionCode RetailInvoiceTransactionCode
        {
            get
            {
                if (retailInvoiceTranCode == null)
                    retailInvoiceTranCode = new TransactionCode(RTDefaults.iDocketTrCodeID);
                return retailInvoiceTranCode;
            }
        }

        [ThreadStatic]
        private static TransactionCode retailIssueStockTranCode = null;

        /// <summary>
        /// Gets the retail issue stock transaction code from retail defaults.
        /// </summary>
        public static TransactionCode RetailIssueStockTransactionCode
        {
            get
            {
                // The issue-stock code is the transaction code linked to the retail invoice code.
                if (retailIssueStockTranCode == null)
                    retailIssueStockTranCode = new TransactionCode(RetailInvoiceTransactionCode.LinkedTrCodeID);
                return retailIssueStockTranCode;
            }
        }

        [ThreadStatic]
        private static TransactionCode retailReturnTranCode = null;

        /// <summary>
        /// Gets the retail credit note transaction code from retail defaults.
        /// </summary>
        public static TransactionCode RetailReturnTransactionCode
        {
            get
            {
                // Built from the same docket code ID as the invoice code but as a separate object,
                // so marking it reversed leaves RetailInvoiceTransactionCode unchanged. Reversed
                // is set again on every read.
                if (retailReturnTranCode == null)
                    retailReturnTranCode = new TransactionCode(RTDefaults.iDocketTrCodeID);
                retailReturnTranCode.Reversed = true;
                return retailReturnTranCode;
            }
        }

        [ThreadStatic]
        private static TransactionCode retailReceiveStockTranCode = null;

        /// <summary>
        /// Gets the retail issue stock transaction code from retail defaults.
        /// </summary>
        public static TransactionCode RetailReceiveStockTransactionCode
        {
            get
            {
                if (retailReceiveStockTranCode == null)
                    retailReceiveStockTranCode = new TransactionCode(RetailReturnTransactionCode.LinkedTrCodeID);
                retailReceiveStockTranCode.Reversed = true;
                return retailReceiveStockTranCode;
            }
        }

        /// <summary>
        /// Per-thread list of IDs already handed out by GenerateUniqueID. FlushModuleDefaults
        /// doesn't clear it, so it keeps growing for the life of the thread.
        /// </summary>
        [ThreadStatic()]
        private static List<int> uniqueIDList = null;
        internal static List<int> UniqueIDList
        {
            get
            {
                if (uniqueIDList == null)
                    uniqueIDList = new List<int>();

                return uniqueIDList;
            }
        }


        /// <summary>
        /// Do NOT use this for transactional keys. Use only for lookups involving disconnected tables
        /// EG. Price enquiry table instance coming from SDK.UniqueKeyCollection.
        /// </summary>
        /// <returns></returns>
        internal static int GenerateUniqueID()
        {
            bool unique = false;
            int ID = 0;
            while (unique == false)
            {
                // IDs are unique only within this thread's list; another thread keeps its own list
                // and can draw the same number. Each Contains check scans the whole list.
                ID = Utils.Random(1, 100000000);
                if (!UniqueIDList.Contains(ID))
                {
                    unique = true;
                    UniqueIDList.Add(ID);
                }
            }
            return ID;
        }

        internal static bool ExtOrdNumExists(OrderBase orderBase, DrCrAccount account, string extOrdNum, out Dictionary<UniqueDocumentNumber, bool> uniqDocNum)
        {
            // The out dictionary is the order's own instance, so the flag set below is visible
            // through orderBase as well.
            uniqDocNum = orderBase.uniqDocNum;

            // The flag is updated only when the key already exists; a missing key is not added.
            if (uniqDocNum.ContainsKey(UniqueDocumentNumber.ExtOrdNum))
                uniqDocNum[UniqueDocumentNumber.ExtOrdNum] = true;

            // A null or empty number never counts as a duplicate, and no query runs.
            if (!string.IsNullOrEmpty(extOrdNum))
            {
                // Looks for a document on the same account with the same external order number.
                // DocTypeParams and DocumentTypes must agree, because placeholder @DocTypeN is
                // bound to element N. Sales documents therefore check invoices, credit notes and
                // delivery notes, and purchase documents check returns and GRVs.
                string sql = string.Format(@"select top 1 AutoIndex from InvNum where ((AccountID = @AccountID)) and ((DocState in (@DocState))) and ((DocType in ({0}))) and ((ExtOrderNum = @ExtOrderNum))", DocTypeParams(orderBase));
                using (SqlCommand cmd = new SqlCommand(sql))
                {
                    //Common
                    cmd.Parameters.AddWithValue("@AccountID", account.ID);
                    // Only processed (Archived) documents count, so an unprocessed order carrying
                    // the same number is not a duplicate.
                    cmd.Parameters.AddWithValue("@DocState", (int)DocumentState.Archived);
                    cmd.Parameters.AddWithValue("@ExtOrderNum", extOrdNum);

                    //Doc Type
                    int[] types = DocumentTypes(orderBase);
                    for (int i = 0; i < types.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@DocType" + i.ToString(), types[i]);
                    }

                    DataRow r = DatabaseContext.ExecuteCommandSingleRow(cmd);

                    // Any matching row means a duplicate; the AutoIndex value itself isn't used.
                    return r != null;
                }
            }
            else
                return false;
        }

        internal static bool SupInvNumExists(OrderBase orderBase, DrCrAccount account, string supInvNum,out Dictionary<UniqueDocumentNumber, bool> uniqDocNum)
        {
            uniqDocNum = orderBase.uniqDocNum;

            if (uniqDocNum.ContainsKey(UniqueDocumentNumber.SupInvNum))
                uniqDocNum[UniqueDocumentNumber.SupInvNum] = true;

            if (!string.IsNullOrEmpty(supInvNum))
            {
                // Supplier invoice numbers are matched against the DeliveryNote column and only on
                // documents flagged as supplier invoices (PurchaseOrder.GrvPhase.SupplierInvoice).
                string sql =
                    string.Format(
                    @"select top 1 AutoIndex from InvNum where ((AccountID = @AccountID)) and ((DocState in (@DocState))) and ((DocType in ({0}))) and (DocFlag = @DocFlag) and ((DeliveryNote = @DeliveryNote))", DocTypeParams(orderBase));
                using (SqlCommand cmd = new SqlCommand(sql))
                {
                    //Common
                    cmd.Parameters.AddWithValue("@AccountID", account.ID);
                    cmd.Parameters.AddWithValue("@DocState", (int)DocumentState.Archived);
                    cmd.Parameters.AddWithValue("@DocFlag", (int)PurchaseOrder.GrvPhase.SupplierInvoice);
                    cmd.Parameters.AddWithValue("@DeliveryNote", supInvNum);

                    //Doc Type
                    int[] types = DocumentTypes(orderBase);
                    for (int i = 0; i < types.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@DocType" + i.ToString(), types[i]);
                    }
                    DataRow r = DatabaseContext.ExecuteCommandSingleRow(cmd);
                    return r != null;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Placeholder list for the DocType IN clause. Its count must match the array DocumentTypes
        /// returns: three for sales documents, two for purchase documents.
        /// </summary>
        private static string DocTypeParams(OrderBase orderBase)
        {
            if (orderBase is SalesDocumentBase)
                return "@DocType0 ,@DocType1 ,@DocType2";
            else if (orderBase is PurchasesDocumentBase)
                return "@DocType0 ,@DocType1";
            else
                return string.Empty;

        }

        private static int[] DocumentTypes(OrderBase orderBase)
        {
            if (orderBase is SalesDocumentBase)
                return new int[] {(int) DocumentType.Invoice, (int) DocumentType.CreditNote, (int) DocumentType.DeliveryNote};
            else if (orderBase is PurchasesDocumentBase)
                return new int[] {(int) DocumentType.ReturnToSupplier, (int) DocumentType.GoodsReceivedVoucher};
            else
                return null;
        }

        /// <summary>
        /// Process-wide, not per thread, and supplied by the caller. AddCommandToStream writes to
        /// it without checking OutputSqlToStream.
        /// </summary>
        private static MemoryStream _sqlOutputStream = null;
        public static MemoryStream SqlOutputStream
        {
            get { return _sqlOutputStream; }
            set { _sqlOutputStream = value; }
        }

        static bool _outputSqlToStream = false;
        public static bool OutputSqlToStream
        {
            get { return _outputSqlToStream; }
            set
            {
                if (_outputSqlToStream != value)
                {
                    _outputSqlToStream = value;
                }
            }
        }

        /// <summary>
        /// Renders a command as one line of T-SQL: EXEC and the command text, then input and
        /// input-output values in parameter order, comma-separated and without names. A command
        /// text spX with values 5 and O'Neil gives: EXEC spX '5','O''Neil'. Output and return-value
        /// parameters are left out. SqlOutputStream must be set before calling.
        /// </summary>
        public static void AddCommandToStream(System.Data.SqlClient.SqlCommand cmd)
        {
            string sb = string.Format("EXEC {0} ", cmd.CommandText);

            int paramCount = 0;
            foreach (System.Data.SqlClient.SqlParameter parameter in cmd.Parameters)
            {
                if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
                {
                    if (paramCount > 0)
                        sb += ",";
                    // CLR null, DBNull and SqlTypes nulls such as SqlInt32.Null are all written as
                    // unquoted NULL.
                    if ((parameter.Value is INullable && ((INullable)parameter.Value).IsNull) || parameter.Value == null || parameter.Value == DBNull.Value)
                        sb += "NULL";
                    else if (parameter.SqlDbType == SqlDbType.Date)
                    {
                        // Date parameters keep only yyyy-MM-dd; values that aren't DateTime are
                        // treated as SqlDateTime.
                        if (parameter.Value is DateTime)
                            sb += string.Format("'{0}'", ((DateTime)parameter.Value).ToString("yyyy-MM-dd"));
                        else
                            sb += string.Format("'{0}'", ((System.Data.SqlTypes.SqlDateTime)parameter.Value).Value.ToString("yyyy-MM-dd"));
                    }
                    else if (parameter.SqlDbType == SqlDbType.DateTime || parameter.SqlDbType == SqlDbType.DateTime2)
                    {
                        // DateTime and DateTime2 values keep time to the millisecond, for example
                        // a value at noon prints as ...12:00:00.000.
                        if (parameter.Value.GetType() == typeof(DateTime))
                            sb += string.Format("'{0}'", ((DateTime)parameter.Value).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        else
                            sb += string.Format("'{0}'", ((System.Data.SqlTypes.SqlDateTime)parameter.Value).Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                    }
                    else
                    {
                        // Everything else, numbers included, is written quoted from SqlValue, with
                        // single quotes doubled so the text stays a valid literal.
                        sb += string.Format("'{0}'", Convert.ToString(parameter.SqlValue).Replace("'", "''"));
                    }
                    paramCount++;
                }
            }
            sb += Environment.NewLine;
            // ASCII encoding replaces every non-ASCII character with '?', so such values are not
            // written exactly.
            byte[] info = Encoding.ASCII.GetBytes(sb);
            SqlOutputStream.Write(info, 0, info.Length);
        }
    }
}
