using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Common;


namespace SyreTra
{
	/// <summary>
	/// An evolution General Ledger transaction batch which contains evolution transactions.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class GLBatch : CollectionBase
	{
		/// <summary>
		/// When true, a merge adds the incoming line's rounded amounts. When false, it adds its
		/// True* amounts.
		/// </summary>
		private bool isRoundingEnabled = true;
		internal delegate void BatchChangedEventHandler(Object sender, BatchCollectionChangedEventArgs e);

		internal event BatchChangedEventHandler CollectionChanged;
		public void OnCollectionChanged(BatchCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}

		public class BatchCollectionChangedEventArgs : EventArgs
		{
			public GLTransaction Transaction;
			public BatchChangeAction Action;

			public BatchCollectionChangedEventArgs(GLTransaction transaction, BatchChangeAction action)
			{
				Transaction = transaction;
				Action = action;
			}
		}

		public enum BatchChangeAction
		{
			Added,
			Deleted,
			Consolidated
		}


		/// <summary>
		/// Suspending and resuming only changes how amounts are merged in Add with consolidation.
		/// </summary>
		internal void SuspendRounding()
		{
			isRoundingEnabled = false;
		}

		internal void ResumeRounding()
		{
			isRoundingEnabled = true;
		}

		/// <summary>
		/// Index override.
		/// </summary>
		public GLTransaction this[int index]
		{
			get
			{
				return (GLTransaction)this.InnerList[index];
			}
			set
			{
				this.InnerList[index] = value;
			}
		}

		/// <summary>
		/// Total debit amount. Calculated when invoked.
		/// </summary>
		public double TotalDebit
		{
			get
			{
				double sum = 0;
				foreach (GLTransaction t in this)
					sum += t.Debit;
				// Rounding happens once, after summing. For example, 10.004 + 10.004 = 20.008,
				// which becomes 20.01.
				return Math.Round(sum, 2);
			}
		}

		/// <summary>
		/// Total credit amount. Calculated when invoked.
		/// </summary>
		public double TotalCredit
		{
			get
			{
				double sum = 0;
				foreach (GLTransaction t in this)
					sum += t.Credit;
				return Math.Round(sum, 2);
			}
		}

		/// <summary>
		/// Total debit amount in foreign currency. Calculated when invoked.
		/// </summary>
		public double TotalForeignDebit
		{
			get
			{
				double sum = 0;
				foreach (GLTransaction t in this)
					sum += t.ForeignDebit;
				return Math.Round(sum, 2);
			}
		}

		/// <summary>
		/// Total credit amount in foreign currency. Calculated when invoked.
		/// </summary>
		public double TotalForeignCredit
		{
			get
			{
				double sum = 0;
				foreach (GLTransaction t in this)
					sum += t.ForeignCredit;
				return Math.Round(sum, 2);
			}
		}



		/// <summary>
		/// Add an existing GLTransaction to a GLBatch. Useful when transaction has been saved.
		/// <seealso cref="GLBatch.Add(GLTransaction)"/>
		/// </summary>
		public void Add(GLTransaction transaction)
		{
			InnerList.Add(transaction);
			OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction , BatchChangeAction.Added));
		}

		/// <summary>
		/// Add a new or existing GLTransaction to a GLBatch and consolidates if possible.
		/// </summary>
		public void Add(GLTransaction transaction , bool consolidate , bool strict)
		{
			RecordBase.RejectNull(transaction , "Null GL transaction reference passed to GL batch's Add method.");
			if (consolidate)
			{
				foreach (GLTransaction b in this)
				{
					// A line can merge only when all of these match. ExchangeRate must match as an
					// exact double.
					if (b.AccountID == transaction.AccountID &&
						b.Date == transaction.Date &&
						b.ModID == transaction.ModID &&
						b.TaxRateID == transaction.TaxRateID &&
						b.TransactionCodeID == transaction.TransactionCodeID &&
						b.ProjectID == transaction.ProjectID &&
						b.CurrencyID == transaction.CurrencyID &&
						b.ExchangeRate == transaction.ExchangeRate)
					{
						// Strict mode also requires the same Reference and Description.
						if (!strict || (
							b.Reference == transaction.Reference &&
							b.Description == transaction.Description))
						{
							// Consolidate one way only.
							// If debit and credit values is zero, forget it.
							if (transaction.Debit == 0 && transaction.Credit == 0 && transaction.Tax == 0)
								return;
							// Merging goes one way only. A debit line merges only into a line with
							// no credit, and a credit line only into a line with no debit;
							// otherwise the search goes on. For example, debit 50 into an existing
							// debit 100 gives 150.
							if (transaction.Credit == 0)
							{
								if (b.Credit != 0)
									continue;
							}
							else if (b.Debit != 0)
									continue;

							// The existing line's True* values are used so its running total is
							// not rounded again.
							b.Debit         = b.TrueDebit + (isRoundingEnabled ? transaction.Debit : transaction.TrueDebit);
							b.ForeignDebit  = b.TrueForeignDebit + (isRoundingEnabled ? transaction.ForeignDebit  : transaction.TrueForeignDebit);
							b.Credit        = b.TrueCredit + (isRoundingEnabled ? transaction.Credit : transaction.TrueCredit);
							b.ForeignCredit = b.TrueForeignCredit + (isRoundingEnabled ? transaction.ForeignCredit : transaction.TrueForeignCredit);
							b.Tax           = b.TrueTax + (isRoundingEnabled ? transaction.Tax : transaction.TrueTax);
							b.ForeignTax    = b.TrueForeignTax + (isRoundingEnabled ? transaction.ForeignTax : transaction.TrueForeignTax);
							// The event carries the incoming transaction, which is not itself
							// placed in the batch.
							OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction , BatchChangeAction.Consolidated));
							return;
						}
					}
				}
			}
			InnerList.Add(transaction);
			OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction , BatchChangeAction.Added));
		}

		/// <summary>
		/// Remove a GL batch transaction.
		/// </summary>
		public void Remove(GLTransaction transaction)
		{
			InnerList.Remove(transaction);
			OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction , BatchChangeAction.Deleted));
		}

		/// <summary>
		/// Delete a GL batch transaction.
		/// </summary>
		/// <param name="index">Position of the transaction in the batch.</param>
		public void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		/// <summary>
		/// Post transactions in batch inside a database transaction. Any exception caught
		/// will rollback the database transaction.
		/// </summary>
		/// <returns>True if successful.</returns>
		public bool Post()
		{
			try
			{
                bool	result = false;
                // BeginTran reports whether this call opened the transaction. Committing only then
                // leaves a caller's outer transaction open.
                bool    isTrans = DatabaseContext.BeginTran();
                result = OnPost();
                if (isTrans)
                    DatabaseContext.CommitTran();
				return result;
			}
			catch (Exception e)
			{
                DatabaseContext.RollbackTran();
				throw e;
			}
		}

		/// <summary>
		/// Process transactions in batch. Intended for internal use only.
		/// </summary>
		/// <returns>True if successful.</returns>
		public bool OnPost()
		{
			foreach (GLTransaction t in this)
				t.Post();
			// Lines are cleared only after every one has posted. An exception leaves them all in
			// the batch.
			InnerList.Clear();
			return true;
		}
	}
}
