/*
 * Pairs a base currency code with its rate entries; both default to non-null values.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record CurrencyRatesResponse
{
    public string BaseCurrency { get; init; } = string.Empty;
    public CurrencyRateEntry[] Rates { get; init; } = Array.Empty<CurrencyRateEntry>();
}
