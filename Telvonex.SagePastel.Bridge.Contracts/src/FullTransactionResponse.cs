/*
 * Immutable record bundling one transaction's receipt, customer, line items, tax and audit data.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record FullTransactionResponse
{
    public ReceiptInfo ReceiptInfo { get; init; } = new();
    public CustomerInfo Customer { get; init; } = new();
    public List<TransactionLineItem> LineItems { get; init; } = new();
    public TaxInfo TaxInfo { get; init; } = new();
    /// <summary>
    /// With no initializer, this keeps its type's default value unless it is set.
    /// </summary>
    public AuditInfo AuditInfo { get; init; }
}
