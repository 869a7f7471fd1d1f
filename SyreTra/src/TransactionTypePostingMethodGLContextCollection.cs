/*
 * Holds the GL posting contexts of one job transaction type record, one per posting method, and
 * returns the one that matches a requested method.
 */
namespace SyreTra
{
	using System.Runtime.InteropServices;
	using System.Collections;
	
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TransactionTypePostingMethodGLContextCollection : CollectionBase {

		private Internal.Database.DBJobTxTp owner = null;

		internal TransactionTypePostingMethodGLContextCollection(Internal.Database.DBJobTxTp transactionRecord)
		{
			this.owner = transactionRecord;
			LoadDefaults();
		}

		private void LoadDefaults()
		{
			InnerList.Clear();
			
			InnerList.Add(new CompletedContractPostingMethodGLContext(owner));
			InnerList.Add(new PercentageOfCompletedContractPostingMethodGLContext(owner));
		}

		public TransactionTypePostingMethodGLContextBase this[JobPostingMethod jobPostingMethod]
		{
			get
			{
				// Searches the completed-contract and percentage-of-completion contexts added at
				// construction; a method with no matching context throws EvolutionException
				// instead of returning null.
				foreach (TransactionTypePostingMethodGLContextBase tpmContext in InnerList) {
					if (tpmContext.jobPostingMethod == jobPostingMethod)
						return tpmContext;
				}
				throw new EvolutionException("Job Posting Method not found!");
			}
		}
	}
}
