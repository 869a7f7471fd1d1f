/*
 * Serves the read-only counter calls as handlers that take the listener context, the service
 * provider and the route values, and that fetch their services from the provider on each call.
 * Each SQL-backed handler asks the Evolution reader for data. On failure it writes the reader's
 * first error as problem+json and stops; otherwise it reshapes the result and writes it as 200
 * JSON. The reshaping adds values from configuration: the matching mode and open items for
 * standing, the fund for debtors and the tax class for billing codes. Receipt routes come from
 * configuration alone, with no SQL call.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Allocation;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Sql;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// Read-only counter calls: account standing, changed accounts, debtors, billing codes and
/// receipt routes. None of them writes a posting.
/// </summary>
public static class CounterReadEndpoints
{
    /// <summary>
    /// Standing <b>with its per-invoice ledger</b> — the balance <i>and</i> the open items, each
    /// with its amount, what has been paid and what is still owed.
    /// </summary>
    public static async Task StandingAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues values)
    {
        // The route value is trimmed before lookup, so ' 1001 ' and '1001' read the same account.
        var accountNumber = values.Get("accountNumber").Trim();
        var sql     = sp.GetRequiredService<IEvolutionSqlReader>();
        var config  = sp.GetRequiredService<BridgeConfig>();
        var resolver = sp.GetRequiredService<ICompanyDatabaseResolver>();

        // The optional currency query value is passed as given, or null when absent, and the same
        // value also drives the database resolve below.
        var ledger = await sql.GetAccountLedgerAsync(accountNumber, ctx.Request.QueryString["currency"], CancellationToken.None).ConfigureAwait(false);
        if (ledger.IsError) { await EndpointHelpers.WriteErrorAsync(ctx, ledger.FirstError).ConfigureAwait(false); return; }

        // The matching mode is decided per account from the configured mode and whether the
        // account is balance forward.
        var derived = ReceiptMatching.ForAccount(
            config.Pastel.EffectiveMatchingMode, ledger.Value.IsBalanceForward)
            == MatchingMode.DerivedOpenItems;
        // Derived mode rebuilds the open items from the raw entries with Derive, and otherwise
        // FromLedger takes them from the ledger entries. Both give the balance, the unapplied
        // credit and the per-bill paid and owed figures used below.
        var standing = derived
            ? DerivedOpenItems.Derive(ledger.Value.Entries)
            : DerivedOpenItems.FromLedger(ledger.Value.Entries);

        // The resolved database supplies the home currency code, and the resolver supplies the
        // multi-database flag, for each item's transaction id.
        var db = resolver.Resolve(ctx.Request.QueryString["currency"]);
        var response = new AccountStandingResponse
        {
            AccountNumber = ledger.Value.AccountNumber,
            CustomerName = ledger.Value.CustomerName,
            CurrencyCode = ledger.Value.CurrencyCode,
            Balance = standing.Balance,
            UnappliedCredit = standing.UnappliedCredit,
            Source = derived ? "Derived" : "Ledger",
            IsBalanceForward = ledger.Value.IsBalanceForward,
            AsAt = DateTimeOffset.UtcNow,
            // Fully settled bills are left out; the rest keep the order they came in.
            Items = [.. standing.Bills
                .Where(b => b.Owed > 0m)
                .Select(b => new StandingItem
                {
                    TransactionId = EvolutionTransactionId.Create(
                        b.Bill.TransactionId, db.HomeCurrencyCode, resolver.IsMultiDatabase),
                    Date = b.Bill.Date,
                    Reference = b.Bill.Reference,
                    TransactionCode = b.Bill.TransactionCode,
                    Service = b.Bill.Service,
                    Amount = b.Bill.Net,
                    Paid = b.Paid,
                    Owed = b.Owed,
                })],
        };
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, response).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns one page of changed accounts. A missing or blank body becomes a default request,
    /// which must still pass the range checks below.
    /// </summary>
    public static async Task ChangedAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var query = await EndpointHelpers.ReadJsonBodyAsync<ChangedAccountsQueryRequest>(ctx.Request).ConfigureAwait(false)
                ?? new ChangedAccountsQueryRequest();
        // A page size of 0 or 50001 is rejected, and so is a cursor of -1. A size from 1 to 50000
        // with a cursor of 0 or more goes on to the reader.
        if (query.PageSize is <= 0 or > 50000 || query.AfterCursor < 0)
        {
            await EndpointHelpers.WriteValidationAsync(ctx, "PageSize must be 1–50000 and AfterCursor non-negative.").ConfigureAwait(false);
            return;
        }
        var reader = sp.GetRequiredService<IEvolutionSqlReader>();
        // The validated query goes to the reader unchanged, and the reader's page is written as
        // returned.
        var result = await reader.GetChangedAccountsAsync(query, CancellationToken.None).ConfigureAwait(false);
        if (result.IsError) { await EndpointHelpers.WriteErrorAsync(ctx, result.FirstError).ConfigureAwait(false); return; }
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, result.Value).ConfigureAwait(false);
    }

    /// <summary>
    /// The current debtor set, one page per call.
    /// </summary>
    public static async Task DebtorsAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        // As with changed accounts, an absent body falls back to a default request, but the page
        // size cap here is 5000 rather than 50000.
        var query = await EndpointHelpers.ReadJsonBodyAsync<DebtorsQueryRequest>(ctx.Request).ConfigureAwait(false) ?? new DebtorsQueryRequest();
        if (query.PageSize is <= 0 or > 5000)
        {
            await EndpointHelpers.WriteValidationAsync(ctx, "PageSize must be between 1 and 5000.").ConfigureAwait(false);
            return;
        }
        var reader = sp.GetRequiredService<IEvolutionSqlReader>();
        var config = sp.GetRequiredService<BridgeConfig>();
        var page = await reader.GetDebtorsAsync(query, CancellationToken.None).ConfigureAwait(false);
        if (page.IsError) { await EndpointHelpers.WriteErrorAsync(ctx, page.FirstError).ConfigureAwait(false); return; }

        // Fund is stamped bridge-side, row by row, from each row's own account number.
        var stamped = page.Value with
        {
            Debtors = page.Value.Debtors
                .Select(d => d with { Fund = config.Pastel.ExtractFund(d.AccountNumber) ?? string.Empty })
                .ToList(),
        };
        // The written page keeps the reader's other fields unchanged. An account for which
        // ExtractFund yields null gets an empty Fund rather than null.
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, stamped).ConfigureAwait(false);
    }

    /// <summary>Every billing code and its tax class.</summary>
    public static async Task BillingCodesAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var currency = ctx.Request.QueryString["currency"];
        var sql = sp.GetRequiredService<IEvolutionSqlReader>();
        var config = sp.GetRequiredService<BridgeConfig>();
        // The currency query value, null when absent, is handed to the reader as is.
        var result = await sql.GetBillingCodesAsync(currency, CancellationToken.None).ConfigureAwait(false);
        if (result.IsError) { await EndpointHelpers.WriteErrorAsync(ctx, result.FirstError).ConfigureAwait(false); return; }

        // Tax classes are stamped bridge-side from the configured tax rules.
        var classified = result.Value.Select(c =>
        {
            // ClassifyService is keyed on the code alone. Its class is sent as the enum's name
            // string with the percent rate alongside, and each record is copied with these two
            // fields set rather than changed in place.
            var (cls, rate) = config.Pastel.Tax.ClassifyService(c.Code);
            return c with { TaxClass = cls.ToString(), TaxRatePercent = rate };
        }).ToList();

        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK,
            new BillingCodesResponse { Codes = classified }).ConfigureAwait(false);
    }

    /// <summary>The configured receipt routes, trimmed; rows without a provider or a
    /// transaction code are skipped.</summary>
    public static Task ReceiptRoutesAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        // Built from configuration alone, so it returns the write task directly instead of
        // awaiting it.
        var config = sp.GetRequiredService<BridgeConfig>();
        // A route needs a non-blank provider and transaction code, which are trimmed directly,
        // while the optional fields become empty strings when null. Currency is also upper-cased,
        // so ' usd ' is returned as 'USD'.
        var routes = config.Pastel.ReceiptRoutes
            .Where(r => r is not null
                        && !string.IsNullOrWhiteSpace(r.Provider)
                        && !string.IsNullOrWhiteSpace(r.TransactionCode))
            .Select(r => new ReceiptRouteEntry
            {
                Fund = (r.Fund ?? string.Empty).Trim(),
                Provider = r.Provider.Trim(),
                Location = (r.Location ?? string.Empty).Trim(),
                Currency = (r.Currency ?? string.Empty).Trim().ToUpperInvariant(),
                TransactionCode = r.TransactionCode.Trim(),
                Description = (r.Description ?? string.Empty).Trim(),
            })
            .ToList();
        return ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK,
            new ReceiptRoutesResponse { Routes = routes });
    }
}
