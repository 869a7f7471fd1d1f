using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Rebuilds the per-service VAT lines from a lump-sum VAT amount that arrived with its service lines, using
/// the configured service rates, and checks that they reconcile with the recorded VAT.
///
/// "Service lines carry the revenue; the remaining line carries the tax." Deterministic, and it fails closed: a
/// reconciliation miss is a rejection, never a silent fit-to-footing. Goes through
/// <see cref="BridgeConfig.TaxSection.ServiceRates"/> only.
/// </summary>
public static class VatReconstructor
{
    /// <param name="lines">Source invoice lines: income rows plus the VAT carrier lines.</param>
    /// <param name="tax">The deployed site's tax configuration.</param>
    /// <returns>
    /// The service lines rewritten as VAT-inclusive amounts with the rate each one implies. The lump VAT lines
    /// are not among them. When tax handling is disabled or there is no VAT carrier, the lines are returned
    /// unchanged.
    /// </returns>
    public static ErrorOr<IReadOnlyList<SourceInvoiceLine>> Reconstruct(IReadOnlyList<SourceInvoiceLine> lines, BridgeConfig.TaxSection tax)
    {
        if (lines == null) throw new ArgumentNullException(nameof(lines));
        if (tax is null) throw new ArgumentNullException(nameof(tax));

        // When tax is disabled, the original list comes back unchanged, carrier lines included.
        if (!tax.IsEnabled) return ErrorOrFactory.From(lines);

        var carriers = lines.Where(l => IsCarrier(l, tax)).ToList();
        if (carriers.Count == 0) return ErrorOrFactory.From(lines); // nothing lump-sum-only about this invoice

        // Several carrier lines are summed into one VAT total.
        var vatTotal = carriers.Sum(l => l.Amount);
        var services = lines.Where(l => !IsCarrier(l, tax)).ToList();
        if (services.Count == 0)
            return Error.Validation("Sage.Validation", "Invoice carries a VAT line but no service lines to distribute it across.");

        // A mix of pre-rated lines and a lump VAT line is rejected, because the lump VAT would
        // otherwise be counted twice.
        if (services.Any(l => l.TaxRate > 0m))
            return Error.Validation("Sage.Validation", "Invoice carries both a lump VAT line and lines with their own tax rate; "
                + "per-line VAT reconstruction cannot be applied unambiguously.");

        // Because of the check above, each line's own rate is zero here, so the rates always come
        // from configuration.
        var rates = services.Select(l => ResolveRate(l, tax)).ToList();
        var lineVat = new decimal[services.Count];
        // The per-line VAT is rounded away from zero to cents. For example, 99.99 at 15 gives
        // 14.9985, which rounds to 15.00.
        for (var i = 0; i < services.Count; i++)
            lineVat[i] = Math.Round(services[i].Amount * rates[i] / 100m, 2, MidpointRounding.AwayFromZero);

        var lineVatSum = lineVat.Sum();
        var delta = vatTotal - lineVatSum;
        // The tolerance is inclusive, so a difference exactly equal to it is accepted.
        if (Math.Abs(delta) > tax.ReconciliationTolerance)
            return Error.Validation("Sage.Validation",
                $"VAT reconstruction did not reconcile: configured service rates imply {lineVatSum:0.00} but the invoice's VAT line is {vatTotal:0.00} " +
                $"(difference {delta:0.00}, tolerance {tax.ReconciliationTolerance:0.00}). The service tax configuration does not match what was charged.");

        // Any remaining difference within tolerance is absorbed by the largest line, so the lines still sum to
        // the recorded VAT.
        if (delta != 0m)
        {
            var largest = 0;
            // On equal amounts the first line wins. Every line's VAT can be zero, for example when
            // all rates are zero, and then line 0 takes the delta.
            for (var i = 1; i < lineVat.Length; i++) if (lineVat[i] > lineVat[largest]) largest = i;
            lineVat[largest] += delta;
        }

        var rewritten = new List<SourceInvoiceLine>(services.Count);
        for (var i = 0; i < services.Count; i++)
            rewritten.Add(services[i] with { Amount = services[i].Amount + lineVat[i], TaxRate = rates[i] });

        return ErrorOrFactory.From<IReadOnlyList<SourceInvoiceLine>>(rewritten);
    }

    /// <summary>
    /// Whether an invoice line is the lump-sum VAT carrier, as opposed to a service or income line. Identified
    /// by the line's service code or G/L account against the configured carrier sets.
    /// </summary>
    private static bool IsCarrier(SourceInvoiceLine line, BridgeConfig.TaxSection tax) =>
        (!string.IsNullOrWhiteSpace(line.ServiceCode)
            && tax.VatCarrierCodes.Any(c => string.Equals(c, line.ServiceCode, StringComparison.OrdinalIgnoreCase)))
        || (!string.IsNullOrWhiteSpace(line.GLAccount)
            && tax.VatCarrierAccounts.Any(a => string.Equals(a, line.GLAccount, StringComparison.OrdinalIgnoreCase)));

    /// <summary>
    /// The rate to apply to a service line: the invoice's own rate if it has one, else the configured rate for
    /// its service code, else for its income account, else the wildcard, else zero.
    /// </summary>
    public static decimal ResolveRate(SourceInvoiceLine line, BridgeConfig.TaxSection tax)
    {
        // A line's own positive rate takes precedence over configuration. A zero or negative rate
        // falls through to the configured rates.
        if (line.TaxRate > 0m) return line.TaxRate;
        if (!string.IsNullOrWhiteSpace(line.ServiceCode) && tax.ServiceRates.TryGetValue(line.ServiceCode, out var byCode)) return byCode;
        if (!string.IsNullOrWhiteSpace(line.GLAccount) && tax.ServiceRates.TryGetValue(line.GLAccount, out var byGl)) return byGl;
        // Without a "*" entry, an unconfigured line gets 0%. Such a line adds no VAT, so its VAT
        // must be made up by the other lines or the invoice fails reconciliation.
        return tax.ServiceRates.TryGetValue("*", out var wildcard) ? wildcard : 0m;
    }
}
