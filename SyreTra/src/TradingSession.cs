/*
 * Reads trading sessions per branch through a DBRetailTradingSession record. They can be found by
 * ID, by criteria or by status. The status constructor limits itself to the current context branch
 * and throws when nothing matches. FindByStatus and GetByStatus add no branch filter and return -1
 * or null instead. The start, end and finalise agents are built from their stored IDs on first
 * access. Every property except ExpectedDuration is read-only.
 */
using System;
using System.Collections.Generic;
using SyreTra.Internal.Database;
using System.Data;
using System.Runtime.InteropServices;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TradingSession : BranchedRecordBase
    {
        private Agent startAgent;
        private Agent endAgent;
        private Agent finaliseAgent;
        internal DBRetailTradingSession record = new DBRetailTradingSession();

        public TradingSession()
        {
            //default settings
            record.iExpectedDuration = 16;
        }

        public TradingSession(int id)
        {
            record.Get(id);
        }

        public TradingSession(TradingSessionStatus sessionStatus)
        {
            int sessionStatusVal = (int)sessionStatus;
            // Matches both the status and the branch of the current DatabaseContext.
            int id = DBRetailTradingSession.GetID(String.Format("iSessionStatus = '{0}' and _retTradingSession_iBranchID = {1}",sessionStatusVal,DatabaseContext._ContextBranch.ID));
            if (id == -1)
                throw new EvolutionException("Trading session with status '{0}' does not exist.", sessionStatusVal);

            record.Get(id);
        }

        public static DataTable List(string criteria)
        {
            return DBRetailTradingSession.List(String.Empty, criteria);
        }

        public static DataTable _ListCurrentBranch(string criteria)
        {
            return List(CombineBranchFilter(criteria, "_retTradingSession_iBranchID"));
        }

        public static int Find(string criteria)
        {
            return DBRetailTradingSession.GetID(criteria);
        }

        public static int FindByStatus(TradingSessionStatus sessionStatus)
        {
            int sessionStatusVal = (int)sessionStatus;
            // Unlike the status constructor, this filter has no branch condition.
            return Find(String.Format("iSessionStatus = '{0}'", sessionStatusVal));
        }

        public static TradingSession Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
                return null;

            return new TradingSession(id);
        }

        public static TradingSession GetByStatus(TradingSessionStatus status)
        {
            int id = FindByStatus(status);
            if (id == -1)
                return null;

            return new TradingSession(id);
        }

        public override int ID
        {
            get { return record.idTradingSession; }
        }

        public override long LongID
        {
            get { return record.idTradingSession; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public int SessionStatus
        {
            get { return record.iSessionStatus; }
        }

        public DateTime TradingDate
        {
            get { return record.dTradingDate; }
        }

        public string SessionDescription
        {
            get { return record.cSessionDescription; }
        }

        public Agent StartAgent
        {
            get
            {
                // Built on first access from the stored id with no zero check, unlike the lazy
                // loaders in TenderType. EndAgent and FinaliseAgent do the same.
                if (startAgent == null)
                    startAgent = new Agent(this.record.iStartAgentID);
                return startAgent;
            }
        }

        public Agent EndAgent
        {
            get
            {
                if (this.endAgent == null)
                    endAgent = new Agent(this.record.iEndAgentID);
                return endAgent;
            }
        }

        public Agent FinaliseAgent
        {
            get
            {
                if (this.finaliseAgent == null)
                    this.finaliseAgent = new Agent(this.record.iFinaliseAgentID);
                return finaliseAgent;
            }
        }

        public int ExpectedDuration
        {
            get
            {
                return record.iExpectedDuration;
            }
            internal set
            {
                // Zero and negative values are rejected.
                if (value <= 0)
                    throw new EvolutionException("An expected duration of more than zero must be applied");
                record.iExpectedDuration = value;
            }
        }
    }
}
