using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// The tool's front door once there IS something to operate on: a summary of the installation
/// as it stands, then what the tool offers to do with it.
///
/// The summary says plainly what has been done and what has not, and the menu steers at
/// whichever is missing.
/// </summary>
public static class HomeMenu
{
    /// <summary>The installation as the tool can tell it, from the same document a run writes.</summary>
    public sealed record Status(
        bool IsConfigured,
        string SqlServer,
        string Company,
        IReadOnlyList<string> Currencies,
        int Funds,
        bool HasLicence,
        string Agent,
        bool HasCurrencyMode = true)
    {
        /// <summary>The summary lines shown above the menu.</summary>
        public IEnumerable<string> Lines()
        {
            // An unconfigured installation shows this one line and none of the empty fields below
            // it.
            if (!IsConfigured)
            {
                yield return "not configured yet — the wizard will run";
                yield break;
            }

            yield return $"server      {SqlServer}";
            yield return $"company     {Company}";
            // An empty list shows as "(none)" so a blank value is never mistaken for a formatting
            // gap.
            yield return $"currencies  {(Currencies.Count == 0 ? "(none)" : string.Join(", ", Currencies))}";
            yield return $"funds       {(Funds == 0 ? "none — every receipt uses the install-wide accounts" : $"{Funds} configured")}";
            yield return $"licence     {(HasLicence ? "present" : "NONE — reads work, posting will not")}";
            yield return $"agent       {(string.IsNullOrEmpty(Agent) ? "NONE — posting will not work" : Agent)}";
            if (!HasCurrencyMode)
                yield return "currency    NOT SET — the bridge will not start. Choose 'Reconfigure everything'.";
        }
    }

    /// <summary>
    /// Read the summary straight from the configuration document, so what this reports is what
    /// the document actually holds.
    /// </summary>
    public static Status Read(JsonObject root)
    {
        // A missing or non-object "Pastel" section reads as not configured, with every other field
        // empty or zero.
        JsonObject? pastel = root["Pastel"] as JsonObject;
        if (pastel is null)
            return new Status(false, "", "", [], 0, false, "");

        // Absent keys and JSON nulls both come back as an empty string, and surrounding whitespace
        // is trimmed.
        static string Text(JsonObject? o, string key)
            => o?[key]?.GetValue<string>()?.Trim() ?? "";

        string server = Text(pastel, "SqlServer");
        string company = Text(pastel, "CompanyDatabase");
        // Server and company database together decide whether the installation counts as
        // configured; neither alone is enough.
        bool configured = server.Length > 0 && company.Length > 0;

        var currencies = new List<string>();
        // Currencies are kept in first-seen order and de-duplicated case-insensitively, so "ZAR"
        // and "zar" count once.
        void Add(string? iso)
        {
            string c = (iso ?? "").Trim();
            if (c.Length > 0 && !currencies.Contains(c, StringComparer.OrdinalIgnoreCase))
                currencies.Add(c);
        }

        // The home currency goes first so it leads the displayed list.
        Add(Text(pastel, "HomeCurrencyCode"));
        if (pastel["ClearingGlAccounts"] is JsonObject installClearing)
            foreach (var kv in installClearing)
                Add(kv.Key);

        JsonObject? funds = pastel["Funds"] as JsonObject;
        if (funds is not null)
            foreach (var kv in funds)
            {
                // A fund entry that is null or lacks either object adds nothing and is skipped.
                if (kv.Value?["ClearingGlAccounts"] is JsonObject c)
                    foreach (var leg in c)
                        Add(leg.Key);
                // Keys of a fund's receipt code map are added as currencies too, so one mentioned
                // only there still shows.
                if (kv.Value?["ReceiptTransactionCodes"] is JsonObject codes)
                    foreach (var code in codes)
                        Add(code.Key);
            }

        // Judge what will actually be USED, not whether something happens to be present:
        // a placeholder licence counts as no licence.
        string licence = Text(pastel, "SdkLicenceKey1");
        // An empty key and a placeholder key both count as no licence.
        bool hasLicence = licence.Length > 0 && !DpapiSecret.IsUnusablePlaceholder(licence);

        // A missing, zero or Unspecified CurrencyMode stops the bridge at start-up, so report it.
        string mode = "";
        if (pastel["CurrencyMode"] is JsonValue modeValue)
        {
            // CurrencyMode may be stored as a name or as a number; either form is read, and any
            // other JSON value leaves it empty.
            if (modeValue.TryGetValue<string>(out string? asText))
                mode = asText.Trim();
            else if (modeValue.TryGetValue<int>(out int asNumber))
                mode = asNumber.ToString();
        }
        // For example "", "0", 0 and "unspecified" all report as not set, while "1" or a named
        // mode passes.
        bool hasCurrencyMode = mode.Length > 0 && mode != "0"
                               && !string.Equals(mode, "Unspecified", StringComparison.OrdinalIgnoreCase);

        // The fund count is the number of entries under "Funds", whatever each one holds.
        return new Status(configured, server, company, currencies, funds?.Count ?? 0, hasLicence, Text(pastel, "EvolutionUser"), hasCurrencyMode);
    }

    /// <summary>
    /// What the landing page runs. Unconfigured goes straight to the wizard; otherwise each
    /// workflow is one step away.
    /// </summary>
    public static RunMode Choose(Status status, IPrompt prompt)
    {
        // An unconfigured installation has nothing for the other workflows to act on, so no menu
        // is offered.
        if (!status.IsConfigured)
            return RunMode.Configure;

        var choices = new List<Choice>
        {
            new("Funds", "Change which funds collect through Unipay", "add a fund, retire one, or repoint an account — nothing else is touched"),
            new("Browse", "Browse the ledger", "funds, receipt codes and their accounts, as Sage has them — changes nothing"),
            new("Counter", "Check counter routing and ledger fit", "receipt routes against their GL legs, codes in use without a route, matching mode vs the ledger — changes nothing"),
            new("Check", "Check the installation", "rehearses a receipt against the live bridge and reports — changes nothing"),
            new("Licence", status.HasLicence ? "Replace the SDK licence" : "Enter the SDK licence", status.HasLicence ? "keep, replace or clear the stored keys" : "needed before any payment can post"),
            new("Agent", "Change the Evolution agent", string.IsNullOrEmpty(status.Agent) ? "none set — needed before any payment can post" : $"currently {status.Agent}"),
            new("Configure", "Reconfigure everything", "the full wizard; every existing value is offered back as the default"),
            new("Exit", "Exit", ""),
        };

        // Where the currency mode is missing the answer IS to fix it, so preselect the full
        // wizard rather than the fund workflow.
        string preselect = status.HasCurrencyMode ? "Funds" : "Configure";
        // A choice value that is not a RunMode name falls back to Exit rather than throwing.
        return Enum.TryParse<RunMode>(prompt.Choose("home", "What would you like to do?", choices, preselect), true, out RunMode mode)
            ? mode
            : RunMode.Exit;
    }
}
