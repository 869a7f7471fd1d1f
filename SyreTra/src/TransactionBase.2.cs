using System;
using System.Data.SqlTypes;

namespace SyreTra
{
	/// <summary>
	/// A transaction relating to a specific trading account, containing
	/// information not limited to Accounts, Suppliers and other accounts interface.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Developers should avoid inheriting directly from this class. Rather inherit directly from
	/// the AccountBase class if you are concerned with a trading account. TransactionBase is designed to
	/// be independent of accounts, i.e. its only link to an account in the AccountID property.
	/// 
	/// For more information, refer to the documentation on Transaction Base classes.
	/// </para>
	/// </remarks>
	public abstract class TransactionBase : IBranched
	{
		/// <summary>
		/// True when the transaction is read-only and cannot be posted
		/// </summary>
		protected bool readOnly;
		/// <summary>
		/// True when the transaction has a debit nature
		/// </summary>
		protected bool isDebitTrans;
		/// <summary>
		/// The original tax amount of the transaction
		/// </summary>
		protected double originalTax;
		/// <summary>
		/// The original foreign tax amount of the transaction
		/// </summary>
		protected double foreignOriginalTax;

		/// <summary>
		/// Initializes a new instance of the TransactionBase class
		/// </summary>
		protected TransactionBase()
		{
		}

		/// <summary>
		/// Arguments associated with (i.e. overriding) the ledger code based GL
		/// posting methods.
		/// </summary>
		public class GLPostingEventArgs : EventArgs
		{
			/// <summary>
			/// The GLTransaction instance which can be modified for manual postings
			/// rather than using ledger codes.
			/// </summary>
			/// <remarks>
			/// <para>
			/// For more information, refer to the documentation on the GL posting
			/// override methods.
			/// </para>
			/// </remarks>
			public GLTransaction GLTransaction { get; set; }
			/// <summary>
			/// A value indicating whether the GL transaction has been manually posted.
			/// </summary>
			public bool Posted { get; set; }

			/// <summary>
			/// Initializes a new instance of the GLPostingEventArgs class
			/// </summary>
			public GLPostingEventArgs(GLTransaction tran)
			{
				// Posted starts false, so ledger-code posting still runs unless a handler sets it
				// to true.
				this.GLTransaction = tran;
				this.Posted = false;
			}
		}

		/// <summary>
		/// Defines a delegate type for the GL posting event handler
		/// </summary>
		/// <param name="sender">The trading transaction instance where the posting
		/// will take place</param>
		/// <param name="e">Arguments used to override the ledger code based GL
		/// posting</param>
		public delegate void GLPostingEventHandler(TransactionBase sender, GLPostingEventArgs e);

		/// <summary>
		/// Occurs when a GL debit is about to be posted. Implement the delegate to override the
		/// standard ledger code based GL posting.
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on GL posting overrides.
		/// </para>
		/// </remarks>
		public event GLPostingEventHandler GLDebitPosting;
		/// <summary>
		/// Occurs when a GL credit is about to be posted. Implement the delegate to override the
		/// standard ledger code based GL posting.
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on GL posting overrides.
		/// </para>
		/// </remarks>
		public event GLPostingEventHandler GLCreditPosting;
		/// <summary>
		/// Occurs when a GL VAT tranaction is about to be posted. Implement the delegate to override the
		/// standard ledger code based GL posting.
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on GL posting overrides.
		/// </para>
		/// </remarks>
		public event GLPostingEventHandler GLVatPosting;

		/// <summary>
		/// Validates the transaction - executed from the Post method, amongst other things. Override
		/// in subclasses to add further validation to the base implementation.
		/// </summary>
		/// <returns>True if the transaction passed validation</returns>
		/// <exception cref="EvolutionException">When any business rule is not met</exception>
		public virtual bool Validate()
		{
			// The checks run in order, so a read-only transaction fails before any database or
			// account checks.
			if (readOnly)
				throw new EvolutionException("{0} transaction is read-only and cannot be posted.", Module);

			// Validation requires an open database transaction, so calling Validate on its own
			// outside one throws.
			DatabaseContext.RequireTransaction("Posting transactions outside the scope of a database transaction is not permitted.");

			if (Account == null)
				throw new EvolutionException("No account was specified for {0} transaction.", Module);

			// A blocked account is accepted only when the subclass's OnAllowBlockedPosting says
			// so.
			if (!Account.Active)
			{
				if (!this.OnAllowBlockedPosting())
					throw new EvolutionException("{0} account '{1}' is blocked and cannot be posted to.", Module, Account.Code);
			}

			// An empty reference is rejected; Reference is assumed non-null here.
			if (Reference.Length == 0)
				throw new EvolutionException("No reference was specified while posting {0} transaction.", Module);

			return true;
		}

		/// <summary>
		/// Overrides the ledger code GL debit posting
		/// </summary>
		/// <param name="tran">Reference account's GL debit records are to be in this GL transaction</param>
		/// <returns>True if the GL transaction has been manually posted</returns>
		protected bool onPostingGLDebit(GLTransaction tran)
		{
			// With no subscribers the standard ledger-code posting is used (returns false).
			if (this.GLDebitPosting != null)
			{
				GLPostingEventArgs e = new GLPostingEventArgs(tran);
				// Handlers may replace or fill the GL transaction and must set Posted to true to
				// suppress the standard posting.
				this.GLDebitPosting(this, e);
				return e.Posted;
			}
			else
				return false;
		}

		/// <summary>
		/// Overrides the ledger code GL credit posting
		/// </summary>
		/// <param name="tran">Reference account's GL credit records are to be in this GL transaction</param>
		/// <returns>True if the GL transaction has been manually posted</returns>
		protected bool onPostingGLCredit(GLTransaction tran)
		{
			// With no credit handler the caller falls back to the ledger-code credit posting.
			if (this.GLCreditPosting != null)
			{
				GLPostingEventArgs e = new GLPostingEventArgs(tran);
				this.GLCreditPosting(this, e);
				return e.Posted;
			}
			else
				return false;
		}

		/// <summary>
		/// Overrides the ledger code GL VAT posting
		/// </summary>
		/// <param name="tran">Reference account's GL VAT records are to be in this GL transaction</param>
		/// <returns>True if the GL transaction has been manually posted</returns>
		protected bool onPostingGLVat(GLTransaction tran)
		{
			// With no VAT handler the caller falls back to the ledger-code VAT posting.
			if (this.GLVatPosting != null)
			{
				GLPostingEventArgs e = new GLPostingEventArgs(tran);
				this.GLVatPosting(this, e);
				return e.Posted;
			}
			else
				return false;
		}

		/// <summary>
		/// Determines whether the given SqlInt32 is null or zero
		/// </summary>
		/// <param name="value">SqlInt32 to check</param>
		/// <returns>True if the value is either null or zero</returns>
		internal static bool IsNullOrZero(SqlInt32 value)
		{
			// IsNull is tested first because reading Value of a null SqlInt32 throws.
			return value.IsNull || (value.Value == 0);
		}

		/// <summary>
		/// Determines whether the given SqlDouble is null or zero
		/// </summary>
		/// <param name="value">SqlDouble to check</param>
		/// <returns>True if the value is either null or zero</returns>
		internal static bool IsNullOrZero(SqlDouble value)
		{
			// The null test comes first, since Value of a null SqlDouble throws.
			return value.IsNull || (value.Value == 0);
		}

		/// <summary>
		/// The module of the current trading transaction (Sales, Purchases or Banking)
		/// </summary>
		public abstract Module Module { get; }

		/// <summary>
		/// The branch to which the current transaction belongs
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on multi-branching.
		/// </para>
		/// </remarks>
		public abstract Branch Branch { get; set; }

		/// <summary>
		/// The branch ID to which the current transaction belongs
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on multi-branching.
		/// </para>
		/// </remarks>
		public abstract int BranchID { get; internal set; }

		/// <summary>
		/// The account linked to the current transaction
		/// </summary>
		public abstract AccountBase Account { get; set; }

		/// <summary>
		/// The account ID linked to the current transaction
		/// </summary>
		public abstract int AccountID { get; set; }

		/// <summary>
		/// The document date
		/// </summary>
		public abstract DateTime Date { get; set; }

		/// <summary>
		/// The transaction code assigned to the current transaction
		/// </summary>
		public abstract TransactionCodeBase TransactionCode { get; set; }

		/// <summary>
		/// The transaction code ID assigned to the current transaction
		/// </summary>
		public abstract int TransactionCodeID { get; set; }

		/// <summary>
		/// The order number linked to the current transaction
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on sales and purchasing order numbers.
		/// </para>
		/// </remarks>
		public abstract string OrderNo { get; set; }

		/// <summary>
		/// The external order number linked to the current transaction
		/// </summary>
		public abstract string ExtOrderNo { get; set; }

		/// <summary>
		/// The project assigned to the current transaction
		/// </summary>
		public abstract Project Project { get; set; }

		/// <summary>
		/// The project ID assigned to the current transaction
		/// </summary>
		/// <remarks>
		/// <para>
		/// For more information, refer to the documentation on projects.
		/// </para>
		/// </remarks>
		public abstract int ProjectID { get; set; }

		/// <summary>
		/// The transaction description
		/// </summary>
		public abstract string Description { get; set; }

		/// <summary>
		/// The reference linked with the current document.
		/// </summary>
		public abstract string Reference { get; set; }

		/// <summary>
		/// The second reference linked with the current document.
		/// </summary>
		public abstract string Reference2 { get; set; }

		/// <summary>
		/// The debit amount
		/// </summary>
		public abstract double Debit { get; set; }

		/// <summary>
		/// The credit amount
		/// </summary>
		public abstract double Credit { get; set; }

		/// <summary>
		/// The tax rate instance linked with the current transaction
		/// </summary>
		public abstract TaxRate TaxRate { get; set; }

		/// <summary>
		/// The tax rate ID linked with the current transaction
		/// </summary>
		public abstract int TaxRateID { get; set; }

		/// <summary>
		/// The tax that must be charged to the current transaction
		/// </summary>
		public abstract double Tax { get; set; }

		/// <summary>
		/// User name of last person who modified the transaction
		/// </summary>
		public abstract string Audit { get; }

		/// <summary>
		/// The unique database key to the transaction instance
		/// </summary>
		public abstract long ID { get; }

		/// <summary>
		/// Module ID of the transaction module
		/// </summary>
		public abstract ModuleID ModID { get; set; }

		/// <summary>
		/// Determines whether the current transaction was posted to the database
		/// </summary>
		internal bool IsPosted => ID > 0;

		#region Protected internal methods

		/// <summary>
		/// Asks the inheriting class to perform the relevant posting to either absorb or release the
		/// account balance as well as to debit or credit other ledgers.
		/// </summary>
		/// <returns>True if the transaction was posted successfully</returns>
		/// <exception cref="EvolutionException">When one of the required tables does not exist, in which case
		/// the exception's InnerException property will be a SqlException</exception>
		protected abstract bool OnPost();

		/// <summary>
		/// Any variation on this property must be implemented by the inheriting class
		/// to override the base classes blocked account posting validation
		/// </summary>
		/// <returns>True if blocked account posting should be enabled</returns>
		protected internal abstract bool OnAllowBlockedPosting();

		#endregion Protected internal methods

		#region Internal methods

		/// <summary>
		/// Performs a check on the given exchange rate, throwing an exception if it is invalid
		/// </summary>
		/// <param name="value">Currency exchange rate to validate</param>
		internal static void ValidateExchangeRate(double value)
		{
			// Zero and negative rates are rejected because amounts are converted with this rate.
			if (value <= 0)
				throw new EvolutionException("Invalid currency exchange rate: {0}.", value);
		}

		/// <summary>
		/// Posts the transaction, starting a database transaction if none is active and
		/// rolling it back on failure.
		/// </summary>
		/// <returns>True on success</returns>
		public bool Post()
		{
			try
			{
				bool result = false;
				// BeginTran reports whether this call opened the transaction, so only the opener
				// commits and nested posts leave the commit to the outer scope.
				bool transCreated = DatabaseContext.BeginTran();
				result = OnPost();
				// Commit happens only after OnPost returns, so a failure inside it leaves nothing
				// committed.
				if (transCreated)
					DatabaseContext.CommitTran();

				return result;
			}
			catch (System.Exception ex)
			{
				// Any failure rolls back even when an outer caller opened the transaction, so the
				// whole outer unit is undone.
				DatabaseContext.RollbackTran();
				// Rethrowing with throw ex resets the stack trace to this method.
				throw ex;
			}
		}

		/// <summary>
		/// Called by the derived class when the document number has been allocated
		/// while posting a transaction
		/// </summary>
		/// <param name="id">The document key corresponding to a tranactional module
		/// such as Purchase transactions or Sales transactions</param>
		internal virtual void SetDocumentKey(long id)
		{
		}

		#endregion

		// The record checks of RecordBase and BranchedRecordBase, in scope for the subclasses.
		internal static void RejectUnsaved(RecordBase record) { RecordBase.RejectUnsaved(record); }
		internal static void RejectNull(object val, string message) { RecordBase.RejectNull(val, message); }
		internal static void ValidateTransactionCompatibility(BranchedRecordBase record, IBranched tran) { BranchedRecordBase.ValidateTransactionCompatibility(record, tran); }

		/// <summary>
		/// Subclasses call this from branch setters where the branch cannot be overridden.
		/// </summary>
		protected void RejectTransactionBranchAssignment()
		{
			throw new EvolutionException("Overriding transaction branch asssignment is not supported.");
		}

		#region Deprecated

		/// <summary>
		/// A split amount allocation containing a percentage alloction or constant
		/// amount that can be assigned to an entry during a Banking transaction
		/// posting.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This class is now obsolete. Use the Evolution.SplitAllocation class instead.
		/// </para>
		/// <para>
		/// For more information, refer to the SyreTra SDK documentation
		/// on how to process bank payments and receipts.
		/// </para>
		/// </remarks>
		[Obsolete("Use SyreTra.SplitAllocation instead.")]
		public class SplitAllocation : SyreTra.SplitAllocation
		{
			/// <summary>
			/// Initializes an instance of the SplitAllocation class
			/// </summary>
			public SplitAllocation()
			{
			}
		}

		/// <summary>
		/// Indicates which entries in an Allocation have been selected for
		/// allocation when processing a Banking sales transaction
		/// </summary>
		/// <remarks>
		/// <para>
		/// This class is now obsolete. Use the Evolution.AllocationEntry class instead.
		/// </para>
		/// <para>
		/// For more information, refer to the SyreTra SDK documentation
		/// on how to process bank payments and receipts.
		/// </para>
		/// </remarks>
		[Obsolete("Use SyreTra.AllocationEntry instead.")]
		public class AllocationEntry : SyreTra.AllocationEntry
		{
			/// <summary>
			/// Initializes an instance of the class
			/// </summary>
			public AllocationEntry()
			{
			}
		}

		#endregion
	}
}
