/*
 * Issues sequential reference numbers per reference type and current branch through three shared
 * database commands. Provision reads the next number and formats it with a prefix and zero
 * padding; Generate does the same and then commits the number.
 */
using System.Data.SqlTypes;
using SyreTra.Internal.Database;

namespace SyreTra
{
    internal static class ReferenceManager
    {
        /// <summary>
        /// Created once in the static constructor and reused; each call overwrites their parameters
        /// before executing.
        /// </summary>
        static RefGetNext getNext;
        static RefCommit commit;
        static RefRollback rollback;

        static ReferenceManager()
        {
            getNext = new RefGetNext();
            commit = new RefCommit();
            rollback = new RefRollback();
        }

        internal static int GetNext( string refBase )
        {
            getNext.iBranchID = DatabaseContext._ContextBranch.ID;
            getNext.RefType = refBase ;
            getNext.Execute();
            return getNext.ReturnValue;
        }

        internal static void Commit( string refBase, int reference )
        {
            commit.iBranchID = DatabaseContext._ContextBranch.ID;
            commit.RefType = refBase ;
            commit.RefNo = reference ;
            commit.Execute();
        }

        private static void Rollback( string refBase, int reference )
        {
            rollback.iBranchID = DatabaseContext._ContextBranch.ID;
            rollback.RefNo = reference ;
            rollback.RefType = refBase ;
            rollback.Execute();
        }

        internal static string Generate( string refBase, string prefix, int refPadLength )
        {
            int val;

            string result = Provision( refBase, prefix, refPadLength, out val );

            Commit( refBase, val );

            return result;
        }

        internal static string Provision( string refBase, string prefix, int refPadLength, out int reference )
        {
            reference = GetNext( refBase );

            string number = reference.ToString();

            // Zero-pads the number to refPadLength after the prefix, e.g. prefix "RT", length 6
            // and number 42 give "RT000042"; a longer number is neither padded nor cut.
            return prefix + new string('0', System.Math.Max(refPadLength - number.Length, 0)) + number;
        }
    }
}
