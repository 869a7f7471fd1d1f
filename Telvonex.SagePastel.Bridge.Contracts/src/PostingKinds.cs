namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Closed vocabulary of posting kinds, carried as plain strings.
/// </summary>
public static class PostingKinds
{
    /// <summary>
    /// The string values are the contract; callers compile them in as constants.
    /// </summary>
    public const string Receipt = "Receipt";
    public const string Debit = "Debit";
    public const string Refund = "Refund";
}
