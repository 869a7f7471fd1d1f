/*
 * Declares a cache that stores a JSON result string under a string key and reads it back by that
 * key.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.SagePastel.Bridge.Host.Idempotency;

/// <summary>
/// Bridge-side idempotency cache.
/// </summary>
public interface IIdempotencyStore
{
    Task<string?> TryGetAsync(string key, CancellationToken ct);
    Task<bool> TryPutAsync(string key, string resultJson, CancellationToken ct);
}
