/*
 * Holds one account statement: its period, date and balance, its transactions, a JSON form of the
 * statement, and count and total figures.
 */
using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record StatementResponse
{
    public string AccountNumber { get; init; } = string.Empty;
    public string StatementPeriod { get; init; } = string.Empty;
    public DateTime StatementDate { get; init; }
    public decimal Balance { get; init; }
    public List<CreateTransactionResponse> Transactions { get; init; } = new();
    public string StatementJsonData { get; init; } = string.Empty;
    /// <summary>
    /// These totals are set separately from Transactions, and nothing here keeps them in step.
    /// </summary>
    public int TransactionCount { get; init; }
    public decimal TotalAmount { get; init; }

    /// <summary>
    /// Null marks these as unset, unlike the fields above, which default to zero, DateTime.MinValue
    /// or empty.
    /// </summary>
    public DateTime? ErpDueDate { get; init; }
    public string? CurrencyCode { get; init; }
    public int? ErpPeriod { get; init; }
}
