using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Paginated response for statement queries.
/// </summary>
public sealed record StatementsResponse
{
    /// <summary>
    /// List of statements for the current page.
    /// </summary>
    public List<StatementSummary> Statements { get; init; } = new();

    /// <summary>
    /// Total count of statements matching the query (for pagination).
    /// </summary>
    public int TotalCount { get; init; }

    /// <summary>
    /// Total amount across all statements matching the query.
    /// </summary>
    public decimal TotalAmount { get; init; }

    /// <summary>
    /// Start date of the period covered by these statements.
    /// </summary>
    public DateTime PeriodStart { get; init; }

    /// <summary>
    /// End date of the period covered by these statements.
    /// </summary>
    public DateTime PeriodEnd { get; init; }

    /// <summary>
    /// Timestamp when this response was generated.
    /// </summary>
    public DateTimeOffset GeneratedAt { get; init; }

    /// <summary>
    /// Cursor for pagination: the AccountNumber of the last item on the current page.
    /// Pass this as the <c>lastAccountNumber</c> argument on the next request to fetch
    /// the following page. <c>null</c> means there are no more pages.
    /// </summary>
    public string? NextAfterAccount { get; init; }
}
