using System;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Immutable receipt carried from the point-of-sale source; string members default to empty so
/// consumers never see null for required fields.
/// </summary>
public sealed record ReceiptInfo
{
    public string TransactionId { get; init; } = string.Empty;
    /// <summary>
    /// Gross amount in booked currency; TotalVatAmount is the VAT portion within it.
    /// </summary>
    public decimal TotalAmount { get; init; }
    public decimal TotalVatAmount { get; init; }
    /// <summary>
    /// Currency of TotalAmount; may differ from ForeignCurrency when the receipt was captured
    /// abroad.
    /// </summary>
    public string Currency { get; init; } = string.Empty;
    public DateTimeOffset TransactionDate { get; init; }
    /// <summary>
    /// Receipt-level payment family from the source receipt.
    /// </summary>
    public string PaymentMethod { get; init; } = string.Empty;
    public string MachineNumber { get; init; } = string.Empty;
    public string OperatorCode { get; init; } = string.Empty;
    public string ReceiptReference { get; init; } = string.Empty;
    /// <summary>
    /// Null when the source supplies no external reference, unlike the required strings above.
    /// </summary>
    public string? ExternalReference { get; init; }
    public string? Description { get; init; }
    /// <summary>
    /// Original foreign-currency amount when the receipt was captured in a non-booking currency.
    /// </summary>
    public decimal? ForeignAmount { get; init; }
    /// <summary>
    /// ISO-style foreign currency code for <see cref="ForeignAmount"/>.
    /// </summary>
    public string? ForeignCurrency { get; init; }
    /// <summary>
    /// Foreign exchange rate applied to convert <see cref="ForeignAmount"/> into booked currency.
    /// </summary>
    public decimal? ForeignExchangeRate { get; init; }
    /// <summary>Currency in which the gateway actually booked/settled against (e.g. ZAR).</summary>
    public string? BookedCurrency { get; init; }
    /// <summary>Amount in <see cref="BookedCurrency"/> as booked/settled by the gateway.</summary>
    public decimal? BookedAmount { get; init; }
    /// <summary>Date the foreign FX rate was set.</summary>
    public DateTime? ForeignExchangeRateDate { get; init; }
}
