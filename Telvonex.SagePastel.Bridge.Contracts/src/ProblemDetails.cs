/*
 * Immutable error payload carrying a type, title, status code, detail, trace id and instance.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record ProblemDetails
{
    /// <summary>
    /// Type and Title are declared nullable but start as empty strings, so they stay non-null
    /// unless set to null.
    /// </summary>
    public string? Type     { get; init; } = string.Empty;
    public string? Title    { get; init; } = string.Empty;
    /// <summary>
    /// Stays 0 unless a status code is given.
    /// </summary>
    public int     Status   { get; init; }
    public string? Detail   { get; init; }
    public string? TraceId  { get; init; }
    public string? Instance { get; init; }
}
