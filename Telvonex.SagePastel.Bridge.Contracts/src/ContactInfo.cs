namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// A customer's telephone numbers and e-mail address; an unknown part stays null.
/// </summary>
public sealed record ContactInfo
{
    public string? Phone  { get; init; }
    public string? Mobile { get; init; }
    public string? Email  { get; init; }
}
