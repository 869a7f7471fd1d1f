using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Idempotency;

/// <summary>
/// SQLite-backed <see cref="IIdempotencyStore"/>: one row per key holding the result first stored under it. The first
/// put wins; rows older than the retention period are purged and no longer returned.
/// </summary>
public sealed class SqliteIdempotencyStore : IIdempotencyStore
{
    private readonly string _connectionString;
    private readonly int _retentionDays;
    private readonly ILogger<SqliteIdempotencyStore> _logger;

    public SqliteIdempotencyStore(string filePath, int retentionDays, ILogger<SqliteIdempotencyStore> logger)
    {
        if (string.IsNullOrWhiteSpace(filePath))
            throw new ArgumentException("filePath required", nameof(filePath));

        var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

        _connectionString = new SqliteConnectionStringBuilder
        {
            DataSource = filePath,
            Mode = SqliteOpenMode.ReadWriteCreate,
            Cache = SqliteCacheMode.Shared
        }.ToString();
        _retentionDays = retentionDays;
        _logger = logger;

        EnsureSchema();
        Purge(DateTimeOffset.UtcNow);
    }

    public async Task<string?> TryGetAsync(string key, CancellationToken ct)
    {
        if (string.IsNullOrEmpty(key)) return null;

        using var conn = new SqliteConnection(_connectionString);
        await conn.OpenAsync(ct).ConfigureAwait(false);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT result_json FROM idempotency WHERE key = $key AND created_utc >= $cutoff LIMIT 1;";
        cmd.Parameters.AddWithValue("$key", key);
        cmd.Parameters.AddWithValue("$cutoff", Cutoff(DateTimeOffset.UtcNow));
        return await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false) as string;
    }

    public Task<bool> TryPutAsync(string key, string resultJson, CancellationToken ct) =>
        PutAsync(key, resultJson, DateTimeOffset.UtcNow, ct);

    /// <summary>Stores <paramref name="resultJson"/> under <paramref name="key"/> as written at <paramref name="now"/>.</summary>
    internal async Task<bool> PutAsync(string key, string resultJson, DateTimeOffset now, CancellationToken ct)
    {
        if (string.IsNullOrEmpty(key)) throw new ArgumentException("key required", nameof(key));
        if (resultJson is null) throw new ArgumentNullException(nameof(resultJson));

        Purge(now);
        using var conn = new SqliteConnection(_connectionString);
        await conn.OpenAsync(ct).ConfigureAwait(false);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "INSERT OR IGNORE INTO idempotency (key, result_json, created_utc) VALUES ($key, $json, $t);";
        cmd.Parameters.AddWithValue("$key", key);
        cmd.Parameters.AddWithValue("$json", resultJson);
        cmd.Parameters.AddWithValue("$t", Stamp(now));
        var inserted = await cmd.ExecuteNonQueryAsync(ct).ConfigureAwait(false);
        if (inserted == 0)
            _logger.LogWarning("Idempotency key {Key} already holds a result — kept the original", key);
        return inserted == 1;
    }

    private void Purge(DateTimeOffset now)
    {
        using var conn = new SqliteConnection(_connectionString);
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "DELETE FROM idempotency WHERE created_utc < $cutoff;";
        cmd.Parameters.AddWithValue("$cutoff", Cutoff(now));
        var purged = cmd.ExecuteNonQuery();
        if (purged > 0)
            _logger.LogInformation("Purged {Count} idempotency record(s) older than {Days} day(s)", purged, _retentionDays);
    }

    private string Cutoff(DateTimeOffset now) => Stamp(now.AddDays(-_retentionDays));

    // UTC in the round-trip format, so the text column sorts and compares in time order.
    private static string Stamp(DateTimeOffset t) => t.UtcDateTime.ToString("o", CultureInfo.InvariantCulture);

    private void EnsureSchema()
    {
        using var conn = new SqliteConnection(_connectionString);
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = """
CREATE TABLE IF NOT EXISTS idempotency (
  key         TEXT PRIMARY KEY,
  result_json TEXT NOT NULL,
  created_utc TEXT NOT NULL
);
""";
        cmd.ExecuteNonQuery();
    }
}
