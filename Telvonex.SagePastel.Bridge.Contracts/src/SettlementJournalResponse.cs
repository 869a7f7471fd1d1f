/*
 * Describes the outcome of posting a settlement journal: for each leg, its reference,
 * GlTransactionId and an already-posted flag, plus the company database used.
 */
#nullable enable

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record SettlementJournalResponse
{
    public SettlementJournalLegResult[] Legs { get; init; } = System.Array.Empty<SettlementJournalLegResult>();
    public string CompanyDatabase { get; init; } = string.Empty;
}

public sealed record SettlementJournalLegResult
{
    public string Reference { get; init; } = string.Empty;
    public string GlTransactionId { get; init; } = string.Empty;
    public bool AlreadyPosted { get; init; }
}
