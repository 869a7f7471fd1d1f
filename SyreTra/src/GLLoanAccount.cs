/*
 * Reads a branch loan account link for the current branch. The ID constructor loads the link row
 * whose iABLoanAccountID matches within the context branch, and BranchLoanAccount turns the stored
 * GL account ID into a cached GLAccount. Static helpers return a link ID, either from free
 * criteria or from a loan account ID scoped to the current branch.
 */
using System.Runtime.InteropServices;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// GLLoanAccount object
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class GLLoanAccount : BranchedRecordBase
	{
		#region Members

		/// <summary>
		/// Cached result of BranchLoanAccount; it stays null while the link has no positive account
		/// ID.
		/// </summary>
		private GLAccount branchLoanAcc;

		/// <summary>
		/// Underlying database record
		/// </summary>
		private DBGLLoanAccounts record= new DBGLLoanAccounts();
		
		#endregion

		#region Constructors

		/// <summary>
		/// Initialise a default instance of the GLLoanAccount object.
		/// </summary>
		public GLLoanAccount()
		{
			
		}

		/// <summary>
		/// Initialise the GLLoanAccount object, and load the database object with the details of the specified GLLoanAccount.
		/// </summary>
		/// <param name="id">ID of existing GLLoanAccount</param>
		public GLLoanAccount(int id)
		{
			// The argument is the loan account ID, not the link's own ID, which ID returns after
			// loading.
			string criteria = string.Format("iABLoanAccountID = {0}", id);
			// Scoped to the current context branch, so one loan account can resolve to a different
			// link in each branch.
			record.GetByBranch(DatabaseContext._ContextBranch.ID,criteria);
		}

		#endregion

		#region Public methods

		#region server Methods

		#endregion
		#endregion

		#region Properties

		#region Overidden properties
		/// <summary>
		/// Gets the ID of this object.
		/// </summary>
		public override int ID
		{
			get { return record.idGLLoanAccountLinks; }
		}

		/// <summary>
		/// Gets the ID of this object.
		/// </summary>
		public override long LongID
		{
			get { return record.idGLLoanAccountLinks; }
		}

		#endregion

		#region server Properties

		/// <summary>
		/// Gets the branch loan GL account.
		/// </summary>
		public GLAccount BranchLoanAccount
		{
			get 
			{
				// Builds the GLAccount once. With no positive ID it returns null and checks again
				// on the next call.
				if (branchLoanAcc == null)
					if (record.iBranchLoanAccountID > 0) 
						branchLoanAcc = new GLAccount(record.iBranchLoanAccountID);

				return branchLoanAcc;
			}
		}
		/// <summary>
		/// Gets the ID of the branch loan GL account.
		/// </summary>
		public int BranchLoanAccountID
		{
			get { return record.iBranchLoanAccountID; }
		}
		#endregion

		#endregion


		internal override int getBranchID()
		{
			return record.BranchID;
		}
		internal override void setBranchID(int value)
		{
			record.BranchID=value;
		}
		#region  Static Methods

		/// <summary>
		/// Find a GL loan account link.
		/// </summary>
		/// <param name="criteria">Search criteria</param>
		/// <returns>ID of the link. -1 if no links match the specified criteria.</returns>
		public static int Find(string criteria)
		{
				return DBGLLoanAccounts.GetID(criteria); 
		}

		/// <summary>
		/// Find a GL loan account link for the current branch.
		/// </summary>
		/// <param name="id">ID of the loan account</param>
		/// <returns>ID of the link. -1 if no links match the specified criteria.</returns>
		public static int FindByID(int id)
		{
			// Uses the same loan account match as the constructor, plus the current branch filter;
			// -1 means no link in this branch.
			string criteria = string.Format("iABLoanAccountID = {0} and _etblGLLoanAccountLinks_iBranchID = {1}", id,DatabaseContext._ContextBranch.ID);
			return Find(criteria); 
		}

		#endregion
	}
}
