using System;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// This class is the root of classes supporting transaction codes which cause
    /// significant transaction value to be posted to the database.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class TransactionCodeBase : BranchedRecordBase
    {
        /// <summary>
        /// True when the nature of the transaction code is reversed
        /// </summary>
        protected internal bool reversed;

        /// <summary>
        /// Gets and sets the code of the TransactionCodeBase
        /// </summary>
		public abstract string Code { get; set; }

        /// <summary>
        /// Gets and sets the description of the TransactionCodeBase
        /// </summary>
		public abstract string Description { get; set; }

		/// <summary>
		/// For internal use. Gets and sets reversed setting of transaction code
		/// </summary>
		/// <remarks>
		/// <para>
		/// To specify the nature of a transaction, use the TransactionCode
		/// class instead.
		/// </para>
		/// </remarks>
		protected internal virtual bool Reversed
        {
            // Subclasses may override this to drop cached state when the value changes.
            get { return reversed; }
            set { reversed = value; }
        }

		/// <summary>
		/// Returns the current instance cast as a TransactionCode class
		/// </summary>
		/// <exception cref="InvalidCastException">If the current instance
		/// cannot be cast as a TransactionCode</exception>
		public TransactionCode AsTransactionCode
		{
			// A direct cast, so any subclass other than TransactionCode throws
			// InvalidCastException.
			get { return (TransactionCode)this; }
		}
	}
}
