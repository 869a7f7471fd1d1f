using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

// The built copy of OpenItem and PlannedAllocation is in AllocateReceiptHandler.cs.
#if HOST_COPIES
/// <summary>An open invoice as Pastel reports it, ordered for allocation.</summary>
public sealed record OpenItem
{
    public long TransactionId { get; init; }
    public string Reference { get; init; } = string.Empty;
    public DateTimeOffset Date { get; init; }
    public decimal OutstandingInDocumentCurrency { get; init; }
    public string Currency { get; init; } = string.Empty;
    public decimal ExchangeRate { get; init; }
}

public sealed record PlannedAllocation
{
    public long TransactionId { get; init; }
    public string Reference { get; init; } = string.Empty;
    public decimal Amount { get; init; }
    public decimal OutstandingBefore { get; init; }
    public string Currency { get; init; } = string.Empty;
    public decimal ExchangeRate { get; init; }
}

#endif

public sealed record AllocationPlan
{
    public IReadOnlyList<PlannedAllocation> Allocations { get; init; } =
        Array.Empty<PlannedAllocation>();
    public decimal Residual { get; init; }
    /// <summary>
    /// The receipt's currency. A plan only books invoices in this currency;
    /// foreign-currency invoices are listed in <see cref="SkippedForCurrency"/>.
    /// </summary>
    public string Currency { get; init; } = string.Empty;
    /// <summary>
    /// Outstanding invoices left unallocated because they are in another
    /// currency than the receipt.
    /// </summary>
    public IReadOnlyList<OpenItem> SkippedForCurrency { get; init; } =
        Array.Empty<OpenItem>();
}

/// <summary>
/// Pure oldest-first allocation. Kept free of the SDK so it is unit-testable.
/// </summary>
public static class AllocationPlanner
{
    /// <summary>
    /// Allocates <paramref name="amount"/> across the outstanding invoices
    /// in <paramref name="openItems"/>, oldest first.
    ///
    /// Only invoices in <paramref name="currency"/> are touched; invoices in
    /// any other currency are listed in
    /// <see cref="AllocationPlan.SkippedForCurrency"/> and left unallocated.
    ///
    /// The sum of allocation amounts plus the residual equals
    /// <paramref name="amount"/>.
    /// </summary>
    public static AllocationPlan Plan(
        decimal amount,
        IEnumerable<OpenItem> openItems,
        string currency = "")
    {
        if (amount <= 0m)
            throw new ArgumentOutOfRangeException(
                nameof(amount), "Receipt amount must be positive.");
        // A null sequence is refused up front; a positive amount with no eligible invoices is not
        // an error, it comes back whole as the residual.
        if (openItems is null) throw new ArgumentNullException(nameof(openItems));

        var allocations = new List<PlannedAllocation>();
        var skipped = new List<OpenItem>();
        var remaining = amount;

        var eligible = new List<OpenItem>();
        foreach (var item in openItems)
        {
            // Settled or credit items (zero or negative outstanding) are dropped entirely, so they
            // appear in neither the allocations nor the skipped list.
            if (item.OutstandingInDocumentCurrency <= 0m) continue;

            // The default empty currency matches only items whose currency is also empty or null,
            // since both sides are compared as empty strings.
            if (!SameCurrency(item.Currency, currency))
            {
                skipped.Add(item);
                continue;
            }
            eligible.Add(item);
        }
        // Transaction id breaks ties between invoices of the same date, so the order, and which
        // invoice is left part-paid, is the same on every run.
        var ordered = eligible
            .OrderBy(i => i.Date)
            .ThenBy(i => i.TransactionId);

        foreach (var item in ordered)
        {
            // Once the receipt is used up, later invoices get no zero-amount rows.
            if (remaining <= 0m) break;

            var outstanding = item.OutstandingInDocumentCurrency;
            // Example: 150 against invoices of 100 then 80 books 100 and then 50, leaving residual
            // 0; the second invoice stays 30 outstanding.
            var take = Math.Min(remaining, outstanding);

            allocations.Add(new PlannedAllocation
            {
                TransactionId = item.TransactionId,
                Reference = item.Reference,
                Amount = take,
                OutstandingBefore = outstanding,
                Currency = item.Currency,
                ExchangeRate = item.ExchangeRate,
            });
            // Amounts are in the invoice's document currency, which equals the receipt's because
            // only same-currency items reach here.
            remaining -= take;
        }

        return new AllocationPlan
        {
            Allocations = allocations,
            Residual = remaining,
            Currency = currency,
            SkippedForCurrency = skipped,
        };
    }

    /// <summary>
    /// Case-insensitive so "zar" and "ZAR" count as one currency.
    /// </summary>
    private static bool SameCurrency(string a, string b) =>
        string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
}
