/*
 * Immutable outcome of a posting attempt, with a success flag, a reference or error text, and a
 * timestamp.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record PostTransactionResponse
{
    public bool           Success          { get; init; }
    public string?        PostingReference { get; init; }
    public string?        ErrorMessage     { get; init; }
    /// <summary>
    /// Not nullable, so it holds default(DateTimeOffset) when unset.
    /// </summary>
    public DateTimeOffset PostedAt         { get; init; }
}
