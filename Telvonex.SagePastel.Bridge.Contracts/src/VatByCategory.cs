namespace Telvonex.SagePastel.Bridge.Contracts.Models
{
    /// <summary>
    /// Summarises the VAT breakdown for a single VAT category within an invoice.
    /// </summary>
    public sealed record VatByCategory
    {
        /// <summary>VAT category identifier (e.g. "Standard", "Zero-Rated", "Exempt").</summary>
        public string Category { get; init; } = string.Empty;

        /// <summary>Total net (excl. VAT) amount for this category.</summary>
        public decimal BaseAmount { get; init; }

        /// <summary>Total VAT amount for this category.</summary>
        public decimal VatAmount { get; init; }

        /// <summary>Effective VAT rate applied (e.g. 0.15 for 15%).</summary>
        public decimal EffectiveRate { get; init; }
    }
}
