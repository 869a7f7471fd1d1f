using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Comprehensive tax information for a statement.
/// Supports all tax rates, types, and compliance requirements.
/// </summary>
public sealed record TaxInfo
{
    /// <summary>
    /// Total VAT amount (sum of all VAT components).
    /// </summary>
    public decimal TotalVatAmount { get; init; }

    /// <summary>
    /// Breakdown of VAT by different rates.
    /// </summary>
    public List<VatByRate> VatByRates { get; init; } = new();

    /// <summary>
    /// Breakdown of VAT by category (standard, zero-rated, exempt).
    /// </summary>
    public List<VatByCategory> VatByCategories { get; init; } = new();

    /// <summary>
    /// Compliance flags for tax reporting.
    /// </summary>
    public TaxComplianceFlags? ComplianceFlags { get; init; }
}

#if CONTRACTS_TAXINFO_COPIES // VatByRate.cs and VatByCategory.cs hold the copies that the callers use
/// <summary>
/// VAT amount grouped by rate.
/// </summary>
public sealed record VatByRate
{
    /// <summary>
    /// VAT rate percentage (e.g., 15.00 for 15%).
    /// </summary>
    public decimal Rate { get; init; }

    /// <summary>
    /// Total amount of goods/services at this rate.
    /// </summary>
    public decimal TaxableAmount { get; init; }

    /// <summary>
    /// VAT amount at this rate.
    /// </summary>
    public decimal VatAmount { get; init; }
}

/// <summary>
/// VAT amount grouped by category.
/// </summary>
public sealed record VatByCategory
{
    /// <summary>
    /// Tax category code (e.g., "STANDARD", "ZERO-RATED", "EXEMPT").
    /// </summary>
    public string CategoryCode { get; init; } = string.Empty;

    /// <summary>
    /// Human-readable category description.
    /// </summary>
    public string CategoryDescription { get; init; } = string.Empty;

    /// <summary>
    /// Total amount in this category.
    /// </summary>
    public decimal TaxableAmount { get; init; }

    /// <summary>
    /// VAT amount in this category.
    /// </summary>
    public decimal VatAmount { get; init; }
}

#endif

/// <summary>
/// Tax compliance flags for reporting and regulatory requirements.
/// </summary>
public sealed record TaxComplianceFlags
{
    /// <summary>
    /// Indicates if this invoice requires fiscalization (tax device verification).
    /// </summary>
    public bool RequiresFiscalization { get; init; }

    /// <summary>
    /// Indicates if the customer is VAT registered.
    /// </summary>
    public bool CustomerVatRegistered { get; init; }

    /// <summary>
    /// Indicates if any line items are zero-rated.
    /// </summary>
    public bool HasZeroRatedItems { get; init; }

    /// <summary>
    /// Indicates if any line items are tax-exempt.
    /// </summary>
    public bool HasExemptItems { get; init; }
}

/// <summary>
/// VAT registration information of the entity.
/// </summary>
public sealed record TaxRegistrationInfo
{
    /// <summary>
    /// VAT registration number. May be null if not found.
    /// </summary>
    public string? VatRegistrationNumber { get; init; }

    /// <summary>
    /// Company tax identification number. May be null if not found.
    /// </summary>
    public string? TaxIdNumber { get; init; }

    /// <summary>
    /// Company registration number. May be null if not found.
    /// </summary>
    public string? CompanyRegistrationNumber { get; init; }
}
