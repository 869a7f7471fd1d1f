using System;

namespace SyreTra
{
    /// <summary>
    /// Represents a base implementation of a record that belongs to a branch.
    /// </summary>
    public abstract class BranchedRecordBase : RecordBase, IBranched
    {
        #region Interface

        /// <summary>
        /// Ensures the specified branch value is compatible with the specified category.
        /// </summary>
        /// <param name="assignee">The object being updated with a new branch value.</param>
        /// <param name="value">The new branch value.</param>
        internal static void ValidateSetBranch(IBranched assignee, Branch value)
        {
            // Re-assigning the same branch always passes, even for saved records.
            if (assignee.BranchID == value.ID)
                return;

            // Only a record with an ID of zero may change branch.
            if (assignee is RecordBase && ((RecordBase)assignee).ID != 0)
                throw new EvolutionException("The branch ID of an existing record cannot be changed.");

            // The branch must be saved, since its ID is what gets stored.
            RejectUnsaved(value);

            // Branch zero (global) is always allowed; another branch is only allowed in its own
            // database or from a global context.
            if (value.ID != 0 && value.ID != DatabaseContext._ContextBranch.ID && !DatabaseContext._ContextBranch.IsGlobal)
            {
                throw new EvolutionException("Cannot create a record for branch '{0}' in branch database '{1}'.",
                    value.Code, DatabaseContext._ContextBranch.Code);
            }
        }
        
        /// <summary>
        /// Ensures the specified branch value is compatible with the record associated with this object.
        /// </summary>
        /// <param name="value">The new branch value.</param>
        /// <exception cref="EvolutionException">The context branch record did not match the new branch.</exception>
        protected void ValidateSetBranch(Branch value)
        {
            ValidateSetBranch(this, value);
        }

        /// <summary>
        /// Ensures the specified record's branch is the same or within scope of the category's branch.
        /// </summary>
        /// <param name="entity">The record being checked.</param>
        /// <param name="category">The category.</param>
        internal static void ValidateBranchRelation(IBranched entity, BranchedRecordBase category)
        {
            ValidateBranchRelation(entity.Branch, entity.GetType().Name, category);
        }

        /// <summary>
        /// Ensures the specified branch is the same or within scope of the category's branch.
        /// </summary>
        /// <param name="branch">Branch reference being checked.</param>
        /// <param name="recType">Underlying record type of the branch reference.</param>
        /// <param name="category">The category.</param>
        internal static void ValidateBranchRelation(Branch branch, string recType, BranchedRecordBase category)
        {
            // With nothing to compare the check passes.
            if (branch == null || category == null)
                return;

            if (branch.ID != category.BranchID)
            {
                // A different branch is rejected when it exceeds the category's scope, or when
                // neither side is global.
                if (branch.ScopeExceeds(category.Branch) || (!branch.IsGlobal && !category.Branch.IsGlobal))
                {
                    throw new EvolutionException("{0} record (Branch {1}) cannot be assosiated with {2} record (Branch {3}).",
                        recType, branch.Code, category.GetType().Name, category.Branch.Code);
                }
            }
        }

        /// <summary>
        /// Ensures the specified record's branch is the same or within scope of the category's branch.
        /// </summary>
        /// <param name="category">The category.</param>
        protected void ValidateBranchRelation(BranchedRecordBase category)
        {
            ValidateBranchRelation(this, category);
        }

        /// <summary>
        /// Ensures the specified <see cref="BranchedRecordBase"/> object's branch is the context (local) branch,
        /// raising an ex if this is not the case.
        /// </summary>
        /// <param name="record">The branch record being tested.</param>
        internal static void ValidateBranchIsLocal(BranchedRecordBase record)
        {
            if (record != null)
            {
                // Only an exact branch match passes; a global record also fails in a non-global
                // context.
                if (record.BranchID != DatabaseContext._ContextBranch.ID)
                {
                    throw new EvolutionException("Record ({0}) cannot be used in this context as it is linked to branch '{1}'.  Current branch is '{2}'.",
                        record, record.Branch.Code, DatabaseContext._ContextBranch);
                }
            }
        }

        /// <summary>
        /// Ensures the specified <see cref="BranchedRecordBase"/> object's branch is the context (local) branch,
        /// raising an ex if this is not the case.
        /// </summary>
        /// <param name="record">The branch record being tested.</param>
        /// <param name="tran">The associated transaction (supports ToString).</param>
        internal static void ValidateTransactionCompatibility(BranchedRecordBase record, IBranched tran)
        {
            if (record != null && tran != null)
            {
                // A global context applies the same rule the engines do, so the record must belong
                // to the context branch.
                if (DatabaseContext._ContextBranch.IsGlobal)
                {                    
                    // Enforce the same rules as the engines (which implicitly work with the context branch)
                    ValidateBranchIsLocal(record);
                }
                else
                {
                    // The transaction is being operated upon within the scope of a specific branch (non-global)                    
                    ValidateBranchRelation(DatabaseContext._ContextBranch, tran.GetType().Name, record);
                }
            }
        }

        /// <summary>
        /// Returns a branch filter string using the specified field name argument as an <c>isnull</c> field. 
        /// </summary>
        /// <param name="fieldName">The fieldname that must be treated as an <c>isnull</c> field within the returned filter.</param>
        /// <param name="branchId">The branch ID.</param>
        /// <param name="includeGlobal">If set to <c>true</c> global (zero branch ID) records will also be returned.</param>
        internal static string GetBranchFilter(string fieldName, int branchId, bool includeGlobal)
        {
            // isnull maps a null branch to 0 (global); e.g. branch 3 with global gives "isnull(f,
            // 0) in (3, 0)".
            return string.Format("isnull({0}, 0) in ({1})", fieldName, includeGlobal ? branchId + ", 0" : branchId.ToString());
        }

        /// <summary>
        /// Appends a branch filter to the specified criteria element, using the specified field name argument as an <c>isnull</c> field. 
        /// </summary>
        /// <param name="origCriteria">The original criteria filter.</param>
        /// <param name="fieldName">The fieldname that must be treated as an <c>isnull</c> field within the returned filter.</param>
        /// <returns></returns>
        internal static string CombineBranchFilter(string origCriteria, string fieldName)
        {
            string ret = origCriteria;
            // Global records are not included; only the context branch's records match.
            string branchFilter = GetBranchFilter(fieldName, DatabaseContext._ContextBranch.ID, false);

            // The original criteria are put in brackets so any "or" in them cannot escape the
            // branch filter.
            if (!String.IsNullOrEmpty(ret))
                ret = String.Format("({0}) and ({1})", origCriteria, branchFilter);
            else
                ret = branchFilter;

            // Return the new filter
            return ret;
        }

        #endregion

        #region Abstract

        internal abstract int getBranchID();
        internal abstract void setBranchID(int value);

        #endregion

        #region Private/internal

        /// <summary>
        /// The associated <see cref="Branch"/> object.
        /// </summary>
        protected Branch branch;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs before the derived field initializers' records are loaded, so a loaded record's own
        /// BranchID replaces this default.
        /// </summary>
        protected BranchedRecordBase()
        {
            // By default, new branch records are always attached to the context branch
            BranchID = DatabaseContext._ContextBranch.ID;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the branch to which the record belongs.
        /// </summary>
        public Branch Branch
        {
            get
            {
                // A branch ID of zero is read as the global branch; the result is cached until the
                // branch is reset.
                if (branch == null)
                {
                    if (BranchID == 0)
                    {
                        this.branch = Branch.Global;
                    }
                    else
                    {
                        this.branch = new Branch(BranchID);
                    }
                }

                return this.branch;
            }
            set
            {
                // Attempting to set this field to null is a valid use case,
                // which resets this field to it's default value (zero).
                // Setting it to zero must always be valid.
                if (value == null)
                {
                    BranchID = 0;
                    this.branch = null;
                    return;
                }

                // We must check the branch
                this.ValidateSetBranch(value);

                // Set only after validation, so a rejected branch leaves the record unchanged.
                BranchID = value.ID;
                this.branch = value;
            }
        }

        /// <summary>
        /// Storage is left to each derived record through getBranchID and setBranchID.
        /// </summary>
        public int BranchID
        {
            get
            {
                return getBranchID();
            }
            set
            {
                setBranchID(value);
            }
        }

        #endregion
    }
}
