using System;
using System.Collections.Generic;
using System.Linq;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Derives the fiscal lines of an authorised sale from its allocation plan.
/// Each allocation pro-rates the invoice's own lines into the amount covered
/// (exact to the cent); any uncovered residual becomes an explicitly narrated
/// "Payment on account" line.
/// </summary>
public static class FiscalLineDeriver
{
    /// <summary>
    /// The narration of the residual line.
    /// </summary>
    public const string OnAccountDescription = "Payment on account";

    /// <summary>
    /// Derives one <see cref="FiscalLine"/> per invoice line per allocation, in
    /// allocation order, followed by zero/one on-account line for any residual.
    /// Errors when an allocated invoice has no line detail rather than treating
    /// it as zero-rated.
    /// </summary>
    /// <param name="invoiceLines">Per ledger transaction id, the invoice lines
    /// as Sage stores them. Debit lines absent for a transaction id are errors,
    /// not zero-rated output.</param>
    /// <param name="onAccountTaxRate">Tax rate for the residual line; zero lets
    /// <see cref="VatFromInclusive"/> produce zero tax.</param>
    public static ErrorOr<IReadOnlyList<FiscalLine>> Derive(
        AllocationPlan plan,
        IReadOnlyDictionary<long, IReadOnlyList<SourceInvoiceLine>> invoiceLines,
        decimal onAccountTaxRate = 0m)
    {
        if (plan is null)
        {
            throw new ArgumentNullException(nameof(plan));
        }

        if (invoiceLines is null)
        {
            throw new ArgumentNullException(nameof(invoiceLines));
        }

        List<FiscalLine> derived = new();

        foreach (PlannedAllocation allocation in plan.Allocations)
        {
            // A missing key leaves lines null, and DeriveForAllocation turns that into an error
            // instead of throwing here.
            invoiceLines.TryGetValue(allocation.TransactionId, out IReadOnlyList<SourceInvoiceLine>? lines);
            ErrorOr<IReadOnlyList<FiscalLine>> lineDetail = DeriveForAllocation(allocation, lines, plan.Currency);
            if (lineDetail.IsError)
            {
                // The first allocation without line detail fails the whole derivation, so no
                // partial set of lines is ever returned.
                return lineDetail.Errors;
            }

            derived.AddRange(lineDetail.Value);
        }

        // Only a positive residual gets an on-account line; a zero or negative residual adds
        // nothing.
        if (plan.Residual > 0)
        {
            derived.Add(MakeLine(OnAccountDescription, plan.Residual, onAccountTaxRate, null, null, null, plan.Currency));
        }

        return ErrorOrFactory.From<IReadOnlyList<FiscalLine>>(derived);
    }

    private static ErrorOr<IReadOnlyList<FiscalLine>> DeriveForAllocation(
        PlannedAllocation allocation,
        IReadOnlyList<SourceInvoiceLine>? lines,
        string currency)
    {
        // Only positive lines take part, because they are the weights for DistributeProRata, which
        // needs a positive sum.
        List<SourceInvoiceLine>? debits = lines?
            .Where(l => l.Amount > 0)
            .ToList();
        decimal inclusiveTotal = debits?.Sum(l => l.Amount) ?? 0m;

        if (debits is null || debits.Count == 0 || inclusiveTotal <= 0)
        {
            return Error.Validation(
                "Sage.Validation",
                $"No line detail for settled document {allocation.Reference} " +
                $"(id {allocation.TransactionId}), so the tax on {allocation.Amount:0.00} cannot be " +
                "determined. Refusing rather than declaring it zero-rated — resolve the read failure and retry the fiscalisation.");
        }

        IReadOnlyList<decimal> apportioned = DistributeProRata(
            allocation.Amount,
            debits.Select(l => l.Amount).ToList());

        List<FiscalLine> derived = new(debits.Count);
        for (int i = 0; i < debits.Count; i++)
        {
            // A line can receive zero cents when the allocation is small relative to its weight,
            // and such lines are dropped from the output.
            if (apportioned[i] == 0)
            {
                continue; // nothing apportioned to this line.
            }

            SourceInvoiceLine source = debits[i];
            derived.Add(MakeLine(
                source.Description,
                apportioned[i],
                source.TaxRate,
                source.GLAccount,
                source.ServiceCode,
                allocation.Reference,
                currency,
                quantity: source.Quantity.HasValue && source.Amount != 0
                    ? Math.Round(source.Quantity.Value * apportioned[i] / source.Amount, 4, MidpointRounding.AwayFromZero)
                    : source.Quantity,
                unitPrice: source.UnitPrice));
        }

        return ErrorOrFactory.From<IReadOnlyList<FiscalLine>>(derived);
    }

    private static FiscalLine MakeLine(
        string description,
        decimal amount,
        decimal taxRate,
        string? glAccount,
        string? serviceCode,
        string? allocationTarget,
        string currency = "",
        decimal? quantity = null,
        decimal? unitPrice = null) =>
        new()
        {
            Quantity = quantity,
            UnitPrice = unitPrice,
            Description = description,
            Amount = amount,
            TaxRate = taxRate,
            VatAmount = VatFromInclusive(amount, taxRate),
            GLAccount = glAccount,
            ServiceCode = serviceCode,
            AllocationTarget = allocationTarget,
            Currency = currency,
        };

    /// <summary>
    /// Backs the tax out of a tax-inclusive amount: <c>incl * rate / (100 + rate)</c>,
    /// rounded to the cent. Zero-rated amounts yield zero tax.
    /// </summary>
    public static decimal VatFromInclusive(decimal inclusiveAmount, decimal taxRate) =>
        taxRate <= 0
            ? 0m
            : Math.Round(inclusiveAmount * taxRate / (100m + taxRate), 2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Splits <paramref name="total"/> across <paramref name="weights"/> (positive,
    /// the lines' own amounts) in proportion, distributing leftover cents by
    /// largest remainder so the parts sum to the total exactly.
    /// </summary>
    public static IReadOnlyList<decimal> DistributeProRata(decimal total, IReadOnlyList<decimal> weights)
    {
        if (weights.Count == 0)
        {
            return Array.Empty<decimal>();
        }

        decimal weightSum = weights.Sum();
        if (weightSum <= 0)
        {
            throw new ArgumentException("Weights must sum to a positive amount.", nameof(weights));
        }

        // The work is done in whole cents, so a total with fractions of a cent is rounded away
        // from zero first. The parts then sum to that rounded total, not to the raw input.
        long totalCents = ToCents(total);
        // For example, 10.00 split over weights 1, 1 and 1 gives 333.33 raw cents each, floored to
        // 333, leaving 1 cent over.
        decimal[] raw = weights.Select(w => totalCents * w / weightSum).ToArray();
        long[] cents = raw.Select(r => (long)Math.Floor(r)).ToArray();

        // Each floor drops less than one cent, so the leftover is smaller than the number of
        // weights, and Take hands at most one extra cent to each part.
        int leftover = (int)(totalCents - cents.Sum());
        // The largest fractional remainder wins the extra cent, and ties go to the lower index. In
        // the example above, the first part becomes 3.34 and the others stay at 3.33.
        foreach (int i in Enumerable.Range(0, raw.Length)
                     .OrderByDescending(i => raw[i] - Math.Floor(raw[i]))
                     .ThenBy(i => i)
                     .Take(leftover))
        {
            cents[i]++;
        }

        return cents.Select(c => c / 100m).ToList();
    }

    private static long ToCents(decimal amount) => (long)Math.Round(amount * 100m, 0, MidpointRounding.AwayFromZero);
}
