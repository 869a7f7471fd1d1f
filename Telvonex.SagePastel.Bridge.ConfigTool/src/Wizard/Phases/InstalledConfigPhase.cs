using System.Text.Json.Nodes;
using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// The road that does not rewrite anything — for when bridge-config.json is already right
/// and only the running service needs to notice.
///
/// Every other phase asks first and then writes. Run from the service's own folder as
/// <c>--restart-only</c>, that order is exactly backwards: the question being asked is
/// "fix the fund routing for the installed items", which only needs to READ the config to
/// find out which currencies the chart uses. Re-running the SQL phase at that point would
/// write values typed at a prompt we deliberately never ran.
///
/// The decryption is the only non-obvious part. <see cref="PastelSettings.SqlPassword"/> is
/// <c>null</c> in a fresh <see cref="WizardState"/>, and discovery connects through these
/// settings — so without this read every chart query here runs without the stored password,
/// which against a server that names a SQL login is a confident "0 funds found" rather than
/// an error.
/// </summary>
public sealed class InstalledConfigPhase : IPhase
{
    public string Id => "installed";
    public string Title => "Installed configuration";

    /// <summary>
    /// Hard on purpose: a configuration that cannot be read stops the run here.
    /// </summary>
    public PhaseGate Gate => PhaseGate.Hard;

    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        // Checked before anything is copied into settings, so a config without this section leaves
        // the state untouched.
        if (state.Root["Pastel"] is not JsonObject pastel)
        {
            return PhaseResult.Fail(
                "This bridge-config.json has no Pastel section, so there is nothing configured to change.",
                $"Run the tool with no arguments to configure the bridge from the beginning.");
        }

        var settings = state.Settings;
        settings.SqlServer = Text(pastel, "SqlServer");
        settings.CommonDatabase = Text(pastel, "CommonDatabase");
        settings.DefaultCompanyDatabase = Text(pastel, "CompanyDatabase");
        settings.DefaultHomeCurrency = Text(pastel, "HomeCurrencyCode");
        settings.CurrencyMode = Text(pastel, "CurrencyMode");
        // A missing flag means SQL authentication, which is why the password path below is taken
        // by default.
        settings.IntegratedSecurity = state.Root["Pastel"]?["IntegratedSecurity"]?.GetValue<bool>() ?? false;
        settings.SqlUser = Text(pastel, "SqlUser");
        // Written back by the funds step, so read here or a --funds run would reset them.
        settings.FundCodeLength = pastel["FundCodeLength"]?.GetValue<int>() ?? settings.FundCodeLength;
        settings.AllowUnroutedFunds = pastel["AllowUnroutedFunds"]?.GetValue<bool>() ?? false;

        // Discovery needs both values; failing here stops a blank server from turning into an
        // empty chart later.
        if (string.IsNullOrWhiteSpace(settings.SqlServer) || string.IsNullOrWhiteSpace(settings.DefaultCompanyDatabase))
        {
            return PhaseResult.Fail(
                "The installed configuration names no SQL server or company database.",
                "Fund routing cannot be checked against a chart of accounts that cannot be read. "
                + "Run the tool with no arguments to configure the bridge first.");
        }

        if (!settings.IntegratedSecurity)
        {
            // A missing password is treated as an empty blob and goes through the same placeholder
            // and decrypt checks.
            string blob = state.Root["Pastel"]?["SqlPassword"]?.GetValue<string>() ?? string.Empty;
            if (DpapiSecret.IsUnusablePlaceholder(blob))
            {
                return PhaseResult.Fail(
                    "The stored SQL password is still an unreplaced placeholder.",
                    "Run the tool with no arguments; the SQL phase will collect a real one.");
            }

            // Seeded here rather than in the SQL phase because that phase re-prompts with
            // this as the suggested answer — and DryRunPhase connects through exactly
            // these settings as well.
            try { settings.SqlPassword = DpapiSecret.Decrypt(blob); }
            catch (Exception e)
            {
                return PhaseResult.Fail(
                    "The stored SQL password could not be decrypted: " + e.Message,
                    "DPAPI secrets are machine-scoped, so a config copied from another server cannot be read here. "
                    + "Run the tool with no arguments to re-enter it.");
            }
        }

        // Must follow the password read only for order's sake; it reads the JSON, not the
        // database, and can fail on its own.
        LoadCurrencies(state, pastel);
        if (state.Currencies.Count == 0)
        {
            return PhaseResult.Fail(
                "The installed configuration names no currency to collect in.",
                "Run the tool with no arguments so the currency phase can establish them.");
        }

        string list = string.Join(", ", state.Currencies.Select(c => c.IsoCode));
        // Counts configured fund entries, not funds in the chart, so a chart with funds but no
        // overrides reports none.
        int funds = (state.Root["Pastel"]?["Funds"] as JsonObject)?.Count ?? 0;

        int clearing = CountsClearingAccounts(pastel);
        // Any clearing account at all is a warning, not a pass, because every receipt would be
        // refused while it stays.
        if (clearing > 0)
        {
            return PhaseResult.Warn(
                    $"This configuration names {clearing} clearing GL account(s), so every receipt is refused.",
                    "Evolution applies a per-transaction debit override to both legs of an accounts-"
                    + "receivable receipt, so the debtors control account is never credited. Remove "
                    + "ClearingGlAccountCode and ClearingGlAccounts (install-wide and under each fund) "
                    + "from bridge-config.json, and post through transaction codes whose own debit "
                    + "account is the collection account. Re-running the funds step rewrites the file "
                    + "without them.")
                .With("server      " + settings.SqlServer)
                .With("company     " + settings.DefaultCompanyDatabase)
                .With("currencies  " + list);
        }

        return PhaseResult.Pass("Read the configuration the service is running with.")
            .With("server      " + settings.SqlServer)
            .With("company     " + settings.DefaultCompanyDatabase)
            .With("currencies  " + list)
            .With(funds == 0
                ? "funds       none configured — every receipt routes through the install-wide accounts"
                : $"funds       {funds} configured");
    }

    /// <summary>
    /// The home currency first, then every other ISO code the configuration names.
    /// </summary>
    private static void LoadCurrencies(WizardState state, JsonObject pastel)
    {
        string InstallWideAccount(JsonObject v, string currency) =>
            (v["ClearingGlAccounts"] as JsonObject)?[currency]?.GetValue<string>() ?? string.Empty;

        // A list rather than a set so the home currency keeps first place and discovery order is
        // preserved; matching ignores case, so "zar" after "ZAR" is dropped.
        var seen = new List<string>();
        void Add(string? iso)
        {
            string code = (iso ?? string.Empty).Trim();
            if (code.Length > 0 && !seen.Any(c => c.Equals(code, StringComparison.OrdinalIgnoreCase))) seen.Add(code);
        }

        // An empty home code adds nothing, so the list can start with a non-home currency and then
        // no entry has IsHome set.
        string home = (pastel["HomeCurrencyCode"]?.GetValue<string>() ?? string.Empty).Trim();
        Add(home);

        if (pastel["ClearingGlAccounts"] is JsonObject installWide)
            foreach (var kvp in installWide) Add(kvp.Key);

        if (pastel["Funds"] is JsonObject funds)
        {
            foreach (var fund in funds)
            {
                if (fund.Value?["ClearingGlAccounts"] is JsonObject c)
                    foreach (var kvp in c) Add(kvp.Key);

                // A currency that only appears as a receipt transaction code still counts,
                // so it can be reported on instead of quietly dropping.
                if (fund.Value?["ReceiptTransactionCodes"] is JsonObject t)
                    foreach (var kvp in t) Add(kvp.Key);
            }
        }

        var symbols = pastel["CurrencySymbolMap"] as JsonObject;
        foreach (string iso in seen)
        {
            // Reverse lookup from ISO code to symbol; with several symbols mapped to one code the
            // first in file order wins, and none gives null.
            string? symbol = symbols?.FirstOrDefault(kvp =>
                string.Equals(kvp.Value?.GetValue<string>(), iso, StringComparison.OrdinalIgnoreCase)).Key;

            state.Currencies.Add(new CurrencyReadiness(
                IsoCode: iso,
                SageSymbol: symbol,
                IsHome: string.Equals(iso, home, StringComparison.OrdinalIgnoreCase),
                CustomerAccounts: 0,
                RateOnDate: null,
                ClearingAccount: InstallWideAccount(pastel, iso)));
        }
    }

    /// <summary>
    /// Counts every <c>ClearingGlAccountCode</c> / <c>ClearingGlAccounts</c> entry the
    /// configuration carries, install-wide and per fund.
    ///
    /// Not a boolean, because a single code under one fund decides nothing about the rest:
    /// the whole point of the change was per-fund differences, so a verdict that says "a
    /// code is set" when the visible one is one fund's stale override hides the others
    /// from whoever is reading it.
    /// </summary>
    private static int CountsClearingAccounts(JsonObject pastel)
    {
        // For an install-wide map of two currencies plus one fund with a single code this returns
        // three.
        int n = (pastel["ClearingGlAccounts"] as JsonObject)?.Count ?? 0;
        if (!string.IsNullOrWhiteSpace(pastel["ClearingGlAccountCode"]?.GetValue<string>())) n++;

        if (pastel["Funds"] is JsonObject funds)
        {
            foreach (var fund in funds)
            {
                n += (fund.Value?["ClearingGlAccounts"] as JsonObject)?.Count ?? 0;
                if (!string.IsNullOrWhiteSpace(fund.Value?["ClearingGlAccountCode"]?.GetValue<string>())) n++;
            }
        }

        return n;
    }

    private static string Text(JsonObject pastel, string key) => pastel[key]?.GetValue<string>()?.Trim() ?? string.Empty;
}
