/*
 * Shows two read-only tables for the default company and changes nothing. The first lists funds
 * from discovery beside the Unipay entries found under Pastel:Funds in the loaded configuration.
 * The second lists receipt transaction codes with their two account legs, narrowed by a filter the
 * operator types. Funds with a control account get a row each, with the largest ratepayer count
 * first, and all others fold into one grey summary row. The phase always passes and reports counts
 * of what was read and shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Spectre.Console;
using Spectre.Console.Rendering;
using Telvonex.SagePastel.Bridge.ConfigTool;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// The ledger as Sage keeps it — funds with their ratepayer counts, and the receipt
/// transaction codes with their accounts. Read-only: a navigation and cross-check aid
/// for an accountant, not a configuration step.
///
/// ADVISORY. Never blocks; it always passes and adds only counts to the report.
/// </summary>
public sealed class BrowsePhase : IPhase
{
    public string Id => "browse";
    public string Title => "The ledger";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        var s = state.Settings;
        var company = state.DefaultCompany;

        var funds = SageDiscovery.ListFunds(s.SqlServer, company, s.IntegratedSecurity, s.SqlUser, s.SqlPassword, 3);
        var codes = SageDiscovery.ListReceiptCodes(s.SqlServer, company, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);

        // config is null when Pastel or Funds is missing or is not an object. Every use below
        // tolerates that: fund rows then read "not configured" and the configured count reads 0.
        var config = state.Root["Pastel"]?["Funds"] as JsonObject;

        var fundTable = new Table()
            .Border(TableBorder.Rounded)
            .Title($"[bold]Funds in {Markup.Escape(company)}[/]");
        fundTable.AddColumn("Fund");
        fundTable.AddColumn(new TableColumn("Ratepayers").RightAligned());
        fundTable.AddColumn("In the chart");
        fundTable.AddColumn("Unipay");

        // Only funds with a control account get their own row, ordered by ratepayer count with the
        // largest first.
        foreach (var fund in funds.Where(f => f.HasControlAccount).OrderByDescending(f => f.CustomerCount))
        {
            var configured = config?[fund.Code] as JsonObject;
            fundTable.AddRow(
                Markup.Escape(fund.Code),
                fund.CustomerCount.ToString("N0"),
                "yes",
                configured is null ? "[grey]not configured — refused[/]" : Markup.Escape(Summarise(configured)));
        }

        // The remaining prefixes collapse into one row whose count is the sum of their customers.
        // For example, hidden prefixes with 10, 5 and 0 ratepayers give "3 other prefix(es)" and
        // 15. No row is added when none are hidden.
        var hidden = funds.Where(f => !f.HasControlAccount).ToList();
        if (hidden.Count > 0)
        {
            fundTable.AddRow(
                $"[grey]{hidden.Count} other prefix(es)[/]",
                $"[grey]{hidden.Sum(f => f.CustomerCount):N0}[/]",
                "[grey]no[/]",
                "[grey]refused — no fund the chart recognises[/]");
        }

        AnsiConsole.Write(fundTable);

        // The answer is trimmed, so a whitespace-only entry counts as blank and shows every code.
        var filter = state.Prompt.Text("browse.filter", "  Show receipt codes containing (blank for all):", "UNIPAY", true).Trim();
        // A code matches when the filter appears anywhere in its code or its description, ignoring
        // case; for example, "pay" matches a code UNIPAY1.
        var shown = codes
            .Where(c => filter.Length == 0
                        || c.Code.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0
                        || c.Description.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
            .OrderBy(c => c.Code, StringComparer.OrdinalIgnoreCase)
            .ToList();

        var codeTable = new Table()
            .Border(TableBorder.Rounded)
            .Title($"[bold]Receipt transaction codes[/] [grey]({shown.Count} of {codes.Count})[/]");
        codeTable.AddColumn("Code");
        codeTable.AddColumn("Credits (debtors control)");
        codeTable.AddColumn("Debits (collection account)");
        codeTable.AddColumn("");

        foreach (var c in shown)
        {
            // The flag column is checked in this order: no accounts, then debit transaction, then
            // prompts for GL. A code with no accounts therefore shows only the red note, even if
            // it is also a debit transaction.
            codeTable.AddRow(
                Markup.Escape(c.Code),
                Leg(c.Leg1Account, c.Leg1Description),
                Leg(c.Leg2Account, c.Leg2Description),
                c.HasNoAccounts ? "[red]no accounts — same as PM[/]"
                    : c.IsDebitTransaction ? "[yellow]invoices, not receipts[/]"
                    : c.PromptsForGl ? "[yellow]prompts an operator[/]"
                    : "");
        }

        AnsiConsole.Write(codeTable);

        // The fund count uses the same control-account filter as the table. The configured count
        // is the number of Pastel:Funds entries, which can include funds that have no row in the
        // table.
        return PhaseResult.Pass("Read the ledger; nothing was changed.")
            .With($"funds       {funds.Count(f => f.HasControlAccount)} the chart recognises, {config?.Count ?? 0} configured for Unipay")
            .With($"codes       {codes.Count} accounts-receivable, {shown.Count} shown");
    }

    /// <summary>
    /// A missing or empty account shows as a red NONE and drops the description. Otherwise the
    /// description is cut to 30 characters. Both parts are escaped, so square brackets in Sage data
    /// do not break the markup.
    /// </summary>
    private static string Leg(string? account, string? description)
    {
        if (string.IsNullOrEmpty(account)) return "[red]NONE[/]";
        return Markup.Escape(account) + " [grey]" + Markup.Escape(Trim(description, 30)) + "[/]";
    }

    /// <summary>
    /// The configured fund as one readable phrase — per-sub-tender codes when present,
    /// otherwise the single code, followed by any clearing accounts; otherwise a note
    /// that the install-wide accounts apply.
    /// </summary>
    private static string Summarise(JsonObject entry)
    {
        var perTender = entry["ReceiptTransactionCodes"] as JsonObject;
        var single = entry["ReceiptTransactionCode"]?.GetValue<string?>();
        var perFund = entry["ClearingGlAccounts"] as JsonObject;

        var parts = new List<string>();
        // Per-tender codes take precedence, and the single code is ignored when both exist;
        // clearing accounts are appended either way. For example, {A:X1, B:X2} with clearing
        // {Bank:1000} gives "A:X1 B:X2 Bank=1000".
        if (perTender is not null)
            parts.AddRange(perTender.Select(kv => kv.Key + ":" + kv.Value?.GetValue<string?>()));
        else if (!string.IsNullOrEmpty(single))
            parts.Add(single);

        if (perFund is not null)
            parts.AddRange(perFund.Select(kv => kv.Key + "=" + kv.Value?.GetValue<string?>()));

        return parts.Count > 0 ? string.Join(" ", parts) : "configured (install-wide accounts)";
    }

    private static string Trim(string? text, int max)
    {
        var s = text ?? string.Empty;
        // Cuts the text to max-1 characters and appends an ellipsis, so the result is exactly max
        // long. For example, a 35-character description with max 30 becomes 29 characters plus the
        // ellipsis. Null becomes an empty string.
        return s.Length > max ? s.Substring(0, max - 1) + "…" : s;
    }
}
