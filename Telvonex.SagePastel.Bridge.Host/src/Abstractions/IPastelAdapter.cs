using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Abstractions;

/// <summary>
/// Pastel (Evolution) engine adapter.
/// </summary>
public interface IPastelAdapter
{
    string AdapterVersion { get; }

    Task<ErrorOr<bool>> IsHealthyAsync(CancellationToken ct);
    Task<string> GetEvolutionVersionAsync(CancellationToken ct);
    Task<ErrorOr<CreateTransactionResponse>> CreateTransactionAsync(CreateTransactionRequest request, CancellationToken ct);
    Task<ErrorOr<PostTransactionResponse>> PostTransactionAsync(string transactionId, CancellationToken ct);
    /// <summary>
    /// This looks up a transaction by its Unipay payment id rather than by the Evolution
    /// transaction id.
    /// </summary>
    Task<ErrorOr<FullTransactionResponse>> FindTransactionByUnipayIdAsync(string unipayPaymentId, CancellationToken ct);
    Task<ErrorOr<FullTransactionResponse>> GetFullTransactionAsync(string transactionId, CancellationToken ct);
    Task<ErrorOr<CurrencyRatesResponse>> GetCurrencyRatesAsync(IReadOnlyList<string> currencyCodes, CancellationToken ct);
    Task<ErrorOr<DryRunResponse>> DryRunAsync(DryRunRequest request, CancellationToken ct);

    /// <summary>
    /// Posts one self-balancing settlement journal.
    /// </summary>
    Task<ErrorOr<SettlementJournalResponse>> PostSettlementJournalAsync(SettlementJournalRequest request, CancellationToken ct);

    /// <summary>
    /// Re-finds a settlement journal leg by its reference and currency, so a replayed settlement is shown the
    /// leg that already exists.
    /// </summary>
    Task<ErrorOr<SettlementJournalLegResult>> FindSettlementLegAsync(string reference, string currency, CancellationToken ct);
}
