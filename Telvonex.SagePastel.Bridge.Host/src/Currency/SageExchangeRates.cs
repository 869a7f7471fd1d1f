using System;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>The rate chosen for a single date lookup.</summary>
public sealed record SageRateSelection(decimal Rate, DateTime RateDate);

/// <summary>
/// Picks the value from an Evolution rate-table row that is used to value a foreign receipt. The selling rate
/// is used; a row whose buying and selling rates diverge is refused rather than silently resolved.
/// </summary>
public static class SageExchangeRates
{
    /// <returns>The value to use, or a <see cref="Error"/> when the spec forbids a silent guess.</returns>
    public static ErrorOr<SageRateSelection> Choose(decimal buyingRate, decimal sellingRate, DateTime rateDate, string currency)
    {
        // A zero or negative selling rate counts as no rate, because the selling rate is the one
        // returned.
        if (sellingRate <= 0)
        {
            return Error.Validation("Sage.Validation",
                $"The Evolution rate table's row for '{currency}' on {rateDate:yyyy-MM-dd} has no usable " +
                $"selling rate ({sellingRate}). Capture the day's rate in Evolution before posting foreign receipts.");
        }
        // A buying rate of zero or less counts as not captured, so only the selling rate is used.
        // Rows with equal rates pass.
        if (buyingRate > 0 && buyingRate != sellingRate)
        {
            return Error.Validation("Sage.Validation",
                $"The Evolution rate table's row for '{currency}' on {rateDate:yyyy-MM-dd} has diverging buying " +
                $"({buyingRate}) and selling ({sellingRate}) rates. Which side values a receipt is an accounting " +
                $"decision — confirm it with the council and align the rates (or this guard) before posting.");
        }
        return new SageRateSelection(sellingRate, rateDate);
    }

    /// <summary>
    /// The separate "Sage.RateMissing" code lets callers tell a missing row apart from an unusable
    /// one.
    /// </summary>
    public static Error MissingRate(string currency, DateTime transactionDate) =>
        Error.Validation("Sage.RateMissing",
            $"The Evolution rate table has no '{currency}' rate effective on {transactionDate:yyyy-MM-dd}, so the " +
            $"receipt's home value cannot be determined. Capture the day's rate in Evolution (the council's rate, " +
            $"not a market or payer rate) and retry — the bridge never guesses a rate and never posts at 1:1.");
}
