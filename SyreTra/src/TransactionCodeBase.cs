/*
 * Base for transaction codes: declares the code and description, holds the reversed flag that
 * derived classes use to swap debit and credit, and offers a direct cast to TransactionCode.
 */
using System.Runtime.InteropServices;


namespace SyreTra
{
	/// <summary>
	/// <c>TransactionCodeBase</c> is the base class for transaction codes.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public abstract class TransactionCodeBase : BranchedRecordBase
	{
		#region protected members
		protected internal bool reversed = false;
		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the Code of the <see cref="TransactionCodeBase"/>.
		/// </summary>
		public abstract string Code { get; set; }
		
		/// <summary>
		/// Gets or sets the Description of the <see cref="TransactionCodeBase"/>.
		/// </summary>
		public abstract string Description { get; set; }

		/// <summary>
		/// Indicates if the <see cref="TransactionCodeBase"/> should reverse its
		/// debit/credit default behaviour.
		/// </summary>
		internal protected virtual bool Reversed
		{
			get
			{
				return reversed;
			}
			set
			{
				reversed = value;
			}
		}

		/// <summary>
		/// Converts the instance to a <see cref="TransactionCode"/> instance.
		/// </summary>
		public TransactionCode AsTransactionCode
		{
			get
			{
				// A plain cast, so it throws InvalidCastException when the instance is some other
				// derived type.
				return (TransactionCode)this;
			}
		}
		#endregion
	}
}
