/*
 * Stores an escalation group, identified by its description, in its database record. OnSave
 * requires a description that no other group uses, then inserts a new group or updates a saved
 * one; groups cannot be deleted.
 */
using System;
using System.Data;
using SyreTra.Internal;
using DBTypes = SyreTra.Internal.Database;

namespace SyreTra
{
    public class EscalationGroup : BranchedRecordBase
    {
        private DBTypes.DBEscalateGrp record = new DBTypes.DBEscalateGrp();

        #region Static methods

        public static int Find(string criteria)
        {
            return DBTypes.DBEscalateGrp.GetID(criteria);
        }

        public static int FindByDescription(string description)
        {
            // Doubles single quotes so the description stays inside the criteria's string literal.
            return Find(string.Format("cDescription = '{0}'", description == null ? null : description.Replace("'", "''")));
        }

        public static DataTable List(string criteria)
        {
            return DBTypes.DBEscalateGrp.List("", criteria);
        }

        /// <summary>
        /// This branch-aware routine performs a default query then closes the resulting recordset, limiting the resulting records to the current context branch.
        /// </summary>
        public static DataTable _ListCurrentBranch(string criteria)
        {
            // Limits the results to the context branch; global groups are excluded.
            return List(CombineBranchFilter(criteria, "_rtblEscalateGrp_iBranchID"));
        }

        #endregion

        #region Constructors

        public EscalationGroup()
        {
        }

        public EscalationGroup(int id)
        {
            record.Get(id);
        }

        #endregion

        public override int ID
        {
            get { return record.idEscalateGrp; }
        }

        public override long LongID
        {
            get { return record.idEscalateGrp; }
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
        
        protected internal override void OnSave()
        {
            // Null and empty descriptions are rejected before the duplicate lookup runs.
            RecordBase.RejectEmpty(Description, "An escalation group requires a description");

            // A saved group that finds its own row passes; any other group with the same
            // description throws, e.g. saving a new group named "Level 1" when one exists.
            RejectDuplicate(FindByDescription(Description), new EvolutionException("Escalation group '{0}' already exists", Description));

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
            // Groups cannot be deleted; Delete rolls back and rethrows this.
            throw new NotSupportedException();
        }
    }
}
