using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ErrorOr;
using Microsoft.Extensions.Logging.Abstractions;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Endpoints;
using Telvonex.SagePastel.Bridge.Host.Fiscal;
using Telvonex.SagePastel.Bridge.Host.Idempotency;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public class HostIdempotencyTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "host-idem-" + Guid.NewGuid().ToString("N"));

    private SqliteIdempotencyStore Store(int retentionDays = 7) =>
        new(Path.Combine(_dir, "data", "idempotency.sqlite"), retentionDays, NullLogger<SqliteIdempotencyStore>.Instance);

    public void Dispose()
    {
        try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    [Fact]
    public async Task Stored_result_replays_and_first_put_wins()
    {
        var store = Store();
        Assert.Null(await store.TryGetAsync("P1", CancellationToken.None));

        Assert.True(await store.TryPutAsync("P1", "{\"a\":1}", CancellationToken.None));
        Assert.False(await store.TryPutAsync("P1", "{\"a\":2}", CancellationToken.None));

        // A second store over the same file (a restart) still sees the first result.
        Assert.Equal("{\"a\":1}", await Store().TryGetAsync("P1", CancellationToken.None));
    }

    [Fact]
    public async Task Rows_older_than_retention_are_gone()
    {
        var store = Store(retentionDays: 7);
        await store.PutAsync("old", "{}", DateTimeOffset.UtcNow.AddDays(-8), CancellationToken.None);
        await store.PutAsync("recent", "{}", DateTimeOffset.UtcNow.AddDays(-6), CancellationToken.None);

        Assert.Null(await store.TryGetAsync("old", CancellationToken.None));
        Assert.NotNull(await store.TryGetAsync("recent", CancellationToken.None));
        // The expired key is free again.
        Assert.True(await store.TryPutAsync("old", "{\"new\":true}", CancellationToken.None));
    }

    [Fact]
    public async Task Fiscal_snapshot_store_opens_and_keeps_first_snapshot()
    {
        var store = new SqliteFiscalSnapshotStore(Path.Combine(_dir, "fiscal.sqlite"), NullLogger<SqliteFiscalSnapshotStore>.Instance);
        Assert.True(await store.TryPutAsync("T1", "P1", "{\"x\":1}", CancellationToken.None));
        Assert.False(await store.TryPutAsync("T1", "P1", "{\"x\":2}", CancellationToken.None));
        Assert.Equal("{\"x\":1}", await store.TryGetByUnipayIdAsync("P1", CancellationToken.None));
    }

    [Fact]
    public async Task Create_posts_once_replays_the_same_request_and_refuses_a_changed_one()
    {
        var store = Store();
        var adapter = new CountingAdapter();
        var request = new CreateTransactionRequest { UnipayPaymentId = "PAY-1", AccountNumber = "HSE001", Amount = 10m };

        var first = await TransactionsEndpoint.CreateOnceAsync(request, store, adapter, CancellationToken.None);
        var again = await TransactionsEndpoint.CreateOnceAsync(request, store, adapter, CancellationToken.None);
        var changed = await TransactionsEndpoint.CreateOnceAsync(request with { Amount = 11m }, store, adapter, CancellationToken.None);

        Assert.Equal(1, adapter.Calls);
        Assert.Equal(first.Value.ErpTransactionId, again.Value.ErpTransactionId);
        Assert.True(changed.IsError);
        Assert.Equal(ErrorType.Conflict, changed.FirstError.Type);
    }

    [Fact]
    public async Task Refused_create_is_not_stored_so_a_corrected_retry_posts()
    {
        var store = Store();
        var adapter = new CountingAdapter { Refuse = true };
        var request = new CreateTransactionRequest { UnipayPaymentId = "PAY-2", Amount = 10m };

        Assert.True((await TransactionsEndpoint.CreateOnceAsync(request, store, adapter, CancellationToken.None)).IsError);
        adapter.Refuse = false;
        var retried = await TransactionsEndpoint.CreateOnceAsync(request with { AccountNumber = "HSE001" }, store, adapter, CancellationToken.None);

        Assert.False(retried.IsError);
        Assert.Equal(2, adapter.Calls);
    }

    private sealed class CountingAdapter : IPastelAdapter
    {
        public int Calls;
        public bool Refuse;
        public string AdapterVersion => "test";

        public Task<ErrorOr<CreateTransactionResponse>> CreateTransactionAsync(CreateTransactionRequest request, CancellationToken ct)
        {
            Calls++;
            return Task.FromResult<ErrorOr<CreateTransactionResponse>>(Refuse
                ? Error.Validation("Sage.Validation", "refused")
                : new CreateTransactionResponse { Success = true, IsPosted = true, ErpTransactionId = "T" + Calls });
        }

        public Task<ErrorOr<bool>> IsHealthyAsync(CancellationToken ct) => throw new NotSupportedException();
        public Task<string> GetEvolutionVersionAsync(CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<PostTransactionResponse>> PostTransactionAsync(string transactionId, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<FullTransactionResponse>> FindTransactionByUnipayIdAsync(string unipayPaymentId, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<FullTransactionResponse>> GetFullTransactionAsync(string transactionId, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<CurrencyRatesResponse>> GetCurrencyRatesAsync(IReadOnlyList<string> currencyCodes, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<DryRunResponse>> DryRunAsync(DryRunRequest request, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<SettlementJournalResponse>> PostSettlementJournalAsync(SettlementJournalRequest request, CancellationToken ct) => throw new NotSupportedException();
        public Task<ErrorOr<SettlementJournalLegResult>> FindSettlementLegAsync(string reference, string currency, CancellationToken ct) => throw new NotSupportedException();
    }
}
