namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// When a transaction was recorded and the state it was left in (e.g. "Posted").
/// </summary>
public sealed record AuditInfo
{
    public DateTime CreatedDate { get; init; }
    public string Status { get; init; } = string.Empty;
}
