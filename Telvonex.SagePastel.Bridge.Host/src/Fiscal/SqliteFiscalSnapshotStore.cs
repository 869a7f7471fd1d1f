/*
 * Keeps one JSON snapshot per transaction in a SQLite table, findable by either the transaction id
 * or the UniPay payment id. The constructor builds the connection string and creates the table and
 * its unique index before returning, so the lookup and put methods can assume the schema exists.
 * Each operation opens and disposes its own connection, sharing only the connection string. Writes
 * are first-wins: a put that clashes with a stored key leaves the existing row unchanged.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Fiscal;

/// <summary>
/// SQLite-backed <see cref="IFiscalSnapshotStore"/> — a sidecar table inside the same file as the
/// idempotency cache, so one file covers both durable tables.
/// </summary>
public sealed class SqliteFiscalSnapshotStore : IFiscalSnapshotStore
{
    private readonly string _connectionString;
    private readonly ILogger<SqliteFiscalSnapshotStore> _logger;

    public SqliteFiscalSnapshotStore(string filePath, ILogger<SqliteFiscalSnapshotStore> logger)
    {
        if (string.IsNullOrWhiteSpace(filePath))
            throw new ArgumentException("filePath required", nameof(filePath));

        // The directory could already exist if the idempotency store runs against the same
        // path (it creates it first). Create it anyway so booting this store standalone
        // doesn't fail with SqliteException(14) on a fresh checkout / container.
        var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

        // ReadWriteCreate creates the database file on first open if it is missing; only the
        // directory has to exist beforehand, which the step above ensures.
        _connectionString = new SqliteConnectionStringBuilder
        {
            DataSource = filePath,
            Mode = SqliteOpenMode.ReadWriteCreate,
            Cache = SqliteCacheMode.Shared
        }.ToString();
        _logger = logger;

        EnsureSchema();
    }

    public async Task<string?> TryGetByTransactionIdAsync(string transactionId, CancellationToken ct)
    {
        // An empty id returns null without opening a connection, the same answer as an id with no
        // stored row.
        if (string.IsNullOrEmpty(transactionId)) return null;

        using var conn = new SqliteConnection(_connectionString);
        await conn.OpenAsync(ct).ConfigureAwait(false);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT snapshot_json FROM fiscal_snapshot WHERE transaction_id = $id LIMIT 1;";
        cmd.Parameters.AddWithValue("$id", transactionId);

        // ExecuteScalarAsync yields null when no row matches, so a miss comes back as null.
        var result = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false);
        return result as string;
    }

    public async Task<string?> TryGetByUnipayIdAsync(string unipayPaymentId, CancellationToken ct)
    {
        if (string.IsNullOrEmpty(unipayPaymentId)) return null;

        using var conn = new SqliteConnection(_connectionString);
        await conn.OpenAsync(ct).ConfigureAwait(false);
        using var cmd = conn.CreateCommand();
        // The unique index on unipay_payment_id means this lookup matches at most one row.
        cmd.CommandText = "SELECT snapshot_json FROM fiscal_snapshot WHERE unipay_payment_id = $id LIMIT 1;";
        cmd.Parameters.AddWithValue("$id", unipayPaymentId);

        return await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false) as string;
    }

    public async Task<bool> TryPutAsync(string transactionId, string unipayPaymentId, string snapshotJson, CancellationToken ct)
    {
        if (string.IsNullOrEmpty(transactionId))
            throw new ArgumentException("transactionId required", nameof(transactionId));
        if (string.IsNullOrEmpty(unipayPaymentId))
            throw new ArgumentException("unipayPaymentId required", nameof(unipayPaymentId));
        if (snapshotJson is null) throw new ArgumentNullException(nameof(snapshotJson));

        using var conn = new SqliteConnection(_connectionString);
        await conn.OpenAsync(ct).ConfigureAwait(false);

        using var cmd = conn.CreateCommand();
        // OR IGNORE turns a clash on either the transaction_id primary key or the unique
        // unipay_payment_id index into zero affected rows instead of an exception; for example,
        // after putting T1/U1, a put of T1/U2 or of T2/U1 keeps the first row and returns false.
        cmd.CommandText = """
INSERT OR IGNORE INTO fiscal_snapshot (transaction_id, unipay_payment_id, snapshot_json, created_utc)
VALUES ($tid, $uid, $json, $t);
""";
        cmd.Parameters.AddWithValue("$tid", transactionId);
        cmd.Parameters.AddWithValue("$uid", unipayPaymentId);
        cmd.Parameters.AddWithValue("$json", snapshotJson);
        // The round-trip "O" format writes ISO 8601 text with the same +00:00 offset on every row,
        // so these values sort chronologically as plain text.
        cmd.Parameters.AddWithValue("$t", DateTimeOffset.UtcNow.ToString("O"));

        var inserted = await cmd.ExecuteNonQueryAsync(ct).ConfigureAwait(false);
        if (inserted == 0)
        {
            _logger.LogWarning(
                "Fiscal snapshot for transaction {TransactionId} already exists — kept the original",
                transactionId);
        }

        // True only when this call wrote the row, so callers can tell a fresh store from a kept
        // original.
        return inserted == 1;
    }

    private void EnsureSchema()
    {
        using var conn = new SqliteConnection(_connectionString);
        conn.Open();

        using var cmd = conn.CreateCommand();
        // IF NOT EXISTS makes this safe to run on every construction: an existing file keeps its
        // table, index and rows untouched.
        cmd.CommandText = """
CREATE TABLE IF NOT EXISTS fiscal_snapshot (
  transaction_id    TEXT PRIMARY KEY,
  unipay_payment_id TEXT NOT NULL,
  snapshot_json     TEXT NOT NULL,
  created_utc       TEXT NOT NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS ix_fiscal_snapshot_unipay
  ON fiscal_snapshot(unipay_payment_id);
""";
        cmd.ExecuteNonQuery();
    }
}
