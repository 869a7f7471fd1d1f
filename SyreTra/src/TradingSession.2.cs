/*
 * Wraps one retail trading session record, which can be loaded by ID, by raw criteria or by
 * session status. The status constructor searches only the current context branch and throws when
 * nothing matches. FindByStatus and GetByStatus search without a branch filter and report a miss
 * as -1 or null. The start, end and finalise agents are built from their stored IDs on first read
 * and then cached.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class TradingSession : BranchedRecordBase
    {
        #region DBFields

        internal DBRetailTradingSession record = new DBRetailTradingSession();
        private Agent startAgent;
        private Agent endAgent;
        private Agent finaliseAgent;
        #endregion

        #region Constructors

        public TradingSession()
        {
            // A new session starts with an expected duration of 16. The value is set straight on
            // the record, so it does not pass through the ExpectedDuration setter.
            record.iExpectedDuration = 16;
        }

        public TradingSession(int id)
        {
            record.Get(id);
        }

        public TradingSession(TradingSessionStatus sessionStatus)
        {
            int intStatus = (int)sessionStatus;
            // The status enum is cast to int and written inside quotes, and the branch ID comes
            // from DatabaseContext._ContextBranch.
            int id = DBRetailTradingSession.GetID(String.Format("iSessionStatus = '{0}' and _retTradingSession_iBranchID = {1}", intStatus, DatabaseContext._ContextBranch.ID));
            if (id == -1)
            {
                throw new EvolutionException("Trading session with status '{0}' does not exist.", intStatus);
            }
            record.Get(id);
        }

        #endregion

        #region Static Methods

        public static DataTable List(string criteria)
        {
            return DBRetailTradingSession.List(string.Empty, criteria);
        }
        public static DataTable _ListCurrentBranch(string criteria)
        {
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_retTradingSession_iBranchID"));
        }

        public static int Find(string criteria)
        {
            return DBRetailTradingSession.GetID(criteria);
        }

        public static int FindByStatus(TradingSessionStatus sessionStatus)
        {
            int intStatus = (int)sessionStatus;
            // Unlike the status constructor, this adds no branch condition, so a match can come
            // from any branch.
            return Find(String.Format("iSessionStatus = '{0}'", intStatus));
        }

        public static TradingSession Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
            {
                return null;
            }
            return new TradingSession(id);
        }

        public static TradingSession GetByStatus(TradingSessionStatus status)
        {
            int id = FindByStatus(status);
            if (id == -1)
            {
                return null;
            }
            return new TradingSession(id);
        }

        #endregion

        #region Properties

        override public int ID { get { return record.idTradingSession; } }
        override public long LongID { get { return record.idTradingSession; } }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public int SessionStatus { get { return record.iSessionStatus; } }
        public DateTime TradingDate { get { return record.dTradingDate; } }

        public string SessionDescription { get { return record.cSessionDescription; } }

        public Agent StartAgent
        {
            get
            {
                if (startAgent == null)
                {
                    // Builds the agent from whatever iStartAgentID holds and keeps it for later
                    // reads; EndAgent and FinaliseAgent below follow the same pattern.
                    startAgent = new Agent(record.iStartAgentID);
                }
                return startAgent;
            }
        }

        public Agent EndAgent
        {
            get
            {
                if (endAgent == null)
                {
                    endAgent = new Agent(record.iEndAgentID);
                }
                return endAgent;
            }
        }

        public Agent FinaliseAgent
        {
            get
            {
                if (finaliseAgent == null)
                {
                    finaliseAgent = new Agent(record.iFinaliseAgentID);
                }
                return finaliseAgent;
            }
        }

        public int ExpectedDuration
        {
            get { return record.iExpectedDuration; }
            internal set
            {
                // Zero and negative values are rejected.
                if (value <= 0)
                {
                    throw new EvolutionException("An expected duration of more than zero must be applied");
                }
                record.iExpectedDuration = value;
            }
        }
        #endregion
    }
}
