using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// Host configuration: the listener, the Pastel/Evolution connection and routing, logging, and the idempotency and fiscal
/// snapshot stores. Secret-bearing values may be DPAPI-wrapped (see <see cref="DpapiSecret"/>).
/// </summary>
public sealed class BridgeConfig
{
    public ListenSection Listen { get; set; } = new();
    public PastelSection Pastel { get; set; } = new();
    public LoggingSection Logging { get; set; } = new();
    public IdempotencySection Idempotency { get; set; } = new();
    public FiscalSection Fiscal { get; set; } = new();

    /// <summary>
    /// Lists the path of every invalid or missing setting and yields nothing when the config is
    /// usable. The iterator is lazy, so each caller that enumerates it runs every check again.
    /// </summary>
    public IEnumerable<string> Validate()
    {
        if (string.IsNullOrWhiteSpace(Listen.Url))
        {
            yield return "Listen.Url";
        }

        // The shared secret is mandatory: the listener must never fall back to anonymous.
        if (string.IsNullOrWhiteSpace(Listen.SharedSecret))
        {
            yield return "Listen.SharedSecret";
        }

        if (string.IsNullOrWhiteSpace(Pastel.SqlServer))
        {
            yield return "Pastel.SqlServer";
        }

        if (string.IsNullOrWhiteSpace(Pastel.CompanyDatabase))
        {
            yield return "Pastel.CompanyDatabase";
        }

        // The deployment shape is deliberately not defaulted: it cannot be inferred from the rest of the config, and guessing it would let
        // a misconfigured install silently run the wrong shape.
        if (Pastel.CurrencyMode == CurrencyMode.Unspecified || !Enum.IsDefined(typeof(CurrencyMode), Pastel.CurrencyMode))
        {
            yield return "Pastel.CurrencyMode (required: SingleCurrency, MultiCurrencyModule or DatabasePerCurrency — the deployment shape cannot be inferred from the rest of the config)";
        }

        // The single-database shapes take no per-currency databases and need the ISO home currency from config.
        if (Pastel.CurrencyMode is CurrencyMode.SingleCurrency or CurrencyMode.MultiCurrencyModule)
        {
            if (Pastel.Databases.Count > 0)
            {
                yield return $"Pastel.Databases (must be empty when CurrencyMode is {Pastel.CurrencyMode} — per-currency " +
                             "databases are the DatabasePerCurrency shape)";
            }

            if (string.IsNullOrWhiteSpace(Pastel.HomeCurrencyCode))
            {
                yield return $"Pastel.HomeCurrencyCode (required when CurrencyMode is {Pastel.CurrencyMode}; Sage stores only a " +
                             "display symbol, so the ISO home currency must come from config)";
            }
        }

        if (Pastel.CurrencyMode == CurrencyMode.DatabasePerCurrency)
        {
            if (Pastel.Databases.Count == 0)
            {
                yield return "Pastel.Databases (required when CurrencyMode is DatabasePerCurrency — one company database per currency)";
            }

            // Every currency must resolve to its own distinct company database. Several currencies mapped to one physical database
            // means that database runs the multi-currency module.
            var duplicated = Pastel.Databases
                .Where(kvp => !string.IsNullOrWhiteSpace(kvp.Value.CompanyDatabase))
                .GroupBy(kvp => kvp.Value.CompanyDatabase, StringComparer.OrdinalIgnoreCase)
                .Where(g => g.Count() > 1);

            foreach (var group in duplicated)
            {
                yield return $"Pastel.Databases (company database '{group.Key}' is mapped to " +
                             $"{string.Join(" and ", group.Select(kvp => $"'{kvp.Key}'"))} — a database serving several " +
                             "currencies runs the multi-currency module; set CurrencyMode=MultiCurrencyModule instead)";
            }
        }

        // These per-entry checks run in every mode. In the single-database shapes a non-empty map
        // has already been reported above, so its entries are also reported here.
        foreach (var kvp in Pastel.Databases)
        {
            if (string.IsNullOrWhiteSpace(kvp.Value.CompanyDatabase))
            {
                yield return $"Pastel.Databases[{kvp.Key}].CompanyDatabase";
            }

            if (string.IsNullOrWhiteSpace(kvp.Value.HomeCurrencyCode))
            {
                yield return $"Pastel.Databases[{kvp.Key}].HomeCurrencyCode";
            }
        }

        foreach (var kvp in Pastel.CurrencySymbolMap)
        {
            if (string.IsNullOrWhiteSpace(kvp.Value))
            {
                yield return $"Pastel.CurrencySymbolMap[{kvp.Key}]";
            }
        }

        // An empty value here would silently route a tender currency to the shared clearing account, so reject the typo.
        foreach (var kvp in Pastel.ClearingGlAccounts)
        {
            if (string.IsNullOrWhiteSpace(kvp.Value))
            {
                yield return $"Pastel.ClearingGlAccounts[{kvp.Key}]";
            }
        }

        // Per-fund routing. The fund is the leading characters of the customer account code, so the configured width must be
        // positive and the configured keys must have that width: a key of the wrong length can never match an extracted fund code.
        // A fund can also not carry both a single receipt transaction code and a per-currency set, because the per-currency set
        // would win and the single code would be unreachable.
        if (Pastel.Funds.Count > 0 && Pastel.FundCodeLength <= 0)
        {
            yield return "Pastel.FundCodeLength (must be positive when per-fund routing is configured — the fund is read from the leading characters of the customer account code)";
        }

        foreach (var fund in Pastel.Funds)
        {
            var where = $"Pastel.Funds[{fund.Key}]";

            // A JSON null for a fund leaves nothing to inspect, so the entry is reported once and
            // the remaining checks are skipped.
            if (fund.Value is null)
            {
                yield return where;
                continue;
            }

            // The key is trimmed before its length is compared, and ExtractFund returns a trimmed
            // prefix. With a width of 3, a key of "AB" or "ABCD" can never match any account.
            if (Pastel.FundCodeLength > 0 && fund.Key.Trim().Length != Pastel.FundCodeLength)
            {
                yield return $"{where} (key is {fund.Key.Trim().Length} characters but " +
                             $"{nameof(Pastel.FundCodeLength)} is {Pastel.FundCodeLength}, so no account " +
                             "code can ever match it)";
            }

            foreach (var clearing in fund.Value.ClearingGlAccounts)
            {
                if (string.IsNullOrWhiteSpace(clearing.Value))
                {
                    yield return $"{where}.ClearingGlAccounts[{clearing.Key}]";
                }
            }

            foreach (var code in fund.Value.ReceiptTransactionCodes)
            {
                if (string.IsNullOrWhiteSpace(code.Value))
                {
                    yield return $"{where}.ReceiptTransactionCodes[{code.Key}]";
                }
            }

            if (fund.Value.ReceiptTransactionCodes.Count > 0 && !string.IsNullOrWhiteSpace(fund.Value.ReceiptTransactionCode))
            {
                yield return $"{where} (names both ReceiptTransactionCode and ReceiptTransactionCodes; keep one — " +
                             "the per-currency map takes precedence, so the single code would never be used)";
            }
        }

        // This is the only check on LedgerMode. Zero is a defined value (OpenItem), so an unset
        // mode passes, unlike CurrencyMode.
        if (!Enum.IsDefined(typeof(LedgerMode), Pastel.LedgerMode))
        {
            yield return "Pastel.LedgerMode";
        }

        // A negative tolerance could never be met, so the reconciliation check would refuse every receipt; a service rate outside
        // [0,100) is not a percentage.
        if (Pastel.Tax.ReconciliationTolerance < 0m)
        {
            yield return "Pastel.Tax.ReconciliationTolerance";
        }

        foreach (var rate in Pastel.Tax.ServiceRates)
        {
            // The rate is a percentage, so 15 means 15% and 0.15 means 0.15%. A value of 100 or
            // more is rejected.
            if (rate.Value < 0m || rate.Value >= 100m)
            {
                yield return $"Pastel.Tax.ServiceRates[{rate.Key}]";
            }
        }
    }

    public sealed class ListenSection
    {
        public string Url { get; set; } = "http://127.0.0.1:5701/";
        public string SharedSecret { get; set; } = string.Empty;
    }

    public sealed class PastelSection
    {
        public bool IntegratedSecurity { get; set; }

        public int DefaultTaxRateId { get; set; }
        public CrossCurrencyTenderPolicy CrossCurrencyTender { get; set; } = CrossCurrencyTenderPolicy.Refuse;

        /// <summary>
        /// The clearing account for a tender currency, falling back to <see cref="ClearingGlAccountCode"/>. Case-insensitive; a blank
        /// entry never overrides.
        /// </summary>
        public Dictionary<string, string> ClearingGlAccounts { get; set; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The clearing GL account for <paramref name="tenderCurrency"/>: the per-currency override when one is configured, otherwise
        /// the shared default.
        /// </summary>
        public string ResolveClearingGlAccount(string? tenderCurrency)
        {
            // The currency is trimmed before lookup, so " usd " finds a "USD" entry. An entry that
            // is present but blank falls through to the shared default instead of returning an
            // empty account.
            if (!string.IsNullOrWhiteSpace(tenderCurrency) && ClearingGlAccounts.TryGetValue(tenderCurrency.Trim(), out var routed)
                && !string.IsNullOrWhiteSpace(routed))
            {
                return routed;
            }

            return ClearingGlAccountCode;
        }

        /// <summary>Lets a receipt whose fund has no entry under <see cref="Funds"/> post through the install-wide settings instead of being refused.</summary>
        public bool AllowUnroutedFunds { get; set; }

        /// <summary>
        /// The fund of a customer account code: its leading <see cref="FundCodeLength"/> characters, or null when the width is not
        /// positive or the code is blank or too short.
        /// </summary>
        public string? ExtractFund(string? accountNumber)
        {
            // A width of zero or less turns fund extraction off, so every account yields null.
            if (FundCodeLength <= 0 || string.IsNullOrWhiteSpace(accountNumber))
            {
                return null;
            }

            var trimmed = accountNumber.Trim();
            // With FundCodeLength 3, " ABC123 " gives "ABC" and "AB" gives null. The prefix keeps
            // its original case, and the case-insensitive Funds lookup handles the rest.
            return trimmed.Length >= FundCodeLength ? trimmed.Substring(0, FundCodeLength) : null;
        }

        /// <summary>
        /// The transaction code a receipt posts through. A route that names a clearing account is refused, because Evolution cannot
        /// apply one to an accounts-receivable receipt.
        /// </summary>
        public ReceiptRoute ResolveRoute(string? accountNumber, string? tenderCurrency)
        {
            // Any route that ends up with a clearing account is turned into a refusal here, so
            // only refused routes or routes without a clearing account ever leave this method.
            var route = ResolveConfiguredRoute(accountNumber, tenderCurrency);
            if (route.IsRefused || string.IsNullOrWhiteSpace(route.ClearingGlAccountCode))
            {
                return route;
            }

            return ReceiptRoute.Refused(
                route.Fund,
                $"A clearing GL account ('{route.ClearingGlAccountCode}', {route.Source}) is configured, but Evolution cannot apply one to " +
                "an accounts-receivable receipt: the override lands on both ledger legs and the debtors control account is never credited. " +
                "Remove the clearing account and post through a transaction code whose own debit account is the collection account " +
                $"(currently '{route.TransactionCode}').");
        }

        private ReceiptRoute ResolveConfiguredRoute(string? accountNumber, string? tenderCurrency)
        {
            var installCode = ReceiptTransactionCode;
            // The install-wide clearing account is resolved before the fund logic. It is carried
            // by every install-wide route, so under the check in ResolveRoute, any configured
            // install clearing account refuses those routes.
            var installClearing = ResolveClearingGlAccount(tenderCurrency);

            // With no Funds configured, routing ignores the account code completely and
            // AllowUnroutedFunds has no effect.
            if (Funds.Count == 0)
            {
                return ReceiptRoute.Routed(string.Empty, installCode, installClearing, "install-wide settings (no per-fund routing configured)");
            }

            var fund = ExtractFund(accountNumber);
            if (fund is null)
            {
                if (!AllowUnroutedFunds)
                {
                    return ReceiptRoute.Refused(
                        string.Empty,
                        $"Account '{accountNumber}' is shorter than the {FundCodeLength}-character fund " +
                        "code, so the fund cannot be determined. Per-fund routing is configured, so the receipt is refused rather than " +
                        "posted to another fund's clearing account.");
                }

                return ReceiptRoute.Routed(string.Empty, installCode, installClearing, "install-wide settings (account carries no fund code)");
            }

            // A fund key mapped to JSON null is handled the same as a missing key.
            if (!Funds.TryGetValue(fund, out var routing) || routing is null)
            {
                if (!AllowUnroutedFunds)
                {
                    return ReceiptRoute.Refused(
                        fund,
                        $"Fund '{fund}' has no entry under Pastel.Funds, so there is no transaction code or clearing account for it. " +
                        "Add the fund (or set Pastel.AllowUnroutedFunds if the install-wide settings are correct for it).");
                }

                return ReceiptRoute.Routed(fund, installCode, installClearing, $"install-wide settings (fund '{fund}' has no entry; AllowUnroutedFunds is on)");
            }

            string transactionCode;
            // When a fund has a per-currency map, it always takes precedence over the fund's
            // single code. A currency missing from that map is refused and never falls back to the
            // single code or to the install-wide code.
            if (routing.ReceiptTransactionCodes.Count > 0)
            {
                if (string.IsNullOrWhiteSpace(tenderCurrency)
                    || !routing.ReceiptTransactionCodes.TryGetValue(tenderCurrency.Trim(), out var perCurrency)
                    || string.IsNullOrWhiteSpace(perCurrency))
                {
                    return ReceiptRoute.Refused(
                        fund,
                        $"Fund '{fund}' names a receipt transaction code per currency ({string.Join(", ", routing.ReceiptTransactionCodes.Keys)}) " +
                        $"but not for tender currency '{tenderCurrency}'. Add it under Pastel.Funds.{fund}.ReceiptTransactionCodes, " +
                        "or use ReceiptTransactionCode if one code serves every currency.");
                }

                transactionCode = perCurrency.Trim();
            }
            else
            {
                // A fund that names no code of its own inherits the install-wide
                // ReceiptTransactionCode (default "PM").
                transactionCode = string.IsNullOrWhiteSpace(routing.ReceiptTransactionCode) ? installCode : routing.ReceiptTransactionCode.Trim();
            }

            // This is reached only when the fund inherits a blank install-wide code, because a
            // blank per-currency entry is refused above.
            if (string.IsNullOrWhiteSpace(transactionCode))
            {
                return ReceiptRoute.Refused(fund, $"Fund '{fund}' has no receipt transaction code, and none is configured install-wide.");
            }

            // A fund with no clearing settings at all posts without any clearing account, and it
            // does not inherit the install-wide clearing account.
            if (routing.ClearingGlAccounts.Count == 0 && string.IsNullOrWhiteSpace(routing.ClearingGlAccountCode))
            {
                return ReceiptRoute.Routed(
                    fund,
                    transactionCode,
                    string.Empty,
                    $"fund '{fund}' transaction code '{transactionCode}'; debit from the code's own contra (the fund declares no clearing account)");
            }

            // The fund's per-currency clearing account wins over the fund's shared clearing
            // account. A blank per-currency entry falls through to the shared one.
            if (!string.IsNullOrWhiteSpace(tenderCurrency)
                && routing.ClearingGlAccounts.TryGetValue(tenderCurrency.Trim(), out var clearing)
                && !string.IsNullOrWhiteSpace(clearing))
            {
                return ReceiptRoute.Routed(fund, transactionCode, clearing.Trim(), $"fund '{fund}', tender {tenderCurrency.Trim()}");
            }

            if (!string.IsNullOrWhiteSpace(routing.ClearingGlAccountCode))
            {
                return ReceiptRoute.Routed(fund, transactionCode, routing.ClearingGlAccountCode.Trim(), $"fund '{fund}', all currencies");
            }

            // This is reached only when the fund has a per-currency clearing map, has no shared
            // clearing account, and has no entry for this tender currency.
            return ReceiptRoute.Refused(
                fund,
                $"Fund '{fund}' has no clearing account for tender currency '{tenderCurrency}'. It names " +
                $"{string.Join(", ", routing.ClearingGlAccounts.Keys)}, so the currency is missing rather than unused — add it under " +
                $"Pastel.Funds.{fund}.ClearingGlAccounts.");
        }

        /// <summary>
        /// How receipts are matched to open bills. Left unset, the mode follows <see cref="AutoAllocate"/> and
        /// <see cref="LedgerMode"/> (see <see cref="EffectiveMatchingMode"/>).
        /// </summary>
        public Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode? MatchingMode { get; set; }

        /// <summary>
        /// The mode receipts are matched under: the configured one, with OpenItems matched oldest first; when none
        /// is configured, oldest-first matching if AutoAllocate is on in an open-item ledger, else unmatched.
        /// </summary>
        public Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode EffectiveMatchingMode => MatchingMode switch
        {
            null => AutoAllocate && LedgerMode == LedgerMode.OpenItem
                ? Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode.SingleInvoice
                : Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode.Unmatched,
            Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode.OpenItems => Telvonex.SagePastel.Bridge.Host.Hosting.MatchingMode.SingleInvoice,
            var configured => configured.Value,
        };

        /// <summary>
        /// Counter receipt routes: a payment's fund, provider, location and currency to the transaction code it
        /// posts through. A blank field matches anything; a row without a provider or a transaction code is ignored.
        /// </summary>
        public List<ReceiptRouteRow> ReceiptRoutes { get; set; } = [];

        /// <summary>The GL transaction code settlement journal legs are posted under.</summary>
        public string SettlementTransactionCode { get; set; } = string.Empty;

        /// <summary>
        /// The route rows that match a payment most closely: every matching row with the most non-blank fields.
        /// Empty when no row matches.
        /// </summary>
        public IReadOnlyList<ReceiptRouteRow> WinningRoutes(string? accountNumber, string? tenderCurrency, string? provider, string? location)
        {
            var fund = ExtractFund(accountNumber) ?? string.Empty;
            static bool Fits(string? field, string? value) =>
                string.IsNullOrWhiteSpace(field) || string.Equals(field!.Trim(), (value ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
            static int Weight(ReceiptRouteRow r) =>
                new[] { r.Fund, r.Provider, r.Location, r.Currency }.Count(f => !string.IsNullOrWhiteSpace(f));

            var matching = ReceiptRoutes
                .Where(r => r is not null && !string.IsNullOrWhiteSpace(r.Provider) && !string.IsNullOrWhiteSpace(r.TransactionCode))
                .Where(r => Fits(r.Fund, fund) && Fits(r.Provider, provider) && Fits(r.Location, location) && Fits(r.Currency, tenderCurrency))
                .ToList();
            if (matching.Count == 0)
            {
                return matching;
            }

            var best = matching.Max(Weight);
            return matching.Where(r => Weight(r) == best).ToList();
        }

        /// <summary>
        /// The route a receipt posts through. A payment that names no provider is routed by fund (see the
        /// two-argument overload); a counter payment, which names its provider, through <see cref="ReceiptRoutes"/>,
        /// and is refused when no row matches or the closest rows name different transaction codes.
        /// </summary>
        public ReceiptRoute ResolveRoute(string? accountNumber, string? tenderCurrency, string? provider, string? location)
        {
            if (string.IsNullOrWhiteSpace(provider))
            {
                return ResolveRoute(accountNumber, tenderCurrency);
            }

            var fund = ExtractFund(accountNumber) ?? string.Empty;
            var describe = $"provider '{provider!.Trim()}', location '{location?.Trim()}', currency '{tenderCurrency?.Trim()}', fund '{fund}'";
            var winners = WinningRoutes(accountNumber, tenderCurrency, provider, location);
            if (winners.Count == 0)
            {
                return ReceiptRoute.Refused(fund, $"No Pastel.ReceiptRoutes row matches {describe}. Add a route for it.");
            }

            var codes = winners.Select(r => r.TransactionCode.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (codes.Count > 1)
            {
                return ReceiptRoute.Refused(fund,
                    $"Pastel.ReceiptRoutes rows for {describe} name different transaction codes ({string.Join(", ", codes)}). Make them agree.");
            }

            return ReceiptRoute.Routed(fund, codes[0], string.Empty, $"receipt route for {describe}");
        }

        public decimal OnAccountTaxRatePercent { get; set; }

        /// <summary>
        /// Not initialised, so it starts as Unspecified and Validate rejects it until it is set.
        /// </summary>
        public CurrencyMode CurrencyMode { get; set; }

        public LedgerMode LedgerMode { get; set; }

        public string SqlServer { get; set; } = string.Empty;
        public string CommonDatabase { get; set; } = "Common";
        public string CompanyDatabase { get; set; } = string.Empty;
        public string SqlUser { get; set; } = string.Empty;
        public string SqlPassword { get; set; } = string.Empty;
        public int SqlConnectTimeoutSeconds { get; set; } = 30;
        public int SqlCommandTimeoutSeconds { get; set; } = 60;
        public string SdkLicenceKey1 { get; set; } = string.Empty;
        public string SdkLicenceKey2 { get; set; } = string.Empty;
        public string EvolutionUser { get; set; } = string.Empty;
        public string EvolutionPassword { get; set; } = string.Empty;
        public string DllSource { get; set; } = "Vendored";

        /// <summary>
        /// Number of leading characters of a customer account code that name its fund (see <see cref="ExtractFund"/>).
        /// </summary>
        public int FundCodeLength { get; set; } = 3;

        /// <summary>Per-fund routing, keyed by fund code (case-insensitive). Empty means the install-wide settings route every receipt.</summary>
        public Dictionary<string, FundRouting> Funds { get; set; } = new(StringComparer.OrdinalIgnoreCase);

        public bool AutoAllocate { get; set; } = true;

        /// <summary>
        /// The ISO currency code this install's accounting data is denominated in (e.g. "CAD", "HKD"). Sage stores only a currency
        /// symbol, and a symbol is not unique across ISO currencies, so the home currency must come from config.
        /// </summary>
        public string HomeCurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// One book per currency, keyed ISO-code to its company database: the DatabasePerCurrency shape. Empty outside that mode.
        /// </summary>
        public Dictionary<string, CurrencyDatabase> Databases { get; set; } = new(StringComparer.OrdinalIgnoreCase);

        public string ReadOnlySqlConnectionString { get; set; } = string.Empty;

        public string BankGlAccountCode { get; set; } = string.Empty;
        public string ArGlAccountCode { get; set; } = string.Empty;
        public string BatchCodePrefix { get; set; } = "UNIPAY";
        public string ReceiptTransactionCode { get; set; } = "PM";

        public string ClearingGlAccountCode { get; set; } = string.Empty;

        /// <summary>Display symbol to ISO currency code.</summary>
        public Dictionary<string, string> CurrencySymbolMap { get; set; } = new(StringComparer.OrdinalIgnoreCase);

        public List<string> ReceiptClassificationTransactionCodes { get; set; } = [];

        public TaxSection Tax { get; set; } = new();
    }

    public sealed class TaxSection
    {
        /// <summary>Tax handling applies only when a carrier code or account is configured.</summary>
        public bool IsEnabled => VatCarrierCodes.Count > 0 || VatCarrierAccounts.Count > 0;

        public List<string> VatCarrierCodes { get; set; } = [];

        public List<string> VatCarrierAccounts { get; set; } = [];

        /// <summary>
        /// Maps a service/item code to its rate, as a percentage in [0,100), so a rate can be changed by configuration.
        /// </summary>
        public Dictionary<string, decimal> ServiceRates { get; set; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// How far the posted tax may differ from the rate-derived value before a receipt is refused as a reconciliation mismatch.
        /// Default 0.02 - round-off only.
        /// </summary>
        public decimal ReconciliationTolerance { get; set; } = 0.02m;

        /// <summary>
        /// The tax class and rate (percent) of a billing/service code: a VAT carrier code carries the lump VAT; otherwise the
        /// rate configured for the code, else the "*" rate, with no configured rate at all leaving the code unrated.
        /// </summary>
        public (ServiceTaxClass Class, decimal RatePercent) ClassifyService(string? code)
        {
            var trimmed = (code ?? string.Empty).Trim();
            if (trimmed.Length > 0 && VatCarrierCodes.Any(c => string.Equals(c?.Trim(), trimmed, StringComparison.OrdinalIgnoreCase)))
            {
                return (ServiceTaxClass.VatCarrier, 0m);
            }

            if ((trimmed.Length > 0 && ServiceRates.TryGetValue(trimmed, out var rate)) || ServiceRates.TryGetValue("*", out rate))
            {
                return (rate > 0m ? ServiceTaxClass.Standard : ServiceTaxClass.ZeroRated, rate);
            }

            return (ServiceTaxClass.Unrated, 0m);
        }
    }

    /// <summary>One counter receipt route (see <see cref="PastelSection.ReceiptRoutes"/>).</summary>
    public sealed class ReceiptRouteRow
    {
        public string Fund { get; set; } = string.Empty;
        public string Provider { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public string Currency { get; set; } = string.Empty;
        public string TransactionCode { get; set; } = string.Empty;
        public string RefundTransactionCode { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// Receipt posting for one fund. A fund with no entry uses the install-wide settings.
    /// </summary>
    public sealed class FundRouting
    {
        public string Description { get; set; } = string.Empty;

        /// <summary>The transaction code this fund's receipts are posted under when no per-currency code is configured.</summary>
        public string ReceiptTransactionCode { get; set; } = string.Empty;

        /// <summary>
        /// Per-currency transaction codes, keyed by tender currency (case-insensitive). When configured, a tender currency without an
        /// entry is refused.
        /// </summary>
        public Dictionary<string, string> ReceiptTransactionCodes
        {
            get;
            set;
        } = new(StringComparer.OrdinalIgnoreCase);

        public string ClearingGlAccountCode { get; set; } = string.Empty;

        public Dictionary<string, string> ClearingGlAccounts { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>The outcome of routing a receipt: the transaction code and clearing account it posts through, or why it is refused.</summary>
    public sealed class ReceiptRoute
    {
        /// <summary>
        /// A refused route always carries empty transaction and clearing codes and an empty Source.
        /// A routed route always has a null Refusal, so IsRefused depends only on Refusal.
        /// </summary>
        private ReceiptRoute(string fund, string transactionCode, string clearingGlAccountCode, string source, string? refusal)
        {
            Fund = fund;
            TransactionCode = transactionCode;
            ClearingGlAccountCode = clearingGlAccountCode;
            Source = source;
            Refusal = refusal;
        }

        public string Fund { get; }
        public string TransactionCode { get; }
        public string ClearingGlAccountCode { get; }

        public string? Source { get; }
        public string? Refusal { get; }
        public bool IsRefused => Refusal is not null;

        public static ReceiptRoute Routed(string fund, string transactionCode, string clearingGlAccountCode, string source) =>
            new(fund, transactionCode, clearingGlAccountCode, source, null);

        public static ReceiptRoute Refused(string fund, string refusal) =>
            new(fund, string.Empty, string.Empty, string.Empty, refusal);
    }

    /// <summary>One company database of the DatabasePerCurrency shape.</summary>
    public sealed class CurrencyDatabase
    {
        public string CompanyDatabase { get; set; } = string.Empty;
        public string HomeCurrencyCode { get; set; } = string.Empty;
        public string ReadOnlySqlConnectionString { get; set; } = string.Empty;
    }

    public sealed class LoggingSection
    {
        public string Sink { get; set; } = "File";
        public string Path { get; set; } = "logs/bridge-.log";
        public int RetainDays { get; set; } = 14;
    }

    public sealed class IdempotencySection
    {
        public string SqliteFile { get; set; } = "data/idempotency.sqlite";
        public int RetentionDays { get; set; } = 7;
    }

    public sealed class FiscalSection
    {
        public string SqliteFile { get; set; } = "data/fiscal-snapshots.sqlite";
    }
}

public enum CrossCurrencyTenderPolicy
{
    Refuse = 0,
    ConvertAtTableRate = 1
}

/// <summary>The tax class of a billing/service code (see <see cref="BridgeConfig.TaxSection.ClassifyService"/>).</summary>
public enum ServiceTaxClass
{
    Unrated = 0,
    Standard = 1,
    ZeroRated = 2,
    VatCarrier = 3
}

/// <summary>
/// How a receipt is matched to open bills. The config tool's names are the same modes: None is
/// DerivedOpenItems, Targeted is WorksheetTargeted, OldestFirst is SingleInvoice.
/// </summary>
public enum MatchingMode
{
    /// <summary>Receipts post on account; the counter shows the ledger's own outstanding amounts.</summary>
    Unmatched = 0,

    /// <summary>Open-item matching, kept even for balance-forward accounts (matched oldest first).</summary>
    OpenItems = 1,

    /// <summary>Each receipt is spread over the open bills, oldest first.</summary>
    SingleInvoice = 2,
    OldestFirst = SingleInvoice,

    /// <summary>Each receipt is applied to the bills the caller names.</summary>
    WorksheetTargeted = 3,
    Targeted = WorksheetTargeted,

    /// <summary>Receipts post on account; the counter derives what each bill still owes from the entries.</summary>
    DerivedOpenItems = 4,
    None = DerivedOpenItems
}

/// <summary>How the bridge reads the book. Deliberately a non-defaulted choice, so the bridge must be told the deployment shape and refuse if it is not (see BridgeConfig.Validate).</summary>
public enum CurrencyMode
{
    /// <summary>Nothing was configured — distinct from a deliberately chosen shape, so setup can be required to state one.</summary>
    Unspecified = 0,

    /// <summary>No mode constraint: the currencies alone decide (the resolver's default).</summary>
    Resolve = Unspecified,

    /// <summary>One company database, one currency.</summary>
    SingleCurrency = 1,

    /// <summary>One company database serving several currencies through Sage's multi-currency module.</summary>
    MultiCurrencyModule = 2,

    /// <summary>One company database per currency.</summary>
    DatabasePerCurrency = 3
}

public enum LedgerMode
{
    OpenItem = 0,
    BalanceForward = 1
}
