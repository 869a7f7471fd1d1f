namespace Telvonex.SagePastel.Bridge.ConfigTool;

using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// The receipt-route advisor.
/// </summary>
/// <remarks>
/// Two layers:
/// <list type="bullet">
/// <item>
/// <description><b>Findings</b> — each configured route checked against the code catalogue
/// on the machine: exists? catches receipts rather than raising bills? both GL legs
/// present? credits the route's own fund? prompts the operator? used, and named, for
/// the route's currency? Collection accounts shared by several currencies are flagged
/// too.</description>
/// </item>
/// <item>
/// <description><b>Proposals</b> — codes seen taking receipts that the route table does
/// not name, with the currency they carry and a caution where that is in doubt.</description>
/// </item>
/// </list>
/// </remarks>
public static class RouteReview
{
    /// <summary>A code is "for" a currency when it carried at least this share of its takings.</summary>
    public const double DominantCurrencyShare = 0.95;

    /// <summary>
    /// Reviews the configured routes and proposes routes for used but unrouted codes.
    /// </summary>
    public static (IReadOnlyList<RouteFinding> Findings, IReadOnlyList<ProposedRoute> Proposals) Review(
        IReadOnlyList<ReceiptCodeInfo> codes,
        IReadOnlyList<CodeUsage> usage,
        IReadOnlyList<ConfiguredRoute> routes)
    {
        // Duplicate codes differing only by case collapse to the first one listed; the
        // ToDictionary for usage below has no such guard and throws on a repeated code.
        var byCode = codes.GroupBy(c => c.Code, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
        var usageByCode = usage.ToDictionary(u => u.Code, StringComparer.OrdinalIgnoreCase);

        var findings = new List<RouteFinding>();

        foreach (var route in routes)
        {
            var where = $"ReceiptRoutes[{route.Index}] {Describe(route)}";

            if (!byCode.TryGetValue(route.Code, out var code))
            {
                findings.Add(new RouteFinding(RouteSeverity.Error, route.Code,
                    $"{where}: code '{route.Code}' does not exist in Accounts Receivable."));
                continue;
            }

            if (code.IsDebitTransaction)
            {
                findings.Add(new RouteFinding(RouteSeverity.Error, route.Code,
                    $"{where}: '{route.Code}' debits the customer — it raises bills, it cannot take a receipt."));
            }

            if (string.IsNullOrEmpty(code.Leg1Account) || string.IsNullOrEmpty(code.Leg2Account))
            {
                findings.Add(new RouteFinding(RouteSeverity.Error, route.Code,
                    $"{where}: '{route.Code}' is missing a GL leg (credit {code.Leg1Account ?? "NONE"}, debit {code.Leg2Account ?? "NONE"}). Posting fails with \"No account was specified for GL transaction\"."));
                // Skips the fund and currency checks, which all read the legs; a missing code
                // likewise skips everything after the first finding.
                continue;
            }

            // Leg1 is treated as the credit leg, so its fund prefix is the fund the receipt lands
            // in.
            var fund = GlFund(code.Leg1Account);
            // An empty fund on either side means "any", so only two named funds that differ raise
            // an error.
            if (route.Fund.Length > 0 && fund.Length > 0 && !string.Equals(route.Fund, fund, StringComparison.OrdinalIgnoreCase))
            {
                findings.Add(new RouteFinding(RouteSeverity.Error, route.Code,
                    $"{where}: '{route.Code}' credits {code.Leg1Account} — fund {fund}'s debtors control, not {route.Fund}'s."));
            }

            if (code.PromptsForGl)
            {
                findings.Add(new RouteFinding(RouteSeverity.Warning, route.Code,
                    $"{where}: '{route.Code}' prompts an operator for a GL account; the bridge cannot answer a prompt."));
            }

            // Silent when the code has no recorded usage; only a code that was used, but never in
            // the route's currency, is flagged.
            if (route.Currency.Length > 0
                && usageByCode.TryGetValue(route.Code, out var used)
                && used.Total > 0
                && !used.ByCurrency.ContainsKey(route.Currency))
            {
                findings.Add(new RouteFinding(RouteSeverity.Warning, route.Code,
                    $"{where}: '{route.Code}' was used in the last year only for {string.Join(", ", used.ByCurrency.Keys)}, never {route.Currency}."));
            }

            // A name mentioning no currency, or several, yields null and skips this check.
            var named = NamedCurrency(code);
            if (route.Currency.Length > 0 && named is not null && !string.Equals(named, route.Currency, StringComparison.OrdinalIgnoreCase))
            {
                findings.Add(new RouteFinding(RouteSeverity.Warning, route.Code,
                    $"{where}: the code's name says {named} but the route is for {route.Currency}. Check the debit leg {code.Leg2Account} is the {route.Currency} collection account."));
            }
        }

        // One collection account taking several currencies cannot reconcile against
        // a single statement.
        foreach (var shared in routes
            .Where(r => r.Currency.Length > 0 && byCode.ContainsKey(r.Code) && !string.IsNullOrEmpty(byCode[r.Code].Leg2Account))
            .GroupBy(r => byCode[r.Code].Leg2Account, StringComparer.OrdinalIgnoreCase)
            .Where(g => g.Select(r => r.Currency).Distinct(StringComparer.OrdinalIgnoreCase).Count() > 1))
        {
            findings.Add(new RouteFinding(
                RouteSeverity.Warning,
                string.Join(", ", shared.Select(r => r.Code).Distinct()),
                $"Collection account {shared.Key} takes {string.Join(" and ", shared.Select(r => r.Currency).Distinct())} receipts; each currency should bank into its own account so it reconciles against its own statement."));
        }

        // Then the codes that took receipts but that the route table says nothing about,
        // busiest first.
        var routed = new HashSet<string>(routes.Select(r => r.Code), StringComparer.OrdinalIgnoreCase);
        var proposals = new List<ProposedRoute>();
        foreach (var u in usage
            .Where(u => u.Total > 0 && !routed.Contains(u.Code))
            .OrderByDescending(u => u.Total))
        {
            // Proposals include only codes that exist, take receipts and have both legs; anything
            // else would be reported as an error once routed.
            if (!byCode.TryGetValue(u.Code, out var code)
                || code.IsDebitTransaction
                || string.IsNullOrEmpty(code.Leg1Account)
                || string.IsNullOrEmpty(code.Leg2Account))
            {
                continue;
            }

            // Total is above zero here, so ByCurrency has at least one entry and First cannot
            // fail. Ties keep whichever entry the dictionary yields first.
            var top = u.ByCurrency.OrderByDescending(kv => kv.Value).First();
            // Example: 96 of 100 receipts in USD meets 100 × 0.95 = 95, so the proposal is USD; 94
            // of 100 leaves the currency empty and adds a caution instead.
            var dominant = top.Value >= u.Total * DominantCurrencyShare;
            var currency = dominant ? top.Key : string.Empty;

            // Only one caution is kept: a mixed currency outranks a name mismatch, which outranks
            // an operator prompt.
            string? caution = null;
            if (!dominant)
            {
                caution = "used for " + string.Join(", ", u.ByCurrency.Select(kv => $"{kv.Key} ×{kv.Value}")) + " — one code, several currencies";
            }
            else
            {
                var named = NamedCurrency(code);
                if (named is not null && !string.Equals(named, currency, StringComparison.OrdinalIgnoreCase))
                {
                    caution = $"name says {named}, but it carries {currency}";
                }
                else if (code.PromptsForGl)
                {
                    caution = "prompts an operator for a GL account";
                }
            }

            // The fund comes from the credit leg, and an empty currency means the route matches
            // any currency.
            proposals.Add(new ProposedRoute(
                GlFund(code.Leg1Account),
                currency,
                code.Code,
                code.Leg1Account,
                code.Leg2Account,
                u.Total,
                caution));
        }

        return (findings, proposals);
    }

    /// <summary>
    /// The fund prefix of a GL account written as <c>fund/account</c>; empty when there is none.
    /// </summary>
    public static string GlFund(string glAccount)
    {
        var slash = (glAccount ?? string.Empty).IndexOf('/');
        // A slash at position 0 means an empty prefix, so "/1000" counts as having no fund, the
        // same as "1000".
        if (slash <= 0)
        {
            return string.Empty;
        }

        // The null-forgiving operator holds because a null account produced no slash and returned
        // above.
        return glAccount!.Substring(0, slash).Trim();
    }

    /// <summary>
    /// The single currency a code's name or description mentions, or null when it
    /// mentions none or more than one.
    /// </summary>
    public static string? NamedCurrency(ReceiptCodeInfo code)
    {
        // The code and description are split on punctuation so that tokens such as "USD" in
        // "RCPT-USD" or "(ZiG)" match whole; a currency inside a longer word never matches.
        var named = (code.Code + " " + code.Description)
            .Split(new[] { '|', '/', '-', '_', ' ', '*', '(', ')', '.', ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Where(t => CurrencyTokens.ContainsKey(t))
            .Select(t => CurrencyTokens[t])
            .Distinct()
            .ToList();

        // Aliases map to one currency before Distinct, so a name mentioning both ZIG and ZWG still
        // counts as a single currency.
        return named.Count == 1 ? named[0] : null;
    }

    /// <summary>
    /// Example: fund "01", no provider, currency "USD", location "HQ", code "R1" renders as
    /// 01|*|USD@HQ → 'R1'.
    /// </summary>
    private static string Describe(ConfiguredRoute r) =>
        $"{Show(r.Fund)}|{Show(r.Provider)}|{Show(r.Currency)}{(r.Location.Length == 0 ? string.Empty : "@" + r.Location)} → '{r.Code}'";

    private static string Show(string value) => value.Length == 0 ? "*" : value;

    private static readonly Dictionary<string, string> CurrencyTokens = new(StringComparer.OrdinalIgnoreCase)
    {
        ["USD"] = "USD",
        ["ZWG"] = "ZWG",
        ["ZIG"] = "ZWG",
        ["ZWL"] = "ZWL",
        ["ZAR"] = "ZAR",
        ["BWP"] = "BWP",
        ["GBP"] = "GBP",
        ["EUR"] = "EUR",
    };
}
