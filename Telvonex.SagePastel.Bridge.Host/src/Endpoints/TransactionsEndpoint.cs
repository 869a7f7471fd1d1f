using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Idempotency;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// Posting and reading customer transactions. A create is idempotent on its Unipay payment id: the first success is
/// stored, a repeat of the same request gets that stored answer back without posting again, and the same payment id
/// with a different request is a conflict.
/// </summary>
public static class TransactionsEndpoint
{
    private static readonly SemaphoreSlim Gate = new(1, 1);

    /// <summary>What the idempotency store keeps for one payment id.</summary>
    internal sealed record StoredResult(string RequestHash, CreateTransactionResponse Response);

    public static async Task CreateAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var request = await EndpointHelpers.ReadJsonBodyAsync<CreateTransactionRequest>(ctx.Request).ConfigureAwait(false);
        if (request is null || string.IsNullOrWhiteSpace(request.UnipayPaymentId))
        {
            await EndpointHelpers.WriteValidationAsync(ctx,
                "Request body required with a non-empty unipayPaymentId — it is the key a retried payment is recognised by.")
                .ConfigureAwait(false);
            return;
        }

        var store = sp.GetRequiredService<IIdempotencyStore>();
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var outcome = await CreateOnceAsync(request, store, adapter, CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, outcome).ConfigureAwait(false);
    }

    /// <summary>
    /// Posts <paramref name="request"/> unless its payment id already holds a stored result. Creates are served one at a
    /// time (the SDK posts one at a time anyway), so two concurrent retries cannot both post.
    /// </summary>
    internal static async Task<ErrorOr.ErrorOr<CreateTransactionResponse>> CreateOnceAsync(
        CreateTransactionRequest request, IIdempotencyStore store, IPastelAdapter adapter, CancellationToken ct)
    {
        var key = request.UnipayPaymentId.Trim();
        var hash = Hash(request);
        await Gate.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            var stored = await store.TryGetAsync(key, ct).ConfigureAwait(false);
            if (stored is not null)
            {
                var previous = JsonSerializer.Deserialize<StoredResult>(stored, ProblemDetailsWriter.JsonOptions)!;
                if (previous.RequestHash != hash)
                    return ErrorOr.Error.Conflict("Sage.Conflict",
                        $"Payment '{key}' was already posted with different details; a retry must repeat the original request.");
                return previous.Response;
            }

            var created = await adapter.CreateTransactionAsync(request, ct).ConfigureAwait(false);
            // Only a success is kept: a refused request may be corrected and sent again under the same payment id.
            if (!created.IsError && created.Value.Success)
                await store.TryPutAsync(key, JsonSerializer.Serialize(new StoredResult(hash, created.Value), ProblemDetailsWriter.JsonOptions), ct)
                    .ConfigureAwait(false);
            return created;
        }
        finally
        {
            Gate.Release();
        }
    }

    private static string Hash(CreateTransactionRequest request)
    {
        using var sha = SHA256.Create();
        var bytes = sha.ComputeHash(JsonSerializer.SerializeToUtf8Bytes(request, ProblemDetailsWriter.JsonOptions));
        return BitConverter.ToString(bytes).Replace("-", string.Empty);
    }

    public static async Task PostAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues values)
    {
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var result = await adapter.PostTransactionAsync(values.Get("id"), CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }

    public static async Task FindByUnipayIdAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues values)
    {
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var result = await adapter.FindTransactionByUnipayIdAsync(values.Get("unipayPaymentId"), CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }

    public static async Task GetFullAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues values)
    {
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var result = await adapter.GetFullTransactionAsync(values.Get("id"), CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }
}
