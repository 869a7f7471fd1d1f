/*
 * Holds a customer record whose string fields default to empty, while its nested address, contact
 * and tax parts default to new instances.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record CustomerInfo
{
    public string AccountNumber { get; init; } = string.Empty;
    public string Name { get; init; } = string.Empty;
    public AddressInfo Address { get; init; } = new();
    public ContactInfo Contact { get; init; } = new();
    public TaxRegistrationInfo TaxRegistration { get; init; } = new();
    public string CustomerType { get; init; } = string.Empty;
}
