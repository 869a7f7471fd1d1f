using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.SagePastel.Bridge.Host.Fiscal;

/// <summary>
/// Bridge-side store for the fiscal snapshot (Invoice + Receipt) that arrives with a transaction, looked up by
/// transaction id or by payment id.
/// </summary>
public interface IFiscalSnapshotStore
{
    /// <summary>Lookup at fiscal time: given a transaction id from the request body, return the stored snapshot or null.</summary>
    Task<string?> TryGetByTransactionIdAsync(string transactionId, CancellationToken ct);

    /// <summary>Reconciliation/refund time: given the Unipay surface id, return the most recent snapshot for that surface or null.</summary>
    Task<string?> TryGetByUnipayIdAsync(string unipayPaymentId, CancellationToken ct);

    /// <summary>
    /// Stores the snapshot. Implementation MUST be idempotent on both keys — duplicate writes with the same inputs are silent no-ops.
    /// </summary>
    Task<bool> TryPutAsync(string transactionId, string unipayPaymentId, string snapshotJson, CancellationToken ct);
}
