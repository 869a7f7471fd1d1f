/*
 * Holds the cash-up totals for one agent session and one tender type: the number of tenders, and
 * the amounts as calculated by the system, adjusted, counted and finalised. A row is created
 * empty, loaded by id, or found by session and tender type in the current branch; the last form
 * throws when no row exists. The static helpers do similar lookups but return -1 or null on a
 * miss. The related session and tender type are cached objects that are reset when their id
 * changes. The counts and amounts have internal setters, so only code in this assembly fills them
 * before OnSave writes the row.
 */
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra {
    /// <summary>
    /// AgentSessionTenderTotals item.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AgentSessionTenderTotals : BranchedRecordBase {

        #region Data

        /// <summary>
        /// The backing row. ID reads 0 until Insert, which is how OnSave chooses between insert and
        /// update.
        /// </summary>
        internal DBRetailAgentSessionTenderTotals record = new DBRetailAgentSessionTenderTotals();

        /// <summary>
        /// Cached related objects, built from the ids in the record on first read.
        /// </summary>
        private AgentSession agentSession = null;
        private TenderType tenderType = null;

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Defines a new agent session tender total item with default values
        /// </summary>
        public AgentSessionTenderTotals() {
        }

        /// <summary>
        /// Instantiates an agent session tender total object with specific id.
        /// </summary>
        /// <param name="id">tender total id</param>
        public AgentSessionTenderTotals(int id) {
            record.Get(id);
        }

        /// <summary>
        /// Instantiates an agent session tender total object based on agent session and tender type.
        /// </summary>
        /// <param name="agentSession">Agent session</param>
        /// <param name="tenderType">Agent session tender type</param>
        public AgentSessionTenderTotals(AgentSession agentSession, TenderType tenderType) {
            // Both arguments must be non-null, since their IDs are read before the query is built.
            int probeSessionNumber = agentSession.ID;
            int probeTenderTypeNumber = tenderType.ID;
            // For session 8, tender type 24 and branch 2 the criteria read iAgentSessionID = '8'
            // and iTenderTypeID = '24' and _retAgentSessionTenderTotals_iBranchID = 2.
            int id = DBRetailAgentSessionTenderTotals.GetID(string.Format("iAgentSessionID = '{0}' and iTenderTypeID = '{1}' and _retAgentSessionTenderTotals_iBranchID = {2}", probeSessionNumber, probeTenderTypeNumber, DatabaseContext._ContextBranch.ID));
            // The -1 sentinel becomes an exception, so an object built this way always wraps an
            // existing row.
            if (id == -1) throw new EvolutionException("Agent session tender total does not exist.");
            record.Get(id);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Saves to table
        /// </summary>
        protected internal override void OnSave() {
            // Values are checked only by the setters. ID 0 inserts a row; any other id updates.
            if (ID == 0) record.Insert();
            else record.Update();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a DataTable object containing all matching agent session tender total items.
        /// </summary>
        /// <param name="criteria">search criteria</param>
        /// <example><code>AgentSessionTenderTotals.List("AgentSession = 3 and TenderType = 24");</code></example>
        public static DataTable List(string criteria) {
            // The empty join argument means only tender total rows are queried, filtered by the
            // criteria.
            return DBRetailAgentSessionTenderTotals.List(string.Empty, criteria);
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria) {
           // Merges the current-branch condition on _retAgentSessionTenderTotals_iBranchID into
           // the caller's criteria.
           return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retAgentSessionTenderTotals_iBranchID"));
        }

        /// <summary>
        /// Returns the id of the first AgentSessionTenderTotals 
        /// that matches the criteria. (returns -1 if record is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified record is 
        /// not found.</para>
        /// </summary>
        /// <param name="criteria">search criteria specifying SQL syntax</param>
        /// <example><code>AgentSessionTenderTotals.Find("AgentSession = 3 and TenderType = 24");</code></example>
        public static int Find(string criteria) {
            return DBRetailAgentSessionTenderTotals.GetID(criteria);
        }

        /// <summary>
        /// Returns the primary id for a matching AgentSessionTenderTotals record.
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified record is 
        /// not found.</para>
        /// </summary>
        /// <param name="agentSession">AgentSession</param>
        /// <param name="tenderType">TenderType</param>
        /// <example><code>AgentSessionTenderTotals.FindBySessionTender(session, tender);</code></example>
        public static int FindBySessionTender(AgentSession agentSession, TenderType tenderType) {
            int probeSessionNumber = agentSession.ID;
            int probeTenderTypeNumber = tenderType.ID;
            // Unlike the constructor, no branch condition is added, so the first match in any
            // branch is returned.
            return Find(string.Format("iAgentSessionID = '{0}' and iTenderTypeID = '{1}'", probeSessionNumber, probeTenderTypeNumber));
        }
        
        /// <summary>
        /// Returns an AgentSessionTenderTotals object
        /// </summary>
        /// <param name="criteria">search criteria</param>
        /// <example><code>AgentSessionTenderTotals.Get("AgentSession = 3 and TenderType = 24");</code></example>
        public static AgentSessionTenderTotals Get(string criteria) {
            int id = Find(criteria);
            if (id == -1) return null;
            return new AgentSessionTenderTotals(id);
        }

        /// <summary>
        /// Returns an AgentSessionTenderTotals object
        /// </summary>
        /// <param name="agentSession">AgentSession</param>
        /// <param name="tenderType">TenderType</param>
        /// <example><code>AgentSessionTenderTotals.GetBySessionTender(session, tender);</code></example>
        public static AgentSessionTenderTotals GetBySessionTender(AgentSession agentSession, TenderType tenderType) {
            int probeSessionNumber = agentSession.ID;
            int probeTenderTypeNumber = tenderType.ID;
            // The search goes through FindBySessionTender, so a miss gives null instead of an
            // exception.
            int id = FindBySessionTender(agentSession, tenderType);
            if (id == -1) return null;
            return new AgentSessionTenderTotals(id);
        }

        #endregion

        #region Properties - AgentSessionTenderTotals

        public override int ID { get { return record.idAgentSessionTenderTotals; } }
        public override long LongID { get { return record.idAgentSessionTenderTotals; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }
        public AgentSession AgentSession {
            get {
                // Built from the stored session id only when that id is positive.
                if (agentSession == null)
                    if (record.iAgentSessionID > 0)
                        agentSession = new AgentSession(record.iAgentSessionID);
                return agentSession;
            }
            set {
                // Null clears the link to id 0. Otherwise the id and the object are stored
                // together.
                if (value == null) record.iAgentSessionID = 0; else record.iAgentSessionID = value.ID;
                agentSession = value;
            }
        }

        /// <summary>
        /// This refers to the agent session to which the tender totals pertain.
        /// <para>Traps:</para>
        /// <para>* altering this value has no effect on the entries collection of the current session object unless a reload is called.</para>
        /// </summary>
        public int AgentSessionID {
            get { return record.iAgentSessionID; }
            set {
                // Only an actual change of id clears the cached session, so the next read reloads
                // it.
                if (value != record.iAgentSessionID) {
                    record.iAgentSessionID = value;
                    agentSession = null;
                }
            }
        }

        public TenderType TenderType {
            get {
                if (tenderType == null)
                    if (record.iTenderTypeID > 0)
                        tenderType = new TenderType(record.iTenderTypeID);
                return tenderType;
            }
            set {
                // Same rule for the tender type: null stores 0, and otherwise the id and the
                // object are stored together.
                if (value == null) record.iTenderTypeID = 0; else record.iTenderTypeID = value.ID;
                tenderType = value;
            }
        }

        /// <summary>
        /// Indicates the TenderType for the cashup.
        /// </summary>
        public int TenderTypeID {
            get { return record.iTenderTypeID; }
            set {
                // A changed id drops the cached tender type.
                if (value != record.iTenderTypeID) {
                    record.iTenderTypeID = value;
                    tenderType = null;
                }
            }
        }
        /// <summary>
        /// Get and set the CashTenderType boolean value.
        /// </summary>
        public bool CashTenderType {
            get { return record.bCashTenderType; }
            // The flag is stored as given. Nothing here derives it from the tender type.
            internal set { record.bCashTenderType = value; }
        }
        /// <summary>
        /// Get and set the number of tenders.
        /// </summary>
        public int TenderCount {
            get { return record.iTenderCount; }
            internal set { 
                // A negative count throws and leaves the stored value unchanged. Zero is allowed.
                if (value < 0) throw new EvolutionException("A negative tender count may not be applied");
                record.iTenderCount = value; 
            }
        }

        /// <summary>
        /// Tender amount calculated by the system.
        /// </summary>
        public double TenderAmountSystem {
            get { return record.fTenderAmountSystem; }
            // The amount setters have no range check, so any double, including a negative one, is
            // stored as given.
            internal set { record.fTenderAmountSystem = value; }
        }

        public double TenderAmountAdjusted {
            get { return record.fTenderAmountAdjusted; }
            internal set { record.fTenderAmountAdjusted = value; }
        }

        /// <summary>
        /// Tender amount counted.
        /// </summary>
        public double TenderAmountCounted {
            get { return record.fTenderAmountCounted; }
            internal set { record.fTenderAmountCounted = value; }
        }
        
        /// <summary>
        /// Tender amount finalised.
        /// </summary>
        public double TenderAmountFinalised {
            get { return record.fTenderAmountFinalised; }
            internal set { record.fTenderAmountFinalised = value; }
        }
        #endregion
    }
}
