using System;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>
/// Books a payment tendered in one currency against an account kept in another:
/// the tender amount is converted into the account currency through the home
/// currency, so it can be recorded as the invoice's own value in that currency.
///
/// Pure so the conversion rule is unit-tested without a Sage database.
/// </summary>
public static class CrossCurrencyTender
{
    /// <summary>
    /// Converts a tender amount (in <paramref name="tenderCurrency"/>) into the
    /// account currency via the council's rate table:
    /// <list type="bullet">
    ///   <item>RatePerHome is what ONE unit of the currency costs in the home
    ///         currency; so home = amount × RatePerHome.</item>
    ///   <item>account = home ÷ RatePerHome(account), rounded to 2 places.</item>
    /// </list>
    /// Either side being home skips its rate (home has no table entry).
    /// </summary>
    public static ErrorOr<CrossCurrencyBooking> Convert(
        decimal tenderAmount, string tenderCurrency, string accountCurrency, string homeCurrency,
        decimal? tenderRatePerHome, decimal? accountRatePerHome)
    {
        // Zero or negative tenders are refused before any rate is looked at, so a missing rate
        // never masks an invalid amount.
        if (tenderAmount <= 0)
            return Error.Validation("Sage.Validation", "Payment amount must be greater than zero.");

        bool tenderIsHome = Eq(tenderCurrency, homeCurrency);
        bool bookIsHome = Eq(accountCurrency, homeCurrency);
        // A rate is only required for a side that is not home; a zero or negative rate is treated
        // as missing, which also keeps the division below from dividing by zero.
        if (!tenderIsHome && (tenderRatePerHome is null or <= 0))
            return Error.Validation("Sage.Validation",
                $"Cross-currency tender needs the council's table rate for '{tenderCurrency}' and none is usable.");
        if (!bookIsHome && (accountRatePerHome is null or <= 0))
            return Error.Validation("Sage.Validation",
                $"Cross-currency tender needs the council's table rate for '{accountCurrency}' and none is usable.");

        // Example: 100 tendered at RatePerHome 13.5 gives 1350 home; with an account rate of 27
        // that books 50.00.
        decimal home = tenderIsHome ? tenderAmount : tenderAmount * tenderRatePerHome!.Value;
        decimal book = bookIsHome
            ? Math.Round(home, 2, MidpointRounding.AwayFromZero)
            : Math.Round(home / accountRatePerHome!.Value, 2, MidpointRounding.AwayFromZero);

        // A tiny tender can round to 0.00 in the account currency (e.g. 0.004 home at rate 1),
        // which cannot be booked as a receipt.
        if (book <= 0)
            return Error.Validation("Sage.Validation",
                $"Tender of {tenderAmount} {tenderCurrency} converts to 0.00 {accountCurrency} at the "
                + "council's rates; the receipt cannot be booked.");

        return new CrossCurrencyBooking(
            book,
            $"Cross-currency tender: {tenderAmount} {tenderCurrency} booked as {book} {accountCurrency} "
            + $"(via {homeCurrency}: tender rate {tenderRatePerHome?.ToString() ?? "home"}, "
            + $"account rate {accountRatePerHome?.ToString() ?? "home"}).");
    }

    /// <summary>
    /// Currency codes compare case-insensitively and ignore surrounding whitespace; two nulls count
    /// as equal.
    /// </summary>
    private static bool Eq(string? a, string? b) =>
        string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
}
