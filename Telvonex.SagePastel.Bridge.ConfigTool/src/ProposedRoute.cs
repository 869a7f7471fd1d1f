namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// A route the advisor has inferred for a receipt code the route table does not
/// name, with how often it was recently used and a caution where its currency or
/// setup is in doubt.
/// </summary>
public sealed record ProposedRoute(
    string Fund,
    string Currency,
    string Code,
    string CreditLeg,
    string DebitLeg,
    int RecentUse,
    string? Caution);
