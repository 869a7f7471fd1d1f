namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// One leg of a settlement-side GL journal.
/// </summary>
public sealed record SettlementJournalLeg
{
    /// <summary>
    /// Per-leg identifier from the consumer.
    /// </summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>Debit GL account for this leg.</summary>
    public string DebitGlAccount { get; init; } = string.Empty;

    /// <summary>Credit GL account for this leg.</summary>
    public string CreditGlAccount { get; init; } = string.Empty;

    /// <summary>Leg amount in booked currency.</summary>
    public decimal Amount { get; init; }

    /// <summary>Optional free-form description for this leg.</summary>
    public string? Description { get; init; } = string.Empty;
}
