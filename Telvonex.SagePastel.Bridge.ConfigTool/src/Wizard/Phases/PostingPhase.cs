using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Picks the receipt transaction code, per fund when more than one is in use, and says what each one
/// posts to rather than asking for a code the operator has to go and find.
///
/// <para>
/// A receipt posts one credit leg and one debit leg, and Sage resolves the credit to the customer's
/// receivables control account on its own. The operator therefore picks by which <b>debit</b>
/// account the receipt lands in — for a fund in Zimbabwe that is its ZIG current account — and for
/// that to be the account that receipts actually accumulate in, the chosen code has to carry a
/// debit account at all. A receipt posted under a code with no accounts is refused outright by
/// Evolution rather than posted without one, which is the producer failing fast rather than working
/// around it.
/// </para>
/// </summary>
public sealed class PostingPhase : IPhase
{
    // Pastel-standard built-in code for cash received from customers.
    private const string BuiltInPaymentCode = "PM";

    public string Id => "posting";
    public string Title => "7. Receipt posting";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        var settings = state.Settings;
        var defaultCompany = state.DefaultCompany;
        if (string.IsNullOrEmpty(defaultCompany))
            return PhaseResult.Skip("No company database resolved, so there is nothing to read codes from.");

        // Cleared before refilling because a phase can be re-run; without the clear the codes from
        // the last run would appear twice in the table and the choices.
        state.ReceiptCodes.Clear();
        state.ReceiptCodes.AddRange(SageDiscovery.ListReceiptCodes(
            settings.SqlServer, defaultCompany, settings.IntegratedSecurity, settings.SqlUser, settings.SqlPassword));

        if (state.ReceiptCodes.Count == 0)
        {
            // Only a warning, not a failure: the gate is soft, so the wizard can go on and the
            // operator can add a code in Evolution and come back.
            return PhaseResult.Warn(
                "No accounts-receivable transaction codes found in this company.",
                "Receipts cannot post without one. Create a credit-side AR code in Evolution and re-run.");
        }

        ShowCodes(state);

        var current = state.Root["Pastel"]?["ReceiptTransactionCode"]?.GetValue<string>();
        // A blank or missing saved value falls back to the built-in payment code, which is offered
        // as the default even when this company does not list it.
        var currentCode = !string.IsNullOrWhiteSpace(current) ? current : BuiltInPaymentCode;

        var candidates = new List<Choice>(state.ReceiptCodes.Select(c => new Choice(c.Code, c.Code, Note(c))));
        var chosenCode = state.Prompt.Choose("posting.trcode", "Receipt transaction code:", candidates, currentCode);

        settings.ReceiptTransactionCode = chosenCode;

        // First rather than FirstOrDefault: the prompt only offers codes from ReceiptCodes, so the
        // chosen code is always in the list, compared without regard to case.
        var chosen = state.ReceiptCodes.First(c => string.Equals(c.Code, chosenCode, StringComparison.OrdinalIgnoreCase));
        var result = RouteFunds(state, chosen);
        // Inserted at the front so the code and its legs lead the details, ahead of whatever fund
        // lines RouteFunds has already added.
        result.Details.Insert(0, $"code        {chosen.Code} — {chosen.Description}");
        result.Details.Insert(1, $"legs        credit {chosen.Leg1Account ?? "(none)"} · debit {chosen.Leg2Account ?? "(none)"}");
        return result;
    }

    /// <summary>
    /// Asks whether receipts route per fund, and for each fund that is collecting, which code it
    /// uses and therefore which account it lands in. The single-code reasoning runs once per
    /// currency, because one fund can hold a ZIG balance, an ECO balance, and a USD balance and
    /// each of those is its own account.
    /// </summary>
    private static PhaseResult RouteFunds(WizardState state, ReceiptCodeInfo chosen)
    {
        var settings = state.Settings;

        // Cleared and refilled from the company so the fund list matches the ledger as it is now,
        // not as it was when the phase last ran.
        state.Funds.Clear();
        state.Funds.AddRange(SageDiscovery.ListFunds(
            settings.SqlServer, state.DefaultCompany!, settings.IntegratedSecurity, settings.SqlUser, settings.SqlPassword,
            settings.FundCodeLength));

        // One fund is not a choice to make — there is nothing to route between.
        if (state.RoutableFunds.Count < 2)
        {
            // Clearing the map while marking funds as captured records that no per-fund routing
            // was chosen, which differs from a map that was never asked about.
            settings.Funds.Clear();
            settings.FundsCaptured = true;      // one code serves the ledger, and that is a decision
            return ConfirmCodeContra(state, chosen);
        }

        ShowFunds(state);
        if (!state.Prompt.Confirm("posting.perfund",
                $"Route receipts per fund? ({state.RoutableFunds.Count} funds in this ledger)", true))
        {
            settings.Funds.Clear();
            settings.FundsCaptured = true;
            var result = ConfirmCodeContra(state, chosen);
            result.Details.Add($"funds       {state.RoutableFunds.Count} present; all posting through one set of accounts");
            return result;
        }

        return ConfigureFunds(state, chosen);
    }

    private static PhaseResult ConfigureFunds(WizardState state, ReceiptCodeInfo chosen)
    {
        var settings = state.Settings;
        var defaultCompany = state.DefaultCompany!;
        // The Funds block saved by an earlier run supplies the defaults; null means this is the
        // first time funds are being set up.
        var existing = state.Root["Pastel"]?["Funds"] as System.Text.Json.Nodes.JsonObject;

        settings.Funds.Clear();
        // Set before the loop, so an operator who excludes every fund still counts as having
        // answered, and the empty map is kept as the answer.
        settings.FundsCaptured = true;          // the operator has answered, so an empty map means no routing

        // Keeps the first debit account seen for each currency across all funds; the readiness
        // refresh only has room for one account per currency.
        var debitAccounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var blocking = new List<string>();
        var routed = new List<string>();
        var excluded = new List<string>();

        // The first fund that splits its currencies across different codes becomes the pattern
        // proposed to the funds after it, per currency.
        var offeredByCurrency = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var offeredFrom = string.Empty;

        foreach (var fund in state.RoutableFunds.OrderBy(f => f.Code, StringComparer.OrdinalIgnoreCase))
        {
            // Whether a fund already has an entry decides its default answer, so funds left out
            // last time stay left out unless the operator changes that.
            var existingFund = existing?[fund.Code] as System.Text.Json.Nodes.JsonObject;
            var wasConfigured = existingFund is not null;

            var collect = state.Prompt.Confirm(
                "posting.fund." + fund.Code + ".collect",
                $"  Collect Soltevik payments for {fund.Code}? ({fund.CustomerCount} accounts)",
                wasConfigured || existing is null);

            if (!collect)
            {
                excluded.Add(fund.Code);
                continue;
            }

            var existingDefault = existingFund?["ReceiptTransactionCode"]?.GetValue<string>();
            var byCurrency = existingFund?["ReceiptTransactionCodes"] as System.Text.Json.Nodes.JsonObject;

            var codes = new List<Choice>(state.ReceiptCodes.Select(c => new Choice(c.Code, c.Code, Note(c))));
            var picked = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var currency in state.Currencies)
            {
                // The order for choosing a default is: a saved per-currency code, then the fund's
                // saved single code, then the pattern from an earlier fund, then the ledger-wide
                // code.
                var existingCode = byCurrency?[currency.IsoCode]?.GetValue<string>();
                string? currentCode;
                if (!string.IsNullOrWhiteSpace(existingCode))
                {
                    currentCode = existingCode;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(existingDefault))
                    {
                        currentCode = existingDefault;
                    }
                    else
                    {
                        // Two fund-wide codes are not what the books use: the balance a receipt
                        // clears must be the one the fund pays into, which is a per-currency
                        // account, and a single per-fund code can only name one of those.
                        var derived = FundAccountPattern.Propose(offeredByCurrency, offeredFrom, fund.Code, currency.IsoCode);
                        // A proposed code that is not among this company's codes is dropped in
                        // favour of the ledger-wide choice, so the default is always one the
                        // prompt can offer.
                        currentCode = derived is { Length: > 0 }
                            && state.ReceiptCodes.Any(c => string.Equals(c.Code, derived, StringComparison.OrdinalIgnoreCase))
                            ? derived
                            : chosen.Code;
                    }
                }

                var chosenCode = state.Prompt.Choose(
                    "posting.fund." + fund.Code + ".trcode." + currency.IsoCode,
                    "  Receipt transaction code for " + fund.Code + " in " + currency.IsoCode + (currency.IsHome ? " (home):" : ":"),
                    codes,
                    currentCode);

                picked[currency.IsoCode] = chosenCode;
            }

            // The first fund to use more than one code becomes the pattern for the rest.
            if (offeredByCurrency.Count == 0 && picked.Values.Distinct(StringComparer.OrdinalIgnoreCase).Count() > 1)
            {
                foreach (var kv in picked) offeredByCurrency[kv.Key] = kv.Value;
                offeredFrom = fund.Code;
            }

            // A per-currency block is only needed where it differs from the default.
            var distinct = picked.Values.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var isMultiCurrency = distinct.Count > 1;
            // distinct always has at least one entry when there is at least one currency; an empty
            // Currencies list would leave picked empty and make this index fail.
            var defaultCode = distinct[0];

            var fundSettings = new FundSettings
            {
                ReceiptTransactionCode = isMultiCurrency || string.Equals(defaultCode, chosen.Code, StringComparison.OrdinalIgnoreCase)
                    ? string.Empty
                    : defaultCode,
            };
            if (isMultiCurrency)
            {
                foreach (var pair in picked)
                    fundSettings.ReceiptTransactionCodes[pair.Key] = pair.Value;

                routed.Add($"{fund.Code,-5} codes {string.Join(", ", picked.Select(k => k.Key + "=" + k.Value))}");
            }

            foreach (var currency in state.Currencies)
            {
                var pickedCode = picked[currency.IsoCode];
                var code = state.ReceiptCodes.First(c => string.Equals(c.Code, pickedCode, StringComparison.OrdinalIgnoreCase));

                if (string.IsNullOrWhiteSpace(code.Leg2Account))
                {
                    blocking.Add(
                        $"'{code.Code}' ({fund.Code} {currency.IsoCode}) carries no debit account, so Evolution refuses every receipt posted under it with " +
                        "\"No account was specified for GL transaction\". Give the code a contra in Evolution.");
                    // A code with no debit account skips the bank-account check, since there is no
                    // account to look up.
                    continue;
                }

                routed.Add($"{fund.Code,-5} {currency.IsoCode,-5} debit {code.Leg2Account}");
                if (!debitAccounts.ContainsKey(currency.IsoCode))
                    debitAccounts[currency.IsoCode] = code.Leg2Account!;

                var leg = SageDiscovery.FindGlAccount(settings.SqlServer, defaultCompany, settings.IntegratedSecurity,
                    settings.SqlUser, settings.SqlPassword, code.Leg2Account!);
                // Only a non-home currency posting into an account that is not a foreign bank
                // account is flagged; if the account lookup returns null, nothing is said.
                if (leg is not null && !currency.IsHome && !leg.IsForeignBankAccount)
                {
                    blocking.Add(
                        $"'{code.Code}' debits {code.Leg2Account}, which is not a foreign bank account, but it posts {currency.IsoCode} receipts. " +
                        $"Confirm it reconciles against the {currency.IsoCode} bank statement.");
                }
            }

            // Still saved when the checks above flag problems; those go into the warning and do
            // not drop the fund.
            settings.Funds[fund.Code] = fundSettings;
        }

        if (excluded.Count > 0)
            routed.Add("excluded    " + string.Join(", ", excluded) + " (payments for these funds are refused)");

        // Reached when every fund was excluded; the empty map is still stored as captured, so this
        // warning is the only thing that points out that all payments would be refused.
        if (settings.Funds.Count == 0)
            return PhaseResult.Warn("No fund was configured, so every Soltevik payment would be refused.", "Re-run this phase and include at least one fund.");

        RefreshReadiness(state, debitAccounts);

        var summary = $"{settings.Funds.Count} fund(s) routed" + (excluded.Count > 0 ? $", {excluded.Count} excluded." : ".");

        if (blocking.Count == 0)
        {
            var pass = PhaseResult.Pass(summary);
            pass.Details.AddRange(routed);
            return pass;
        }

        var warn = PhaseResult.Warn(
            $"{summary} {blocking.Count} thing(s) to confirm.",
            string.Join(" ", blocking));
        warn.Details.AddRange(routed);
        return warn;
    }

    private static void ShowFunds(WizardState state)
    {
        // Display only; a prompt that is not interactive gets no output here, and the choices
        // still come from Confirm and Choose.
        if (!state.Prompt.IsInteractive) return;

        var table = new Table().Border(TableBorder.Rounded).Title("[bold]Funds in the customer ledger[/]");
        table.AddColumn("Fund");
        table.AddColumn("Accounts");
        table.AddColumn("Sample account");

        foreach (var fund in state.RoutableFunds.OrderBy(f => f.Code, StringComparer.OrdinalIgnoreCase))
            table.AddRow(Markup.Escape(fund.Code), fund.CustomerCount.ToString(), Markup.Escape(fund.SampleAccount));

        AnsiConsole.Write(table);
        AnsiConsole.MarkupLine("  [grey]Grouped by the first " + state.Settings.FundCodeLength +
            " characters of the account code. Each fund is a separate set of books with its own collection accounts, so a receipt has to be told which one it belongs to.[/]");

        // Accounts outside the convention, reported rather than silenced. Filing one under whichever
        // fund's control account matched balances a fund with cash that did not sit in it.
        var strays = state.Funds.Where(f => !f.HasControlAccount).ToList();
        if (strays.Count > 0)
        {
            var total = strays.Sum(f => f.CustomerCount);
            AnsiConsole.MarkupLine($"\n  [yellow]{total} customer account(s) under {strays.Count} prefix(es) that are not " + "funds[/]");
            AnsiConsole.MarkupLine("  [grey]No receivable control account exists for them, so they belong to no fund and a payment\n  for one would be refused. Usually accounts keyed by name rather than by the fund convention.[/]");
            AnsiConsole.MarkupLine("  [grey]" + Markup.Escape(string.Join(", ",
                strays.OrderByDescending(f => f.CustomerCount).Take(8).Select(f => $"{f.Code} ({f.CustomerCount})"))) +
                (strays.Count > 8 ? $", and {strays.Count - 8} more" : string.Empty) + "[/]");
        }
    }

    /// <summary>
    /// One code serves the whole ledger, so it is checked once and applied to every currency in scope.
    /// Re-pointing a single currency at a different account is what the fund routing step is for.
    /// </summary>
    private static PhaseResult ConfirmCodeContra(WizardState state, ReceiptCodeInfo chosen)
    {
        var settings = state.Settings;
        var defaultCompany = state.DefaultCompany!;
        var blocking = new List<string>();
        var detail = new List<string>();

        if (chosen.HasNoAccounts)
        {
            blocking.Add(
                $"'{chosen.Code}' carries no account on either leg, so Evolution refuses every receipt posted under it with " +
                "\"No account was specified for GL transaction\". Choose a code that debits the collection account, or give this one a contra in Evolution.");
        }
        else if (string.IsNullOrWhiteSpace(chosen.Leg2Account))
        {
            blocking.Add(
                $"'{chosen.Code}' carries no debit account, so receipts posted under it are refused by Evolution. " +
                "Give the code a contra in Evolution.");
        }
        else
        {
            detail.Add("debit       " + chosen.Leg2Account + " (the transaction code's own contra)");
            var leg = SageDiscovery.FindGlAccount(settings.SqlServer, defaultCompany, settings.IntegratedSecurity,
                settings.SqlUser, settings.SqlPassword, chosen.Leg2Account);
            // One warning is added per non-home currency, since the single account takes receipts
            // in every one of them; a GL lookup that finds nothing adds no warning.
            foreach (var currency in state.Currencies.Where(c => !c.IsHome))
            {
                if (leg is not null && !leg.IsForeignBankAccount)
                {
                    blocking.Add(
                        $"'{chosen.Code}' debits {chosen.Leg2Account}, which is not a foreign bank account, but it posts {currency.IsoCode} receipts. " +
                        $"Confirm it reconciles against the {currency.IsoCode} bank statement.");
                }
            }
        }

        var debitAccounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // With no debit account, the map stays empty and RefreshReadiness clears every currency's
        // clearing account.
        if (!string.IsNullOrWhiteSpace(chosen.Leg2Account))
            foreach (var currency in state.Currencies)
                debitAccounts[currency.IsoCode] = chosen.Leg2Account!;

        RefreshReadiness(state, debitAccounts);

        if (blocking.Count == 0)
        {
            var pass = PhaseResult.Pass($"Receipts post under '{chosen.Code}'.");
            pass.Details.AddRange(detail);
            return pass;
        }

        var warn = PhaseResult.Warn($"Receipts post under '{chosen.Code}', with {blocking.Count} thing(s) to confirm.", string.Join(" ", blocking));
        warn.Details.AddRange(detail);
        return warn;
    }

    // Currency readiness carries its debit account, which only this phase knows. Refresh it once
    // the choice is made so the summary that follows reflects what will actually post.
    private static void RefreshReadiness(WizardState state, Dictionary<string, string> debitAccounts)
    {
        // The records are replaced with copies through "with" rather than changed in place; a
        // currency with no entry gets an empty clearing account, not the value from before.
        var updated = state.Currencies
            .Select(c => c with { ClearingAccount = debitAccounts.TryGetValue(c.IsoCode, out var d) ? d : string.Empty })
            .ToList();
        state.Currencies.Clear();
        state.Currencies.AddRange(updated);
    }

    private static void ShowCodes(WizardState state)
    {
        if (!state.Prompt.IsInteractive) return;

        var table = new Table().Border(TableBorder.Rounded).Title("[bold]Accounts-receivable transaction codes[/]");
        table.AddColumn("Code");
        table.AddColumn("Description");
        table.AddColumn("Credit leg");
        table.AddColumn("Debit leg");

        foreach (var code in state.ReceiptCodes)
        {
            table.AddRow(
                Markup.Escape(code.Code),
                Markup.Escape(Trim(code.Description, 34)),
                code.Leg1Account is null ? "[red]none[/]" : Markup.Escape(code.Leg1Account),
                code.Leg2Account is null ? "[red]none[/]" : Markup.Escape(code.Leg2Account));
        }

        AnsiConsole.Write(table);
    }

    private static string Note(ReceiptCodeInfo code)
    {
        if (code.HasNoAccounts) return "no accounts on either leg — needs a clearing account";
        if (code.IsDebitTransaction) return "debit-side code — not a receipt";
        return string.Empty;
    }

    /// <summary>
    /// Example: a 40-character description with a limit of 34 becomes its first 34 characters plus
    /// an ellipsis; a null value becomes an empty string.
    /// </summary>
    private static string Trim(string value, int max) =>
        string.IsNullOrEmpty(value) || value.Length <= max ? value ?? string.Empty : value[..max] + "…";
}
