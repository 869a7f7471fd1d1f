/*
 * Keeps the allocations that match one posted debit or credit ledger transaction, the owner,
 * against opposite transactions on the same account. The constructor loads saved entries from the
 * owner's pipe-separated allocation string. Add and Remove change the outstanding amounts of both
 * transactions at once, and record the change in newAllocs or removedAllocs. For foreign-currency
 * entries whose rates or converted amounts differ, Add builds an exchange profit or loss balancing
 * transaction. Nothing is stored until Save. Save posts the balancing transactions, mirrors each
 * entry in the other transaction's collection, rewrites the owner's allocation string and reverses
 * what was removed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SyreTra
{
    /// <summary>
    /// The allocations made against a posted ledger transaction.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class AllocationCollection : CollectionBase
    {
        /// <summary>
        /// The posted transaction whose allocations these are. Every outstanding update, limit
        /// check and saved mirror entry is measured against it.
        /// </summary>
        internal DrCrTransaction owner;
        /// <summary>
        /// One saved entry has the form I=&lt;transaction id&gt;;A=&lt;base
        /// amount&gt;;D=&lt;eight-digit date&gt;, optionally followed by ;F=&lt;foreign amount&gt;
        /// and then ;L=&lt;balancing transaction id&gt;. onSave writes entries in this same order.
        /// </summary>
        private const string ALLOC_REGEX = @"I=(?<id>\d+);A=(?<amount>[\d\.]+);D=(?<date>\d{8})(;F=(?<famount>[\d\.]+))?(;L=(?<balid>\d+))?";
        private const string ALLOC_DATE_FMT = "yyyyMMdd";

        /// <summary>
        /// Gets the allocation at the specified position.
        /// </summary>
        public AllocationEntry this[int index]
        {
            // InnerList is an ArrayList, so an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            get { return (AllocationEntry)InnerList[index]; }
        }

        /// <summary>
        /// Entries added since the last Save. onSave posts their balancing transactions and mirrors
        /// them onto the referenced transactions, then empties this list.
        /// </summary>
        internal ArrayList newAllocs = new ArrayList();
        /// <summary>
        /// Entries that had already been saved and were then removed. onSave reverses their
        /// balancing transactions and removes their mirrors before emptying the list. An entry
        /// removed before it was ever saved only leaves newAllocs and never lands here.
        /// </summary>
        internal ArrayList removedAllocs = new ArrayList();

        /// <summary>
        /// Only a posted transaction can own a collection. An ID of 0 throws before any data is
        /// read.
        /// </summary>
        internal AllocationCollection(DrCrTransaction transaction)
        {
            try
            {
                Trace.WriteLine("Loading allocation collection");
                RecordBase.RejectNull(transaction, "Null transaction reference passed to AllocationCollection initialiser");
                if (transaction.ID == 0)
                    throw new EvolutionException("An allocation collection can not be associated with an unposted transaction.");
                owner = transaction;
                // Saved entries are added with AddNonCascade, not Add. The stored outstanding
                // values already include them, so running updateOutstanding again would subtract
                // them twice.
                string data = owner.GetAllocationData();
                if (data.Length > 0)
                {
                    foreach (string item in data.Split('|'))
                    {
                        Match match = Regex.Match(item, ALLOC_REGEX);
                        // One malformed item fails the whole load. Entries already added stay in
                        // the list, but the wrapping exception stops the constructor.
                        if (!match.Success)
                            throw new EvolutionException("Invalid allocations were found on transaction with ID " + transaction.ID.ToString());
                        AllocationEntry allocation = AddNonCascade(allocFromRegexMatch(match));
                        // When the account has a currency, an entry is locked against plain Remove
                        // if the referenced transaction or the owner has no currency, meaning a
                        // base-currency transaction. Remove can only drop such an entry with force
                        // set to true.
                        if ((transaction.Account as DrCrAccount).CurrencyID != 0)
                        {
                            if (allocation.Transaction.CurrencyID == 0 || transaction.CurrencyID == 0)
                                allocation.AllowRemove = false;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Every failure is rewrapped with this prefix, including the EvolutionExceptions
                // thrown above. The original exception is passed along with the message.
                throw new EvolutionException("An error occurred while loading allocations for ledger transaction: " + x.Message, (object)x);
            }
        }

        /// <summary>
        /// Builds an entry from a parsed match. The id is parsed as an int and widened to long.
        /// Amounts are parsed with the invariant culture, so the decimal point is always '.'. The
        /// date must be exactly eight digits in yyyyMMdd form. ForeignAmount and
        /// BalancingTransactionID are set only when their optional groups matched.
        /// </summary>
        private AllocationEntry allocFromRegexMatch(Match match)
        {
            if (!match.Success)
                throw new EvolutionException("Allocation string is invalid: {0}", match.Value);
            AllocationEntry allocation = new AllocationEntry((long)int.Parse(match.Groups["id"].Value), double.Parse(match.Groups["amount"].Value, CultureInfo.InvariantCulture), DateTime.ParseExact(match.Groups["date"].Value, ALLOC_DATE_FMT, null));
            if (match.Groups["famount"].Success)
                allocation.ForeignAmount = double.Parse(match.Groups["famount"].Value, CultureInfo.InvariantCulture);
            if (match.Groups["balid"].Success)
                allocation.BalancingTransactionID = int.Parse(match.Groups["balid"].Value);
            return allocation;
        }

        /// <summary>
        /// Allocates the largest possible amount of the specified transaction.
        /// </summary>
        public AllocationEntry Add(DrCrTransaction transaction)
        {
            if (owner != null && owner.Outstanding == 0)
                throw new EvolutionException("Cannot allocate to transaction as it is already fully allocated.");
            if (transaction.IsForeignTransaction)
                return Add(transaction, Math.Min(Math.Abs(transaction.ForeignOutstanding), Math.Abs(owner.ForeignOutstanding)));
            return Add(transaction, Math.Min(Math.Abs(transaction.Outstanding), Math.Abs(owner.Outstanding)));
        }

        /// <summary>
        /// Allocates the specified amount of the specified transaction.
        /// </summary>
        public AllocationEntry Add(DrCrTransaction transaction, double amount)
        {
            return Add(new AllocationEntry(transaction, amount));
        }

        /// <summary>
        /// Allocates the specified amount of the specified transaction, setting the reference and description of any balancing transaction.
        /// </summary>
        public AllocationEntry Add(DrCrTransaction transaction, double amount, DateTime balancingDate, string balancingReference, string balancingDescription)
        {
            AllocationEntry allocation = Add(new AllocationEntry(transaction, amount));
            if (balancingReference != null && allocation.BalancingTransaction != null)
                allocation.BalancingTransaction.Reference = balancingReference;
            if (balancingDescription != null && allocation.BalancingTransaction != null)
                allocation.BalancingTransaction.Description = balancingDescription;
            if (allocation.BalancingTransaction != null)
                allocation.BalancingTransaction.Date = balancingDate;
            return allocation;
        }

        /// <summary>
        /// Links the entry to this collection without checks, tracking or any change to outstanding
        /// amounts. Loading, onSave's mirror entries and the balancing entries all use it.
        /// </summary>
        internal AllocationEntry AddNonCascade(AllocationEntry allocation)
        {
            InnerList.Add(allocation);
            allocation.setCollection(this);
            return allocation;
        }

        /// <summary>
        /// Adds the specified allocation after checking it against both transactions.
        /// </summary>
        public AllocationEntry Add(AllocationEntry allocation)
        {
            if (allocation.TransactionID == owner.ID)
                throw new EvolutionException("A transaction cannot be allocated against itself.");
            if (allocation.Transaction.GetType() != owner.GetType())
                throw new EvolutionException("{0} transactions cannot be allocated against {1} transactions.", allocation.Transaction.Module, owner.Module);
            // The ! binds before ^, so this reads (!referencedIsDebit) ^ ownerIsDebit. It is true
            // when both sides are equal, so two debits or two credits throw, while a debit against
            // a credit passes.
            if (!allocation.Transaction.IsDebit ^ owner.IsDebit)
                throw new EvolutionException("Debit transactions can only be allocated against credit transactions.");
            if (allocation.Transaction.AccountID != owner.AccountID || allocation.Transaction.Account.Module != owner.Account.Module)
                throw new EvolutionException("Only transactions belonging to the same account can be allocated.");

            double newOwnerTotal, newReferencedTotal;
            if (allocation.Transaction.IsForeignTransaction)
            {
                // Foreign allocations are limited in foreign currency. Each side's new total is
                // the current total plus this entry, and it is compared with that side's maximum
                // foreign outstanding.
                newOwnerTotal = allocation.ForeignAmount + owner.Allocations.TotalForeignAllocation;
                newReferencedTotal = allocation.ForeignAmount + allocation.Transaction.Allocations.TotalForeignAllocation;
                validateNewAmount(newOwnerTotal, owner.MaxForeignOutstanding, newReferencedTotal, allocation.Transaction.MaxForeignOutstanding);
                // When the foreign amount clears either side in full, the base amount is reset to
                // the smaller base outstanding. The base amount then matches what is really left
                // rather than a converted figure.
                if (allocation.ForeignAmount == Math.Abs(allocation.Transaction.ForeignOutstanding) || allocation.ForeignAmount == Math.Abs(owner.ForeignOutstanding))
                    allocation.Amount = Math.Min(Math.Abs(allocation.Transaction.Outstanding), Math.Abs(owner.Outstanding));
                // A balancing transaction is considered when the two exchange rates differ, or
                // when the base amount is not the foreign amount converted at the owner's rate.
                // createBalancingTran still skips it if the exchange difference truncates to zero.
                if (Utils.ExchangeRateCompare(allocation.Transaction.ExchangeRate, owner.ExchangeRate) != 0 || allocation.Amount != Utils.FromCurrencyRounded(allocation.ForeignAmount, owner.ExchangeRate))
                    createBalancingTran(allocation);
            }
            else
            {
                newOwnerTotal = allocation.Amount + owner.Allocations.TotalAllocation;
                newReferencedTotal = allocation.Amount + allocation.Transaction.Allocations.TotalAllocation;
                validateNewAmount(newOwnerTotal, owner.MaxOutstanding, newReferencedTotal, allocation.Transaction.MaxOutstanding);
            }
            AddNonCascade(allocation);
            newAllocs.Add(allocation);
            updateOutstanding(allocation);
            return allocation;
        }

        /// <summary>
        /// The referenced transaction is checked first, so its message is the one shown when both
        /// totals exceed their limits. For example, referenced maximum -100, already allocated 70
        /// and new 40 give 110 &gt; 100, which throws. The maximums are compared as magnitudes
        /// because credit maximums are negative.
        /// </summary>
        private void validateNewAmount(double newOwnerTotal, double ownerMax, double newReferencedTotal, double referencedMax)
        {
            if (Utils.CurrencyCompare(newReferencedTotal, Math.Abs(referencedMax)) > 0)
                throw new EvolutionException("The allocation entry could not be added since the new allocation value exceeds the referenced transaction's outstanding value.");
            if (Utils.CurrencyCompare(newOwnerTotal, Math.Abs(ownerMax)) > 0)
                throw new EvolutionException("The allocation entry could not be added since the new allocation value exceeds the transaction's outstanding value.");
        }

        /// <summary>
        /// Orders the two transactions into debit and credit sides, then works out the base amount
        /// to allocate and the exchange difference between the rates. When that difference is
        /// non-zero, it clones the referenced transaction into an unposted exchange profit or loss
        /// transaction and attaches it to the allocation.
        /// </summary>
        private void createBalancingTran(AllocationEntry allocation)
        {
            DrCrTransaction debitTran, creditTran;
            if (allocation.Transaction.IsDebit)
            {
                debitTran = allocation.Transaction;
                creditTran = owner;
            }
            else
            {
                debitTran = owner;
                creditTran = allocation.Transaction;
            }

            double debitOutstanding = Math.Abs(debitTran.Outstanding);
            double creditOutstanding = Math.Abs(creditTran.Outstanding);
            double debitForeignOutstanding = Math.Abs(debitTran.ForeignOutstanding);
            double creditForeignOutstanding = Math.Abs(creditTran.ForeignOutstanding);
            double debitRate = debitTran.ExchangeRate;
            double creditRate = creditTran.ExchangeRate;

            double allocatedBase;
            // If both sides have the same foreign outstanding, the smaller base outstanding is
            // used. Otherwise the base outstanding of the side whose foreign outstanding this
            // allocation clears is used, and when the debit side does not match, the credit side
            // is used.
            if (debitForeignOutstanding.Equals(creditForeignOutstanding))
                allocatedBase = Math.Min(debitOutstanding, creditOutstanding);
            else
                allocatedBase = debitForeignOutstanding.Equals(allocation.ForeignAmount) ? debitOutstanding : creditOutstanding;

            // The Remains flags mean a side keeps an outstanding balance after this allocation.
            // The Settled flags mean the allocation clears that side exactly after rounding.
            // Together with the rate comparison they select the adjustment cases below.
            bool debitRemains = Utils.CurrencyRound(debitOutstanding) > allocation.Amount;
            bool creditRemains = Utils.CurrencyRound(creditOutstanding) > allocation.Amount;
            bool debitForeignRemains = Utils.CurrencyRound(debitForeignOutstanding) > allocation.ForeignAmount;
            bool creditForeignRemains = Utils.CurrencyRound(creditForeignOutstanding) > allocation.ForeignAmount;
            bool debitSettled = Utils.CurrencyRound(debitOutstanding) == allocation.Amount;
            bool creditSettled = Utils.CurrencyRound(creditOutstanding) == allocation.Amount;
            bool debitForeignSettled = Utils.CurrencyRound(debitForeignOutstanding) == allocation.ForeignAmount;
            bool creditForeignSettled = Utils.CurrencyRound(creditForeignOutstanding) == allocation.ForeignAmount;

            bool sameRate = debitRate == creditRate;
            bool debitHigher = debitRate > creditRate;
            bool debitLower = debitRate < creditRate;

            // The allocation is priced at the lower of the two rates. The gap to the other rate
            // becomes the exchange difference. For example, foreign 100 at debit rate 1.5 and
            // credit rate 1.6 gives allocationAmount 150 and exchangeDifference 0.1 × 100 = 10.
            double allocationAmount = Math.Min(debitRate, creditRate) * allocation.ForeignAmount;
            double rateAmount = (debitForeignOutstanding.Equals(allocation.ForeignAmount) ? debitRate : creditRate) * allocation.ForeignAmount;
            double exchangeDifference = Utils.ExchangeRateRound(creditRate - debitRate) * allocation.ForeignAmount;
            // When the foreign amount clears both sides, the difference is taken from the actual
            // base values, credit minus debit. This avoids recalculating it from rates and leaves
            // no residue on either transaction.
            if (debitForeignSettled && creditForeignSettled)
                exchangeDifference = Utils.CurrencyRound(creditTran.Credit - debitTran.Debit);

            // This block is skipped only when the rates are equal and both sides are cleared in
            // base and foreign amounts. In that case the plain rate calculation already balances.
            if (!(sameRate && debitForeignSettled && creditForeignSettled && debitSettled && creditSettled))
            {
                // The base amount left over compared with the amount at the clearing side's rate.
                // By default it is the base amount minus rateAmount, and the sign is reversed for
                // the five listed debit-remaining or credit-remaining cases.
                double roundingDifference = Math.Abs(allocatedBase) - rateAmount;
                if (sameRate && debitRemains && creditSettled && debitForeignSettled && creditForeignRemains
                    || debitHigher && debitRemains && creditSettled && debitForeignSettled && creditForeignRemains
                    || sameRate && debitSettled && creditRemains && debitForeignSettled && creditForeignRemains
                    || debitHigher && debitSettled && creditRemains && debitForeignSettled && creditForeignRemains
                    || debitHigher && debitSettled && creditSettled && debitForeignSettled && creditForeignRemains)
                {
                    roundingDifference = rateAmount - Math.Abs(allocatedBase);
                }

                // For the listed cases where both foreign sides are cleared, a small remainder is
                // moved into the allocated base amount so no base balance is left behind.
                if (AddForeignBalanceRoundingDifference(
                    sameRate && debitRemains && creditSettled && debitForeignSettled && creditForeignSettled
                    || sameRate && debitSettled && creditRemains && debitForeignSettled && creditForeignSettled
                    || debitLower && debitSettled && creditRemains && debitForeignSettled && creditForeignSettled, roundingDifference))
                {
                    allocationAmount += roundingDifference;
                }

                // For these cases the remainder goes into the exchange difference instead, so the
                // balancing transaction absorbs it.
                if (AddForeignBalanceRoundingDifference(
                    sameRate && debitRemains && creditSettled && debitForeignRemains && creditForeignSettled
                    || debitLower && debitRemains && creditSettled && debitForeignRemains && creditForeignSettled
                    || sameRate && debitSettled && creditRemains && debitForeignSettled && creditForeignRemains
                    || debitHigher && debitSettled && creditRemains && debitForeignSettled && creditForeignRemains
                    || debitLower && debitSettled && creditRemains && debitForeignRemains && creditForeignSettled
                    || debitHigher && debitRemains && creditSettled && debitForeignSettled && creditForeignRemains
                    || debitHigher && debitSettled && creditSettled && debitForeignSettled && creditForeignRemains
                    || debitLower && debitSettled && creditSettled && debitForeignRemains && creditForeignSettled
                    || sameRate && debitSettled && creditRemains && debitForeignRemains && creditForeignSettled, roundingDifference))
                {
                    exchangeDifference += roundingDifference;
                }

                // Lower debit rate, debit side cleared and credit side remaining: the remainder
                // moves from the exchange difference into the allocated amount.
                if (debitLower && debitSettled && creditRemains && debitForeignSettled && creditForeignRemains)
                {
                    allocationAmount += roundingDifference;
                    exchangeDifference -= roundingDifference;
                }
                // Higher debit rate, debit side remaining and credit side cleared in base only:
                // the remainder is added to both figures.
                if (debitHigher && debitRemains && creditSettled && debitForeignRemains && creditForeignSettled)
                {
                    allocationAmount += roundingDifference;
                    exchangeDifference += roundingDifference;
                }
                // Higher debit rate with both foreign sides cleared but the credit base remaining:
                // the whole exchange difference is added to the allocation. When instead the debit
                // base remains, the next case subtracts it.
                if (debitHigher && debitSettled && creditRemains && debitForeignSettled && creditForeignSettled)
                    allocationAmount += exchangeDifference;
                if (debitHigher && debitRemains && creditSettled && debitForeignSettled && creditForeignSettled
                    || debitLower && debitRemains && creditSettled && debitForeignSettled && creditForeignSettled)
                {
                    allocationAmount -= exchangeDifference;
                }
            }

            // A difference that truncates to zero creates no balancing transaction, and
            // allocation.Amount keeps the value Add gave it. Only when one is created is the
            // adjusted base amount stored.
            if (Utils.Truncate(exchangeDifference) != 0)
            {
                DrCrTransaction balancing;
                allocation.Amount = allocationAmount;
                if (allocation.Transaction is CustomerTransaction)
                {
                    // The balancing transaction copies the referenced transaction, so it has the
                    // same account and currency. Its module ID is switched to the receivables or
                    // payables transaction module.
                    balancing = (CustomerTransaction)allocation.Transaction.Clone();
                    balancing.ModID = ModuleID.ARTx;
                }
                else
                {
                    balancing = (SupplierTransaction)allocation.Transaction.Clone();
                    balancing.ModID = ModuleID.APTx;
                }

                // The sign only chooses between the profit and the loss transaction code and
                // control account. The posted amount is always positive because a negative
                // difference is negated below.
                if (exchangeDifference > 0)
                {
                    if (balancing is CustomerTransaction)
                    {
                        balancing.TransactionCode = Defaults.AccountsReceivable.ExchangeProfitTransactionCode;
                        ((CustomerTransaction)balancing).OverrideCreditAccount = new GLAccount(GetPEXControlAccount(balancing));
                    }
                    else
                    {
                        balancing.TransactionCode = Defaults.AccountsPayable.ExchangeProfitTransactionCode;
                        ((SupplierTransaction)balancing).OverrideDebitAccount = new GLAccount(GetPEXControlAccount(balancing));
                    }
                    balancing.Amount = exchangeDifference;
                }
                else
                {
                    if (balancing is CustomerTransaction)
                    {
                        balancing.TransactionCode = Defaults.AccountsReceivable.ExchangeLossTransactionCode;
                        ((CustomerTransaction)balancing).OverrideCreditAccount = new GLAccount(GetLEXControlAccount(balancing));
                    }
                    else
                    {
                        balancing.TransactionCode = Defaults.AccountsPayable.ExchangeLossTransactionCode;
                        ((SupplierTransaction)balancing).OverrideDebitAccount = new GLAccount(GetLEXControlAccount(balancing));
                    }
                    balancing.Amount = -exchangeDifference;
                }

                // The owner's reference and the code's description are defaults. They are replaced
                // when the allocation has its own balancing reference or description.
                balancing.Reference = owner.Reference;
                balancing.Description = balancing.TransactionCode.Description;
                if (allocation.BalancingReference != null)
                    balancing.Reference = allocation.BalancingReference;
                if (allocation.BalancingDescription != null)
                    balancing.Description = allocation.BalancingDescription;
                // A non-taxable code clears the tax rate copied from the referenced transaction.
                if (!balancing.TransactionCode.Taxable)
                    balancing.TaxRate = null;
                balancing.Date = DateTime.Today;
                allocation.BalancingTransaction = balancing;
            }
        }

        /// <summary>
        /// True only when the case applies and the rounded absolute remainder is non-zero and no
        /// more than 0.5. A remainder of 0.3 is absorbed, while 0.7 is left alone.
        /// </summary>
        private bool AddForeignBalanceRoundingDifference(bool isFullyAllocated, double outstandingDiff)
        {
            double difference = Utils.CurrencyRound(Math.Abs(outstandingDiff));
            return isFullyAllocated && difference != 0 && difference <= 0.5;
        }

        /// <summary>
        /// Each side's outstanding is reduced as a magnitude and then given the sign of its
        /// MaxOutstanding back. For example, owner outstanding -200 with a negative maximum and an
        /// allocation of 50 gives 150, stored as -150. Foreign values follow the same rule.
        /// </summary>
        private void updateOutstanding(AllocationEntry allocation)
        {
            double outstanding = Math.Abs(owner.Outstanding) - allocation.Amount;
            double foreignOutstanding = Math.Abs(owner.ForeignOutstanding) - allocation.ForeignAmount;
            if (owner.MaxOutstanding < 0)
            {
                outstanding = -outstanding;
                foreignOutstanding = -foreignOutstanding;
            }
            owner.Outstanding = outstanding;
            owner.ForeignOutstanding = foreignOutstanding;

            outstanding = Math.Abs(allocation.Transaction.Outstanding) - allocation.Amount;
            foreignOutstanding = Math.Abs(allocation.Transaction.ForeignOutstanding) - allocation.ForeignAmount;
            if (allocation.Transaction.MaxOutstanding < 0)
            {
                outstanding = -outstanding;
                foreignOutstanding = -foreignOutstanding;
            }
            allocation.Transaction.Outstanding = outstanding;
            allocation.Transaction.ForeignOutstanding = foreignOutstanding;
        }

        /// <summary>
        /// Chooses the ledger account for exchange profit. The account group's foreign profit
        /// account comes first, then the second account of the default exchange-profit transaction
        /// code. The result is 0 when neither is set. Any transaction that is not a customer
        /// transaction is treated as a supplier transaction.
        /// </summary>
        private int GetPEXControlAccount(DrCrTransaction transaction)
        {
            if (transaction is CustomerTransaction)
            {
                Customer customer = (Customer)transaction.Account;
                if (customer.Group != null && customer.Group.ForeignProfitAccountID != 0)
                    return customer.Group.ForeignProfitAccountID;
                if (Defaults.AccountsReceivable.ExchangeProfitTransactionCode != null)
                    return Defaults.AccountsReceivable.ExchangeProfitTransactionCode.Account2ID;
                return 0;
            }
            Supplier supplier = (Supplier)transaction.Account;
            if (supplier.Group != null && supplier.Group.ForeignProfitAccountID != 0)
                return supplier.Group.ForeignProfitAccountID;
            if (Defaults.AccountsPayable.ExchangeProfitTransactionCode != null)
                return Defaults.AccountsPayable.ExchangeProfitTransactionCode.Account2ID;
            return 0;
        }

        /// <summary>
        /// Same precedence as GetPEXControlAccount, using the loss account and the loss transaction
        /// code.
        /// </summary>
        private int GetLEXControlAccount(DrCrTransaction transaction)
        {
            if (transaction is CustomerTransaction)
            {
                Customer customer = (Customer)transaction.Account;
                if (customer.Group != null && customer.Group.ForeignLossAccountID != 0)
                    return customer.Group.ForeignLossAccountID;
                if (Defaults.AccountsReceivable.ExchangeLossTransactionCode != null)
                    return Defaults.AccountsReceivable.ExchangeLossTransactionCode.Account2ID;
                return 0;
            }
            Supplier supplier = (Supplier)transaction.Account;
            if (supplier.Group != null && supplier.Group.ForeignLossAccountID != 0)
                return supplier.Group.ForeignLossAccountID;
            if (Defaults.AccountsPayable.ExchangeLossTransactionCode != null)
                return Defaults.AccountsPayable.ExchangeLossTransactionCode.Account2ID;
            return 0;
        }

        /// <summary>
        /// Clearing removes entries one at a time through RemoveAt, so outstanding amounts and
        /// tracking lists are updated for each entry. Reaching a locked entry makes Clear throw,
        /// and the entries before it stay removed.
        /// </summary>
        protected override void OnClear()
        {
            while (InnerList.Count > 0)
                RemoveAt(0);
        }

        /// <summary>
        /// Only unlinks the entry. It does not change outstanding amounts or the tracking lists. It
        /// is used for mirror entries that the other collection keeps in step.
        /// </summary>
        internal void RemoveNonCascade(AllocationEntry allocation)
        {
            InnerList.Remove(allocation);
        }

        /// <summary>
        /// An entry matches when it holds the same transaction object, or when the transaction has
        /// a non-zero ID that equals the entry's. Only the first match is removed, and returning
        /// right away ends the enumeration. A missing mirror is an error.
        /// </summary>
        internal void RemoveNonCascade(DrCrTransaction tran)
        {
            foreach (AllocationEntry allocation in this)
            {
                if (tran == allocation.Transaction || tran.ID != 0 && allocation.TransactionID == tran.ID)
                {
                    RemoveNonCascade(allocation);
                    return;
                }
            }
            throw new EvolutionException(string.Format("Allocation error: expected to find transaction with id '{0}' in allocation collection of transaction with id '{1}'", tran.ID, owner.ID));
        }

        /// <summary>
        /// Removes the allocation made against the specified transaction.
        /// </summary>
        public void Remove(DrCrTransaction tran)
        {
            foreach (AllocationEntry allocation in this)
            {
                if (tran == allocation.Transaction || tran.ID != 0 && allocation.TransactionID == tran.ID)
                {
                    Remove(allocation);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the specified allocation.
        /// </summary>
        public void Remove(AllocationEntry allocation)
        {
            Remove(allocation, false);
        }

        /// <summary>
        /// force skips the AllowRemove lock. onSave uses it to drop a balancing transaction's
        /// locked entry. The outstanding update that follows is the exact inverse of
        /// updateOutstanding.
        /// </summary>
        internal void Remove(AllocationEntry allocation, bool force)
        {
            if (!allocation.AllowRemove && !force)
                throw new EvolutionException("Allocation cannot be removed.");
            RemoveNonCascade(allocation);
            // A never-saved entry is simply forgotten. A saved one is queued so that onSave undoes
            // its mirror and balancing transaction.
            if (newAllocs.Contains(allocation))
                newAllocs.Remove(allocation);
            else
                removedAllocs.Add(allocation);

            double outstanding = Math.Abs(owner.Outstanding) + allocation.Amount;
            double foreignOutstanding = Math.Abs(owner.ForeignOutstanding) + allocation.ForeignAmount;
            if (owner.MaxOutstanding < 0)
            {
                outstanding = -outstanding;
                foreignOutstanding = -foreignOutstanding;
            }
            owner.Outstanding = outstanding;
            owner.ForeignOutstanding = foreignOutstanding;

            outstanding = Math.Abs(allocation.Transaction.Outstanding) + allocation.Amount;
            foreignOutstanding = Math.Abs(allocation.Transaction.ForeignOutstanding) + allocation.ForeignAmount;
            if (allocation.Transaction.MaxOutstanding < 0)
            {
                outstanding = -outstanding;
                foreignOutstanding = -foreignOutstanding;
            }
            allocation.Transaction.Outstanding = outstanding;
            allocation.Transaction.ForeignOutstanding = foreignOutstanding;
        }

        /// <summary>
        /// Gets the total allocated amount.
        /// </summary>
        public double TotalAllocation
        {
            // Add compares this rounded sum with the owner's and the referenced transaction's
            // limits.
            get
            {
                double total = 0;
                foreach (AllocationEntry allocation in this)
                    total += allocation.Amount;
                return Utils.CurrencyRound(total);
            }
        }

        /// <summary>
        /// Gets the total allocated foreign amount.
        /// </summary>
        public double TotalForeignAllocation
        {
            get
            {
                double total = 0;
                foreach (AllocationEntry allocation in this)
                    total += allocation.ForeignAmount;
                return Utils.CurrencyRound(total);
            }
        }

        internal void RemoveAt(int index, bool force)
        {
            Remove(this[index], force);
        }

        /// <summary>
        /// Removes the allocation at the specified position.
        /// </summary>
        public void RemoveAt(int index)
        {
            Remove(this[index], false);
        }

        /// <summary>
        /// Finds the first entry for the transaction ID by counting its index. When no entry
        /// matches, nothing happens.
        /// </summary>
        internal void RemoveAt(long transactionID, bool force)
        {
            int index = 0;
            bool found = false;
            foreach (object item in this)
            {
                if (((AllocationEntry)item).TransactionID == transactionID)
                {
                    found = true;
                    break;
                }
                index++;
            }
            if (found)
                Remove(this[index], force);
        }

        /// <summary>
        /// Removes the allocation made against the transaction with the specified ID.
        /// </summary>
        public void RemoveAt(long transactionID)
        {
            int index = 0;
            bool found = false;
            foreach (object item in this)
            {
                if (((AllocationEntry)item).TransactionID == transactionID)
                {
                    found = true;
                    break;
                }
                index++;
            }
            if (found)
                Remove(this[index], false);
        }

        /// <summary>
        /// Saves the allocations in a database transaction.
        /// </summary>
        public void Save()
        {
            // BeginTran reports whether this call opened the database transaction. Only then does
            // it commit. The nested Save calls made by onSave on other collections therefore join
            // the outer transaction and commit with it. Any failure rolls back and rethrows.
            try
            {
                bool startedTran = DatabaseContext.BeginTran();
                onSave();
                if (startedTran)
                    DatabaseContext.CommitTran();
            }
            catch (Exception e)
            {
                DatabaseContext.RollbackTran();
                throw e;
            }
        }

        /// <summary>
        /// The steps run in this order: post and allocate new balancing transactions, mirror new
        /// entries onto the referenced transactions, write this collection's string and outstanding
        /// values, then reverse removed entries.
        /// </summary>
        private void onSave()
        {
            StringBuilder data = new StringBuilder();
            foreach (AllocationEntry entry in newAllocs)
            {
                if (entry.BalancingTransaction != null && !entry.BalancingTransaction.IsPosted)
                {
                    // A new balancing transaction is posted first so it has an ID. It is then
                    // allocated against the owner when it is opposite to the owner, or otherwise
                    // against the referenced transaction. The entry is locked against removal.
                    entry.BalancingTransaction.PostExchangeRateAdjustment();
                    bool opposite = DrCrTransaction.AreOpposite(owner, entry.BalancingTransaction);
                    AllocationEntry balancingAlloc = new AllocationEntry(entry.BalancingTransaction, entry.BalancingTransaction.Amount);
                    balancingAlloc.AllowRemove = false;
                    if (opposite)
                        AddNonCascade(balancingAlloc);
                    else
                        entry.Transaction.Allocations.AddNonCascade(balancingAlloc);

                    // The balancing transaction's own collection gets the opposite entry. For a
                    // customer exchange-profit transaction the date is the earlier of the owner's
                    // and the entry's dates, and for other customer codes the later. For suppliers
                    // the rule is reversed.
                    balancingAlloc = new AllocationEntry();
                    balancingAlloc.Amount = entry.BalancingTransaction.Amount;
                    if (entry.BalancingTransaction is CustomerTransaction)
                    {
                        if (entry.BalancingTransaction.TransactionCode == Defaults.AccountsReceivable.ExchangeProfitTransactionCode)
                            balancingAlloc.Date = Utils.MinDate(owner.Date, entry.Date);
                        else
                            balancingAlloc.Date = Utils.MaxDate(owner.Date, entry.Date);
                    }
                    else if (entry.BalancingTransaction.TransactionCode == Defaults.AccountsPayable.ExchangeProfitTransactionCode)
                        balancingAlloc.Date = Utils.MaxDate(owner.Date, entry.Date);
                    else
                        balancingAlloc.Date = Utils.MinDate(owner.Date, entry.Date);

                    if (opposite)
                        balancingAlloc.Transaction = owner;
                    else
                        balancingAlloc.Transaction = entry.Transaction;
                    balancingAlloc.AllowRemove = false;

                    AllocationCollection balancingAllocations = entry.BalancingTransaction.Allocations;
                    balancingAllocations.AddNonCascade(balancingAlloc);
                    // This entry goes in through AddNonCascade, so the balancing transaction's
                    // outstanding is reduced by hand before its collection is saved.
                    balancingAllocations.updateOutstanding(balancingAlloc);
                    balancingAllocations.Save();
                }
                // The referenced transaction gets a mirror entry pointing at the owner's ID with
                // the same amounts and balancing transaction. Its Save then writes its own
                // allocation string.
                entry.Transaction.Allocations.AddNonCascade(new AllocationEntry(owner.ID, entry.Amount, entry.ForeignAmount, owner.Date)).BalancingTransaction = entry.BalancingTransaction;
                entry.Transaction.Allocations.Save();
            }
            newAllocs.Clear();

            foreach (AllocationEntry allocation in this)
            {
                // The '|' separator matches the Split in the constructor.
                if (data.Length > 0)
                    data.Append("|");
                // Same layout ALLOC_REGEX parses; the numbers use the invariant culture's format.
                data.AppendFormat(CultureInfo.InvariantCulture, "I={0};A={1};D={2:yyyyMMdd}", allocation.TransactionID, allocation.Amount, allocation.Date);
                // F is omitted when the foreign amount is zero. The optional F group in
                // ALLOC_REGEX still lets such entries load.
                if (allocation.ForeignAmount != 0)
                    data.AppendFormat(CultureInfo.InvariantCulture, ";F={0}", allocation.ForeignAmount);
                // L is written only when the balancing transaction is opposite to the owner.
                if (allocation.BalancingTransaction != null && allocation.BalancingTransaction.IsOpposite(owner))
                    data.AppendFormat(";L={0}", allocation.BalancingTransactionID);
            }
            // The string is stored together with the owner's current outstanding values. Add and
            // Remove already adjusted them in memory.
            owner.WriteAllocationData(data.ToString(), owner.Outstanding, owner.ForeignOutstanding);

            foreach (AllocationEntry removed in removedAllocs)
            {
                if (removed.BalancingTransaction != null)
                {
                    // The reversal clones the balancing transaction with its total amount negated,
                    // '*' appended to the reference and a prefixed description. Its first
                    // allocation is force-removed because balancing entries are locked. The
                    // reversal is then allocated against the balancing transaction and saved.
                    DrCrTransaction balancing = removed.BalancingTransaction;
                    removed.BalancingTransaction = null;
                    DrCrTransaction reversal = (DrCrTransaction)balancing.Clone();
                    reversal.Amount = -(balancing.Debit + balancing.Credit);
                    reversal.Reference += "*";
                    reversal.Description = "Reversal of " + reversal.Description;
                    reversal.PostExchangeRateAdjustment();
                    balancing.Allocations.RemoveAt(0, true);
                    balancing.Allocations.Add(reversal);
                    balancing.Allocations.Save();
                }
                // Removing the owner's mirror from the referenced transaction and saving keeps
                // both allocation strings in step.
                removed.Transaction.Allocations.RemoveNonCascade(owner);
                removed.Transaction.Allocations.Save();
            }
            removedAllocs.Clear();
        }

        /// <summary>
        /// Gets the amount allocated against the transaction with the specified ID, or 0 if there is none.
        /// </summary>
        public double ReturnAllocatedAmount(long index)
        {
            foreach (AllocationEntry allocation in this)
            {
                if (allocation.TransactionID == index)
                    return allocation.Amount;
            }
            return 0;
        }

        /// <summary>
        /// Gets copies of the allocations in this collection.
        /// </summary>
        public AllocationEntry[] ReturnAllocations()
        {
            AllocationEntry[] result = new AllocationEntry[Count];
            int index = 0;
            foreach (AllocationEntry allocation in this)
            {
                AllocationEntry copy = new AllocationEntry();
                copy.TransactionID = allocation.TransactionID;
                copy.Amount = allocation.Amount;
                copy.Date = allocation.Date;
                copy.ForeignAmount = allocation.ForeignAmount;
                result[index] = copy;
                index++;
            }
            return result;
        }
    }
}
