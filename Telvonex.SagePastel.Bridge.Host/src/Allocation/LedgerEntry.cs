using System;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// One customer ledger transaction. DEBITS increase what the customer owes
/// (invoices), CREDITS decrease it (payments). This is the raw material of
/// account-to-bill matching.
/// </summary>
public sealed record LedgerEntry
{
    /// <summary>The ledger transaction's own id. Unique within the customer's
    /// <see cref="AccountLedger.Entries"/>.</summary>
    public long TransactionId { get; init; }

    /// <summary>The business date (leave date for invoices, receipt date for payments).</summary>
    public DateTimeOffset Date { get; init; }

    /// <summary>The dealer's own reference on the ledger line — e.g.
    /// <c>INVOICE 85</c>, <c>COMP 57</c>, or a free-text narration for journals.</summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>The ledger narration (a service description on an invoice,
    /// "Cash" / "Payment on account" on a receipt).</summary>
    public string Description { get; init; } = string.Empty;

    /// <summary>The ledger line's own transaction code.</summary>
    public string TransactionCode { get; init; } = string.Empty;

    /// <summary>The transaction code's description as the dealer maintains it
    /// (on invoices this is the service name; on receipts the payment method).</summary>
    public string TransactionCodeDescription { get; init; } = string.Empty;

    /// <summary>The debit leg — invoices and other amounts owed. Zero on a credit line.</summary>
    public decimal Debit { get; init; }

    /// <summary>The credit leg — payments and other amounts applied. Zero on a debit line.</summary>
    public decimal Credit { get; init; }

    /// <summary>The standing open amount on a document line. Sage sets this to
    /// zero the moment a document is fully settled — by a receipt
    /// <i>or</i> by a credit note.
    /// </summary>
    public decimal Outstanding { get; init; }

    /// <summary>The signed net amount the line contributes to the customer's
    /// balance: positive on an invoice (owed more), negative on a payment or
    /// credit note (owed less).</summary>
    public decimal Net => Debit - Credit;

    /// <summary>
    /// The bill description: the transaction-code description (the catalogued
    /// service name) when the dealer set one, otherwise the free-text ledger
    /// narration.
    /// </summary>
    public string Service => string.IsNullOrWhiteSpace(TransactionCodeDescription)
        ? Description
        : TransactionCodeDescription;
}
