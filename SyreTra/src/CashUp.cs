/*
 * Drives the cash-up of an agent session. A CashUp is an AgentSession, reached through CashUpBase,
 * that owns a CashUpCollection of entries. The constructors that find an open session by agent, or
 * by agent and till, also create that collection, and the agent-and-till form records which agent
 * and which till perform the cash-up. Process runs OnProcess inside a database transaction: the
 * entries are processed, and the session is marked cashed up, given the next cash-up docket number
 * from its cash-up till, dated, given the counted float and saved. Static helpers find or list
 * sessions and total the system amount recorded for a tender type.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database ;
using SyreTra;

namespace SyreTra {
    /// <summary>
    /// Cashup is the process in which various tenders are captured along with denominations and 
    /// the agent takes it to a supporting user for confirmation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CashUp : CashUpBase {

        #region Data

        private Agent agent=null;
        private Agent cashupAgent = null;
        /// <summary>
        /// Created by every constructor that loads a session. Only the default constructor leaves
        /// it null, so Process needs an object built by one of the others.
        /// </summary>
        private CashUpCollection cashupEntry;
        private bool cashedUp=false;
        private string cashupReference;
        private DateTime cashupDate;
        private RetailTill cashupTill;
        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Definies a new session (effectively a new cashupentry) with default values
        /// </summary>
        public CashUp()
            : base() {
        }

        /// <summary>
        /// Instantiates a cashup session object with specific id.
        /// </summary>
        /// <param name="id">session id</param>
        public CashUp(int id) : base(id) {
            cashupEntry = new CashUpCollection(this);
        }

        /// <summary>
        /// Returns a AgentSession object which has been cashed up.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        public CashUp(bool cashedUp)
            : base(cashedUp) {
            cashupEntry = new CashUpCollection(this);
        }

        /// <summary>
        /// Returns a single AgentSession object based on cashed up status and agent.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        /// <param name="agent">Agent session to retrieve</param>
        public CashUp(bool cashedUp, Agent agent)
            : base(cashedUp, agent) {
            // The collection receives this session so that its entries can refer back to it.
            cashupEntry = new CashUpCollection(this);
        }

        /// <summary>
        /// Returns a single AgentSession object based on cashed up status and agent.
        /// </summary>
        /// <param name="agentName">Agent name for which to retrieve a current (not cashed up) session</param>
        public CashUp(string agentName)
            : base(agentName) {
            cashupEntry = new CashUpCollection(this);
        }
        /// <summary>
        /// Returns а AgentSession object based on agent.
        /// </summary>
        /// <param name="agentName">Agent name for which to retrieve a current (not cashed up) session</param>
        /// <param name="tillCode">Till number for which to retrieve a current (not cashed up) session</param>
        public CashUp(string agentName, string tillCode)
            : base(agentName, tillCode) {
            cashupEntry = new CashUpCollection(this);
            // The agent who cashes up and the till whose docket sequence OnProcess uses come from
            // the same name and code that found the session.
            CashupAgent = new Agent(agentName);
            CashUpTill = new RetailTill(tillCode);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns the id of the first agent session that matches the criteria. (returns -1 if the 
        /// session is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the
        /// specified agent is not found.</para>
        /// <para>* If you attempt to call this function before instantiating a logon context, it may not return the expected result. It will not raise an error, but continue
        /// returning -1 until a logon context has been instantiated.</para>
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static int Find(string criteria) {
            return DBRetailAgentSession.GetID(criteria);
        }

        /// <summary>
        /// Returns a DataTable object containing all agent sessions.
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static DataTable List(string criteria) {
            return DBRetailAgentSession.List(string.Empty, criteria);
        }

        /// <summary>
        /// Find an agent session by its subsequent cash up status.
        /// </summary>
        /// <param name="cashedUp">Cashup Status</param>
        public static int FindByStatus(bool cashedUp) {
            // The status is formatted as a quoted 'True' or 'False'.
            return Find(string.Format("bCashedUp = '{0}'", cashedUp));
        }

        /// <summary>
        /// Returns a CashUp object
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static CashUp Get(string criteria) {
            int id = Find(criteria);
            // A miss returns null instead of throwing.
            if (id == -1) return null;
            return new CashUp(id);
        }

        /// <summary>
        /// Returns a CashUp object with the given cashed up status.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        public static CashUp GetByStatus(bool cashedUp) {
            int id = FindByStatus(cashedUp);
            if (id == -1) return null;
            return new CashUp(id);
        }

        /// <summary>
        /// Calculates the total amount of transactions with specific tender type
        /// </summary>
        /// <param name="tenderTypeID">Tender Type ID</param>
        /// <param name="agentSessionID">Agent Session ID</param>
        public static double calcSystemTenderAmount(int tenderTypeID, int agentSessionID) {
            double sysTenderAmount = 0;
            // Joins each tender row to its POS transaction and keeps only the rows for the given
            // tender type and session.
            DataTable list = RetailTender.List("inner join [_retPOSTransaction] pay on core.iPOSTransactionID = pay.idPOSTransaction"
                , string.Format("iTenderTypeID = {0} and iAgentSessionID = {1}", tenderTypeID, agentSessionID));
            foreach (DataRow dataRow in list.Rows) {
                // Tenders of 50.00 and 20.50 give 70.50. No matching rows leaves the total at 0.
                sysTenderAmount += Convert.ToDouble(dataRow["fAmount"]);
            }

            return sysTenderAmount;
        }
        #endregion

        #region Methods

        protected internal override void OnSave() {
            // This replaces AgentSession.OnSave, so a cash-up save skips the agent and till checks
            // and the reuse of an open session.
            if (ID == 0) {
                record.Insert();
            } else record.Update();
        }

        /// <summary>
        /// Takes over the cashup process.
        /// </summary>
        public virtual string Process() {
            try {
                // BeginTran reports whether this call opened the transaction. Process commits only
                // in that case and leaves an outer transaction to its owner.
                bool useTran = DatabaseContext.BeginTran();
                string returnValue = OnProcess();
                if (useTran) DatabaseContext.CommitTran();
                return returnValue;
            } catch (Exception xcp) {
                // Any failure rolls the transaction back, then the exception is raised again.
                DatabaseContext.RollbackTran();
                throw xcp;
            }
        }

        internal virtual string OnProcess() {
            string cashupReference = string.Empty;

            // The entries are processed before any field is set, so a failure there rolls back
            // with nothing marked.
            cashupEntry.Process();
            CashedUp = true;
            // The docket number comes from CashUpTill. A session found without a till code is
            // cashed up on its own till, as the agent-and-till form does. The number is both
            // stored as the reference and returned.
            if (CashUpTill == null && RetailTill != null)
                CashUpTill = RetailTill;
            CashUpReference = cashupReference = RetailTill.GetNextDocketNumber(CashUpTill, RetailTransactions.Cashup);
            CashupDate = DateTime.Now;
            // The counted float is taken from the total the entry collection reports.
            FloatCounted = this.CashUpEntry.TotalFloat;

            // When reached through Process, this save runs inside the same transaction as the
            // entry processing, so all the writes commit or roll back together.
            Save();

            return cashupReference;
        }

        #endregion

        #region Properties - CashUp

        public CashUpCollection CashUpEntry {
            get {
                return cashupEntry;
            }
        }
        #endregion
    }
}
