using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// Resolves which Pastel company database serves a request, from the configured
/// <see cref="CurrencyMode"/>:
/// <list type="bullet">
///   <item><description><b>SingleCompany</b> — the one <c>CompanyDatabase</c>, for everything. The
///   bridge serves exactly one company (multiple currencies inside it may still flow —
///   it's the host back-end's UniPay env that assumes one company per host).</description></item>
///   <item><description><b>SingleDatabaseMultiCurrency</b> — the one <c>CompanyDatabase</c>, with
///   <c>HomeCurrencyCode</c> set. The *database* doesn't move per currency in this mode, but
///   statement responses are labelled by the account's own currency read off <c>Client.CurrID</c> —
///   falling back to <c>HomeCurrencyCode</c> only where that column carries no signal (see
///   <c>StatementCurrency.Resolve</c> for why this can't simply stamp one mode-wide value).</description></item>
///   <item><description><b>DatabasePerCurrency</b> — the mapped <c>Databases</c>; an unmapped currency is a hard no
///   (<see cref="CurrencyNotMappedException"/>), never a fall-through.</description></item>
/// </list>
/// Two distinct questions live here: <see cref="ResolveCurrencyCode"/> translates a *symbol* (R /
/// $) into a *pastel ISO code* (ZAR / USD) — the scheme UniPay caches IDs keyed by — while
/// <see cref="Resolve"/>/<see cref="ResolvedDatabase.HomeCurrencyCode"/> identify the *company
/// database* to connect to. They're the same value in <c>SingleCompany</c> mode; in
/// <c>DatabasePerCurrency</c> they diverge — the currency is data (a column of <c>Client.CurrID</c>),
/// not a filter to apply.
/// </summary>
public sealed class CompanyDatabaseResolver : ICompanyDatabaseResolver
{
    private readonly Dictionary<string, ResolvedDatabase> _byCurrency;
    private readonly Dictionary<string, string> _symbolToIso;
    private readonly CurrencyMode _mode;

    public CompanyDatabaseResolver(BridgeConfig.PastelSection pastel)
    {
        if (pastel is null) throw new ArgumentNullException(nameof(pastel));
        _mode = pastel.CurrencyMode;
        // A zero or negative configured timeout falls back to 60 seconds rather than reaching
        // SqlCommand, where 0 would mean wait forever.
        CommandTimeoutSeconds = pastel.SqlCommandTimeoutSeconds > 0 ? pastel.SqlCommandTimeoutSeconds : 60;
        // Copied into a case-insensitive dictionary so "r" and "R" map to the same ISO code
        // whatever comparer the configured map used.
        _symbolToIso = new Dictionary<string, string>(pastel.CurrencySymbolMap, StringComparer.OrdinalIgnoreCase);

        // The default database always comes from the top-level settings; an explicit read-only
        // connection string wins over one built from the parts.
        Default = new ResolvedDatabase(
            pastel.CompanyDatabase,
            pastel.HomeCurrencyCode,
            string.IsNullOrWhiteSpace(pastel.ReadOnlySqlConnectionString)
                ? BuildConnectionString(pastel, pastel.CompanyDatabase)
                : pastel.ReadOnlySqlConnectionString);

        _byCurrency = new Dictionary<string, ResolvedDatabase>(StringComparer.OrdinalIgnoreCase);
        // Entries are built in every mode, but Resolve consults them only in DatabasePerCurrency;
        // a duplicate key differing only by case keeps the last entry.
        foreach (var kvp in pastel.Databases)
        {
            _byCurrency[kvp.Key] = new ResolvedDatabase(
                kvp.Value.CompanyDatabase,
                // In DatabasePerCurrency each entry is likely its own currency; HomeCurrencyCode is
                // optional there and defaults to the key the admin mapped it under.
                string.IsNullOrWhiteSpace(kvp.Value.HomeCurrencyCode) ? kvp.Key : kvp.Value.HomeCurrencyCode,
                string.IsNullOrWhiteSpace(kvp.Value.ReadOnlySqlConnectionString)
                    ? BuildConnectionString(pastel, kvp.Value.CompanyDatabase)
                    : kvp.Value.ReadOnlySqlConnectionString);
        }
    }

    public bool IsMultiDatabase => _mode == CurrencyMode.DatabasePerCurrency;

    public IReadOnlyCollection<string> MappedCurrencies => _byCurrency.Keys;

    public ResolvedDatabase Default { get; }

    public int CommandTimeoutSeconds { get; }

    public ResolvedDatabase Resolve(string? currency)
    {
        // Outside DatabasePerCurrency the currency never changes the database, and a blank
        // currency always means the default even in per-currency mode.
        if (!IsMultiDatabase || string.IsNullOrWhiteSpace(currency))
            return Default;

        // Trimmed so " R " from a query string finds the "R" entry.
        if (_byCurrency.TryGetValue(currency.Trim(), out var database))
            return database;

        // The mapped keys are sorted so the error lists them in a stable order, e.g. "$, R".
        throw new CurrencyNotMappedException(
            currency.Trim(),
            _byCurrency.Keys.OrderBy(k => k));
    }

    public string ResolveCurrencyCode(string? symbol)
    {
        // No symbol at all means the home currency; this returns null when HomeCurrencyCode is
        // unset.
        if (string.IsNullOrWhiteSpace(symbol)) return Default.HomeCurrencyCode;
        var s = symbol.Trim();
        // An unmapped symbol passes through trimmed, so a value already given as an ISO code such
        // as "ZAR" comes back unchanged.
        return _symbolToIso.TryGetValue(s, out var iso) ? iso : s;
    }

    internal static string BuildConnectionString(BridgeConfig.PastelSection p, string database)
    {
        // A non-positive connect timeout falls back to 30 seconds.
        var connectTimeout = p.SqlConnectTimeoutSeconds > 0 ? p.SqlConnectTimeoutSeconds : 30;

        var builder = new SqlConnectionStringBuilder
        {
            DataSource = p.SqlServer ?? string.Empty,
            InitialCatalog = database ?? string.Empty,
            TrustServerCertificate = true,
            ConnectTimeout = connectTimeout
        };

        // With integrated security any configured SqlUser and SqlPassword are ignored.
        if (p.IntegratedSecurity)
        {
            builder.IntegratedSecurity = true;
        }
        else
        {
            builder.UserID = p.SqlUser ?? string.Empty;
            builder.Password = p.SqlPassword ?? string.Empty;
        }

        return builder.ConnectionString;
    }
}
