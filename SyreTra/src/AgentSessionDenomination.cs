/*
 * Stores, for one agent session and one denomination, how many units were counted in the float and
 * in cash, and whether each count is active or closed. An object comes from the default
 * constructor, from an id, or from a lookup by CashupStatus; the static Find and Get helpers
 * return -1 or null on a miss instead of throwing. The session and the denomination are cached
 * objects built from ids in the record, and changing an id clears the cached object so that the
 * next read reloads it. The count and status setters are internal and check their values before
 * they reach the record that OnSave inserts or updates.
 */
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra {
    /// <summary>
    /// AgentSessionDenomination.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AgentSessionDenomination:BranchedRecordBase {
        #region Data

        /// <summary>
        /// The backing row. ID reads 0 until Insert, and OnSave uses that to choose between insert
        /// and update.
        /// </summary>
        internal DBRetailAgentSessionDenomination record = new DBRetailAgentSessionDenomination();

        /// <summary>
        /// Cached related objects, null until they are first read or set.
        /// </summary>
        private AgentSession agentSession=null;
        private Denomination denomination=null;
        private Agent agent=null;

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Defines a new agent session denomination with default values
        /// </summary>
        public AgentSessionDenomination() {
            // Both count statuses start at the raw value 0. The setters later accept only the
            // Active or Closed values of CashupStatus.
            record.iFloatCountFinalised = 0;
            record.iCashCountFinalised = 0;
        }

        /// <summary>
        /// Instantiates an agent session denomination object with specific id.
        /// </summary>
        /// <param name="id">agent session denomination id</param>
        public AgentSessionDenomination(int id) {
            record.Get(id);
        }

        /// <summary>
        /// Instantiates an agent session denomination object with the given float and cash count status.
        /// </summary>
        /// <param name="cashupStatus">Count status of the denomination</param>
        public AgentSessionDenomination(CashupStatus cashupStatus) {
            // The enum's integer value is used for both the float status and the cash status, so
            // only rows where the two agree can match.
            int status = (int)cashupStatus;
            // For status 1 in branch 4 the criteria read iFloatCountFinalised = '1' and
            // iCashCountFinalised = '1' and _retAgentSessionDenomination_iBranchID = 4.
            int id = DBRetailAgentSessionDenomination.GetID(string.Format("iFloatCountFinalised = '{0}' and iCashCountFinalised = '{1}' and _retAgentSessionDenomination_iBranchID = {2}", status, status, DatabaseContext._ContextBranch.ID));
            if (id == -1) throw new EvolutionException("Agent session denomination with status '{0}' does not exist.", status);
            record.Get(id);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Saves to table
        /// </summary>
        protected internal override void OnSave() {
            // Values are checked only by the property setters. ID 0 inserts a row; any other id
            // updates.
            if (ID == 0) record.Insert();
            else record.Update();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a DataTable object containing all matching agent session denomination items.
        /// </summary>
        /// <param name="criteria">search criteria</param>
        /// <example><code>AgentSessionDenomination.List("AgentSession = 2 and Denomination = 3");</code></example>
        public static DataTable List(string criteria) {
            // The empty join argument means only these rows are queried, filtered by the criteria.
            return DBRetailAgentSessionDenomination.List(string.Empty, criteria);
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria) {
           // Merges the current-branch condition on _retAgentSessionDenomination_iBranchID into
           // the caller's criteria.
           return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retAgentSessionDenomination_iBranchID"));
        }

        /// <summary>
        /// Returns the id of the first AgentSessionDenomination 
        /// that matches the criteria. (returns -1 if record is not found).
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified record is 
        /// not found.</para>
        /// </summary>
        /// <param name="criteria">search criteria specifying SQL syntax</param>
        /// <example><code>AgentSessionDenomination.Find("AgentSession = 2 and Denomination = 3");</code></example>
        public static int Find(string criteria) {
            return DBRetailAgentSessionDenomination.GetID(criteria);
        }

        /// <summary>
        /// Returns the primary id for a matching AgentSessionDenomination record.
        /// <para>Traps:</para>
        /// <para>* This static function can be used instead of instantiating the class in cases where it only serves to retrieve the id. Instantiating the 
        /// class causes error handling behaviour to kick in, while this function simply returns -1 if the specified record is 
        /// not found.</para>
        /// </summary>
        /// <param name="session">AgentSession</param>
        /// <param name="denomination">Denomination</param>
        /// <example><code>AgentSessionDenomination.FindByDenomination(session, denom);</code></example>
        public static int FindByDenomination(AgentSession session, Denomination denomination) {
            int probeSessionNumber = session.ID;
            int probeDenominationNumber = denomination.ID;
            // The ids are quoted, as in iAgentSessionID = '12' and iDenominationID = '3', and no
            // branch condition is added. Both arguments must be non-null, since their IDs are
            // read.
            return Find(string.Format("iAgentSessionID = '{0}' and iDenominationID = '{1}'", probeSessionNumber, probeDenominationNumber));
        }

        /// <summary>
        /// Returns an AgentSessionDenomination object
        /// </summary>
        /// <param name="criteria">search criteria</param>
        /// <example><code>AgentSessionDenomination.Get("AgentSession = 2 and Denomination = 3");</code></example>
        public static AgentSessionDenomination Get(string criteria) {
            int id = Find(criteria);
            // A miss returns null instead of the exception the constructors raise.
            if (id == -1) return null;
            return new AgentSessionDenomination(id);
        }

        /// <summary>
        /// Returns an AgentSessionDenomination object
        /// </summary>
        /// <param name="session">AgentSession</param>
        /// <param name="denomination">Denomination</param>
        /// <example><code>AgentSessionDenomination.GetByDenomination(session, denom);</code></example>
        public static AgentSessionDenomination GetByDenomination(AgentSession session, Denomination denomination) {
            int id = FindByDenomination(session, denomination);
            if (id == -1) return null;
            return new AgentSessionDenomination(id);
        }

        #endregion

        #region Properties - AgentSessionDenomination

        public override int ID { get { return record.idAgentSessionDenomination; } }
        public override long LongID { get { return record.idAgentSessionDenomination; } }
        internal override int getBranchID() { return record.BranchID; }
        internal override void setBranchID(int value) { record.BranchID = value; }
        public AgentSession AgentSession {
            get {
                // Built from the stored session id only when it is positive. The AgentSession(int)
                // constructor loads it by key.
                if (agentSession == null)
                    if (record.iAgentSessionID > 0)
                        agentSession = new AgentSession(record.iAgentSessionID);
                return agentSession;
            }
            set {
                // Null clears the link to id 0. Otherwise the id and the object are stored
                // together so they stay in step.
                if (value == null) record.iAgentSessionID = 0; else record.iAgentSessionID = value.ID;
                agentSession = value;
            }
        }

        /// <summary>
        /// This refers to the agent session to which the denominations pertain.
        /// <para>Traps:</para>
        /// <para>* altering this value has no effect on the entries collection of the current session object unless a reload is called.</para>
        /// </summary>
        public int AgentSessionID {
            get { return record.iAgentSessionID; }
            set {
                // Only an actual change of id clears the cached session. Setting the same id keeps
                // it.
                if (value != record.iAgentSessionID) {
                    record.iAgentSessionID = value;
                    agentSession = null;
                }
            }
        }

        public Denomination Denomination {
            get {
                if (denomination == null)
                    if (record.iDenominationID > 0)
                        denomination = new Denomination(record.iDenominationID);
                return denomination;
            }
            set {
                // Same rule as the session link: null stores id 0, and otherwise the id and the
                // object are stored together.
                if (value == null) record.iDenominationID = 0; else record.iDenominationID = value.ID;
                denomination = value;
            }
        }

        /// <summary>
        /// Indicates the denomination for the cashup.
        /// </summary>
        public int DenominationID {
            get { return record.iDenominationID; }
            set {
                // A changed id drops the cached denomination, so the next read loads the new one.
                if (value != record.iDenominationID) {
                    record.iDenominationID = value;
                    denomination = null;
                }
            }
        }
        /// <summary>
        /// Number of units of the denomination counted in the float.
        /// </summary>
        public int FloatCount {
            get { return record.iFloatCount; }
            internal set { 
                // A negative count throws and leaves the stored count unchanged. Zero is allowed.
                if (value < 0) throw new EvolutionException("A negative float count may not be applied");
                record.iFloatCount = value; 
            }
        }
        
        /// <summary>
        /// Number of units of the denomination counted in cash.
        /// </summary>
        public int CashCount {
            get { return record.iCashCount; }
            internal set {
                // Same rule for the cash count: a negative value is rejected before it reaches the
                // record.
                if (value < 0) throw new EvolutionException("A negative cash count may not be applied");
                record.iCashCount = value;
            }
        }

        /// <summary>
        /// Indicates the status of the float count for cashup
        /// </summary>
        public int FloatCountFinalised {
            get { return record.iFloatCountFinalised; }
            internal set {
                // Only the Active and Closed values of CashupStatus pass; any other integer throws
                // before the record changes.
                if (value != (int)CashupStatus.Active && value != (int)CashupStatus.Closed) throw new EvolutionException("A float count status of {0} is not allowed", value);
                record.iFloatCountFinalised = value;
            }
        }
        /// <summary>
        /// Indicates the status of the cash count for cashup
        /// </summary>
        public int CashCountFinalised {
            get { return record.iCashCountFinalised; }
            internal set {
                // The cash count status follows the same two-value rule as the float count status.
                if (value != (int)CashupStatus.Active && value != (int)CashupStatus.Closed) throw new EvolutionException("A cash count status of {0} is not allowed", value);
                record.iCashCountFinalised = value;
            }
        }
        #endregion
    }
}
