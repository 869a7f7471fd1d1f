/*
 * Immutable records describing an account's standing: header figures plus a list of transaction
 * items, all set only through object initializers. String properties default to empty rather than
 * null, unless a caller assigns null.
 */
using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record AccountStandingResponse
{
    public string AccountNumber    { get; init; } = string.Empty;
    public string CustomerName     { get; init; } = string.Empty;
    public string CurrencyCode     { get; init; } = string.Empty;
    public decimal Balance         { get; init; }
    public decimal UnappliedCredit { get; init; }
    public string Source           { get; init; } = string.Empty;
    public bool IsBalanceForward   { get; init; }
    public DateTimeOffset AsAt     { get; init; }
    /// <summary>
    /// Defaults to an empty list. Record equality compares this list by reference, so two responses
    /// holding identical items in separate lists are not equal.
    /// </summary>
    public List<StandingItem> Items { get; init; } = new();
}

public sealed record StandingItem
{
    public string TransactionId     { get; init; } = string.Empty;
    public DateTimeOffset Date      { get; init; }
    public string Reference         { get; init; } = string.Empty;
    public string TransactionCode   { get; init; } = string.Empty;
    public string Service           { get; init; } = string.Empty;
    public decimal Amount           { get; init; }
    public decimal Paid             { get; init; }
    public decimal Owed             { get; init; }
}
