/*
 * Has the operator declare how the council keeps its currencies, then narrows the company
 * databases to match. It resolves an ISO code for each selected database's home currency and
 * writes the mode, currency map, default currency and default database into the settings. Run
 * drives every step in order: Propose suggests a mode, SelectOne or SelectSeveral picks databases,
 * Contradictions compares the declaration with each database's CurrencyCurrencyProfile, then
 * either MapPerCurrency or the single-database branch fills the map. BuildReadiness and
 * ShowReadiness then count and display customer accounts per currency. All of this shares
 * WizardState: Profiles keyed by database name is read, ActiveCompanyDatabases is replaced by the
 * selection, and Settings and Currencies are rewritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spectre.Console;
using static Telvonex.SagePastel.Bridge.ConfigTool.SageDiscovery;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases
{
    /// <summary>
    /// The currency mode, declared rather than guessed.
    ///
    /// The mode is a declared choice, never a verdict the tool reaches itself:
    ///   * SingleCurrency — one company database, one currency; anything else is refused.
    ///   * MultiCurrencyModule — one company database, the multi-currency module runs,
    ///     so both currencies live there side by side on every row.
    ///   * DatabasePerCurrency — several company databases, one per currency.
    ///
    /// Whatever the council declares, the phase then checks the declaration against
    /// what is actually in the databases, and says plainly where they disagree.
    /// </summary>
    public sealed class CurrencyModePhase : IPhase
    {
        /// <summary>
        /// These strings serve both as the choice keys offered in the mode prompt and as the value
        /// stored in settings.CurrencyMode.
        /// </summary>
        private const string SingleCurrency = "SingleCurrency";
        private const string MultiCurrencyModule = "MultiCurrencyModule";
        private const string DatabasePerCurrency = "DatabasePerCurrency";

        public string Id
        {
            get { return "currency-mode"; }
        }

        public string Title
        {
            get { return "5. Currency mode and company database"; }
        }

        public PhaseGate Gate
        {
            get { return PhaseGate.Hard; }
        }

        public bool RequiresRunningBridge
        {
            get { return false; }
        }

        public PhaseResult Run(WizardState state)
        {
            PastelSettings settings = state.Settings;

            // A separate copy, so the selection prompts work from the list phase 4 left, even
            // though ActiveCompanyDatabases is cleared and refilled further down.
            List<string> candidates = state.ActiveCompanyDatabases.ToList();
            if (candidates.Count == 0)
            {
                return PhaseResult.Fail(
                    "No company databases to choose from.",
                    "Phase 4 should have left the live databases in state — restart the wizard and retry.");
            }

            // The proposed default comes from Propose, which looks only at the first candidate's
            // foreign-row count.
            string mode = state.Prompt.Choose(
                "currency.mode",
                "How does this council keep its currencies?",
                new[]
                {
                    new Choice(MultiCurrencyModule, "Multi-currency module",
                        "ONE company database; home and foreign transactions side by side, per row"),
                    new Choice(SingleCurrency, "Single currency",
                        "ONE company database, one currency; anything else is refused"),
                    new Choice(DatabasePerCurrency, "Database per currency",
                        "SEVERAL company databases, one per currency — rare")
                },
                Propose(state, candidates));
            settings.CurrencyMode = mode;

            // The map is replaced, not merged: a declaration no longer mode-appropriate
            // must not leave stale entries behind.
            settings.CurrencyMap.Clear();

            // SelectOne always returns exactly one name, while SelectSeveral can return none when
            // every include prompt is declined, which the empty check below turns into a failure.
            List<string> selected = mode == DatabasePerCurrency
                ? SelectSeveral(state, candidates)
                : SelectOne(state, candidates);
            if (selected.Count == 0)
            {
                return PhaseResult.Fail(
                    "No company database was selected.",
                    "The bridge needs at least one company database to read and post against.");
            }
            // The active list is overwritten with the chosen databases only, so the dropped
            // candidates no longer count as active.
            state.ActiveCompanyDatabases.Clear();
            state.ActiveCompanyDatabases.AddRange(selected);

            // Check the declaration against what the databases hold, before mapping.
            List<string> contradictions = Contradictions(state, mode, selected).ToList();

            PhaseResult result;
            if (mode == DatabasePerCurrency)
            {
                // MapPerCurrency returns the number of mapped currencies; zero means every
                // selected database either got no ISO code or collided with one already taken.
                if (MapPerCurrency(state, selected) == 0)
                {
                    return PhaseResult.Fail(
                        "No company database was mapped to a currency.",
                        "Give each selected database its ISO currency, or declare a different mode.");
                }
            }
            else
            {
                // Single-currency and multi-currency-module modes both use only the first
                // selection, which SelectOne guarantees is the only one.
                string only = selected[0];
                string iso = ResolveIso(state, only);
                if (string.IsNullOrEmpty(iso))
                {
                    return PhaseResult.Fail(
                        "A home currency is required — the bridge refuses to start without one.",
                        "Sage stores only a display symbol, so the ISO code has to come from configuration.");
                }
                settings.DefaultHomeCurrency = iso;
                settings.DefaultCompanyDatabase = only;
                // In these modes the map ends with exactly one entry, the home ISO code pointing
                // at the one database.
                settings.CurrencyMap[iso] = only;
            }

            // Readiness runs only after the defaults above are set, because BuildReadiness reads
            // DefaultHomeCurrency to place the home row.
            BuildReadiness(state);
            ShowReadiness(state);

            // Contradictions only downgrade Pass to Warn; the settings written above are kept
            // either way.
            result = contradictions.Count == 0
                ? PhaseResult.Pass("Declared " + mode + "; " + settings.DefaultHomeCurrency
                    + " → " + settings.DefaultCompanyDatabase)
                : PhaseResult.Warn("Declared " + mode + ", which contradicts what the databases contain.",
                    string.Join(" ", contradictions));

            foreach (string db in selected)
            {
                CompanyCurrencyProfile profile = state.Profiles[db];
                // The name is left-aligned and padded to 24 characters, and a null or zero
                // ForeignRowCount both read as "no foreign AR rows", e.g. "DBNAME symbol 'X',
                // 1,234 foreign AR rows".
                result.Details.Add(string.Format("{0,-24} symbol '{1}'",
                    db, profile.HomeSymbol ?? "?")
                    + (profile.ForeignRowCount is long rows && rows > 0
                        ? string.Format(", {0:N0} foreign AR rows", rows)
                        : ", no foreign AR rows"));
            }
            // These entries are written by ResolveIso whenever an entered ISO code differs from
            // the stored symbol.
            foreach (KeyValuePair<string, string> entry in settings.CurrencySymbolMap)
            {
                result.Details.Add("symbol map  '" + entry.Key + "' means " + entry.Value);
            }
            return result;
        }

        // ---- the declaration -------------------------------------------------

        /// <summary>
        /// Proposes the least alarming mode the data supports — observation, never a
        /// verdict.
        /// </summary>
        private static string Propose(WizardState state, IReadOnlyList<string> candidates)
        {
            // An empty candidate list falls back to the single-currency proposal.
            string first = candidates.FirstOrDefault();
            if (first == null)
            {
                return SingleCurrency;
            }
            CompanyCurrencyProfile profile;
            // A missing profile or a null ForeignRowCount counts as zero foreign rows, so only a
            // positive count proposes the module; e.g. 0 rows gives SingleCurrency, 17 gives
            // MultiCurrencyModule.
            return state.Profiles.TryGetValue(first, out profile)
                && profile.ForeignRowCount.GetValueOrDefault() > 0
                ? MultiCurrencyModule
                : SingleCurrency;
        }

        private static List<string> SelectOne(WizardState state, IReadOnlyList<string> candidates)
        {
            // Each option carries Describe's activity summary as its hint, and the first candidate
            // is the default.
            List<Choice> choices = candidates.Select(db => new Choice(db, db, Describe(state, db)))
                .ToList();
            string picked = state.Prompt.Choose(
                "companies.database", "Which company database does the bridge read and post against?", choices, candidates[0]);
            return new List<string> { picked };
        }

        private static List<string> SelectSeveral(WizardState state, IReadOnlyList<string> candidates)
        {
            // Dormant databases can be left out, but the dormancy heuristic is not
            // complete, so this asks rather than assumes. Declining forfeits nothing:
            // every candidate stays selectable underneath.
            List<string> live = candidates.Where(db => !CompanyDatabasesPhase.IsDormant(state.Profiles[db].LastTransactionDate)).ToList();
            // When no database is live, the short-circuit skips the question entirely and every
            // candidate is offered.
            List<string> offer = live.Count > 0 && state.Prompt.Confirm(
                "companies.liveonly",
                string.Format("  Choose from the {0} database(s) with recent activity only? ", live.Count)
                + string.Format("(no = consider all {0})", candidates.Count), true)
                ? live
                : candidates.ToList();

            List<string> chosen = new List<string>();
            foreach (string db in offer)
            {
                // Each database gets its own keyed prompt defaulting to no, so a database is
                // included only on an explicit yes.
                if (state.Prompt.Confirm(
                    "companies.include." + db,
                    "    Include '" + db + "'? (" + Describe(state, db) + ")", false))
                {
                    chosen.Add(db);
                }
            }
            return chosen;
        }

        private static string Describe(WizardState state, string db)
        {
            CompanyCurrencyProfile profile;
            if (!state.Profiles.TryGetValue(db, out profile))
            {
                return string.Empty;
            }

            // Produces "active <date>" or "dormant since <date>" using the same dormancy test as
            // phase 4, or "activity unknown" when no date is recorded.
            string last = profile.LastTransactionDate is DateTime d
                ? (CompanyDatabasesPhase.IsDormant(d) ? string.Format("dormant since {0:yyyy-MM-dd}", d)
                                                      : string.Format("active {0:yyyy-MM-dd}", d))
                : "activity unknown";
            // The foreign-row part is omitted entirely when the count is null or zero, e.g. giving
            // "activity unknown, home '?'" for a bare profile.
            string foreign = profile.ForeignRowCount is long n && n > 0
                ? string.Format(", {0:N0} foreign rows", n)
                : string.Empty;
            return last + foreign + ", home '" + (profile.HomeSymbol ?? "?") + "'";
        }

        private static IEnumerable<string> Contradictions(
            WizardState state, string mode, IReadOnlyList<string> selected)
        {
            // Only database-per-currency and single-currency are checked; a multi-currency-module
            // declaration yields no contradictions.
            switch (mode)
            {
                case DatabasePerCurrency:
                    if (selected.Count < 2)
                    {
                        yield return "Database-per-currency needs more than one company database; "
                            + "one was selected, so the bridge will refuse this config at startup.";
                    }
                    // A database holding foreign AR rows is running the multi-currency
                    // module, which the bridge will not route per currency.
                    foreach (string db in selected)
                    {
                        CompanyCurrencyProfile profile;
                        // A database without a profile is treated as holding no foreign rows, so
                        // it never triggers this warning.
                        long foreign = state.Profiles.TryGetValue(db, out profile)
                            ? profile.ForeignRowCount.GetValueOrDefault() : 0;
                        if (foreign > 0)
                        {
                            yield return string.Format("'{0}' holds {1:N0} foreign AR rows, so it runs the multi-currency module — ", db, foreign)
                                + "the bridge refuses to route a module database per currency.";
                        }
                    }
                    break;

                case SingleCurrency:
                    CompanyCurrencyProfile home;
                    // Indexing selected[0] relies on Run having already rejected an empty
                    // selection.
                    long rows = state.Profiles.TryGetValue(selected[0], out home)
                        ? home.ForeignRowCount.GetValueOrDefault() : 0;
                    if (rows > 0)
                    {
                        yield return string.Format("'{0}' holds {1:N0} foreign AR rows, so this company does take foreign ", selected[0], rows)
                            + "receipts — declared single-currency, every one of them will be refused.";
                    }
                    break;
            }
            yield break;
        }

        // ---- currencies ------------------------------------------------------

        /// <summary>
        /// Database-per-currency: maps every selected database to its currency and
        /// picks the default. Databases sharing a currency are refused.
        /// </summary>
        private static int MapPerCurrency(WizardState state, IReadOnlyList<string> selected)
        {
            PastelSettings settings = state.Settings;
            // Databases whose ISO prompt comes back empty are skipped silently and stay unmapped.
            foreach (string db in selected)
            {
                string iso = ResolveIso(state, db);
                if (string.IsNullOrEmpty(iso))
                {
                    continue;
                }
                string taken;
                // The first database to claim an ISO code keeps it, and later ones with the same
                // code are skipped; the notice is printed only in interactive sessions.
                if (settings.CurrencyMap.TryGetValue(iso, out taken))
                {
                    if (state.Prompt.IsInteractive)
                    {
                        AnsiConsole.MarkupLine("  [red]"
                                + Markup.Escape(iso) + " is already mapped to " + Markup.Escape(taken)
                                + "[/] — skipping " + Markup.Escape(db) + ".");
                    }
                    continue;
                }
                settings.CurrencyMap[iso] = db;
            }

            if (settings.CurrencyMap.Count == 0)
            {
                return 0;
            }

            // With one mapped currency it becomes the default without asking; otherwise the codes
            // are offered in alphabetical order, e.g. a map of EUR and GBP prompts with EUR then
            // GBP.
            string defaultIso = settings.CurrencyMap.Count == 1
                ? settings.CurrencyMap.Keys.First()
                : state.Prompt.Choose(
                    "currency.default", "Which currency is the default (used when a request omits one)?",
                    settings.CurrencyMap.Keys.OrderBy(k => k).Select(k => new Choice(k, k, "")).ToList(), "");
            settings.DefaultHomeCurrency = defaultIso;
            // Taken from the map, so the default database is always the one mapped to the default
            // currency.
            settings.DefaultCompanyDatabase = settings.CurrencyMap[defaultIso];
            return settings.CurrencyMap.Count;
        }

        /// <summary>
        /// The ISO code a company database's home currency is. The known symbol
        /// suggestion first, a guess from the database name second, then the prompt.
        /// </summary>
        private static string ResolveIso(WizardState state, string db)
        {
            // A missing profile leaves the symbol null, which both shows as "unknown" in the
            // prompt and routes the suggestion to the name-based guess.
            string symbol = state.Profiles.TryGetValue(db, out CompanyCurrencyProfile profile)
                ? profile.HomeSymbol
                : null;

            string suggestion = symbol != null && KnownSymbolIsoSuggestions.TryGetValue(symbol, out string known)
                ? known
                : GuessCurrency(db);

            // The answer is trimmed and upper-cased, so " abc " is stored as "ABC".
            string iso = state.Prompt.Text(
                "currency.iso." + db,
                "  '" + db + "' home currency symbol is '" + (symbol ?? "unknown") + "' — the ISO code it means:",
                suggestion, true).Trim().ToUpperInvariant();

            // A symbol is added to the symbol map only when it differs from the ISO code ignoring
            // case; a symbol already equal to its code adds nothing. This runs even for a database
            // MapPerCurrency later skips as a duplicate.
            if (iso.Length > 0 && symbol != null
                && !string.Equals(symbol, iso, StringComparison.OrdinalIgnoreCase))
            {
                state.Settings.CurrencySymbolMap[symbol] = iso;
            }
            return iso;
        }

        // ---- readiness -------------------------------------------------------

        /// <summary>
        /// A row per currency the council will post: how many customer accounts carry
        /// it, with the home currency first.
        /// </summary>
        private static void BuildReadiness(WizardState state)
        {
            PastelSettings settings = state.Settings;
            // Cleared first so that running the phase again rebuilds the list rather than
            // appending to it.
            state.Currencies.Clear();

            string reference = state.DefaultCompany;
            // Without a default company nothing is counted, and ShowReadiness then prints no
            // table.
            if (string.IsNullOrEmpty(reference))
            {
                return;
            }

            Dictionary<string, int> customers = SageDiscovery.CountCustomerAccountsByCurrency(settings.SqlServer, reference,
                    settings.IntegratedSecurity, settings.SqlUser, settings.SqlPassword);

            string home = settings.DefaultHomeCurrency;
            CompanyCurrencyProfile profile;
            string symbol = state.Profiles.TryGetValue(reference, out profile) ? profile.HomeSymbol : null;
            int homeCount;
            // The home row always comes first, and customer accounts with an empty currency key
            // are counted as home accounts.
            state.Currencies.Add(new CurrencyReadiness(
                home, symbol, true,
                customers.TryGetValue(string.Empty, out homeCount) ? homeCount : 0,
                default(bool?),
                string.Empty));

            // Each remaining currency gets a non-home row whose symbol column repeats the code
            // itself; a key equal to the home code ignoring case is skipped so home is not listed
            // twice.
            foreach (KeyValuePair<string, int> entry in customers.Where(c => !string.IsNullOrEmpty(c.Key)))
            {
                if (string.Equals(entry.Key, home, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                state.Currencies.Add(new CurrencyReadiness(
                    entry.Key, entry.Key, false, entry.Value, default(bool?), string.Empty));
            }
        }

        private static void ShowReadiness(WizardState state)
        {
            // Nothing is drawn in non-interactive runs or when BuildReadiness produced no rows.
            if (!state.Prompt.IsInteractive || state.Currencies.Count == 0)
            {
                return;
            }

            Table table = new Table().Border(TableBorder.Rounded).Title("[bold]Currency readiness[/]");
            table.AddColumn("Currency");
            table.AddColumn(new TableColumn("Customer accounts").RightAligned());
            table.AddColumn("Rate today");
            table.AddColumn("Debit account");
            foreach (CurrencyReadiness cur in state.Currencies)
            {
                // The rate column is never filled here: home shows n/a and each foreign currency
                // shows the after-restart note, while an unset clearing account is flagged in
                // yellow.
                table.AddRow(
                    Markup.Escape(cur.IsoCode) + (cur.IsHome ? " [grey](home)[/]" : string.Empty),
                    string.Format("{0:N0}", cur.CustomerAccounts),
                    cur.IsHome ? "[grey]n/a[/]" : "[grey]checked after restart[/]",
                    string.IsNullOrWhiteSpace(cur.ClearingAccount) ? "[yellow]not set yet[/]" : Markup.Escape(cur.ClearingAccount));
            }
            AnsiConsole.Write(table);

            // The daily-rate warning appears only when at least one foreign currency row exists.
            if (state.Currencies.Any(c => !c.IsHome))
            {
                AnsiConsole.MarkupLine(
                    "  [yellow]Foreign receipts are refused on any day with no rate captured in Evolution.[/]"
                    + "\n  [grey]That is a daily task for the council. The bridge never guesses a rate, never uses the"
                    + "\n  payer's rate, and never posts at 1:1 — a missing rate means nobody has said what the"
                    + "\n  currency is worth, and that is the council's statement to make.[/]");
            }
        }
    }
}
