using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ErrorOr;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>
/// One row of a Sage company's Currency (enquiries) table: the per-database
/// currency link Sage assigns and the case-sensitive code (ISO, or anything the
/// operator loaded) plus its display symbol.
/// </summary>
public sealed record DiscoveredCurrency(int CurrencyLink, string CurrencyCode, string CurrencySymbol);

/// <summary>
/// How a Sage database actually uses currencies: the number of foreign-currency
/// AR rows and the date of its newest AR transaction.
/// </summary>
public sealed record CurrencyUsage(long ForeignRowCount, DateTime? LastTransactionDate);

/// <summary>
/// Thrown at startup when a Sage database's home-currency symbol cannot be
/// reconciled with configuration (home currency mismatch, or a
/// SingleCurrency/DatabasePerCurrency declaration that contradicts what Sage
/// actually posts) — the bridge would fiscalise and price in the wrong currency
/// otherwise.
/// </summary>
public sealed class CurrencyReconciliationException : Exception
{
    public CurrencyReconciliationException(string message) : base(message) { }
}

/// <summary>
/// Per-database Sage ground truth for currency handling. The Currency enquiries
/// table (one per company database) is the source for which currencies a
/// database posts, reconciled against the configured home currency and
/// currency mode.
/// </summary>
public sealed class CurrencyDiscovery
{
    /// <summary>
    /// How long a database's NEWEST AR transaction may be before discovery warns
    /// that it looks abandoned.
    /// </summary>
    internal static readonly TimeSpan DormancyThreshold = TimeSpan.FromDays(90);

    private readonly ICompanyDatabaseResolver _resolver;
    private readonly ICurrencyProbe _probe;
    private readonly CurrencyMode _mode;
    private readonly ILogger<CurrencyDiscovery> _logger;
    private volatile IReadOnlyCollection<string> _discoveredCurrencyCodes = Array.Empty<string>();

    public CurrencyDiscovery(
        ICompanyDatabaseResolver resolver,
        ICurrencyProbe probe,
        BridgeConfig.PastelSection pastel,
        ILogger<CurrencyDiscovery> logger)
    {
        _resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
        _probe = probe ?? throw new ArgumentNullException(nameof(probe));
        _mode = (pastel ?? throw new ArgumentNullException(nameof(pastel))).CurrencyMode;
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Currencies discovered by the most recent reconciliation run, across every
    /// resolved Sage database. Empty before the first successful reconciliation.
    /// </summary>
    public IReadOnlyCollection<string> DiscoveredCurrencyCodes => _discoveredCurrencyCodes;

    /// <summary>
    /// Pure home-currency reconciliation, unit-testable without SQL: when both
    /// the discovered home symbol and the configured HomeCurrencyCode are
    /// present, they must agree (through the configured symbol map) or startup
    /// fails — otherwise the bridge would fiscalise the database's home
    /// currency as though it were the configured one (tax declared in the wrong
    /// currency). A missing home symbol on either side skips reconciliation.
    /// </summary>
    public static ErrorOr<Success> ReconcileHomeCurrency(
        string databaseName,
        string? discoveredSymbol,
        string? mappedIso,
        string? configuredHomeCurrencyCode)
    {
        // A missing value on either side is not a mismatch, so a database whose home symbol cannot
        // be read still starts.
        if (string.IsNullOrWhiteSpace(discoveredSymbol))
            return Result.Success;
        if (string.IsNullOrWhiteSpace(configuredHomeCurrencyCode))
            return Result.Success;

        // A null mappedIso never equals a non-blank configured code, so a symbol absent from the
        // map fails startup rather than passing.
        if (string.Equals(mappedIso?.Trim(), configuredHomeCurrencyCode.Trim(),
                          StringComparison.OrdinalIgnoreCase))
            return Result.Success;

        return Error.Conflict(
            "Sage.Conflict",
            $"Home-currency mismatch on Sage database '{databaseName}': its home currency symbol is "
            + $"'{discoveredSymbol.Trim()}', which maps to ISO '{mappedIso?.Trim()}', but the bridge is "
            + $"configured with HomeCurrencyCode '{configuredHomeCurrencyCode.Trim()}'. The bridge "
            + "fiscalises to ZIMRA in the configured currency, so this would declare tax in the wrong "
            + "currency. Fix Pastel.CurrencySymbolMap (so the symbol maps to the right ISO code) or "
            + "Pastel.HomeCurrencyCode (so it matches the database) before starting the service.");
    }

    /// <summary>
    /// Pure mode reconciliation, unit-testable without SQL: the declared
    /// CurrencyMode must match what the database actually posts. SingleCurrency
    /// or DatabasePerCurrency with foreign-currency AR rows in a database is a
    /// contradiction, since that database runs the multi-currency module.
    /// </summary>
    public static ErrorOr<Success> ReconcileUsage(
        CurrencyMode mode, string databaseName, CurrencyUsage? usage)
    {
        // No usage reading (probe failed / schema gap): skip, like the home
        // currency check — absence is not a contradiction.
        if (usage is null || usage.ForeignRowCount == 0)
            return Result.Success;

        // MultiCurrencyModule falls through to success, so foreign rows only conflict with the two
        // single-currency-per-database modes.
        if (mode == CurrencyMode.SingleCurrency)
            return Error.Conflict(
                "Sage.Conflict",
                $"CurrencyMode is SingleCurrency, but Sage database '{databaseName}' contains "
                + $"{usage.ForeignRowCount} foreign-currency AR rows (iCurrencyID <> 0) — this company runs "
                + "the Sage multi-currency module. Set CurrencyMode=MultiCurrencyModule (and configure "
                + "HomeCurrencyCode/CurrencySymbolMap for it) before starting the service.");
        if (mode == CurrencyMode.DatabasePerCurrency)
            return Error.Conflict(
                "Sage.Conflict",
                $"CurrencyMode is DatabasePerCurrency, but routed Sage database '{databaseName}' contains "
                + $"{usage.ForeignRowCount} foreign-currency AR rows (iCurrencyID <> 0). Per-currency routing "
                + "assumes each database is single-currency; a database serving several currencies runs the "
                + "multi-currency module. This is usually one database wrongly split across two currency "
                + "mappings — set CurrencyMode=MultiCurrencyModule with that database as the default instead.");

        return Result.Success;
    }

    /// <summary>
    /// Discovers the currencies of every resolved Sage database
    /// (default + each mapped currency's database) and reconciles discovered
    /// metadata against configuration. Returns the union of discovered currency
    /// codes.
    /// </summary>
    public async Task<ErrorOr<IReadOnlyCollection<string>>> DiscoverAndReconcileAsync(CancellationToken ct)
    {
        // The default database always comes first; mapped currencies that resolve to the same
        // database name (case-insensitive) are probed once.
        var targets = new List<ResolvedDatabase> { _resolver.Default };
        foreach (var currency in _resolver.MappedCurrencies)
        {
            var db = _resolver.Resolve(currency);
            if (!targets.Any(t => string.Equals(t.CompanyDatabase, db.CompanyDatabase, StringComparison.OrdinalIgnoreCase)))
                targets.Add(db);
        }

        // Case-insensitive set, so "USD" and "usd" from different databases are reported once, in
        // sorted order.
        var discoveredCodes = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (var db in targets)
        {
            IReadOnlyDictionary<int, DiscoveredCurrency> currencyTable;
            try
            {
                currencyTable = await _probe.ReadCurrencyTableAsync(db, ct).ConfigureAwait(false);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
            {
                // The Currency enquiries table is the preferred source but not
                // guaranteed present; schema variation must not abort startup.
                _logger.LogWarning(ex, "Currency-table discovery failed for database {Database}; skipping its foreign currencies.", db.CompanyDatabase);
                // A failed table read still lets home and usage reconciliation run for this
                // database.
                currencyTable = new Dictionary<int, DiscoveredCurrency>();
            }
            foreach (var currency in currencyTable.Values)
                if (!string.IsNullOrWhiteSpace(currency.CurrencyCode))
                    discoveredCodes.Add(currency.CurrencyCode.Trim());

            string? homeSymbol;
            try
            {
                homeSymbol = await _probe.ReadHomeCurrencySymbolAsync(db, ct).ConfigureAwait(false);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
            {
                _logger.LogWarning(ex, "Home-currency discovery failed for database {Database}; skipping reconciliation for it.", db.CompanyDatabase);
                homeSymbol = null;
            }

            var mappedIso = _resolver.ResolveCurrencyCode(homeSymbol);
            // Reconciliation stops at the first database in error; later databases are not probed
            // and the cached codes keep their previous value.
            var reconcile = ReconcileHomeCurrency(db.CompanyDatabase, homeSymbol, mappedIso, db.HomeCurrencyCode);
            if (reconcile.IsError)
                return reconcile.Errors;

            CurrencyUsage? usage;
            try
            {
                usage = await _probe.ReadCurrencyUsageAsync(db, ct).ConfigureAwait(false);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
            {
                _logger.LogWarning(ex, "Currency-usage discovery failed for database {Database}; skipping mode reconciliation for it.", db.CompanyDatabase);
                usage = null;
            }
            var modeReconcile = ReconcileUsage(_mode, db.CompanyDatabase, usage);
            if (modeReconcile.IsError)
                return modeReconcile.Errors;

            // A database that has stopped posting is usually a superseded book:
            // warn so the operator can confirm the bridge points at the live one.
            if (usage?.LastTransactionDate is { } lastTx
                && DateTime.UtcNow - lastTx > DormancyThreshold)
            {
                _logger.LogWarning(
                    "Sage database {Database} looks dormant: its newest AR transaction is dated {LastTx:yyyy-MM-dd}. A database "
                    + "this quiet is usually a superseded company (e.g. a pre-currency-change book) — confirm the bridge is "
                    + "pointed at the company actually in use.",
                    db.CompanyDatabase, lastTx);
            }

            // The configured home code is preferred over the mapped symbol, so a database still
            // contributes its currency when its Currency table is unreadable.
            if (!string.IsNullOrWhiteSpace(db.HomeCurrencyCode))
                discoveredCodes.Add(db.HomeCurrencyCode.Trim());
            else if (!string.IsNullOrWhiteSpace(mappedIso))
                discoveredCodes.Add(mappedIso.Trim());
        }

        IReadOnlyCollection<string> codes = discoveredCodes.ToArray();
        // Published only after every database passes, so readers never see a partial result; the
        // volatile field makes the swap visible across threads.
        _discoveredCurrencyCodes = codes;
        _logger.LogInformation("Currency discovery reconciled {Count} databases; currencies: {Currencies}.", targets.Count, string.Join(", ", codes));
        return codes.ToErrorOr();
    }

    /// <summary>
    /// Startup gate: runs discovery and reconciliation and throws
    /// <see cref="CurrencyReconciliationException"/> on a reconciliation error
    /// so the process fails fast instead of fiscalising and pricing in the
    /// wrong currency. The discovered codes are cached on
    /// <see cref="DiscoveredCurrencyCodes"/>.
    /// </summary>
    public async Task EnsureReconciledAsync(CancellationToken ct)
    {
        var result = await DiscoverAndReconcileAsync(ct).ConfigureAwait(false);
        // Only the first error is surfaced; each reconcile step returns a single error anyway.
        if (result.IsError)
            throw new CurrencyReconciliationException(result.FirstError.Description);
    }
}
