/*
 * Defines the shared shape of a posting transaction: abstract properties each module's transaction
 * fills in, a Post method that wraps the derived OnPost in a database transaction, and a Validate
 * method for checks before writing. Post commits only a transaction it opened itself, and on any
 * exception it rolls back and throws the exception on. Validate demands an open database
 * transaction, so it can only pass while OnPost runs inside Post or another open transaction.
 * Three events let a caller handle the general ledger debit, credit and tax entries, and each
 * helper reports whether a handler marked its entry as posted.
 */
using System;

using System.Data.SqlTypes;

namespace SyreTra
{
	/// <summary>
	/// <c>TransactionBase</c> is the base class for transactions in the
	/// <c>AccountsReceivable</c>, <c>AccountsPayable</c>, <c>Inventory</c> and <c>GeneralLedger</c>
	/// modules. Transactions are created using derived classes, such as: <see cref="Payment"/>, <see cref="Receipt"/>,
	/// <see cref="JournalTransaction"/>, <see cref="InventoryTransaction"/>.
	/// </summary>
	public abstract class TransactionBase : IBranched
	{
		#region protected members
		/// <summary>
		/// When true, Validate refuses to post this transaction.
		/// </summary>
		protected bool readOnly = false;
		/// <summary>
		/// True if the transaction is a debit transaction; otherwise false.
		/// </summary>
		protected bool isDebitTrans = false;
		protected double originalTax = 0;
		protected double foreignOriginalTax = 0;
		#endregion

		/// <summary>
		/// Indicates whether the transaction is posted.
		/// </summary>
		/// <remarks>
		/// This method is valid only if a valid record being represented by the
		/// transaction. <see cref="ID"/> returns something other then zero.
		/// </remarks>
		internal bool IsPosted
		{
			get
			{
				// ID is zero for a transaction with no stored record, so any positive id counts as
				// posted.
				return ID > 0;
			}
		}

		internal static void ValidateExchangeRate( double value )
		{
			// Zero and negative rates both fail: 0 or -1.5 throw, while 0.0001 passes.
			if ( value <= 0 )
				throw new EvolutionException( "Invalid currency exchange rate: {0}.", value );
		}

		/// <summary>
		/// Posts the transaction to the underlying data store.
		/// </summary>
		/// <returns>True if the transaction has succesfully posted; otherwise false.</returns>
		public bool Post()
		{
			try
			{
				bool ret = false;
				// BeginTran returns whether it opened a new transaction; when it returns false an
				// outer transaction is already open, and committing is left to the code that
				// opened it.
				bool isTran = DatabaseContext.BeginTran();
				// OnPost runs inside the transaction, so every row it writes commits or rolls back
				// together.
				ret = OnPost();
				if ( isTran )
					DatabaseContext.CommitTran();
				return ret;
			}
			catch ( Exception ex )
			{
				// Any failure rolls back and rethrows, so an error never comes back as a false
				// result; Post returns false only when OnPost itself returns false.
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		/// <summary>
		/// Derived classes write their records here, and Post supplies the transaction around it.
		/// </summary>
		protected abstract bool OnPost();

		/// <summary>
		/// Does nothing by default; derived classes may override it to receive a document key.
		/// </summary>
		internal virtual void SetDocumentKey( long id )
		{
		}

		#region public properties
		/// <summary>
		/// Retrieves the module of the <see cref="TransactionBase"/>.
		/// </summary>
		public abstract Module Module { get; }

		/// <summary>
		/// Retrieves or sets the branch associated with the transaction.
		/// </summary>
		public abstract Branch Branch { get; set; }

		/// <summary>
		/// Retrieves the branch id associated with the transaction.
		/// </summary>
		public abstract int BranchID { get; internal set; }

		/// <summary>
		/// Retrieves or sets the <see cref="AccountBase"/> related to
		/// the <see cref="TransactionBase"/>.
		/// </summary>
		public abstract AccountBase Account { get; set; }

		/// <summary>
		/// Retrieves or sets the account id of the <see cref="AccountBase"/>
		/// </summary>
		public abstract int AccountID { get; set; }

		/// <summary>
		/// Gets or sets the transaction date of the transaction.
		/// </summary>
		public abstract DateTime Date { get; set; }

		/// <summary>
		/// Retrieves or sets the <see cref="TransactionCodeBase"/> related to
		/// the <see cref="TransactionBase"/>.
		/// </summary>
		public abstract TransactionCodeBase TransactionCode { get; set; }

		/// <summary>
		/// Returns the transaction code id of the current transaction
		/// </summary>
		public abstract int TransactionCodeID { get; set; }

		/// <summary>
		/// Gets or sets the order no.
		/// </summary>
		public abstract string OrderNo { get; set; }

		/// <summary>
		/// Gets or sets the external order no.
		/// </summary>
		public abstract string ExtOrderNo { get; set; }

		/// <summary>
		/// Gets or sets the project.
		/// </summary>
		public abstract Project Project { get; set; }

		/// <summary>
		/// Gets or sets the project id.
		/// </summary>
		public abstract int ProjectID { get; set; }

		/// <summary>
		/// Gets or sets the transaction description.
		/// </summary>
		public abstract string Description { get; set; }

		/// <summary>
		/// Returns the reference of the transaction
		/// </summary>
		public abstract string Reference { get; set; }

		/// <summary>
		/// Returns the reference2 of the transaction
		/// </summary>
		public abstract string Reference2 { get; set; }

		/// <summary>
		/// Returns the debit amount of the transaction
		/// </summary>
		public abstract double Debit { get; set; }

		/// <summary>
		/// Returns the credit amount of the transaction
		/// </summary>
		public abstract double Credit { get; set; }

		public abstract TaxRate TaxRate { get; set; }

		/// <summary>
		/// Gets or sets the tax rate id.
		/// </summary>
		public abstract int TaxRateID { get; set; }
		
		/// <summary>
		/// Returns the tax amount of the transaction
		/// </summary>
		public abstract double Tax { get; set; }

		/// <summary>
		/// Gets the user and date time when the transaction was last changed.
		/// </summary>
		public abstract string Audit { get; }

		/// <summary>
		/// Gets the id of the  <see cref="TransactionBase"/>.
		/// </summary>
		/// <remarks>
		/// If the <see cref="TransactionBase"/> is not associated with 
		/// a underlying record, ID returns zero.
		/// </remarks>
		public abstract long ID { get; }

		/// <summary>
		/// Gets or sets the module id of the transaction.
		/// </summary>
		public abstract ModuleID ModID { get; set; }
		#endregion

		/// <summary>
		/// Raised through onPostingGLDebit with the general ledger transaction for the debit side;
		/// a handler sets Posted on the arguments to report that it handled the entry.
		/// </summary>
		public event GLPostingEventHandler GLDebitPosting;
		public event GLPostingEventHandler GLCreditPosting;
		public event GLPostingEventHandler GLVatPosting;

		public virtual bool Validate()
		{
			// The checks run in this order and each throws on failure: read-only, no open database
			// transaction, no account, blocked account, empty reference.
			if ( readOnly )
				throw new SyreTra.EvolutionException( "{0} transaction is read-only and cannot be posted.", Module );

			// Validate only passes while a database transaction is open, as it is during Post.
			DatabaseContext.RequireTransaction( "Posting transactions outside the scope of a database transaction is not permitted." );

			if ( Account == null )
				throw new EvolutionException( "No account was specified for {0} transaction.", Module );

			// A blocked account passes only when the derived class allows blocked posting.
			if ( !Account.Active && !OnAllowBlockedPosting() )
				throw new EvolutionException( "{0} account '{1}' is blocked and cannot be posted to.", Module, Account.Code );

			// The reference must be non-empty; its length is read directly.
			if ( Reference.Length == 0 )
				throw new EvolutionException( "No reference was specified while posting {0} transaction.", Module );

			return true;
		}

		protected bool onPostingGLDebit( GLTransaction tran )
		{
			// With no handlers attached the result is false, the same as a handler that leaves
			// Posted unset.
			if ( GLDebitPosting != null )
			{
				GLPostingEventArgs args = new GLPostingEventArgs( tran );
				GLDebitPosting( this, args );
				// All handlers share one arguments object, so with several subscribers the result
				// is whatever Posted holds after the last one has run.
				return args.Posted;
			}
			return false;
		}

		protected bool onPostingGLCredit( GLTransaction tran )
		{
			if ( GLCreditPosting != null )
			{
				GLPostingEventArgs args = new GLPostingEventArgs( tran );
				GLCreditPosting( this, args );
				return args.Posted;
			}
			return false;
		}

		protected bool onPostingGLVat( GLTransaction tran )
		{
			if ( GLVatPosting != null )
			{
				GLPostingEventArgs args = new GLPostingEventArgs( tran );
				GLVatPosting( this, args );
				return args.Posted;
			}
			return false;
		}

		protected internal abstract bool OnAllowBlockedPosting();

		internal static bool IsNullOrZero( SqlInt32 value )
		{
			// Treats database null and zero alike, so an unset link can be tested with one call.
			return ( value.IsNull || value.Value == 0 );
		}

		internal static bool IsNullOrZero( SqlDouble value )
		{
			return ( value.IsNull || value.Value == 0 );
		}

		/// <summary>
		/// Derived classes call this from branch setters they do not support; it always throws.
		/// </summary>
		protected void RejectTransactionBranchAssignment()
		{
			throw new EvolutionException( "Overriding transaction branch asssignment is not supported." );
		}

		public class GLPostingEventArgs : EventArgs
		{
			public GLTransaction GLTransaction { get; set; }
			public bool Posted { get; set; }

			public GLPostingEventArgs( GLTransaction tran )
			{
				this.GLTransaction = tran;
				// Posted starts false; only a handler changes it.
				this.Posted = false;
			}
		}

		public delegate void GLPostingEventHandler( TransactionBase sender, GLPostingEventArgs e );

		/// <summary>
		/// The nested type only derives from the top-level one, so code that names it still
		/// compiles but gets an obsolete warning.
		/// </summary>
		[Obsolete( "Use SyreTra.SplitAllocation instead." )]
		public class SplitAllocation : SyreTra.SplitAllocation
		{
		}

		[Obsolete( "Use SyreTra.AllocationEntry instead." )]
		public class AllocationEntry : SyreTra.AllocationEntry
		{
		}
	}
}
