/*
 * Always holds exactly two posting-method contexts for one job transaction type record: one for
 * the completed-contract method and one for the percentage-of-completion method. Both contexts are
 * built on the same owner record. Callers look a context up by JobPostingMethod, and no add or
 * remove members are defined here.
 */
using System.Collections;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Represents the transcation type's (sales/cost) posting methods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TransactionTypePostingMethodGLContextCollection : CollectionBase
    {
        #region internal
        //Owner Record Reference
        private DBJobTxTp owner;

        internal TransactionTypePostingMethodGLContextCollection(DBJobTxTp transactionRecord)
        {
            owner = transactionRecord;
            LoadDefaults();
        }

        /// <summary>
        /// Clears the list first, so calling it again still leaves exactly the two default
        /// contexts.
        /// </summary>
        private void LoadDefaults()
        {
            InnerList.Clear();
            this.InnerList.Add(new CompletedContractPostingMethodGLContext(owner));
            this.InnerList.Add(new PercentageOfCompletedContractPostingMethodGLContext(owner));
        }
        #endregion
        /// <summary>
        /// Linear search by posting method. The first match is returned, and an EvolutionException
        /// is thrown when no context matches.
        /// </summary>
        public TransactionTypePostingMethodGLContextBase this[JobPostingMethod jobPostingMethod]
        {
            get
            {
                foreach (TransactionTypePostingMethodGLContextBase transactionTypePostingMethodGLContextBase in InnerList)
                {
                    if (transactionTypePostingMethodGLContextBase.jobPostingMethod == jobPostingMethod)
                    {
                        return transactionTypePostingMethodGLContextBase;
                    }
                }
                throw new EvolutionException("Job Posting Method not found!");
            }

        }
    }
}
