using System;
using System.Collections.Generic;
using System.Data;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;


namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AgentGroup : BranchedRecordBase
    {
        /// <summary>
        /// Holds the row's values; the parameterless constructor leaves it unloaded, so ID stays 0
        /// until Insert runs.
        /// </summary>
        private DBAgentGroups record = new DBAgentGroups();

        public AgentGroup()
        {
        }

        public AgentGroup(int id)
        {
            record.Get(id);
        }

        public AgentGroup(string name)
        {
            // Single quotes are doubled before the name goes into the criteria text, so North's
            // becomes cGroupName = 'North''s'.
            int t = DBAgentGroups.GetID(string.Format("cGroupName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
            if (t == -1)
            {
                throw new EvolutionException(string.Format("Agent group '{0}' not found", name));
            }
            record.Get(t);
        }

        /// <summary>
        /// Name must be filled, and no other group may already use it, before the row is written.
        /// </summary>
        protected internal override void OnSave()
        {
            TestEmpty(Name, "agent group", "description");
            TestDuplicate(FindByName(Name), "agent group", Name);
            // An ID of 0 marks a group that has never been inserted.
            if (ID == 0)
                record.Insert();
            else
                record.Update();
        }

        public static DataTable List(string criteria)
        {
            // Results are ordered by group name.
            return DBAgentGroups.List(string.Empty, criteria, "cGroupName");
        }

        public static int Find(string criteria)
        {
            return DBAgentGroups.GetID(criteria);
        }

        public static int FindByName(string name)
        {
            return Find(string.Format("cGroupName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns null rather than throwing when no row matches, unlike the string constructor.
        /// </summary>
        public static AgentGroup Get(string criteria)
        {
            int id = Find(criteria);
            if (id == -1)
                return null;
            return new AgentGroup(id);
        }

        public static AgentGroup GetByName(string name)
        {
            int id = FindByName(name);
            if (id == -1)
                return null;
            return new AgentGroup(id);
        }

        public override int ID
        {
            get { return record.idAgentGroups; }
        }

        public override long LongID
        {
            get { return record.idAgentGroups; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Name
        {
            get
            {
                return record.cGroupName;
            }
            set
            {
                record.cGroupName = value;
            }
        }

        public string Description
        {
            get
            {
                return record.cDescription;
            }
            set
            {
                record.cDescription = value;
            }
        }
    }
}
