/*
 * Adds branch ownership to records. Derived classes store the branch ID in their own record
 * through getBranchID and setBranchID, and this base defaults it to the context branch on
 * construction. Static helpers check whether a branch may be assigned and whether two records'
 * branches may be related, and build SQL filters that limit queries to the current branch. Branch
 * ID 0 stands for the global branch.
 */
namespace SyreTra
{
    using System;
    using Internal;
    using SyreTra.Internal.Database;

    public abstract class BranchedRecordBase : RecordBase, IBranched
    {
        #region Data

        /// <summary>
        /// Cached Branch object, loaded on first read of Branch.
        /// </summary>
        protected Branch branch;//lazy load

        #endregion

        #region Constructors

        protected BranchedRecordBase()
        {
            // Calls the derived setBranchID, so a derived class must create its record in a field
            // initializer, which runs before this constructor.
            BranchID = DatabaseContext._ContextBranch.ID;
        }

        #endregion

        #region Properties

        public Branch Branch
        {
            get
            {
                // A BranchID of 0 resolves to the shared global branch without a database lookup.
                if (branch == null)
                    if (BranchID == 0)
                        branch = SyreTra.Branch.Global;
                    else
                        branch = new Branch(BranchID);

                return branch;
            }
            set
            {
                // Null moves the record to the global branch without validation.
                if (value == null)
                {
                    BranchID = 0;
                    branch = null;
                }
                else
                {
                    ValidateSetBranch(value);
                    BranchID = value.ID;
                    branch = value;
                }
            }
        }

        public int BranchID
        {
            get { return getBranchID(); }
            set { setBranchID(value); }
        }

        #endregion

        #region Methods

        internal abstract int getBranchID();
        internal abstract void setBranchID(int value);

        internal static void ValidateSetBranch(IBranched assignee, Branch value)
        {
            // Assigning the current branch again is always allowed, even for saved records.
            if (assignee.BranchID == value.ID)
                return;

            if (assignee is RecordBase && ((RecordBase) assignee).ID != 0)
                throw new EvolutionException("The branch ID of an existing record cannot be changed.");

            // The branch must itself be saved. A non-global branch must then be the context branch
            // unless the context is global, e.g. in context branch 2, branch 5 is rejected while 2
            // or 0 are accepted.
            RejectUnsaved(value);

            if (value.ID != 0)
                if (value.ID != DatabaseContext._ContextBranch.ID && !DatabaseContext._ContextBranch.IsGlobal)
                    throw new EvolutionException("Cannot create a record for branch '{0}' in branch database '{1}'.", value.Code, DatabaseContext._ContextBranch.Code);
        }

        protected void ValidateSetBranch(Branch value)
        {
            ValidateSetBranch(this, value);
        }

        internal static void ValidateBranchRelation(IBranched entity, BranchedRecordBase category)
        {
            ValidateBranchRelation(entity.Branch, entity.GetType().Name, category);
        }

        /// <summary>
        /// Null on either side skips the check. Records in the same branch always relate; otherwise
        /// the pair is rejected when the record's branch scope exceeds the category's, or when
        /// neither is global, e.g. branch 2 against branch 5 throws.
        /// </summary>
        internal static void ValidateBranchRelation(Branch branch, string recType, BranchedRecordBase category)
        {
            // NB: note the deliberate strictness! 

            if (branch == null || category == null)  
                return;

            // only records in the same branch or the global branch (on both sides) can be related
            if (!(branch.ID == category.BranchID))
                if (branch.ScopeExceeds(category.Branch) || (!branch.IsGlobal && !category.Branch.IsGlobal))
                    throw new EvolutionException("{0} record (Branch {1}) cannot be assosiated with {2} record (Branch {3}).",
                                                 recType, branch.Code, category.GetType().Name, category.Branch.Code);
        }

        protected void ValidateBranchRelation(BranchedRecordBase category)
        {
            ValidateBranchRelation(this, category);
        }

        internal static void ValidateBranchIsLocal(BranchedRecordBase record)
        {
            if (record != null)
                if (!(record.BranchID == DatabaseContext._ContextBranch.ID))
                    throw new EvolutionException("Record ({0}) cannot be used in this context as it is linked to branch '{1}'.  Current branch is '{2}'.", record, record.Branch.Code, DatabaseContext._ContextBranch);
        }

        internal static void ValidateTransactionCompatibility(BranchedRecordBase record, IBranched tran)
        {
            if (record != null && tran != null)
            {
                // In the global context the record must belong to the global branch; in a branch
                // context it must be relatable to the context branch.
                if (DatabaseContext._ContextBranch.IsGlobal)
                    ValidateBranchIsLocal(record);
                else
                    ValidateBranchRelation(DatabaseContext._ContextBranch, tran.GetType().Name, record);
            }
        }

        internal static string GetBranchFilter(string fieldName, int branchId, bool includeGlobal)
        {
            // Null columns count as branch 0. Example: field "b", id 4 and includeGlobal true give
            // "isnull(b, 0) in (4, 0)"; with false they give "isnull(b, 0) in (4)".
            return string.Format("isnull({0}, 0) in ({1})", fieldName, includeGlobal ? branchId + ", 0" : branchId.ToString());
        }

        internal static string CombineBranchFilter(string origCriteria, string fieldName)
        {
            string result = origCriteria;
            // Global records are excluded. Example: criteria "x = 1" in branch 4 give "(x = 1) and
            // (isnull(f, 0) in (4))"; empty criteria give the filter alone.
            string branchFilter = GetBranchFilter(fieldName, DatabaseContext._ContextBranch.ID, false);

            if (!String.IsNullOrEmpty(result))
                result = String.Format("({0}) and ({1})", origCriteria, branchFilter);
            else
                result = branchFilter;

            return result;
        }

        #endregion
    }
}
