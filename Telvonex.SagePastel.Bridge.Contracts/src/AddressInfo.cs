/*
 * Immutable address record whose parts are all nullable and null by default, so consumers must
 * handle missing lines. Instances holding identical values compare equal.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record AddressInfo
{
    public string? AddressLine1       { get; init; }
    public string? AddressLine2       { get; init; }
    public string? AddressLine3       { get; init; }
    public string? PostalCode         { get; init; }
    public string? City               { get; init; }
    public string? Province           { get; init; }
    public string? Country            { get; init; }
    public string? PropertyReference  { get; init; }
}
