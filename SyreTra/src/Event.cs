/*
 * Stores an agent event in its database record, with outline, description, start and end times and
 * an all-day flag. The agent is set through Agent, which only accepts saved agents. OnSave
 * requires an agent and an outline before inserting a new event or updating a saved one.
 */
using System;
using System.Data;
using SyreTra.Internal;
using DBTypes = SyreTra.Internal.Database;

namespace SyreTra
{
    class Event : BranchedRecordBase
    {
        private DBTypes.DBCMEvent record = new DBTypes.DBCMEvent();

        #region Static Methods

        public static int Find(string criteria)
        {
            return DBTypes.DBCMEvent.GetID(criteria);
        }

        public static DataTable List(string criteria)
        {
            return DBTypes.DBCMEvent.List("", criteria);
        }

        #endregion

        #region Constructors

        public Event()
        {
        }

        public Event(int id)
        {
            // Loads the event with the given key.
            record.Get(id);
        }

        #endregion

        public override int ID
        {
            get { return record.idEvent; }
        }

        public override long LongID
        {
            get { return record.idEvent; }
        }
        
        /// <summary>
        /// Reads the underlying BranchID.
        /// </summary>
        /// <returns></returns>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        /// <summary>
        /// Writes to the underlying BranchID.
        /// </summary>
        /// <param name="value"></param>
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Outline
        {
            get { return record.cEventOutline; }
            set { record.cEventOutline = value; }
        }

        public string Description
        {
            get { return record.cDescription; }
            set 
            {
                if (record.cDescription == value)
                    return;

                record.cDescription = value; 
            }
        }

        public int AgentID
        {
            // Read-only; the agent is set through Agent.
            get { return record.iAgentID; }
        }

        private Agent agent;
        public Agent Agent
        {
            get
            {
                // Loaded on first read when an agent ID is set, and cached afterwards.
                if (agent == null)
                    if (record.iAgentID > 0)
                        agent = new Agent(record.iAgentID);

                return agent;
            }

            set
            {
                // Null clears the ID and the cache; a non-null agent must already be saved, or
                // RejectUnsaved throws before anything changes.
                if (value == null)
                    record.iAgentID = 0;

                RecordBase.RejectUnsaved(value);

                agent = value;
                if (value != null)
                    record.iAgentID = value.ID;

            }

        }

        public DateTime Start
        {
            get { return record.dStartTime; }
            set { record.dStartTime = value; }
        }

        public DateTime End
        {
            get { return record.dEndTime; }
            set { record.dEndTime = value; }
        }

        public bool IsAllDayEvent
        {
            get { return record.bAllDayEvent; }
            set { record.bAllDayEvent = value; }
        }  

        protected internal override void OnSave()
        {
            // Reading Agent loads it from the stored ID when not cached, so an event holding only
            // an agent ID still passes.
            if (Agent == null)
                throw new EvolutionException("An event requires an agent.");

            if (Outline.Length == 0)
                throw new EvolutionException("An event requires an outline.");

            // ID 0 marks a new event, which is inserted; saved events are updated.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        protected internal override void OnDelete()
        {
            // Events cannot be deleted; Delete rolls back and rethrows this.
            throw new NotSupportedException();
        }
    }
}
