using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.Contracts.Models;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Builds the richer transaction detail (lines + VAT/tax breakdown) that callers request via
/// <c>IncludeLineItems</c> / <c>IncludeTaxInfo</c>, from the fiscal lines of a transaction.
///
/// VAT is split per rate and per category (the service code, falling back to the G/L account, then "AR").
/// Effective rates are percentage points (15.00 not 0.15).
/// </summary>
public static class FiscalSummary
{
    /// <summary>Lines → the contract <see cref="TransactionLineItem"/> shape (VAT-inclusive amounts, 1-based line order).</summary>
    public static List<TransactionLineItem> ToLineItems(IReadOnlyList<FiscalLine> lines) =>
        lines.Select((line, i) => new TransactionLineItem
        {
            ServiceType = line.ServiceCode ?? line.GLAccount ?? "AR",
            Description = line.Description,
            Amount = line.Amount,
            VatAmount = line.VatAmount,
            TaxRate = line.TaxRate,
            GLAccount = line.GLAccount,
            ServiceCode = line.ServiceCode,
            AllocationTarget = line.AllocationTarget,
            Currency = line.Currency,
            Quantity = line.Quantity,
            UnitPrice = line.UnitPrice,
            LineNumber = i + 1,
        }).ToList();

    /// <summary>
    /// Lines → a populated <see cref="TaxInfo"/> with the by-rate and by-category VAT breakdown, the total VAT,
    /// and the compliance flags. Returns empty breakdowns and zero VAT when there are no lines.
    /// </summary>
    public static TaxInfo ToTaxInfo(IReadOnlyList<FiscalLine> lines)
    {
        // Line amounts are VAT-inclusive, so the base is the amount less its VAT. For example,
        // 115.00 with 15.00 VAT gives a base of 100.00. Rate groups are ordered ascending, so a
        // zero rate comes first.
        var byRate = lines.GroupBy(l => l.TaxRate).OrderBy(g => g.Key)
            .Select(g => new VatByRate
            {
                Rate = g.Key,
                BaseAmount = g.Sum(l => l.Amount - l.VatAmount),
                VatAmount = g.Sum(l => l.VatAmount),
            })
            .ToList();

        // This uses the same category fallback as ToLineItems, so the categories here match the
        // ServiceType on each line item. The effective rate is VAT over base in percentage points.
        // For example, 15.00 over 100.00 gives 15.00. A zero base gives 0 rather than dividing by
        // zero.
        var byCategory = lines
            .GroupBy(l => l.ServiceCode ?? l.GLAccount ?? "AR").OrderBy(g => g.Key)
            .Select(g => new VatByCategory
            {
                Category = g.Key,
                BaseAmount = g.Sum(l => l.Amount - l.VatAmount),
                VatAmount = g.Sum(l => l.VatAmount),
            })
            .Select(c => c with { EffectiveRate = c.BaseAmount == 0 ? 0m : Math.Round(c.VatAmount / c.BaseAmount * 100m, 2) })
            .ToList();

        // This is the sum over all lines, so it equals the sum of either breakdown.
        var totalVat = lines.Sum(l => l.VatAmount);

        // RequiresFiscalization is set on every result, including one built from no lines.
        return new TaxInfo
        {
            TotalVatAmount = totalVat,
            VatByRates = byRate,
            VatByCategories = byCategory,
            ComplianceFlags = new TaxComplianceFlags
            {
                RequiresFiscalization = true,
                HasZeroRatedItems = lines.Any(l => l.TaxRate == 0m),
            }
        };
    }
}
