using SyreTra.Internal.Database;
using Data = System.Data;

namespace SyreTra
{
    /// <summary>
    /// Represents an incident escalation type e.g. To and From Court, Overtime, Worked all Night etc.
    /// </summary>
    public class EscalationGroup : BranchedRecordBase
    {
        #region Private/internal

        private DBEscalateGrp @record = new DBEscalateGrp();

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise a new instance of this class.
        /// </summary>
        public EscalationGroup()
        {}

        /// <summary>
        /// initialise a new instance of this class to reference a saved record.
        /// </summary>
        public EscalationGroup(int id)
        {
            @record.Get(id);
        }

        #endregion

        #region RecordBase Overrides

        public override int ID
        {
            get { return @record.idEscalateGrp; }
        }

        public override long LongID
        {
            get { return @record.idEscalateGrp; }
        }

        #endregion

        #region IBranched implementation

        internal override int getBranchID()
        {
            return @record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            @record.BranchID = value;
        }

        #endregion

        #region Properties

        public string Description
        {
            get { return @record.cDescription; }
            set {
                // Skips the write when unchanged.
                if (@record.cDescription == value)
                    return;

                @record.cDescription = value;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Gets the ID of any <see cref="EscalationGroup"/> matching the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The ID.</returns>
        public static int Find (string criteria)
        {
            return DBEscalateGrp.GetID (criteria);
        }

        /// <summary>
        /// Gets the ID of a incident type by description.
        /// </summary>
        /// <param name="description">The incident type description.</param>
        /// <returns>The ID.</returns>
        public static int FindByDescription(string description)
        {
            // Quotes are doubled so the description stays inside the SQL string; null searches for
            // an empty description.
            return DBEscalateGrp.GetID(string.Format(
                "cDescription = '{0}'", (description ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Returns a list of all <see cref="EscalationGroup"/> matching the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The list.</returns>
        public static System.Data.DataTable List (string criteria)
        {
            return DBEscalateGrp.List ("", criteria);
        }

        public static Data.DataTable _ListCurrentBranch(string criteria)
        {
            // Only the context branch's groups are listed, not global ones.
            return List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblEscalateGrp_iBranchID"));
        }

        #endregion

        #region RecordBase overrides

        /// <summary>
        /// Attempts to save the escalation type to the system database.
        /// </summary>
        protected internal override void OnSave ()
        {
            RecordBase.RejectEmpty (Description,
                "An escalation group requires a description");

            // Descriptions must be unique; a saved group may keep its own description but not take
            // another group's.
            this.RejectDuplicate (
                FindByDescription (Description),
                new EvolutionException ("Escalation group '{0}' already exists", Description));

            if (ID == 0)
            {
                @record.Insert ();
            }
            else
            {
                @record.Update ();
            }
        }

        /// <summary>
        /// Deleting an escalation group is not supported.
        /// </summary>
        protected internal override void OnDelete()
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
