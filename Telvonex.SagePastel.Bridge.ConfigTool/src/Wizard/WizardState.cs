using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// Everything the wizard learns, mutated as it runs. This is the only shared state between
/// phases — a phase reads what an earlier phase produced and writes what it learned.
///
/// A phase talks to the operator through Prompt rather than through AnsiConsole, so that
/// it can be tested.
/// </summary>
public sealed class WizardState
{
    /// <summary>
    /// Every phase's result, in run order, so a failed run can still show the operator
    /// everything that worked rather than an opaque "something failed".
    /// </summary>
    public List<KeyValuePair<string, PhaseResult>> Results { get; } = new();

    /// <summary>Connection settings.</summary>
    public PastelSettings Settings { get; } = new();

    /// <summary>Company databases found on the SQL instance, in discovery order.</summary>
    public List<DiscoveredDb> Databases { get; } = new();

    /// <summary>Per company database, what that company does.</summary>
    public Dictionary<string, SageDiscovery.CompanyCurrencyProfile> Profiles { get; } =
        new(System.StringComparer.OrdinalIgnoreCase);

    /// <summary>Every currency code each company database declares, home and foreign both.</summary>
    public Dictionary<string, List<string>> CurrencyCodes { get; } =
        new(System.StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The company databases this site actually trades through — the first is the site's
    /// main company, used when no default company database is configured.
    /// </summary>
    public List<string> ActiveCompanyDatabases { get; } = new();

    /// <summary>Each currency's readiness to appear on an invoice.</summary>
    public List<CurrencyReadiness> Currencies { get; } = new();

    /// <summary>Receipt codes read during discovery.</summary>
    public List<ReceiptCodeInfo> ReceiptCodes { get; } = new();

    /// <summary>Funds read during discovery.</summary>
    public List<SageDiscovery.FundInfo> Funds { get; } = new();

    /// <summary>Evolution agents read during discovery.</summary>
    public List<EvolutionAgent> Agents { get; } = new();

    /// <summary>
    /// Empty until a phase fills it in; left empty means the bridge endpoint is still unknown.
    /// </summary>
    public string BridgeBaseUrl { get; set; } = string.Empty;

    /// <summary>
    /// Kept apart from GeneratedSharedSecret, which only holds a secret the wizard made itself.
    /// </summary>
    public string BridgeSharedSecret { get; set; } = string.Empty;

    /// <summary>
    /// Empty means no backup location has been chosen yet.
    /// </summary>
    public string BackupPath { get; set; } = string.Empty;

    /// <summary>
    /// Empty until the operator picks an account for the dry run.
    /// </summary>
    public string DryRunAccount { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to 10.00 until the operator changes it; decimal keeps the amount exact to the cent.
    /// </summary>
    public decimal DryRunAmount { get; set; } = 10.00m;

    /// <summary>
    /// Paths of files the wizard produced, added in the order they were written.
    /// </summary>
    public List<string> ArtefactPaths { get; } = new();

    public WizardState(JsonObject root, string configPath, IPrompt prompt)
    {
        // All three are required up front so no phase has to null-check them; the constructor
        // throws rather than leave a half-built state for later phases.
        Root = root ?? throw new System.ArgumentNullException(nameof(root));
        ConfigPath = configPath ?? throw new System.ArgumentNullException(nameof(configPath));
        Prompt = prompt ?? throw new System.ArgumentNullException(nameof(prompt));
    }

    /// <summary>
    /// The whole bridge-config.json document, kept as the JsonObject it was loaded as rather
    /// than a typed model.
    /// </summary>
    public JsonObject Root { get; }

    /// <summary>The path the document was loaded from, and will be written back to.</summary>
    public string ConfigPath { get; }

    /// <summary>The operator-facing I/O. See the class comment for why this is here at all.</summary>
    public IPrompt Prompt { get; }

    /// <summary>Appends a phase's result under the phase's id.</summary>
    public void Record(IPhase phase, PhaseResult result) =>
        Results.Add(new KeyValuePair<string, PhaseResult>(phase.Id, result));

    /// <summary>The funds that have a control account.</summary>
    public List<SageDiscovery.FundInfo> RoutableFunds =>
        Funds.Where(f => f.HasControlAccount).ToList();

    /// <summary>
    /// Starts false and stays so until something sets it, so a failed or aborted run can tell
    /// whether the document at ConfigPath was changed.
    /// </summary>
    public bool ConfigWritten { get; set; }

    /// <summary>
    /// Null until the wizard generates a shared secret itself, so a null here means any secret in
    /// use came from the operator or the loaded config.
    /// </summary>
    public string? GeneratedSharedSecret { get; set; }

    /// <summary>The database to open when a user has not specified one: the site's main company.</summary>
    public string DefaultCompany =>
        string.IsNullOrWhiteSpace(Settings.DefaultCompanyDatabase)
            ? (ActiveCompanyDatabases.Count > 0 ? ActiveCompanyDatabases[0] : string.Empty)
            : Settings.DefaultCompanyDatabase;

    /// <summary>Builds a connection string for one company database under the current settings.</summary>
    public string ConnectionTo(string database) =>
        SageDiscovery.BuildConnectionString(Settings.SqlServer, database, Settings.IntegratedSecurity, Settings.SqlUser, Settings.SqlPassword);
}

/// <summary>A Sage Evolution agent.</summary>
public sealed record EvolutionAgent(int Id, string Name, bool IsActive);

/// <summary>A receipt code with its two GL legs.</summary>
public sealed record ReceiptCodeInfo(
    int Id,
    string Code,
    string Description,
    bool IsDebitTransaction,
    bool PromptsForGl,
    string Leg1Account,
    string Leg1Description,
    string Leg2Account,
    string Leg2Description)
{
    /// <summary>True when both legs carry no account.</summary>
    public bool HasNoAccounts => string.IsNullOrEmpty(Leg1Account) && string.IsNullOrEmpty(Leg2Account);
}

/// <summary>A General Ledger account, read out of a company database.</summary>
public sealed record GlAccountInfo(int AccountLink, string Code, string Description, int AccountType, bool IsForeignBankAccount)
{
    /// <summary>
    /// Account type 1 is the only type treated as a bank account; every other type, including an
    /// unset zero, reads as not a bank.
    /// </summary>
    public bool IsBank => AccountType == 1;
}

/// <summary>One currency's readiness to appear on an invoice, evaluated against one company database.</summary>
public sealed record CurrencyReadiness(
    string IsoCode,
    string SageSymbol,
    bool IsHome,
    int CustomerAccounts,
    bool? RateOnDate,
    string? ClearingAccount)
{
    /// <summary>
    /// Ready when the currency is the home currency or rates on date, and a clearing account
    /// is set.
    /// </summary>
    public bool IsReady => (IsHome || RateOnDate == true) && !string.IsNullOrWhiteSpace(ClearingAccount);
}
