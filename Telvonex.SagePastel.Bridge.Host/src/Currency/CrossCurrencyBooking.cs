namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>A tender converted into the account currency: the amount booked and a line saying how.</summary>
public sealed record CrossCurrencyBooking(decimal BookedAmount, string Summary);
