/*
 * Reads currency facts from one Sage company database for startup discovery: the home currency
 * symbol from Entities, the count of foreign-currency rows and the newest transaction date from
 * PostAR, and the rows of the Currency table keyed by link. Each method opens its own connection
 * from the database's read-only connection string, so the methods share no state beyond the
 * timeout and logger and can be called in any order. On any failure other than a requested
 * cancellation, each method logs a warning and returns null, or the table rows read so far.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>
/// Production <see cref="ICurrencyProbe"/>: read-only SELECTs with
/// the configured command timeout. Each method degrades to a
/// null/empty result on any failure (logged) — schema variation across Sage
/// builds must not abort discovery. A requested cancellation is rethrown.
/// </summary>
public sealed class SqlCurrencyProbe : ICurrencyProbe
{
    private readonly int _commandTimeoutSeconds;
    private readonly ILogger<SqlCurrencyProbe> _logger;

    // The probe methods receive the database per call; the resolver is the
    // injectable handle, so the command timeout is read off it.
    public SqlCurrencyProbe(
        ICompanyDatabaseResolver resolver,
        ILogger<SqlCurrencyProbe> logger)
    {
        if (resolver is null) throw new ArgumentNullException(nameof(resolver));
        // The timeout is read from the resolver once, here; every command this probe runs uses
        // that value.
        _commandTimeoutSeconds = resolver.CommandTimeoutSeconds;
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public async Task<string?> ReadHomeCurrencySymbolAsync(ResolvedDatabase db, CancellationToken ct)
    {
        try
        {
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = new SqlCommand("SELECT TOP 1 cHomeCurrency FROM Entities;", conn)
            {
                CommandTimeout = _commandTimeoutSeconds
            };
            // The `as string` cast turns both "no row" (null) and a NULL column (DBNull) into
            // null, and a blank symbol is also returned as null, so callers only ever see a
            // trimmed symbol or null.
            var symbol = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false) as string;
            return string.IsNullOrWhiteSpace(symbol) ? null : symbol.Trim();
        }
        catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
        {
            _logger.LogWarning(ex, "Could not read Entities.cHomeCurrency from {Database}; home-currency reconciliation will be skipped.", db.CompanyDatabase);
            return null;
        }
    }

    /// <inheritdoc />
    public async Task<CurrencyUsage?> ReadCurrencyUsageAsync(ResolvedDatabase db, CancellationToken ct)
    {
        try
        {
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            // An aggregate with no GROUP BY always returns exactly one row. On an empty table the
            // count is 0 and MAX is NULL. The CASE yields NULL for rows whose iCurrencyID is 0 or
            // NULL, so COUNT_BIG counts only rows with a nonzero currency ID.
            using var cmd = new SqlCommand(
                "SELECT COUNT_BIG(CASE WHEN iCurrencyID <> 0 THEN 1 END), MAX(TxDate) FROM PostAR;", conn)
            {
                CommandTimeout = _commandTimeoutSeconds
            };
            using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
            if (!await reader.ReadAsync(ct).ConfigureAwait(false)) return null;
            // COUNT_BIG returns bigint, and Convert.ToInt64 reads it regardless of the exact boxed
            // type; the NULL check only guards against an unexpected result.
            var foreign = reader.IsDBNull(0) ? 0L : Convert.ToInt64(reader.GetValue(0));
            DateTime? last = reader.IsDBNull(1) ? (DateTime?)null : Convert.ToDateTime(reader.GetValue(1));
            return new CurrencyUsage(foreign, last);
        }
        catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
        {
            _logger.LogWarning(ex, "Could not read currency usage (PostAR) from {Database}; mode reconciliation will be skipped for it.", db.CompanyDatabase);
            return null;
        }
    }

    /// <inheritdoc />
    public async Task<IReadOnlyDictionary<int, DiscoveredCurrency>> ReadCurrencyTableAsync(ResolvedDatabase db, CancellationToken ct)
    {
        // The map is created outside the try block, so when a failure happens partway through
        // reading, the rows already read are still returned.
        var map = new Dictionary<int, DiscoveredCurrency>();
        try
        {
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = new SqlCommand("SELECT CurrencyLink, CurrencyCode, cCurrencySymbol FROM Currency;", conn)
            {
                CommandTimeout = _commandTimeoutSeconds
            };
            using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
            while (await reader.ReadAsync(ct).ConfigureAwait(false))
            {
                // A row with a NULL link cannot be a dictionary key, so it is skipped.
                if (reader.IsDBNull(0))
                    continue;
                var link = Convert.ToInt32(reader.GetValue(0));
                var code = reader.IsDBNull(1) ? string.Empty : reader.GetValue(1)?.ToString()?.Trim() ?? string.Empty;
                var symbol = reader.IsDBNull(2) ? string.Empty : reader.GetValue(2)?.ToString()?.Trim() ?? string.Empty;
                // Rows are stored by indexer, so if two rows share a link, the later one replaces
                // the earlier.
                map[link] = new DiscoveredCurrency(link, code, symbol);
            }
        }
        catch (Exception ex) when (!(ex is OperationCanceledException && ct.IsCancellationRequested))
        {
            _logger.LogWarning(ex, "Could not read the Currency table from {Database}; its foreign currencies will be omitted from discovery.", db.CompanyDatabase);
        }
        return map;
    }
}
