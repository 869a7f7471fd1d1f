using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>One debit bill: the ledger entry plus how much of it is paid and
/// how much is still owed.</summary>
public sealed record OwedBill(LedgerEntry Bill, decimal Paid, decimal Owed);

/// <summary>The customer's full standing: every bill and whether it is
/// settled, the signed net, and any unapplied credit.</summary>
public sealed record AccountStanding
{
    /// <summary>
    /// Every debit bill in (Date, TransactionId) order — settled, partial and
    /// outstanding alike — with its <see cref="OwedBill.Paid"/> and
    /// <see cref="OwedBill.Owed"/>.
    /// </summary>
    public IReadOnlyList<OwedBill> Bills { get; init; } = Array.Empty<OwedBill>();

    /// <summary>The signed sum of every ledger entry's net — the customer's raw balance.</summary>
    public decimal Balance { get; init; }

    /// <summary>Credit (or receipt) the bills did not absorb.</summary>
    public decimal UnappliedCredit { get; init; }
}

/// <summary>
/// Derives a customer's <see cref="AccountStanding"/> from its ledger entries.
/// </summary>
public static class DerivedOpenItems
{
    /// <summary>
    /// Applies the sum of all credits (payments and credit notes) to the debit
    /// bills oldest first; whatever credit is left over is the unapplied credit.
    /// </summary>
    public static AccountStanding Derive(IEnumerable<LedgerEntry> entries)
    {
        if (entries is null)
        {
            throw new ArgumentNullException(nameof(entries));
        }

        List<LedgerEntry> all = entries.ToList();
        // Every credit line, payment or credit note alike, goes into one pool before any bill is
        // visited, so the pool does not depend on which bill a receipt was meant for.
        decimal creditPool = all.Where(e => e.Net < 0).Sum(e => -e.Net);
        List<OwedBill> bills = new();
        // Oldest first, with the transaction id breaking ties between same-day bills, so that
        // identical input always yields the same split.
        foreach (LedgerEntry bill in all.Where(e => e.Net > 0).OrderBy(e => e.Date).ThenBy(e => e.TransactionId))
        {
            // A bill takes at most its own net, so the pool never goes negative; once it reaches
            // zero, every later bill stays fully owed.
            decimal paid = Math.Min(creditPool, bill.Net);
            creditPool -= paid;
            bills.Add(new OwedBill(bill, paid, bill.Net - paid));
        }

        return new AccountStanding
        {
            Bills = bills,
            Balance = all.Sum(e => e.Net),
            UnappliedCredit = creditPool,
        };
    }

    /// <summary>
    /// Derives <see cref="AccountStanding.Bills"/> oldest debit first, taking
    /// each bill's owed amount from Sage's own <see cref="LedgerEntry.Outstanding"/>
    /// (capped to the bill's net, never negative), then reconciles
    /// <see cref="AccountStanding.UnappliedCredit"/> as
    /// <c>max(0, Σ Owed − Balance)</c>.
    /// </summary>
    public static AccountStanding FromLedger(IEnumerable<LedgerEntry> entries)
    {
        if (entries is null)
        {
            throw new ArgumentNullException(nameof(entries));
        }

        List<LedgerEntry> all = entries.ToList();

        List<OwedBill> bills = all
            .Where(e => e.Net > 0)
            .OrderBy(e => e.Date)
            .ThenBy(e => e.TransactionId)
            .Select(e =>
            {
                // Sage's Outstanding is clamped to the range 0 to Net. For example, a Net of 100
                // with an Outstanding of 130 gives Owed 100 and Paid 0, and an Outstanding of -5
                // gives Owed 0.
                decimal owedOnBill = Math.Max(0, Math.Min(e.Outstanding, e.Net));
                return new OwedBill(e, e.Net - owedOnBill, owedOnBill);
            })
            .ToList();

        decimal balance = all.Sum(e => e.Net);
        decimal owed = bills.Sum(b => b.Owed);
        // Unapplied credit is the gap between the sum of Owed and the balance. With Owed 300 and
        // Balance 250, 50 is unapplied. When the balance exceeds the sum of Owed, the result is
        // floored at zero rather than going negative.
        decimal unapplied = Math.Max(0, owed - balance);

        return new AccountStanding
        {
            Bills = bills,
            Balance = balance,
            UnappliedCredit = unapplied,
        };
    }

}
