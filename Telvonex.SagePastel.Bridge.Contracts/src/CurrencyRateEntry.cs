using System;


namespace Telvonex.SagePastel.Bridge.Contracts.Models
{
    /// <summary>
    /// A single currency rate read from Sage for a particular effective date.
    /// <see cref="CurrencyCode"/> is the ISO code Sage stores (e.g.
    /// <c>USD</c>).
    /// </summary>
    public sealed record CurrencyRateEntry
    {
        public string CurrencyCode { get; init; } = string.Empty;
        public decimal Rate { get; init; }
        /// <summary>
        /// Plain DateTime with no offset, unlike TransactionDate; compare by date when matching
        /// rates to a payment.
        /// </summary>
        public DateTime RateDate { get; init; }
    }
}
