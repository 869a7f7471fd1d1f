using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Provides access to the unique reference generation system.
    /// </summary>
    /// <remarks>
    /// References are unique numbers linked to specific document types. They are used at save time, to automatically set
    /// a unique number and associated prefix on an document. They are also used to generate names for newly created records,
    /// which would otherwise not be identifiable.
    /// </remarks>
    internal static class ReferenceManager
    {
        #region Private/internal

        /// <summary>
        /// Executes the <c>COMM_GetNextRef</c> stored procedure.
        /// </summary>
        static RefGetNext getNext;

        /// <summary>
        /// Executes the <c>COMM_CommitRef</c> stored procedure.
        /// </summary>
        static RefCommit commit;

        /// <summary>
        /// Executes the <c>COMM_RollbackRef</c> stored procedure.
        /// </summary>
        static RefRollback rollback;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="ReferenceManager"/> class.
        /// </summary>
        static ReferenceManager()
        {
            // One instance of each command is shared by all calls, so parameters set by one call
            // stay until the next sets them.
            getNext = new RefGetNext();
            commit = new RefCommit();
            rollback = new RefRollback();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the next available reference for the specified <c>refBase</c> (unique prefix).
        /// This method does NOT commit the reference.
        /// </summary>
        /// <param name="refBase">
        /// An un-commited reference can lead to referential integrity failures, due to concurrency issues.
        /// </param>
        /// <returns>Returns the next available unique reference for the <c>refBase</c> prefix number.</returns>
        internal static int GetNext(string refBase)
        {
            // References are numbered per context branch.
            getNext.iBranchID = DatabaseContext._ContextBranch.ID;
            getNext.RefType = refBase;
            getNext.Execute();
            return getNext.ReturnValue;
        }

        /// <summary>
        /// Commits the specified reference number that was retrieved for the specified <c>refBase</c> (unique prefix).
        /// </summary>
        /// <param name="refBase">Unique prefix.</param>
        /// <param name="reference">The reference number.</param>
        internal static void Commit(string refBase, int reference)
        {
            commit.iBranchID = DatabaseContext._ContextBranch.ID;
            commit.RefType = refBase;
            // Commit names the exact reference to confirm.
            commit.RefNo = reference;
            commit.Execute();
        }

        /// <summary>
        /// Rolls back the specified reference number that was retrieved for the specified <c>refBase</c> (unique prefix).
        /// </summary>
        /// <param name="refBase">Unique prefix.</param>
        /// <param name="reference">The reference number.</param>
        private static void Rollback(string refBase, int reference)
        {
            rollback.iBranchID = DatabaseContext._ContextBranch.ID;
            // Rollback names the exact reference to release.
            rollback.RefNo = reference;
            rollback.RefType = refBase;
            rollback.Execute();
        }

        #endregion

        #region Double Method Occurence (Overload)

        /// <summary>
        /// Generates the next available and commits the reference for the specified <c>refBase</c> (unique prefix), and returns the name of the document,
        /// padded with zeroes to the specified minumum length.
        /// </summary>
        /// <param name="refBase">Unique prefix.</param>
        /// <param name="prefix">The document prefix to prepend to the reference element.</param>
        /// <param name="refPadLength">Minumum length of the returned document prefix + reference element.</param>
        internal static string Generate(string refBase, string prefix, int refPadLength)
        {
            int reference;
            // The reference is committed straight after it is taken, so the name counts as used
            // even if the document is never saved.
            string name = Provision(refBase, prefix, refPadLength, out reference);
            Commit(refBase, reference);
            return name;
        }

        /// <summary>
        /// Generates the next available reference and open side number for the specified <c>refBase</c> (unique prefix) and the associated
        /// side reference code/prefix, and returns the name of the document, padded with zeroes to the specified minumum length.
        /// </summary>
        /// <param name="refBase">Unique prefix.</param>
        /// <param name="prefix">The document prefix to prepend to the reference element.</param>
        /// <param name="refPadLength">Minumum length of the returned document prefix + reference element.</param>
        /// <param name="reference">The generated reference element, padded to output as a number.</param>
        /// <remarks>
        /// This method does NOT commit the reference.
        /// </remarks>
        /// <returns>Returns the next available unique document reference, padded to a reasonable string representation.</returns>
        internal static string Provision(string refBase, string prefix, int refPadLength, out int reference)
        {
            reference = GetNext(refBase);
            string refNo = reference.ToString();
            // Zeros pad only the number, to refPadLength digits; e.g. prefix "RTS", reference 42,
            // pad length 5 gives "RTS00042". A longer number is not cut.
            return prefix + new string('0', System.Math.Max(refPadLength - refNo.Length, 0)) + refNo;
        }
        #endregion
    }
}
