/*
 * Base for the per-transaction-type GL contexts. It holds the DBJobTxTp record and the posting
 * method, and declares virtual account properties for a subclass to map onto record fields. Here
 * those properties are auto-properties, so they keep values in memory, never read or write the
 * record, and never throw.
 */
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TransactionTypePostingMethodGLContextBase
	{
        #region Internal Members
        /// <summary>
        /// Shared with subclasses, which read and write its link fields.
        /// </summary>
        internal DBJobTxTp record;

        /// <summary>
        /// The constructor always replaces this default.
        /// </summary>
        internal JobPostingMethod jobPostingMethod = JobPostingMethod.PercentageCompletion;

        internal TransactionTypePostingMethodGLContextBase(JobPostingMethod postingMethod, DBJobTxTp transactionRecord)
        {
            this.jobPostingMethod = postingMethod;
			this.record = transactionRecord;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Each property here defaults to 0 or null and is independent of the record unless a
        /// subclass overrides it.
        /// </summary>
        public virtual int WIPAccountID
        {
            get;
            set;
        }

        /// <summary>
        /// An ID and an account set here are not linked: setting one leaves the other unchanged.
        /// </summary>
        public virtual GLAccount WIPAccount
        {
			get;
			set;
        }

		public virtual int TaxAccountID
		{
			get;
			set;
		}

		public virtual GLAccount TaxAccount
		{
			get;
			set;
		}

        public virtual int StockAccountID 
		{ 
			get; 
			set;
		}
		
		public virtual GLAccount StockAccount 
		{ 
			get; 
			set;
		}
		
		public virtual int SalesAccountID 
		{ 
			get; 
			set;
		}

		public virtual GLAccount SalesAccount 
		{ 
			get; 
			set;
		}

		public virtual int COSAccountID 
		{ 
			get; 
			set;
		}

		public virtual GLAccount COSAccount 
		{ 
			get; 
			set;
		}

		public virtual int CustomerControlAccountID 
		{ 
			get; 
			set;
		}

        public virtual GLAccount CustomerControlAccount 
		{ 
			get; 
			set;
		}

		public virtual int SupplierControlAccountID 
		{ 
			get; 
			set;
		}

		public virtual GLAccount SupplierControlAccount 
		{ 
			get; 
			set;
		}

		public virtual int RecoveryAccountID 
		{ 
			get; 
			set;
		}

		public virtual GLAccount RecoveryAccount 
		{ 
			get; 
			set;
		}

        #endregion
	}
}
