namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// Settled-rate summary of one ledger over the measurement window. A "document" here is a
/// totalling group (head + members). Pure data: no orchestration.
/// </summary>
public sealed record LedgerMatchStats(
    int Documents,
    /// <summary>Every member Outstanding == 0.</summary>
    int Settled,
    /// <summary>Some member Outstanding != Amount (paid in part).</summary>
    int PartMatched,
    /// <summary>Every member Outstanding == Amount (untouched).</summary>
    int Unmatched)
{
    /// <summary>Share of documents settled or part-matched; 0..1; 0 when empty.</summary>
    public double MatchedShare =>
        Documents == 0 ? 0 : (double)(Settled + PartMatched) / Documents;
}
