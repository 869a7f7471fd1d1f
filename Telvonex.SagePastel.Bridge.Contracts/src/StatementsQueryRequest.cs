/*
 * Bundles the filters for a statement query: accounts by one number, a list or a range, a period
 * by year and month or by date bounds, balance and activity filters, and paging via PageSize and
 * AfterAccount.
 */
using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record StatementsQueryRequest
{
    public string? Currency { get; init; }
    public string? AccountNumber { get; init; }
    public List<string>? AccountNumbers { get; init; }
    public string StartAccountNumber { get; init; } = string.Empty;
    public string EndAccountNumber { get; init; } = string.Empty;
    public int PeriodYear { get; init; }
    public int PeriodMonth { get; init; }
    public DateTimeOffset? StartDate { get; init; }
    public DateTimeOffset? EndDate { get; init; }
    public int? MaxResults { get; init; }
    public decimal? MinimumBalance { get; init; }
    public bool RequireTransactionActivity { get; init; }
    /// <summary>
    /// The two zero-balance flags are independent, so both can be true at once; nothing here
    /// reconciles them.
    /// </summary>
    public bool IncludeZeroBalance { get; init; }
    public bool ExcludeZeroBalance { get; init; }
    public string? Language { get; init; }
    public bool IgnorePrintFlag { get; init; }
    public DateTime? DueDate { get; init; }
    public int? PageSize { get; init; }
    public string? AfterAccount { get; init; }
}
