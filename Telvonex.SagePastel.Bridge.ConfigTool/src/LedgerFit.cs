using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// Does a MatchingMode fit a council's ledger shape? Judged from the share of last year's
/// bills that are settled or part-matched. Pure: takes aggregates in, returns a verdict.
/// Thresholds are named below.
/// </summary>
public sealed record LedgerFitResult(
    FitVerdict Verdict,
    string Summary,   // one sentence for the operator
    string Detail);   // explanation for the decision screen / logs

public static class LedgerFit
{
    /// <summary>Below this bill matched-share, matching bills misfits such ledgers.</summary>
    public const double MatchedLedgerFloor = 0.50;

    /// <summary>At or above this bill matched-share, MatchingMode None draws advice to match.</summary>
    public const double MatchedLedgerCeiling = 0.80;

    /// <summary>Too few bills in the window to judge: verdict is Advice.</summary>
    public const int MinimumBills = 50;

    public static LedgerFitResult Assess(MatchingMode mode, LedgerMatchStats bills,
        LedgerMatchStats receipts, int customers, int balanceForwardCustomers)
    {
        // Targeted and OldestFirst match receipts to bills; any other mode is treated like None.
        bool matchesBills = mode is MatchingMode.Targeted or MatchingMode.OldestFirst;
        double billShare  = bills.MatchedShare;
        string ctx =
            $"last 12 months: {bills.Documents:N0} bills, {billShare:P0} matched; {receipts.Documents:N0} receipts, " +
            $"{receipts.MatchedShare:P0} matched; {balanceForwardCustomers:N0} of {customers:N0} accounts flagged balance-forward";

        // Fewer than 50 bills, for example 49, gives Advice before any share is weighed.
        if (bills.Documents < MinimumBills)
            return new LedgerFitResult(FitVerdict.Advice,
                $"Too little billing to judge ({bills.Documents} bills in 12 months)", ctx);

        // Every bill settled: Evolution keeps no per-bill standing, so matching has nothing to settle.
        if (bills.Settled == bills.Documents && bills.Documents > 0)
            return matchesBills
                ? new LedgerFitResult(FitVerdict.Misfit,
                    $"MatchingMode {mode} does not fit: Evolution keeps no per-bill standing here " +
                    "(every bill's Outstanding is 0)",
                    ctx + ". Use MatchingMode None.")
                : new LedgerFitResult(FitVerdict.Fits,
                    "MatchingMode None fits: Evolution keeps no per-bill standing here",
                    ctx);

        // Mostly unmatched bills: matching would settle bills that earlier receipts already paid.
        if (matchesBills && billShare < MatchedLedgerFloor)
            return new LedgerFitResult(FitVerdict.Misfit,
                $"MatchingMode {mode} does not fit: only {billShare:P0} of the last year's bills are " +
                "matched",
                ctx + ". Matching would settle old bills that earlier receipts already paid, " +
                "and the counter would show paid bills as owing. Use MatchingMode None " +
                "(derived open items) unless finance confirms they match.");
        // Shares from 0.50 up to just under 0.80 fit either way; None draws advice only at 0.80 or
        // above.
        if (!matchesBills && billShare >= MatchedLedgerCeiling)
            return new LedgerFitResult(FitVerdict.Advice,
                $"MatchingMode None leaves receipts unmatched, but {billShare:P0} of the last year's bills are matched",
                ctx + ". This council appears to keep a matched ledger; consider " +
                "Targeted (counter) or OldestFirst (Unipay).");

        // Reached by a matching mode with at least a 50% share, or None below 80% with not every
        // bill settled.
        return new LedgerFitResult(FitVerdict.Fits,
            $"MatchingMode {mode} fits this ledger ({billShare:P0} of bills matched)", ctx);
    }
}
