using System;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Settlement journal request carrying the legs of one settlement.
/// </summary>
public sealed record SettlementJournalRequest
{
    /// <summary>
    /// Identifier of the settlement the legs belong to.
    /// </summary>
    public string SettlementId { get; init; } = string.Empty;

    /// <summary>Settlement currency.</summary>
    public string Currency { get; init; } = string.Empty;

    /// <summary>Statement transaction date.</summary>
    public DateTime TransactionDate { get; init; }

    /// <summary>Statement reference.</summary>
    public string TransferReference { get; init; } = string.Empty;

    /// <summary>Human-readable description of the settlement.</summary>
    public string? Description { get; init; } = string.Empty;

    /// <summary>
    /// Journal legs for this settlement.
    /// </summary>
    public SettlementJournalLeg[] Legs { get; init; } = Array.Empty<SettlementJournalLeg>();
}
