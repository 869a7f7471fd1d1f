/*
 * Checks a receipt against the install's currency mode and the customer's account currency. It
 * returns either a home-currency decision with no conversion, or a foreign decision whose home
 * amount is the foreign amount times the rate, rounded to cents. The checks run in a fixed order:
 * amount, single-currency mode, customer match, then the rate's presence and sign. Each failure
 * returns a validation error rather than throwing.
 */
using System;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

public static class MultiCurrencyResolver
{
    public sealed record Decision(
        decimal HomeAmount,
        bool IsForeign,
        string? TransactionCurrency,
        decimal? ForeignAmount,
        decimal? ExchangeRate,
        string Summary);

    public static ErrorOr<Decision> Resolve(
        decimal amount, string transactionCurrency, string? customerCurrency, string homeCurrency,
        decimal? exchangeRate, CurrencyMode mode = CurrencyMode.Resolve)
    {
        if (amount <= 0)
        {
            return Error.Validation("Sage.Validation", "Payment amount must be greater than zero.");
        }

        var txn = Normalize(transactionCurrency);
        var home = Normalize(homeCurrency);
        // A blank customer currency falls back to home, so a home receipt passes the match check
        // below while a foreign one fails it.
        var customer = string.IsNullOrWhiteSpace(customerCurrency) ? home : Normalize(customerCurrency!);
        var foreign = !EqualsCi(txn, home);

        if (foreign && mode == CurrencyMode.SingleCurrency)
        {
            return Error.Validation("Sage.Validation",
                $"Receipt currency '{transactionCurrency}' is not this install's currency ('{homeCurrency}'), and the bridge is " +
                "declared CurrencyMode=SingleCurrency. If this company genuinely takes foreign payments it runs the multi-currency " +
                "module — declare CurrencyMode=MultiCurrencyModule; otherwise the payment was routed to the wrong install.");
        }
        // The comparison ignores case and surrounding spaces, so "usd" matches "USD ".
        if (!EqualsCi(txn, customer))
        {
            return Error.Validation("Sage.Validation",
                $"Receipt currency '{transactionCurrency}' does not match the customer account's currency '{customerCurrency}'. " +
                $"In the Sage multi-currency module a receipt must be denominated in the customer's own currency; route the payment " +
                $"to the account that matches, or correct the request currency.");
        }

        // Home receipts return before the rate checks, so any supplied rate is ignored and the
        // foreign fields stay null.
        if (!foreign)
        {
            return new Decision(amount, false, null, null, null, $"Home-currency receipt ({home}). No FX conversion.");
        }

        if (exchangeRate is null)
        {
            return Error.Validation("Sage.Validation",
                $"Exchange rate is required when the receipt currency ('{transactionCurrency}') differs from the company home currency " +
                $"('{homeCurrency}'). The adapter resolves it from the company's own Evolution rate table at the transaction date — " +
                "reaching here without one means no rate is maintained for that currency/date. Capture the rate in Sage before reposting.");
        }
        if (exchangeRate <= 0)
        {
            return Error.Validation("Sage.Validation", "Exchange rate must be greater than zero.");
        }

        // For example, 100 at rate 18.4567 gives 1845.67, and 0.125 at rate 1 gives 0.13 because
        // midpoints round away from zero.
        var homeAmount = Math.Round(amount * exchangeRate.Value, 2, MidpointRounding.AwayFromZero);
        return new Decision(homeAmount, true, txn, amount, exchangeRate,
            $"Foreign receipt {amount} {txn} @ rate {exchangeRate} (home per foreign) " +
            $"→ {homeAmount} {home} in the home book.");
    }

    /// <summary>
    /// Null becomes empty and surrounding spaces are dropped, but case is kept, so comparisons
    /// still go through EqualsCi.
    /// </summary>
    private static string Normalize(string? s) => s?.Trim() ?? string.Empty;

    private static bool EqualsCi(string? a, string? b) =>
        string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
}
