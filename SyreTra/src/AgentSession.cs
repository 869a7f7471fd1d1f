/*
 * Represents one cashier session at a till, backed by a DBRetailAgentSession row in the current
 * branch. A constructor either seeds a new session with default values or finds an existing one by
 * id, cashed-up status, agent, or agent and till; the finders throw when no row matches. The
 * agent, the tills and the trading session are built lazily from ids in the record and then
 * cached. OnSave reuses an open session for the same agent and till when one exists, keeping the
 * till id the caller set, and LogOff releases the till by setting its id to -1. The cash-up fields
 * have internal setters, so only code in this assembly, such as CashUp, can fill them.
 */
using System;
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra {

    /// <summary>
    /// AgentSession
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AgentSession : BranchedRecordBase {

        #region Data

        /// <summary>
        /// Holds every stored value; the properties read and write it directly. It is internal, so
        /// derived types such as CashUp can insert and update it themselves.
        /// </summary>
        internal DBRetailAgentSession record = new DBRetailAgentSession();

        /// <summary>
        /// Cached related objects. Each one is built on first read from the matching id in the
        /// record.
        /// </summary>
        private TradingSession tradingSession=null;
        private RetailTill retailTill=null;
        private RetailTill cashUpTill=null;
        private Agent agent = null;
        private Agent finaliseAgent = null;
        private Agent cashupAgent = null;
        /// <summary>
        /// These scalar fields are copies, refreshed when the matching property is read or set. The
        /// values in record are the ones returned and saved.
        /// </summary>
        private bool isTillSession = false;
        private bool cashedUp = false;
        private bool cashUpFinalised = false;
        private double agentFloat = 0;
        private DateTime currentDate;
        private DateTime cashUpDate;
        private DateTime finaliseDate;
        private string cashUpReference;

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Definies a new agent session with default values
        /// </summary>
        public AgentSession() {
            // Links the new session to the trading session found with Active status. That lookup
            // runs during construction.
            record.iTradingSessionID = new TradingSession(TradingSessionStatus.Active).ID;
            record.bIsTillSession = false;
            // TillSessionID 0 means the session is not consolidated, and till id -1 means no till.
            // -1 is the same marker that LogOff writes when it releases a till.
            record.iTillSessionID = 0;
            record.iTillID = -1;
            // The float starts at the configured default retail float amount.
            record.fAgentFloat = Defaults.Retail.FloatAmount;
            record.dCurrentDate = DateTime.Now;
            record.bCashedUp = false;
            record.bCashUpFinalised = false;
        }

        /// <summary>
        /// Instantiates an agent session object with specific id.
        /// </summary>
        /// <param name="id">session id</param>
        public AgentSession(int id) {
            record.Get(id);
        }

        /// <summary>
        /// Returns a AgentSession object which has been cashed up.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        public AgentSession(bool cashedUp) {
            // The bool is formatted as True or False in the criteria. IsNull(...,0) makes rows
            // with no branch compare as branch 0.
            int id = DBRetailAgentSession.GetID(string.Format("bCashedUp = '{0}' and IsNull(_retAgentSession_iBranchID,0) = {1}", cashedUp, DatabaseContext._ContextBranch.ID));
            if (id == -1) throw new EvolutionException("Agent session with cashedup status '{0}' does not exist.", cashedUp);
            record.Get(id);
        }

        /// <summary>
        /// Returns a AgentSession object based on cashed up status and agent.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        /// <param name="agent">Agent session to retrieve</param>
        public AgentSession(bool cashedUp, Agent agent) {
            // Here the status is quoted, as in bCashedUp = 'False' and iAgentID = 7, and the
            // branch check uses the agent session branch column.
            int id = DBRetailAgentSession.GetID(string.Format("bCashedUp = '{0}' and iAgentID = {1} and IsNull(_retAgentSession_iBranchID,0) = {2}", cashedUp, agent.ID, DatabaseContext._ContextBranch.ID));
            if (id == -1) throw new EvolutionException("A session for agent {0} with cashedup status '{1}' does not exist.", agent.ID, cashedUp);
            record.Get(id);
        }

        /// <summary>
        /// Returns a AgentSession object based on agent.
        /// </summary>
        /// <param name="agentName">Agent name for which to retrieve a current (not cashed up) session</param>
        public AgentSession(string agentName) {
            // Only an open session (bCashedUp = 0) is searched for, with the agent id resolved
            // from the name.
            int agentId = Agent.FindByName(agentName);
            int id = DBRetailAgentSession.GetID(string.Format("bCashedUp = 0 and iAgentID = {0} and IsNull(_retAgentSession_iBranchID,0) = {1}", agentId, DatabaseContext._ContextBranch.ID));
            if (id == -1) throw new EvolutionException("A session for agent {0} with cashedup status '0' does not exist.", agentId);
            record.Get(id);
        }

        /// <summary>
        /// Returns a AgentSession object based on agent.
        /// </summary>
        /// <param name="agentName">Agent name for which to retrieve a current (not cashed up) session</param>
        /// <param name="tillCode">Till number for which to retrieve a current (not cashed up) session</param>
        public AgentSession(string agentName, string tillCode) {
            int agentId = Agent.FindByName(agentName);
            int tillId = RetailTill.FindByCode(tillCode);
            // Narrows the search to the agent's open session on that one till. The error message
            // reports the name and code given, not the ids.
            int id = DBRetailAgentSession.GetID(string.Format("bCashedUp = 0 and iAgentID = {0} and iTillID = {1} and IsNull(_retAgentSession_iBranchID,0) = {2}", agentId, tillId, DatabaseContext._ContextBranch.ID));
            if (id == -1) throw new EvolutionException("A session for agent {0} and till {1} with cashedup status '0' does not exist.", agentName, tillCode);
            record.Get(id);
        }

        protected internal override void OnSave() {
            // Both properties load from the stored ids. A session read back from storage passes
            // these checks only if its agent and till ids are positive.
            RejectNull(Agent, "No agent has been set for the specific agent session.");
            RejectNull(RetailTill, "No till has been set for the specific agent session.");
            // Looks for an open session for this agent either on this till or on no till (-1).
            // This is how a session released by LogOff is reused at the next logon.
            int id = Exist(false, Agent, RetailTill);
            // get retail till info
            int current = RetailTillID;
            // if exist, update
            if (id != -1){
                // Loading the found row replaces every field in record, including the id, so the
                // write below updates that row instead of adding a new one. The till id is
                // captured first and restored afterwards because the stored row may hold -1 or a
                // different till.
                record.Get(id);
                RetailTillID = current;
            }
            // if else insert 
            if (ID == 0) {
                // ID 0 after the lookup means no open session matched, so a new row is inserted.
                record.Insert();
            } else record.Update();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Checks if Agent Session exist - if exist for current agent - return ID.
        /// </summary>
        private static int Exist(bool cashedUp, Agent agent, RetailTill till) {
            // The ids are resolved again from the agent's name and the till's code, not taken from
            // agent.ID and till.ID.
            int agentID = Agent.FindByName(agent.Name);
            int tillID = RetailTill.FindByCode(till.Code);
            // Convert.ToInt32 gives 1 for true and 0 for false, matching the bCashedUp = 0 form
            // used in the criteria.
            int cash = Convert.ToInt32(cashedUp);
            // For agent 5 on till 3 in branch 2 the criteria read bCashedUp = 0 and iAgentID = 5
            // and (iTillID = -1 or iTillID = 3) and IsNull(_retAgentSession_iBranchID,0) = 2.
            // GetID returns the first match or -1.
            return DBRetailAgentSession.GetID(string.Format("bCashedUp = {0} and iAgentID = {1} and (iTillID = -1 or iTillID = {2}) and IsNull(_retAgentSession_iBranchID,0) = {3}", cash, agentID, tillID, DatabaseContext._ContextBranch.ID));            
        }

        /// <summary>
        /// Will log off the given till.  Removes the given agent_session.till_no, thereby making it 
        /// available to be selected by another or the same agent to log on with the user specified by the agent_no
        /// </summary>
        public void LogOff(){
            // An unsaved session has no row to change, so nothing happens.
            if (ID != 0){
                // Writes -1 to the record and updates the row at once. A RetailTill object that
                // was already read and cached is dropped.
                RetailTillID = -1;
                retailTill = null;
                record.Update();
            }
        }

        /// <summary>
        /// Returns a DataTable object containing all agent sessions.
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static DataTable List(string criteria) {
            // The empty join argument means only agent session rows are listed, filtered by the
            // criteria.
            return DBRetailAgentSession.List(string.Empty, criteria);
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria) {
           // Merges the current-branch condition on _retAgentSession_iBranchID into the caller's
           // criteria.
           return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retAgentSession_iBranchID"));
        }

        /// <summary>
        /// Returns the id of the first agent session that matches the criteria. (returns -1 if the session is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified session is 
        /// not found.</para>
        /// <para>* If you attempt to call this function before instantiating a logon context, it may not return the expected result. It will not raise an error, but continue
        /// returning -1 until a logon context has been instantiated.</para>
        /// </summary>
        /// <param name="criteria">search criteria specifying SQL syntax</param>
        public static int Find(string criteria) {
            return DBRetailAgentSession.GetID(criteria);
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
        /// Returns an AgentSession object
        /// </summary>
        /// <param name="criteria">search criteria</param>
        public static AgentSession Get(string criteria) {
            int id = Find(criteria);
            // Unlike the constructors, a miss returns null instead of throwing.
            if (id == -1) return null;
            return new AgentSession(id);
        }

        /// <summary>
        /// Returns a AgentSession object which has been cashed up.
        /// </summary>
        /// <param name="cashedUp">Cashed up status of the session</param>
        public static AgentSession GetByStatus(bool cashedUp) {
            int id = FindByStatus(cashedUp);
            if (id == -1) return null;
            return new AgentSession(id);
        }

        #endregion

        #region Properties - AgentSession

        public override int ID { get { return record.idAgentSession; } }
        public override long LongID { get { return record.idAgentSession; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }
        public TradingSession TradingSession {
            get {
                // Builds the object only when the stored id is positive. Otherwise it returns null
                // and tries again on the next read.
                if (tradingSession == null)
                    if (record.iTradingSessionID > 0)
                        tradingSession = new TradingSession(record.iTradingSessionID);
                return tradingSession;
            }
        }
        public int TradingSessionID {
            get { return record.iTradingSessionID; }
        }

        /// <summary>
        /// Indicates if the session is a till session
        /// </summary>
        public bool IsTillSession {
            get {
                isTillSession = record.bIsTillSession;
                return record.bIsTillSession;
            }
        }

        /// <summary>
        /// Session for which the agent session was onsolidated.
        /// </summary>
        public int TillSessionID { get { return record.iTillSessionID; } }

        public Agent Agent {
            get {
                // Same lazy pattern: the cached agent, or one built from iAgentID when that id is
                // positive.
                if (agent == null)
                    if (record.iAgentID > 0)
                        agent = new Agent(record.iAgentID);
                return agent;
            }
            set {
                // The value must not be null, since its ID is read. The id and the cached object
                // are set together so they stay in step.
                record.iAgentID = value.ID;
                agent = value;
            }
        }

        /// <summary>
        /// This refers to the agent performing the transactions in the agent session.
        /// </summary>
        public int AgentID {
            get { return record.iAgentID; }
            // Setting the id also clears the cached agent, so Agent is built again from the new
            // id.
            set { record.iAgentID = value; agent = null; }
        }

        public RetailTill RetailTill {
            get {
                // Till ids of 0 and -1 both mean no till, and in that case null is returned.
                if (retailTill == null)
                    if (record.iTillID > 0)
                        retailTill = new RetailTill(record.iTillID);
                return retailTill;
            }
            set {
                record.iTillID = value.ID;
                retailTill = value;
            }
        }

        public int RetailTillID {
            get { return record.iTillID; }
            // OnSave and LogOff write the till id through this setter. It leaves the cached till
            // object as it is.
            set { record.iTillID = value; }
        }

        /// <summary>
        /// The cashup float amoun.
        /// </summary>
        public double AgentFloat {
            get {
                agentFloat = record.fAgentFloat;
                return record.fAgentFloat;
            }
        }

        /// <summary>
        /// Date of initial creation of the agent session
        /// </summary>
        public DateTime CurrentDate {
            get {
                currentDate = record.dCurrentDate;
                return record.dCurrentDate;
            }
        }

        /// <summary>
        /// Controlling flag.
        /// </summary>
        public bool CashedUp {
            // The setter is internal, so only code in this assembly, such as cash-up processing,
            // marks a session as cashed up.
            get {
                cashedUp = record.bCashedUp;
                return record.bCashedUp;
            }
            internal set {
                record.bCashedUp = value;
                cashedUp = value;
            }
        }

        /// <summary>
        /// Referal to the cashup number generated for the cashup transaction.
        /// </summary>
        public string CashUpReference {
            get {
                cashUpReference = record.cCashUpReference;
                return record.cCashUpReference;
            }
            // Filled during cash-up with the docket number that the cash-up till issues.
            internal set {
                record.cCashUpReference = value;
                cashUpReference = value;
            }
        }

        /// <summary>
        /// Cash up date.
        /// </summary>
        public DateTime CashupDate {
            get {
                cashUpDate = record.dCashUpDate;
                return record.dCashUpDate;
            }
            internal set {
                record.dCashUpDate = value;
                cashUpDate = value;
            }
        }

        /// <summary>
        /// Till Linked to the cashup
        /// </summary>
        public RetailTill CashUpTill {
            get {
                // Lazily built from iCashUpTillID. CashUp's docket numbering reads this till.
                if (cashUpTill == null)
                    if (record.iCashUpTillID > 0)
                        cashUpTill = new RetailTill(record.iCashUpTillID);
                return cashUpTill;
            }
            internal set {
                // The value must not be null, since its ID is read.
                record.iCashUpTillID = value.ID;
                cashUpTill = value;
            }
        }

        public int CashUpTillID {
            get { return record.iCashUpTillID; }
            internal set { record.iCashUpTillID = value; }
        }
        
        /// <summary>
        /// Status of the finalisation of the agent session
        /// </summary>
        public bool CashUpFinalised {
            get {
                cashUpFinalised = record.bCashUpFinalised;
                return record.bCashUpFinalised;
            }
        }

        /// <summary>
        /// Agent that finalised the session
        /// </summary>
        public Agent FinaliseAgent {
            get {
                // Read-only here: the finalising agent is only loaded from its stored id, never
                // assigned.
                if (finaliseAgent == null)
                    if (record.iFinaliseAgentID > 0)
                        finaliseAgent = new Agent(record.iFinaliseAgentID);
                return finaliseAgent;
            }
        }

        public int FinaliseAgentID { get { return record.iFinaliseAgentID; } }

        /// <summary>
        /// Agent which cashed up the agent session
        /// </summary>
        public Agent CashupAgent {
            get {
                if (cashupAgent == null)
                    if (record.iCashUpAgentID > 0)
                        cashupAgent = new Agent(record.iCashUpAgentID);
                return cashupAgent;
            }
            // Internal, like the other cash-up fields. The value must not be null.
            internal set {
                record.iCashUpAgentID = value.ID;
                cashupAgent = value;
            }
        }

        /// <summary>
        /// Id of the agent which cashed up the agent session
        /// </summary>
        public int CashupAgentID {
            get {
                return record.iCashUpAgentID;
            }
            internal set {
                record.iCashUpAgentID = value;
            }
        }
        
        /// <summary>
        /// Date the agent session was fianlised
        /// </summary>
        public DateTime FinaliseDate {
            get {
                finaliseDate = record.dFinalisedDate;
                return record.dFinalisedDate;
            }
        }

        /// <summary>
        /// Count of float at cashup session
        /// </summary>
        public double FloatCounted {
            get { return record.fAgentFloatCounted; }
            // Written by cash-up processing with the float total counted across the entries.
            internal set {
                record.fAgentFloatCounted = value;
            }
        }

        #endregion

    }
}
