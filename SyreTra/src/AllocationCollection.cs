/*
 * Holds the allocations of one owning transaction. They are loaded from, and saved back to, a
 * pipe-separated string whose segments read I=id;A=amount;D=yyyyMMdd, optionally followed by
 * ;F=foreign amount and ;L=balancing id. Add checks the type, debit/credit side, account and
 * remaining balance, updates both transactions' outstanding values at once, and, for foreign items
 * settled at different rates, builds an unposted exchange profit or loss transaction. New and
 * removed entries wait in newAllocs and removedAllocs until Save. Save then runs inside one
 * database transaction: it posts balancing transactions, mirrors each change onto the other
 * transaction's collection and rewrites the owner's string.
 */
using System.Text.RegularExpressions;
using System.Text;
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>
	/// A strongly typed collection of AllocationEntry objects, with interface equivalent to a
	/// (protected) System.Collections.CollectionBase (ArrayList) object.  
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class AllocationCollection:CollectionBase
	{
		/// <summary>
		/// The transaction whose allocation string this collection represents; every balance change
		/// and every saved string applies to it.
		/// </summary>
		internal DrCrTransaction owner;

		//	Regex allocation string parsing & formatting strings
		//
		//		I	id			integer
		//		A	amount		decimal
		//		D	date		8 digit int YYYYMMDD
		//		F	ForeignAmount		decimal
		//      L   balancing ID  integer
		private const string ALLOC_REGEX = @"I=(?<id>\d+);A=(?<amount>[\d\.]+);D=(?<date>\d{8})(;F=(?<famount>[\d\.]+))?(;L=(?<balid>\d+))?";
		/// <summary>
		/// The same yyyyMMdd pattern is used when parsing the D part and when writing it in onSave,
		/// so stored dates round-trip.
		/// </summary>
		private const string ALLOC_DATE_FMT = "yyyyMMdd";

		/// <summary>
		/// AllocationCollection index operator <c>[]</c>.  
		/// </summary>
		/// <example>
		/// <code>AllocationEntry ae = mytran.Allocations[0];</code>
		/// </example>
		public AllocationEntry this[int index]
		{
			get
			{
				// The cast assumes InnerList holds only AllocationEntry objects, which
				// AddNonCascade guarantees.
				return (AllocationEntry) InnerList[index];
			}
		}

		/// <summary>
		/// Entries added since the last Save. Save mirrors them onto the other transaction and may
		/// post balancing transactions for them; entries added via AddNonCascade alone never go
		/// here.
		/// </summary>
		internal ArrayList newAllocs = new ArrayList();
		/// <summary>Existing allocations for this transaction that have been removed
		/// but the collection save has not yet been performed.</summary> 
		internal ArrayList removedAllocs = new ArrayList();

		/// <summary> 
		/// Load allocations for a specified ledger transaction.
		/// </summary>
		internal AllocationCollection(DrCrTransaction transaction)
		{
			try
			{
				Trace.WriteLine("Loading allocation collection");

				RecordBase.RejectNull(transaction, "Null transaction reference passed to AllocationCollection initialiser");

				if (transaction.ID == 0) throw new EvolutionException("An allocation collection can not be associated with an unposted transaction.");

				this.owner = transaction;

				// An empty string means no allocations and leaves the collection empty.
				string allocData = owner.GetAllocationData();

				if (allocData.Length > 0)
				{
					string[] allocs = allocData.Split('|');

					foreach (string alloc in allocs)
					{
						// The pattern is not anchored, so it takes the first matching run inside a
						// segment; any segment without a match makes the whole load fail.
						Match m = Regex.Match(alloc, ALLOC_REGEX);
						if (! m.Success) throw new EvolutionException("Invalid allocations were found on transaction with ID " + transaction.ID);

						// Loaded entries go in through AddNonCascade, so they are neither
						// revalidated nor counted as new, and balances are left as stored.
						AllocationEntry ae = AddNonCascade(allocFromRegexMatch(m));
						// On a foreign-currency account, an entry that pairs a local-currency item
						// with either side is locked, so only a forced removal can take it out.
						if (((DrCrAccount)transaction.Account).CurrencyID != 0)
						{
							if (ae.Transaction.CurrencyID == 0 || transaction.CurrencyID == 0)
								ae.AllowRemove = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Wraps every failure, including regex and parse errors, so callers always see an
				// EvolutionException with the original as the inner exception.
				throw new EvolutionException("An error occurred while loading allocations for ledger transaction: " + ex.Message, ex);
			}
		}

		private AllocationEntry allocFromRegexMatch(Match m)
		{
			//  Make a new entry
			if (!m.Success) throw new EvolutionException("Allocation string is invalid: {0}", m.Value);
			AllocationEntry ae = new AllocationEntry(
				(long) System.Int32.Parse(m.Groups["id"].Value),
				double.Parse(m.Groups["amount"].Value, CultureInfo.InvariantCulture),
				DateTime.ParseExact(m.Groups["date"].Value, ALLOC_DATE_FMT, null));
			// The optional groups are read only when they matched, so strings written without F or
			// L leave ForeignAmount and BalancingTransactionID at zero.
			if (m.Groups["famount"].Success)
				ae.ForeignAmount = double.Parse(m.Groups["famount"].Value, CultureInfo.InvariantCulture);
			if (m.Groups["balid"].Success)
				ae.BalancingTransactionID = System.Int32.Parse(m.Groups["balid"].Value);
			return ae;
		}

		/// <summary>
		/// Adds a transaction to the current collection and allocates it the current transaction.  Assumes that the entire remaining
		/// balance of the owning transaction should be allocated.
		/// </summary>
		/// <param name="transaction">DrCrTransaction to Add to the collection.</param>
		public AllocationEntry Add(DrCrTransaction transaction)
		{
			if (owner != null)
			{
				if (owner.Outstanding == 0)
					throw new EvolutionException("Cannot allocate to transaction as it is already fully allocated.");
			}

			// Allocates the smaller absolute remaining value of the two sides. For example, an
			// owner with 200 outstanding against a transaction with -300 outstanding allocates
			// 200. Foreign items use their foreign balances.
			if(transaction.IsForeignTransaction)
				return Add(transaction, Math.Min(Math.Abs(transaction.ForeignOutstanding), Math.Abs(owner.ForeignOutstanding)));
			else
				return Add(transaction, Math.Min(Math.Abs(transaction.Outstanding), Math.Abs(owner.Outstanding)));
		}

		/// <summary>
		/// Adds a transaction to the current collection and allocates the specified amount of this transaction to the 'owning' transaction.
		/// </summary>
		/// <param name="transaction">The transaction to add to the collection</param>
		/// <param name="amount">The amount to allocate</param>
		public AllocationEntry Add(DrCrTransaction transaction, double amount)
		{
			return Add(new AllocationEntry(transaction, amount));
		}

		public AllocationEntry Add(DrCrTransaction transaction, double amount, DateTime balancingDate,
										string balancingReference, string balancingDescription)
		{
			// The balancing transaction exists only if Add created one for a rate difference;
			// otherwise the reference and description arguments are ignored.
			AllocationEntry ae = Add(new AllocationEntry(transaction, amount));

			if (balancingReference != null && ae.BalancingTransaction != null)
				ae.BalancingTransaction.Reference = balancingReference;
			if (balancingDescription != null && ae.BalancingTransaction != null)
				ae.BalancingTransaction.Description = balancingDescription;
			if (ae.BalancingTransaction != null)
				ae.BalancingTransaction.Date = balancingDate;

			return ae;
		}

		/// <summary>
		/// Adds the entry and links it to this collection without any checks, balance changes or
		/// save tracking; loading and the mirroring in onSave rely on this.
		/// </summary>
		internal AllocationEntry AddNonCascade(AllocationEntry allocation)
		{
			InnerList.Add(allocation);
			allocation.setCollection(this);
			return allocation;
		}

		public AllocationEntry Add(AllocationEntry allocation)
		{
			// An entry referring to the owner's own ID is refused before any lookup.
			if (allocation.TransactionID == owner.ID)
				throw new EvolutionException("A transaction cannot be allocated against itself.");

			// Comparing runtime types keeps customer and supplier transactions from being mixed.
			if (allocation.Transaction.GetType() != owner.GetType())
				throw new EvolutionException("{0} transactions cannot be allocated against {1} transactions.",
					allocation.Transaction.Module, owner.Module);

			//  One must be debit, credit or balanced/journal.
			if (allocation.Transaction.IsDebit == owner.IsDebit)
				throw new EvolutionException("Debit transactions can only be allocated against credit transactions.");

			if (allocation.Transaction.AccountID != owner.AccountID ||
				allocation.Transaction.Account.Module != owner.Account.Module)
				throw new EvolutionException("Only transactions belonging to the same account can be allocated.");

			//	Local currency transactions are presumed to have exchange rates of 0
			//  Foreign currency transactions are presumed to have their amount in the relevant currency
			double newOwnerTotal, newRefdTotal;
			// For foreign items the limits are checked on foreign totals against the maximum
			// foreign outstanding of both sides; local items use home amounts.
			if (allocation.Transaction.IsForeignTransaction)
			{
				newOwnerTotal = allocation.ForeignAmount + owner.Allocations.TotalForeignAllocation;
				newRefdTotal = allocation.ForeignAmount + allocation.Transaction.Allocations.TotalForeignAllocation;
				validateNewAmount(newOwnerTotal, owner.MaxForeignOutstanding, newRefdTotal, allocation.Transaction.MaxForeignOutstanding);
				// When the allocation clears either side in the foreign currency, the home amount
				// is reset to the smaller home outstanding, so a fully settled side also reaches
				// zero in home currency.
				if (allocation.ForeignAmount == Math.Abs(allocation.Transaction.ForeignOutstanding) ||
					allocation.ForeignAmount == Math.Abs(owner.ForeignOutstanding))
					allocation.Amount = Math.Min(Math.Abs(allocation.Transaction.Outstanding), Math.Abs(owner.Outstanding));
				// A balancing transaction is considered when the two rates differ, or when the
				// home amount does not equal the foreign amount at the owner's rate. For example,
				// 100 units at rate 12 against an owner at rate 10 gives 1200 against 1000.
				if (Utils.ExchangeRateCompare(allocation.Transaction.ExchangeRate, owner.ExchangeRate) != 0 ||
					!(allocation.Amount == Utils.FromCurrencyRounded(allocation.ForeignAmount, owner.ExchangeRate)))
					createBalancingTran(allocation);
			}
			else
			{
				newOwnerTotal = allocation.Amount + owner.Allocations.TotalAllocation;
				newRefdTotal = allocation.Amount + allocation.Transaction.Allocations.TotalAllocation;
				validateNewAmount(newOwnerTotal, owner.MaxOutstanding, newRefdTotal, allocation.Transaction.MaxOutstanding);
			}

			// Entries are stored and marked new only after validation passes, so a rejected add
			// leaves the collection and both balances untouched.
			AddNonCascade(allocation);
			newAllocs.Add(allocation);

			// Balances change right away, before Save, which is why AllocateOrder can watch
			// Outstanding fall while it loops.
			updateOutstanding(allocation);

			return allocation;
		}

		/// <summary>
		/// Both totals are compared against absolute maxima because credit transactions carry
		/// negative outstanding values; the referenced side is checked first.
		/// </summary>
		private void validateNewAmount(double newOwnerTotal, double ownerMax, double newReferencedTotal, double referencedMax)
		{
			//  The row is saved elsewhere - this just validates the new amount in memory
			if (Utils.CurrencyCompare(newReferencedTotal, Math.Abs(referencedMax)) > 0)
				throw new EvolutionException("The allocation entry could not be added since the new allocation value exceeds the referenced transaction's outstanding value.");

			if (Utils.CurrencyCompare(newOwnerTotal, Math.Abs(ownerMax)) > 0)
				throw new EvolutionException("The allocation entry could not be added since the new allocation value exceeds the transaction's outstanding value.");
		}

		/// <summary>
		/// Works out how much home currency the allocation should settle and the exchange
		/// difference left between the debit and credit sides. It then clones the referenced
		/// transaction into an unposted profit or loss entry for that difference and attaches it as
		/// the allocation's balancing transaction.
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
				creditTran = allocation.Transaction;
				debitTran = owner;
			}
			double amountToAdjust = 0;
			double differenceToApply;
			bool debitGTallocation;
			bool creditGTallocation;
			bool debitForeignGTallocationForeign;
			bool creditForeignGTallocationForeign;
			bool debitEQallocation;
			bool creditEQallocation;
			bool debitForeignEQallocationForeign;
			bool creditForeignEQallocationForeign;
			double allocAmountAtLowerRate;
			double exRateUsed, balancingAmount, roundingAmount;
			// When both sides owe the same foreign amount, the smaller home outstanding is
			// adjusted; otherwise the home outstanding of the side whose foreign balance equals
			// the allocation is used.
			if (Math.Abs(debitTran.ForeignOutstanding).Equals(Math.Abs(creditTran.ForeignOutstanding)))
				amountToAdjust = Math.Min(Math.Abs(debitTran.Outstanding), Math.Abs(creditTran.Outstanding));
			else
				amountToAdjust = (Math.Abs(debitTran.ForeignOutstanding).Equals(allocation.ForeignAmount) ?
								  Math.Abs(debitTran.Outstanding) : Math.Abs(creditTran.Outstanding));
			//
			debitGTallocation = Utils.CurrencyRound(Math.Abs(debitTran.Outstanding)) > allocation.Amount; 
			creditGTallocation = Utils.CurrencyRound(Math.Abs(creditTran.Outstanding)) > allocation.Amount;
			debitForeignGTallocationForeign = Utils.CurrencyRound(Math.Abs(debitTran.ForeignOutstanding)) > allocation.ForeignAmount;
			creditForeignGTallocationForeign = Utils.CurrencyRound(Math.Abs(creditTran.ForeignOutstanding)) > allocation.ForeignAmount;
			//
			debitEQallocation = Utils.CurrencyRound(Math.Abs(debitTran.Outstanding)) == allocation.Amount;
			creditEQallocation = Utils.CurrencyRound(Math.Abs(creditTran.Outstanding)) == allocation.Amount;
			//
			debitForeignEQallocationForeign = Utils.CurrencyRound(Math.Abs(debitTran.ForeignOutstanding)) == allocation.ForeignAmount;
			creditForeignEQallocationForeign = Utils.CurrencyRound(Math.Abs(creditTran.ForeignOutstanding)) == allocation.ForeignAmount;
			// Starting values: with a debit rate of 10, a credit rate of 12 and 100 foreign units,
			// allocAmountAtLowerRate is 1000 and roundingAmount is (12 - 10) × 100 = 200, a
			// positive difference that becomes an exchange profit.
			allocAmountAtLowerRate = Math.Min(debitTran.ExchangeRate, creditTran.ExchangeRate) * allocation.ForeignAmount;
			exRateUsed = (Math.Abs(debitTran.ForeignOutstanding).Equals(allocation.ForeignAmount) 
							? debitTran.ExchangeRate : creditTran.ExchangeRate);
			balancingAmount = exRateUsed * allocation.ForeignAmount;
			roundingAmount = Utils.ExchangeRateRound(creditTran.ExchangeRate - debitTran.ExchangeRate) * allocation.ForeignAmount;
			//find cut off amounts for exisitng and exact quanities
			if (debitForeignEQallocationForeign && creditForeignEQallocationForeign)
			    roundingAmount = Utils.CurrencyRound(creditTran.Credit - debitTran.Debit);
			// The adjustments below are skipped only when the rates are equal and both sides are
			// settled exactly in both currencies.
			if (!(debitTran.ExchangeRate == creditTran.ExchangeRate && debitForeignEQallocationForeign &&
					creditForeignEQallocationForeign && debitEQallocation && creditEQallocation))
			{
				//apply difference
				differenceToApply = Math.Abs(amountToAdjust) - balancingAmount;
				if ((debitTran.ExchangeRate == creditTran.ExchangeRate &&
						debitGTallocation && creditEQallocation &&
						debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
					(debitTran.ExchangeRate > creditTran.ExchangeRate &&
						debitGTallocation && creditEQallocation &&
						debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
					(debitTran.ExchangeRate == creditTran.ExchangeRate &&
						debitEQallocation && creditGTallocation &&
						debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
					(debitTran.ExchangeRate > creditTran.ExchangeRate &&
						debitEQallocation && creditGTallocation &&
						debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
					(debitTran.ExchangeRate > creditTran.ExchangeRate &&
						debitEQallocation && creditEQallocation &&
						debitForeignEQallocationForeign && creditForeignGTallocationForeign))
					differenceToApply = balancingAmount - Math.Abs(amountToAdjust);
				// In these exact-settlement cases a small gap (see
				// AddForeignBalanceRoundingDifference) is added to the settled home amount, so the
				// cleared side reaches zero.
				if (AddForeignBalanceRoundingDifference((debitTran.ExchangeRate == creditTran.ExchangeRate &&
															debitGTallocation && creditEQallocation &&
															debitForeignEQallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate == creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignEQallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate < creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignEQallocationForeign && creditForeignEQallocationForeign),
						differenceToApply))
					allocAmountAtLowerRate += differenceToApply;
				// In these cases a small gap is added to the exchange difference itself, not to
				// the settled amount.
				if (AddForeignBalanceRoundingDifference((debitTran.ExchangeRate == creditTran.ExchangeRate &&
															debitGTallocation && creditEQallocation &&
															debitForeignGTallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate < creditTran.ExchangeRate &&
															debitGTallocation && creditEQallocation &&
															debitForeignGTallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate == creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
														(debitTran.ExchangeRate > creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
														(debitTran.ExchangeRate < creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignGTallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate > creditTran.ExchangeRate &&
															debitGTallocation && creditEQallocation &&
															debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
														(debitTran.ExchangeRate > creditTran.ExchangeRate &&
															debitEQallocation && creditEQallocation &&
															debitForeignEQallocationForeign && creditForeignGTallocationForeign) ||
														(debitTran.ExchangeRate < creditTran.ExchangeRate &&
															debitEQallocation && creditEQallocation &&
															debitForeignGTallocationForeign && creditForeignEQallocationForeign) ||
														(debitTran.ExchangeRate == creditTran.ExchangeRate &&
															debitEQallocation && creditGTallocation &&
															debitForeignGTallocationForeign && creditForeignEQallocationForeign),
						differenceToApply))
					roundingAmount += differenceToApply;
				if ((debitTran.ExchangeRate < creditTran.ExchangeRate &&
					debitEQallocation && creditGTallocation &&
					debitForeignEQallocationForeign && creditForeignGTallocationForeign))
				{
					allocAmountAtLowerRate += differenceToApply;
					roundingAmount -= differenceToApply;
				}
				if ((debitTran.ExchangeRate > creditTran.ExchangeRate &&
					debitGTallocation && creditEQallocation &&
					debitForeignGTallocationForeign && creditForeignEQallocationForeign))
				{
					allocAmountAtLowerRate += differenceToApply;
					roundingAmount += differenceToApply;
				}
				if ((debitTran.ExchangeRate > creditTran.ExchangeRate &&
					debitEQallocation && creditGTallocation &&
					debitForeignEQallocationForeign && creditForeignEQallocationForeign))
					allocAmountAtLowerRate += roundingAmount;
				if ((debitTran.ExchangeRate > creditTran.ExchangeRate &&
					debitGTallocation && creditEQallocation &&
					debitForeignEQallocationForeign && creditForeignEQallocationForeign) ||
					(debitTran.ExchangeRate < creditTran.ExchangeRate &&
					debitGTallocation && creditEQallocation &&
					debitForeignEQallocationForeign && creditForeignEQallocationForeign))
					allocAmountAtLowerRate += (roundingAmount * -1.00);
			}
			// Truncation means only a whole difference creates a balancing transaction; otherwise
			// the allocation keeps the amount computed in Add.
			if (!Utils.Truncate(roundingAmount).Equals(0))  // only create a balancing transaction if an amount exists to balance
			{
				DrCrTransaction exchangeGLAcc = null;
				// The allocation settles at the lower rate's value, and the balancing transaction
				// carries the rest.
				allocation.Amount = allocAmountAtLowerRate;
				//  Set the module from the drcr sub type
				if (allocation.Transaction is CustomerTransaction)
				{
					exchangeGLAcc = (CustomerTransaction) allocation.Transaction.Clone();
					// The clone keeps the referenced transaction's account and currency; the
					// module ID marks it as an AR or AP transaction.
					exchangeGLAcc.ModID = ModuleID.ARTx;
				}
				else
				{
					exchangeGLAcc = (SupplierTransaction) allocation.Transaction.Clone();
					exchangeGLAcc.ModID = ModuleID.APTx;
				}
				// A positive difference uses the profit code and account, a negative one the loss
				// code and account, and the amount is always posted as a positive value.
				if (roundingAmount > 0)
				{
					if (exchangeGLAcc is CustomerTransaction)
					{
						exchangeGLAcc.TransactionCode = Defaults.AccountsReceivable.ExchangeProfitTransactionCode;
						((CustomerTransaction) exchangeGLAcc).OverrideCreditAccount =
							new GLAccount(GetPEXControlAccount(exchangeGLAcc));
					}
					else
					{
						exchangeGLAcc.TransactionCode = Defaults.AccountsPayable.ExchangeProfitTransactionCode;
						((SupplierTransaction) exchangeGLAcc).OverrideDebitAccount =
							new GLAccount(GetPEXControlAccount(exchangeGLAcc));
					}
					exchangeGLAcc.Amount = roundingAmount;
				}
				else
				{
					if (exchangeGLAcc is CustomerTransaction)
					{
						exchangeGLAcc.TransactionCode = Defaults.AccountsReceivable.ExchangeLossTransactionCode;
						((CustomerTransaction) exchangeGLAcc).OverrideCreditAccount =
							new GLAccount(GetLEXControlAccount(exchangeGLAcc));
					}
					else
					{
						exchangeGLAcc.TransactionCode = Defaults.AccountsPayable.ExchangeLossTransactionCode;
						((SupplierTransaction) exchangeGLAcc).OverrideDebitAccount =
							new GLAccount(GetLEXControlAccount(exchangeGLAcc));
					}
					exchangeGLAcc.Amount = -roundingAmount;
				}
				exchangeGLAcc.Reference = owner.Reference;
				exchangeGLAcc.Description = exchangeGLAcc.TransactionCode.Description;
				// Caller-supplied reference and description take precedence over the owner's
				// reference and the transaction code's description.
				if (allocation.BalancingReference != null)
					exchangeGLAcc.Reference = allocation.BalancingReference;
				if (allocation.BalancingDescription != null)
					exchangeGLAcc.Description = allocation.BalancingDescription;
				// A non-taxable exchange code clears the tax rate copied from the cloned
				// transaction.
				if (!exchangeGLAcc.TransactionCode.AsTransactionCode.Taxable) exchangeGLAcc.TaxRate = null;
				exchangeGLAcc.Date = DateTime.Today;
				allocation.BalancingTransaction = exchangeGLAcc;
			}
		}

		/// <summary>
		/// True only when the case applies and the rounded absolute gap lies in (0, 0.50]. For
		/// example, 0.30 returns true, while 0.60 or 0 returns false, so larger gaps are never
		/// absorbed as rounding.
		/// </summary>
		private bool AddForeignBalanceRoundingDifference(bool isFullyAllocated, double outstandingDiff)
		{
			return isFullyAllocated && Utils.CurrencyRound(Math.Abs(outstandingDiff)) != 0.00 &&
					Utils.CurrencyRound(Math.Abs(outstandingDiff)) <= 0.50;
		}

		/// <summary>
		/// Subtracts the entry from each side's absolute balance and restores the sign of that
		/// side's MaxOutstanding. For example, an owner with MaxOutstanding -500 and outstanding
		/// -500 minus 200 becomes -300.
		/// </summary>
		private void updateOutstanding(AllocationEntry allocation)
		{
			double newOwnerOutstanding  = Math.Abs(owner.Outstanding) - allocation.Amount;
			double newOwnerForeignOutstanding  = Math.Abs(owner.ForeignOutstanding) - allocation.ForeignAmount;
			if (owner.MaxOutstanding < 0)
			{
				newOwnerOutstanding = -newOwnerOutstanding;
				newOwnerForeignOutstanding = -newOwnerForeignOutstanding;
			}
			owner.Outstanding = newOwnerOutstanding;
			owner.ForeignOutstanding = newOwnerForeignOutstanding;

			double newRefdOutstanding = Math.Abs(allocation.Transaction.Outstanding) - allocation.Amount;
			double newRefdForeignOutstanding = Math.Abs(allocation.Transaction.ForeignOutstanding) - allocation.ForeignAmount;
			if (allocation.Transaction.MaxOutstanding < 0)
			{
				newRefdOutstanding = -newRefdOutstanding;
				newRefdForeignOutstanding = -newRefdForeignOutstanding;
			}
			allocation.Transaction.Outstanding = newRefdOutstanding;
			allocation.Transaction.ForeignOutstanding = newRefdForeignOutstanding;
		}

		/// <summary>
		/// Uses the customer or supplier group's foreign profit account when it is set. Otherwise
		/// it uses the second account of the default exchange-profit code, or 0 when no such code
		/// is configured.
		/// </summary>
		private int GetPEXControlAccount(DrCrTransaction transaction)
		{
			DrCrAccount customer;
			if (transaction is CustomerTransaction)
			{
				customer = (Customer) transaction.Account;
				if (((Customer) customer).Group != null && ((Customer) customer).Group.ForeignProfitAccountID != 0)
				    return ((Customer) customer).Group.ForeignProfitAccountID;
				else
					return Defaults.AccountsReceivable.ExchangeProfitTransactionCode != null ? Defaults.AccountsReceivable.ExchangeProfitTransactionCode.Account2ID : 0;
			}
			else
			{
				customer = (Supplier) transaction.Account;
				if (((Supplier) customer).Group != null && ((Supplier) customer).Group.ForeignProfitAccountID != 0)
				    return ((Supplier) customer).Group.ForeignProfitAccountID;
				else
					return Defaults.AccountsPayable.ExchangeProfitTransactionCode != null ? Defaults.AccountsPayable.ExchangeProfitTransactionCode.Account2ID : 0;
			}
		}

		/// <summary>
		/// Same fallback order as GetPEXControlAccount, using the group's loss account and the
		/// default exchange-loss code.
		/// </summary>
		private int GetLEXControlAccount(DrCrTransaction transaction)
		{
			DrCrAccount customer;
			if (transaction is CustomerTransaction)
			{
				customer = (Customer)transaction.Account;
				if (((Customer)customer).Group != null && ((Customer)customer).Group.ForeignLossAccountID != 0)
					return ((Customer)customer).Group.ForeignLossAccountID;
				else
					return Defaults.AccountsReceivable.ExchangeLossTransactionCode != null ? Defaults.AccountsReceivable.ExchangeLossTransactionCode.Account2ID : 0;
			}
			else
			{
				customer = (Supplier)transaction.Account;
				if (((Supplier)customer).Group != null && ((Supplier)customer).Group.ForeignLossAccountID != 0)
					return ((Supplier)customer).Group.ForeignLossAccountID;
				else
					return Defaults.AccountsPayable.ExchangeLossTransactionCode != null ? Defaults.AccountsPayable.ExchangeLossTransactionCode.Account2ID : 0;
			}
		}

		/// <summary>
		/// Clears an allocation collection of all allocations, raising surrounding events when and if necessary. 
		/// </summary>
		protected override void OnClear()
		{
			// CollectionBase.Clear calls OnClear first, so each entry goes through RemoveAt(0):
			// balances are restored and removals queued for Save. A locked entry throws here,
			// because this path does not force removal.
			while (InnerList.Count > 0)
				RemoveAt(0);
		}

		internal void RemoveNonCascade(AllocationEntry allocation)
		{
			InnerList.Remove(allocation);
		}

		/// <summary>
		/// Matches by object reference, or by ID when the transaction has one; it returns right
		/// after removing so the enumerator is never advanced over a changed list, and it throws if
		/// nothing matches.
		/// </summary>
		internal void RemoveNonCascade(DrCrTransaction tran)
		{
			foreach (AllocationEntry ae in this)
			{
				if (tran == ae.Transaction || (tran.ID != 0 && ae.TransactionID == tran.ID)) 
				{
					RemoveNonCascade(ae);
					return;
				}
			}
			throw new EvolutionException(
				String.Format("Allocation error: expected to find transaction with id '{0}' in allocation collection of transaction with id '{1}'", tran.ID, owner.ID));
		}

		public void Remove(DrCrTransaction tran)
		{
			foreach (AllocationEntry ae in this)
			{
				// The break is needed because Remove changes InnerList, and continuing the foreach
				// would invalidate its enumerator; no match is silently ignored.
				if (tran == ae.Transaction || (tran.ID != 0 && ae.TransactionID == tran.ID))
				{
					Remove(ae);
					break;
				}
			}
		}

		public void Remove(AllocationEntry allocation)
		{
			Remove(allocation, false);
		}

		internal void Remove(AllocationEntry allocation, bool force)
		{
			if (!allocation.AllowRemove && !force)
				throw new EvolutionException("Allocation cannot be removed.");

			RemoveNonCascade(allocation);

			// An entry added since the last Save is just dropped from newAllocs, since nothing was
			// written for it; a stored entry is queued so Save can undo its mirror and its
			// balancing transaction.
			if (newAllocs.Contains(allocation))
				newAllocs.Remove(allocation);
			else
				removedAllocs.Add(allocation);

			// The reverse of updateOutstanding: the amounts are added back to the absolute
			// balances and the sign of each side's MaxOutstanding is reapplied.
			double newOwnerOutstanding  = Math.Abs(owner.Outstanding) + allocation.Amount;
			double newOwnerForeignOutstanding  = Math.Abs(owner.ForeignOutstanding) + allocation.ForeignAmount;
			if (owner.MaxOutstanding < 0)
			{
				newOwnerOutstanding = -newOwnerOutstanding;
				newOwnerForeignOutstanding = -newOwnerForeignOutstanding;
			}
			owner.Outstanding = newOwnerOutstanding;
			owner.ForeignOutstanding = newOwnerForeignOutstanding;

			double newRefdOutstanding = Math.Abs(allocation.Transaction.Outstanding) + allocation.Amount;
			double newRefdForeignOutstanding = Math.Abs(allocation.Transaction.ForeignOutstanding) + allocation.ForeignAmount;
			if (allocation.Transaction.MaxOutstanding < 0)
			{
				newRefdOutstanding = -newRefdOutstanding;
				newRefdForeignOutstanding = -newRefdForeignOutstanding;
			}
			allocation.Transaction.Outstanding = newRefdOutstanding;
			allocation.Transaction.ForeignOutstanding = newRefdForeignOutstanding;
		}

		/// <summary>
		/// Sums the home amounts and rounds once at the end; Add uses this total for its limit
		/// check.
		/// </summary>
		public double TotalAllocation
		{
			get
			{
				double t = 0;
				foreach (AllocationEntry ae in this)
				{
					t += ae.Amount;
				}
				return Utils.CurrencyRound(t);
			}
		}

		public double TotalForeignAllocation
		{
			get
			{
				double t = 0;
				foreach (AllocationEntry ae in this)
				{
					t += ae.ForeignAmount;
				}
				return Utils.CurrencyRound(t);
			}
		}

		/// <summary>
		/// Removes the element at the specified <c>index</c> of the <c>List</c>.
		/// </summary>
		/// <param name="index"> The (zero-based) index of the element to remove.</param>
		internal void RemoveAt(int index, bool force)
		{
			Remove(this[index], force);
		}

		public void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		/// <summary>
		/// Finds the position of the first entry with the given transaction ID and removes it
		/// there; an unknown ID does nothing.
		/// </summary>
		internal void RemoveAt(long transactionID, bool force)
		{
			int i = 0;
			bool found = false;
			foreach (AllocationEntry al in this)
			{
				if (al.TransactionID == transactionID)
				{
					found = true;
					break;
				}
				i += 1;
			}
			if (found) Remove(this[i], force);
		}

		public void RemoveAt(long transactionID)
		{
			int i = 0;
			bool found = false;
			foreach (AllocationEntry al in this)
			{
				if (al.TransactionID == transactionID)
				{
					found = true;
					break;
				}
				i += 1;
			}
			if (found) Remove(this[i]);
		}

		public void Save()
		{
			try
			{
				//  Ensure this occurs atomically.
				bool newtransaction = DatabaseContext.BeginTran();
				onSave();
				if (newtransaction) DatabaseContext.CommitTran();
			}
			catch (System.Exception ex)
			{
				// Any failure rolls back the whole database transaction and is rethrown, but the
				// in-memory balances and lists are not restored.
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		private void onSave()
		{

			StringBuilder newAllocData = new StringBuilder();

			// Balancing transactions are posted and their allocations saved first, so their
			// entries already exist when the referenced transaction's collection is written below.
			foreach (AllocationEntry allocation in newAllocs)
			{
				//  Do the old transaction first - if we don't, the allocations for the new one will be saved and the
				//  allocation will only then be added to the old one.
				if (allocation.BalancingTransaction != null && !allocation.BalancingTransaction.IsPosted)
				{
					allocation.BalancingTransaction.PostExchangeRateAdjustment();

					//  Make sure the allocation exists on the other side of the allocation
					bool transactionsAreOpposite = DrCrTransaction.AreOpposite(owner, allocation.BalancingTransaction);
					AllocationEntry balAlloc = new AllocationEntry(allocation.BalancingTransaction, allocation.BalancingTransaction.Amount);
					balAlloc.AllowRemove = false;
					if (transactionsAreOpposite)
						AddNonCascade(balAlloc);
					else
						allocation.Transaction.Allocations.AddNonCascade(balAlloc);

					//  Set the allocation on the balancing transaction
					balAlloc = new AllocationEntry();
					balAlloc.Amount = allocation.BalancingTransaction.Amount;
					if (allocation.BalancingTransaction is CustomerTransaction)
					{
						// Dates: for AR the profit entry takes the earlier of the owner and
						// allocation dates and the loss entry the later one; AP does the reverse.
						if (allocation.BalancingTransaction.TransactionCode == Defaults.AccountsReceivable.ExchangeProfitTransactionCode)
							//  Profit/loss is of lesser ex rate.  Use earlier date.
							balAlloc.Date = Utils.MinDate(owner.Date, allocation.Date);
						else
							balAlloc.Date = Utils.MaxDate(owner.Date, allocation.Date);
					}
					else	//  AP
					{
						if (allocation.BalancingTransaction.TransactionCode == Defaults.AccountsPayable.ExchangeProfitTransactionCode)
							balAlloc.Date = Utils.MaxDate(owner.Date, allocation.Date);
						else
							balAlloc.Date = Utils.MinDate(owner.Date, allocation.Date);
					}
					if (transactionsAreOpposite)
						balAlloc.Transaction = owner;
					else
						balAlloc.Transaction = allocation.Transaction;
					balAlloc.AllowRemove = false;

					AllocationCollection balancingAllocCol = allocation.BalancingTransaction.Allocations;
					balancingAllocCol.AddNonCascade(balAlloc);
					// The balancing transaction's own balance is reduced here, because
					// AddNonCascade does not touch balances.
					balancingAllocCol.updateOutstanding(balAlloc);
					balancingAllocCol.Save();
				}

				// Mirrors the entry onto the other transaction with the owner's ID and date.
				// AddNonCascade keeps it out of that collection's newAllocs, so its Save only
				// rewrites the string and does not cascade back.
				AllocationEntry newAlloc = allocation.Transaction.Allocations.AddNonCascade(
					new AllocationEntry(owner.ID, allocation.Amount, allocation.ForeignAmount, owner.Date));
				newAlloc.BalancingTransaction = allocation.BalancingTransaction;
				allocation.Transaction.Allocations.Save();
			}
			newAllocs.Clear();

			//  Update the allocation data string on the owner to include all the allocations
			foreach (AllocationEntry allocation in this)
			{
				// Segments are joined with a pipe, matching the Split('|') in the constructor.
				if (newAllocData.Length>0) newAllocData.Append("|");
				newAllocData.AppendFormat(CultureInfo.InvariantCulture, "I={0};A={1};D={2:yyyyMMdd}", allocation.TransactionID, allocation.Amount, allocation.Date);
				// The F part is written only for a non-zero foreign amount, and L only when the
				// balancing transaction is opposite the owner, so each link is stored on one side.
				if (allocation.ForeignAmount != 0)
					newAllocData.AppendFormat(CultureInfo.InvariantCulture, ";F={0}", allocation.ForeignAmount);
				if (allocation.BalancingTransaction != null && allocation.BalancingTransaction.IsOpposite(owner))
					newAllocData.AppendFormat(";L={0}", allocation.BalancingTransactionID);
			}

			// The owner's string and its current balances are written together, so the stored
			// outstanding values match the entries just serialized.
			owner.WriteAllocationData(newAllocData.ToString(), owner.Outstanding, owner.ForeignOutstanding);

			// and now deal with the removed Allocations.
			foreach(AllocationEntry allocation in removedAllocs)
			{
				if (allocation.BalancingTransaction != null)
				{
					//  We have to reverse this allocation as well.  No direct reversal possible on the linked allocation.
					//  So remove the balancing transaction's allocation and create another balancing transaction.
					DrCrTransaction oldBalancingTransaction = allocation.BalancingTransaction;
					// Clearing the link first keeps later reads of this entry from reaching the
					// old balancing transaction.
					allocation.BalancingTransaction = null;		//  Break the link

					//  Make reversal of the balanced transaction
					DrCrTransaction rev = (DrCrTransaction) oldBalancingTransaction.Clone();
					// The reversal posts the negated total of the original's debit and credit; the
					// asterisk marks its reference.
					rev.Amount = -(oldBalancingTransaction.Debit + oldBalancingTransaction.Credit);
					rev.Reference += "*";
					rev.Description = "Reversal of " + rev.Description;
					rev.PostExchangeRateAdjustment();
					//  Remove the allocation on the old balancing transaction, and add one to the reversal.
					oldBalancingTransaction.Allocations.RemoveAt(0, true);
					// Unlike the mirroring above, this goes through the full Add, so the reversal
					// is validated and balances are adjusted before the save.
					oldBalancingTransaction.Allocations.Add(rev);
					oldBalancingTransaction.Allocations.Save();
				}

				// Removes the mirrored entry for the owner from the other transaction; it throws
				// if that mirror is missing.
				allocation.Transaction.Allocations.RemoveNonCascade(owner);
				allocation.Transaction.Allocations.Save();
			}
			removedAllocs.Clear();
		}

		/// <summary>
		/// Returns the home amount of the first entry for the given transaction ID, or 0 when there
		/// is none.
		/// </summary>
		public double ReturnAllocatedAmount(long index)
		{
			double zeroAmount = 0;
			foreach (AllocationEntry al in this)
			{
				if (al.TransactionID == index)
				{
					return al.Amount;
				}
			}
			return  zeroAmount;
		}

		/// <summary>
		/// Returns detached copies holding only ID, amount, date and foreign amount. They have no
		/// collection or balancing link, so their Transaction getter cannot resolve objects.
		/// </summary>
		public AllocationEntry[] ReturnAllocations()
		{
			AllocationEntry[] allocationToSend = new AllocationEntry[this.Count];
			int index = 0;
			foreach (AllocationEntry al in this)
			{
				AllocationEntry sendAllocation = new AllocationEntry();
				sendAllocation.TransactionID = al.TransactionID;
				sendAllocation.Amount = al.Amount;
				sendAllocation.Date = al.Date;
				sendAllocation.ForeignAmount = al.ForeignAmount;
				allocationToSend[index] = sendAllocation;
				index += 1;
			}
			return allocationToSend;
		}
	}
}
