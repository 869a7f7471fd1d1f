/*
 * Collects general ledger transactions into a batch. It can merge a new transaction into a
 * matching existing line instead of adding it, and it posts all lines inside one database
 * transaction. Every add, merge and removal raises the internal CollectionChanged event with the
 * incoming transaction and the kind of change. Totals are summed over the lines and rounded to two
 * decimals. Posting calls each transaction's Post and then empties the batch.
 */
using System.Collections;
using System.Data.SqlTypes;

using System;

namespace SyreTra
{
	/// <summary>A class that represents a GL batch.</summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class GLBatch : CollectionBase
    {
        #region Events

        /// <summary>
        /// The event is internal, so only code in this assembly can subscribe; OnCollectionChanged
        /// raises it only when a handler is attached.
        /// </summary>
        internal delegate void BatchChangedEventHandler(object sender, BatchCollectionChangedEventArgs e);
        internal event BatchChangedEventHandler CollectionChanged;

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

        public void OnCollectionChanged(BatchCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Suspending rounding makes consolidation add the incoming True amounts instead of the
        /// rounded ones; it does not affect plain Add or the totals.
        /// </summary>
        internal void SuspendRounding()
        {
            isRoundingEnabled = false;
        }

        internal void ResumeRounding()
        {
            isRoundingEnabled = true;
        }

        public GLTransaction this[int index]
		{
			get 
			{
				return (GLTransaction)this.InnerList[index];
			}
			set
			{
				// Replacing a line through the indexer raises no event.
				this.InnerList[index] = value;
			}
		}
    
        /// <summary>
        /// The lines are summed unrounded and rounded once at the end: lines of 10.004 and 5.003
        /// total 15.007, which is returned as 15.01.
        /// </summary>
        public double TotalDebit 
        {
            get
            {
                double total = 0;
                foreach (GLTransaction trans in this)
                {
                    total += trans.Debit;
                }
                return Math.Round(total, 2);
            }
        }

        public double TotalCredit 
        {
            get
            {
                double total = 0;
                foreach (GLTransaction trans in this)
                {
                    total += trans.Credit;
                }
                return Math.Round(total, 2);
            }
        }

        public double TotalForeignDebit
        {
            get
            {
                double total = 0;
                foreach (GLTransaction trans in this)
                {
                    total += trans.ForeignDebit;
                }
                return Math.Round(total, 2);
            }
        }

        public double TotalForeignCredit
        {
            get
            {
                double total = 0;
                foreach (GLTransaction trans in this)
                {
                    total += trans.ForeignCredit;
                }
                return Math.Round(total, 2);
            }
        }
                
        public void Add(GLTransaction transaction)
        {
            InnerList.Add(transaction);
            OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction, BatchChangeAction.Added));
        }
                                
        /// <summary>
        /// A match must share account, date, module, tax rate, transaction code, project, currency
        /// and exchange rate, and in strict mode also reference and description; the first matching
        /// line absorbs the amounts, and the incoming transaction is not added.
        /// </summary>
        public void Add(GLTransaction transaction, bool consolidate, bool strict)
        {
            RecordBase.RejectNull(transaction, "Null GL transaction reference passed to GL batch's Add method.");

            if (consolidate)
            {
                foreach (GLTransaction item in this)
                {
                    if (item.AccountID != transaction.AccountID)     continue;
                    if ((item.Date != transaction.Date) | (item.ModID != transaction.ModID) | 
                        (item.TaxRateID != transaction.TaxRateID) | (item.TransactionCodeID != transaction.TransactionCodeID) |
                        (item.ProjectID != transaction.ProjectID | item.CurrencyID != transaction.CurrencyID | item.ExchangeRate != transaction.ExchangeRate))
                        continue;
                    if (strict &&
                        (item.Reference != transaction.Reference | item.Description != transaction.Description))
                        continue;
                    // When a match exists, an incoming transaction with no debit, credit or tax is
                    // dropped without being added or merged.
                    if (transaction.Debit == 0 && transaction.Credit == 0 && transaction.Tax == 0) return; // already on batch - dont bother adding!
                    // Debits merge only into a line with no credit, and credits only into a line
                    // with no debit, so the batch can hold a separate debit line and credit line
                    // for the same account; a transaction with zero credit counts as a debit even
                    // when its debit is zero too.
                    if (transaction.Credit == 0) // debit entry
                    {
                        if (item.Credit != 0) continue;
                    }
                    else // credit
                    {
                        if (item.Debit != 0) continue;
                    }

                    // - check for !isRoundingEnabled - calculates amounts using used defined decimals and not 2 decimals
                    // totals wont zero if roundings don't add up to 2 decimals.....

                    item.Debit = item.TrueDebit + (isRoundingEnabled ? transaction.Debit : transaction.TrueDebit);
                    // Each amount is rebuilt from the line's True value plus the incoming one: a
                    // matched line with a debit of 100 that absorbs a debit of 50 ends with a
                    // debit of 150, and the batch still has one line.
                    item.ForeignDebit = item.TrueForeignDebit + (isRoundingEnabled ? transaction.ForeignDebit : transaction.TrueForeignDebit);
                    item.Credit = item.TrueCredit + (isRoundingEnabled ? transaction.Credit : transaction.TrueCredit);
                    item.ForeignCredit = item.TrueForeignCredit + (isRoundingEnabled ? transaction.ForeignCredit : transaction.TrueForeignCredit);
                    item.Tax = item.TrueTax + (isRoundingEnabled ? transaction.Tax : transaction.TrueTax);
                    item.ForeignTax = item.TrueForeignTax + (isRoundingEnabled ? transaction.ForeignTax : transaction.TrueForeignTax);

                    // The event carries the incoming transaction, not the line it was merged into.
                    OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction, BatchChangeAction.Consolidated));
                    
                    return;
                }
            }
            // Reached when consolidation is off or no line matched.
            this.Add(transaction);
        }

        /// <summary>
        /// Deleted is raised even when the transaction was not in the batch, since ArrayList.Remove
        /// ignores items it does not hold.
        /// </summary>
        public void Remove(GLTransaction transaction)
		{
			InnerList.Remove(transaction);
            OnCollectionChanged(new BatchCollectionChangedEventArgs(transaction, BatchChangeAction.Deleted));
        }

        public void RemoveAt(int index)
		{
			// Goes through Remove, so removal by index also raises Deleted; an out-of-range index
			// throws from the indexer.
			this.Remove(this[index]);
		}

        /// <summary>
        /// The commit happens only when BeginTran returned true; any exception from posting rolls
        /// back and is rethrown.
        /// </summary>
        public bool Post()
        {
            try
            {
                bool result = false;
                bool transaction = DatabaseContext.BeginTran();

                result = OnPost();

                if (transaction)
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
        /// The list is cleared only after every Post returns, so a failure partway through leaves
        /// all transactions in the batch; clearing raises no Deleted events.
        /// </summary>
        public bool OnPost()
        {
            foreach (GLTransaction tr in this.InnerList)
            {
                tr.Post();
            }
            this.InnerList.Clear();

            return true;
        }

        #endregion

        #region Implementation
        /// <summary>
        /// True by default and changed only by SuspendRounding and ResumeRounding.
        /// </summary>
        private bool isRoundingEnabled = true;

        #endregion
    }
}
