using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Request for a cursor-based incremental poll: "which accounts changed after this cursor?"
/// </summary>
public sealed record ChangedAccountsQueryRequest
{
    public string Currency    { get; init; }
    public long   AfterCursor { get; init; }
    /// <summary>
    /// Defaults to 5000 when the caller omits it; no range check is made here.
    /// </summary>
    public int    PageSize    { get; init; } = 5000;
}

public sealed record ChangedAccountsResponse
{
    public List<string> Accounts { get; init; } = new();
    /// <summary>
    /// Cursor to pass as AfterCursor on the next request while HasMore is true.
    /// </summary>
    public long Cursor           { get; init; }
    public bool HasMore          { get; init; }
}
