using System;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Summary information for a customer statement.
/// </summary>
public sealed record StatementSummary
{
    /// <summary>
    /// Customer account number.
    /// </summary>
    public string AccountNumber { get; init; } = string.Empty;

    /// <summary>
    /// Customer name.
    /// </summary>
    public string CustomerName { get; init; } = string.Empty;

    /// <summary>
    /// Date of the statement.
    /// </summary>
    public DateTime StatementDate { get; init; }

    /// <summary>
    /// Total amount due on this statement (Sage Val14).
    /// </summary>
    public decimal TotalAmount { get; init; }

    /// <summary>
    /// Current account balance (Sage Val18).
    /// </summary>
    public decimal CurrentBalance { get; init; }

    /// <summary>
    /// Arrears balance (Sage Val19).
    /// </summary>
    public decimal ArrearsBalance { get; init; }

    /// <summary>
    /// Number of transactions on this statement.
    /// </summary>
    public int TransactionCount { get; init; }

    /// <summary>
    /// Statement in JSON format.
    /// </summary>
    public string StatementJsonData { get; init; }

    /// <summary>
    /// Payment due date from the Sage ERP (Sage Val21). Null if the record has not been sent.
    /// </summary>
    public DateTime? ErpDueDate { get; init; }

    /// <summary>
    /// ISO 4217 currency code denormalized from the Sage account record (Sage f_Currency).
    /// Enables multi-currency statement generation without a second Sage lookup per item.
    /// </summary>
    public string? CurrencyCode { get; init; }

    /// <summary>
    /// Sage accounting period number (Sage Val16). Identifies which fiscal month this
    /// statement record belongs to, confirming it was received and registered in Sage.
    /// Null if the record was pre-loaded in bulk before period-level tracking was active.
    /// </summary>
    public int? ErpPeriod { get; init; }
}
