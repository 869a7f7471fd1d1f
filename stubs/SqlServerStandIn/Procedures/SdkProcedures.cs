// SQL Server stand-in: the company and common databases' stored procedures that the SDK (007) calls on
// the bridge's posting paths, as plain C# over the database's SQLite file. Each one is written from
// its SDK wrapper's parameters (007 Internal/Database: NextAuditNo, PostARTrans, PostGLTrans.2,
// PostStatistics.2, RefGetNext, RefCommit, RefRollback) and from what the SDK's callers expect of
// it: the AR/GL row it must write, the key it hands back in @AutoIdx, the number it RETURNs, and the
// balances that the SDK only ever reads (Client.DCBalance, _etblAccBlnc) and so the posting keeps.
// Tables and columns: schema.sql, section "SDK posting path tables".
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static partial class Procedures
{
    static partial void RegisterSdk(Dictionary<string, StoredProcedure> all)
    {
        all["_bspNextAuditNo"] = SdkProcedures.NextAuditNo;
        all["_bspPostARTrans"] = SdkProcedures.PostARTrans;
        all["_bspPostGLTrans"] = SdkProcedures.PostGLTrans;
        all["_pStatistics"] = SdkProcedures.Statistics;
        all["_rspRefGetNext"] = SdkProcedures.RefGetNext;
        all["_rspRefCommit"] = SdkProcedures.RefCommit;
        all["_rspRefRollBack"] = SdkProcedures.RefRollBack;
    }

    /// <summary>
    /// The SDK procedures' parameter names in declaration order (as their wrappers add them), for an
    /// EXEC that passes arguments by position, e.g. the SDK's batch
    /// "exec @nextNo = _rspRefGetNext 'HelpDeskIncident', @branchID".
    /// </summary>
    public static readonly Dictionary<string, string[]> SdkParameterOrder = new(StringComparer.OrdinalIgnoreCase)
    {
        ["_bspNextAuditNo"] = Array.Empty<string>(),
        ["_pStatistics"] = new[] { "idStats", "dDTStamp", "xContainer" },
        ["_rspRefGetNext"] = new[] { "RefType", "iBranchID" },
        ["_rspRefCommit"] = new[] { "RefType", "RefNo", "iBranchID" },
        ["_rspRefRollBack"] = new[] { "RefType", "RefNo", "iBranchID" },
    };
}

/// <summary>The SDK's posting procedures (see the file header).</summary>
public static class SdkProcedures
{
    const string AuditCounter = "AuditNo";

    /// <summary>
    /// _bspNextAuditNo: no parameters; RETURNs the next whole audit number. The SDK's AuditNoManager
    /// numbers its lines from it (57 gives 57.0001, 57.0002 ...) and asks again once the fraction
    /// would roll over, so every call hands out a number above all the ones used so far. Inside the
    /// caller's transaction, a rollback gives the number back (the SDK then reserves again).
    /// </summary>
    public static int NextAuditNo(ProcCall c)
    {
        return InTx(c, tx =>
        {
            if (!CounterExists(c, tx, AuditCounter, 0))
            {
                // First use in this database: start above the audit numbers already on the ledgers.
                var used = Math.Max(MaxAuditNo(c, tx, "PostGL"), MaxAuditNo(c, tx, "PostAR"));
                Exec(c, tx, "INSERT INTO StandInCounters (cName, iBranchID, iLast, iCommitted) VALUES (@n, 0, @v, @v)",
                    ("@n", AuditCounter), ("@v", used));
            }
            return NextCounter(c, tx, AuditCounter, 0);
        });
    }

    /// <summary>
    /// _bspPostARTrans: writes one customer ledger line (PostAR) from its parameters, hands its key
    /// back in @AutoIdx and moves the customer's balance (Client.DCBalance / fForeignBalance) by the
    /// line's debit less credit. A positive @AutoIdx that names an existing line rewrites that line
    /// (its old amounts come off the balance first); otherwise a new line is added (with that key
    /// when one is given).
    /// </summary>
    public static int PostARTrans(ProcCall c)
    {
        var now = DateTime.Now;
        var branch = Int(c, "TxBranchID");
        var row = new List<(string Col, object? Value)>
        {
            ("TxDate", Date(c, "TxDate") ?? now),
            ("Id", Str(c, "Id")),
            ("AccountLink", Int(c, "AccountLink")),
            ("TrCodeID", Int(c, "TrCodeID")),
            ("Debit", Dbl(c, "Debit")),
            ("Credit", Dbl(c, "Credit")),
            ("iCurrencyID", Int(c, "CurrencyID")),
            ("fExchangeRate", Dbl(c, "ExchangeRate")),
            ("fForeignDebit", Dbl(c, "ForeignDebit")),
            ("fForeignCredit", Dbl(c, "ForeignCredit")),
            ("Description", Str(c, "Description")),
            ("TaxTypeID", Int(c, "TaxTypeID")),
            ("Reference", Str(c, "Reference")),
            ("Order_No", Str(c, "Order_No")),
            ("ExtOrderNum", Str(c, "ExtOrderNum")),
            ("cAuditNumber", Str(c, "AuditNumber")),
            ("Tax_Amount", Dbl(c, "Tax_Amount")),
            ("fForeignTax", Dbl(c, "ForeignTaxAmount")),
            ("Project", Int(c, "Project")),
            ("RepID", Int(c, "RepID")),
            ("LinkAccCode", Int(c, "LinkAccCode")),
            ("TillID", Int(c, "TillID")),
            ("Outstanding", Dbl(c, "Outstanding")),
            ("fForeignOutstanding", Dbl(c, "ForeignOutstanding")),
            ("InvNumKey", Long(c, "InvNumKey")),
            ("DTStamp", now),
            ("UserName", Str(c, "UserName")),
            ("cReference2", Str(c, "Reference2")),
            ("iPostSettlementTermsID", Int(c, "SettlementTermsID")),
            ("iTxBranchID", branch),
            ("iGLTaxAccountID", Int(c, "GLTaxAccountID")),
            ("PostAR_iBranchID", branch),
            ("PostAR_dCreatedDate", now),
            ("PostAR_dModifiedDate", now),
            ("PostAR_iCreatedBranchID", branch),
            ("PostAR_iModifiedBranchID", branch),
            ("SagePayExtra1", Str(c, "SagePayExtra1")),
            ("SagePayExtra2", Str(c, "SagePayExtra2")),
            ("SagePayExtra3", Str(c, "SagePayExtra3")),
            ("cHash", Str(c, "cHash")),
            ("iKeyVersion", Int(c, "iKeyVersion")),
            ("iTransactionType", Int(c, "iTransactionType")),
            ("iMBPropertyID", Int(c, "iMBPropertyID")),
            ("iMBPortionID", Int(c, "iMBPortionID")),
            ("iMBServiceID", Int(c, "iMBServiceID")),
            ("iMBMeterID", Int(c, "iMBMeterID")),
            ("iMBPropertyPortionServiceID", Int(c, "iMBPropertyPortionServiceID")),
            ("fJCRepCost", Dbl(c, "JCRepCost")),
            ("iMajorIndustryCodeID", Int(c, "MajorIndustryCode")),
            ("cLineUserFields", Str(c, "cLineUserFields")),
        };
        return InTx(c, tx =>
        {
            var key = Long(c, "AutoIdx");
            if (key > 0 && RowExists(c, tx, "PostAR", "AutoIdx", key))
            {
                MoveCustomerBalance(c, tx, key, -1);
                row.RemoveAll(r => r.Col is "PostAR_dCreatedDate" or "PostAR_iCreatedBranchID");
                Update(c, tx, "PostAR", "AutoIdx", key, row);
            }
            else
            {
                if (key > 0) row.Insert(0, ("AutoIdx", key));
                key = Insert(c, tx, "PostAR", row);
            }
            MoveCustomerBalance(c, tx, key, +1);
            c.Out["AutoIdx"] = key;
            return 0;
        });
    }

    /// <summary>
    /// _bspPostGLTrans: writes one general ledger line (PostGL) from its parameters, hands its key
    /// back in @AutoIdx and adds its amounts to the account's balance row for its period, project,
    /// branch and currency (_etblAccBlnc, which GLAccount reads). With no @Period the line takes the
    /// first period ending on or after its date. A positive @AutoIdx naming an existing line
    /// rewrites it (its old amounts come off its balance row first).
    /// </summary>
    public static int PostGLTrans(ProcCall c)
    {
        var now = DateTime.Now;
        var branch = Int(c, "TxBranchID");
        var txDate = Date(c, "TxDate") ?? now;
        return InTx(c, tx =>
        {
            var period = Int(c, "Period");
            if (period <= 0)
                period = Convert.ToInt32(Scalar(c, tx,
                    "SELECT idPeriod FROM _etblPeriod WHERE dPeriodDate >= @d ORDER BY dPeriodDate LIMIT 1",
                    ("@d", txDate.Date)) ?? 0L, CultureInfo.InvariantCulture);
            var row = new List<(string Col, object? Value)>
            {
                ("TxDate", txDate),
                ("Id", Str(c, "Id")),
                ("AccountLink", Int(c, "AccountLink")),
                ("TrCodeID", Int(c, "TrCodeID")),
                ("Debit", Dbl(c, "Debit")),
                ("Credit", Dbl(c, "Credit")),
                ("iCurrencyID", Int(c, "CurrencyID")),
                ("fExchangeRate", Dbl(c, "ExchangeRate")),
                ("fForeignDebit", Dbl(c, "ForeignDebit")),
                ("fForeignCredit", Dbl(c, "ForeignCredit")),
                ("Description", Str(c, "Description")),
                ("TaxTypeID", Int(c, "TaxTypeID")),
                ("Reference", Str(c, "Reference")),
                ("Order_No", Str(c, "Order_No")),
                ("ExtOrderNum", Str(c, "ExtOrderNum")),
                ("cAuditNumber", Str(c, "AuditNumber")),
                ("Tax_Amount", Dbl(c, "Tax_Amount")),
                ("fForeignTax", Dbl(c, "ForeignTaxAmount")),
                ("Project", Int(c, "Project")),
                ("Period", period),
                ("DrCrAccount", Int(c, "DrCrAccount")),
                ("JobCodeLink", Long(c, "JobCodeLink")),
                ("DTStamp", now),
                ("UserName", Str(c, "UserName")),
                ("cPayeeName", Str(c, "cPayeeName")),
                ("bPrintCheque", Bool(c, "bPrintCheque")),
                ("cReference2", Str(c, "Reference2")),
                ("RepID", Int(c, "RepID")),
                ("fJCRepCost", Dbl(c, "JCRepCost")),
                ("iMFPID", Long(c, "MFPID")),
                ("bIsJCDocLine", Bool(c, "IsJCDocLine")),
                ("bIsSTGLDocLine", Bool(c, "IsSTGLDocLine")),
                ("iInvLineID", Long(c, "iInvLineID")),
                ("iTxBranchID", branch),
                ("cBankRef", Str(c, "cBankRef")),
                ("iGLTaxAccountID", Int(c, "GLTaxAccountID")),
                ("bReconciled", Bool(c, "Reconciled")),
                ("xAttribute", Val(c, "xAttribute") is { } x ? Convert.ToString(x, CultureInfo.InvariantCulture) : null),
                ("PostGL_iBranchID", branch),
                ("PostGL_dCreatedDate", now),
                ("PostGL_dModifiedDate", now),
                ("PostGL_iCreatedBranchID", branch),
                ("PostGL_iModifiedBranchID", branch),
                ("iMajorIndustryCodeID", Int(c, "MajorIndustryCode")),
                ("iImportDeclarationID", Int(c, "ImportDeclarationID")),
                ("cHash", Str(c, "cHash")),
                ("iKeyVersion", Int(c, "iKeyVersion")),
            };
            var key = Long(c, "AutoIdx");
            if (key > 0 && RowExists(c, tx, "PostGL", "AutoIdx", key))
            {
                MoveAccountBalance(c, tx, key, -1);
                row.RemoveAll(r => r.Col is "PostGL_dCreatedDate" or "PostGL_iCreatedBranchID");
                Update(c, tx, "PostGL", "AutoIdx", key, row);
            }
            else
            {
                if (key > 0) row.Insert(0, ("AutoIdx", key));
                key = Insert(c, tx, "PostGL", row);
            }
            MoveAccountBalance(c, tx, key, +1);
            c.Out["AutoIdx"] = key;
            return 0;
        });
    }

    /// <summary>
    /// _pStatistics (common database): keeps the statistic @xContainer stamped @dDTStamp under
    /// @idStats in _etblStatistics, replacing the one already kept under that id; with no id
    /// (null or 0) it is kept under the next free id.
    /// </summary>
    public static int Statistics(ProcCall c)
    {
        return InTx(c, tx =>
        {
            var id = Long(c, "idStats");
            var stamp = Date(c, "dDTStamp") ?? DateTime.Now;
            var xml = Val(c, "xContainer") is { } x ? Convert.ToString(x, CultureInfo.InvariantCulture) : null;
            if (id > 0 && RowExists(c, tx, "_etblStatistics", "idStats", id))
                Exec(c, tx, "UPDATE _etblStatistics SET dDateTimeStamp = @d, xContainer = @x WHERE idStats = @id",
                    ("@d", stamp), ("@x", xml), ("@id", id));
            else
            {
                if (id <= 0)
                    id = Convert.ToInt64(Scalar(c, tx, "SELECT IFNULL(MAX(idStats), 0) + 1 FROM _etblStatistics"), CultureInfo.InvariantCulture);
                Exec(c, tx, "INSERT INTO _etblStatistics (idStats, dDateTimeStamp, xContainer) VALUES (@id, @d, @x)",
                    ("@id", id), ("@d", stamp), ("@x", xml));
            }
            return 0;
        });
    }

    /// <summary>
    /// _rspRefGetNext @RefType, @iBranchID: reserves and RETURNs the next reference number of that
    /// type for that branch (1 for the first).
    /// </summary>
    public static int RefGetNext(ProcCall c)
    {
        var type = Str(c, "RefType");
        var branch = Int(c, "iBranchID");
        return InTx(c, tx =>
        {
            if (!CounterExists(c, tx, type, branch))
                Exec(c, tx, "INSERT INTO StandInCounters (cName, iBranchID, iLast, iCommitted) VALUES (@n, @b, 0, 0)",
                    ("@n", type), ("@b", branch));
            return NextCounter(c, tx, type, branch);
        });
    }

    /// <summary>_rspRefCommit @RefType, @RefNo, @iBranchID: confirms a reserved number as used.</summary>
    public static int RefCommit(ProcCall c)
    {
        return InTx(c, tx =>
        {
            Exec(c, tx, "UPDATE StandInCounters SET iCommitted = MAX(IFNULL(iCommitted, 0), @no) WHERE cName = @n AND IFNULL(iBranchID, 0) = @b",
                ("@no", Int(c, "RefNo")), ("@n", Str(c, "RefType")), ("@b", Int(c, "iBranchID")));
            return 0;
        });
    }

    /// <summary>
    /// _rspRefRollBack @RefType, @RefNo, @iBranchID: gives back a reserved number that was not used,
    /// when it is still the last one handed out, so the next reservation hands it out again.
    /// </summary>
    public static int RefRollBack(ProcCall c)
    {
        return InTx(c, tx =>
        {
            Exec(c, tx, "UPDATE StandInCounters SET iLast = @no - 1 WHERE cName = @n AND IFNULL(iBranchID, 0) = @b AND iLast = @no AND IFNULL(iCommitted, 0) < @no",
                ("@no", Int(c, "RefNo")), ("@n", Str(c, "RefType")), ("@b", Int(c, "iBranchID")));
            return 0;
        });
    }

    // ------------------------------------------------------------------ balances

    /// <summary>Adds (sign +1) or takes off (-1) an AR line's amounts on its customer's balance.</summary>
    static void MoveCustomerBalance(ProcCall c, SqliteTransaction? tx, long arKey, int sign)
    {
        Exec(c, tx,
            "UPDATE Client SET DCBalance = IFNULL(DCBalance, 0) + @s * (SELECT IFNULL(Debit, 0) - IFNULL(Credit, 0) FROM PostAR WHERE AutoIdx = @k), " +
            "fForeignBalance = IFNULL(fForeignBalance, 0) + @s * (SELECT IFNULL(fForeignDebit, 0) - IFNULL(fForeignCredit, 0) FROM PostAR WHERE AutoIdx = @k) " +
            "WHERE DCLink = (SELECT AccountLink FROM PostAR WHERE AutoIdx = @k)",
            ("@s", sign), ("@k", arKey));
    }

    /// <summary>Adds (sign +1) or takes off (-1) a GL line's amounts on its account's balance row.</summary>
    static void MoveAccountBalance(ProcCall c, SqliteTransaction? tx, long glKey, int sign)
    {
        using var read = Cmd(c, tx,
            "SELECT AccountLink, IFNULL(Project, 0), IFNULL(Period, 0), IFNULL(iTxBranchID, 0), IFNULL(iCurrencyID, 0), " +
            "IFNULL(Debit, 0), IFNULL(Credit, 0), IFNULL(fForeignDebit, 0), IFNULL(fForeignCredit, 0) FROM PostGL WHERE AutoIdx = @k",
            ("@k", glKey));
        long account, project, period, branch, currency;
        double dr, cr, fdr, fcr;
        using (var r = read.ExecuteReader())
        {
            if (!r.Read() || r.IsDBNull(0)) return;
            account = r.GetInt64(0); project = r.GetInt64(1); period = r.GetInt64(2); branch = r.GetInt64(3); currency = r.GetInt64(4);
            dr = sign * r.GetDouble(5); cr = sign * r.GetDouble(6); fdr = sign * r.GetDouble(7); fcr = sign * r.GetDouble(8);
        }
        var keyArgs = new (string, object?)[] { ("@a", account), ("@p", project), ("@per", period), ("@b", branch), ("@cur", currency) };
        const string match = "iAccBlncAccountID = @a AND IFNULL(iAccBlncProjectID, 0) = @p AND IFNULL(iAccBlncPeriodID, 0) = @per " +
                             "AND IFNULL(iAccBlncTxBranchID, 0) = @b AND IFNULL(iAccBlncCurrencyID, 0) = @cur";
        var amounts = new (string, object?)[] { ("@dr", dr), ("@cr", cr), ("@fdr", fdr), ("@fcr", fcr) };
        var n = Exec(c, tx,
            "UPDATE _etblAccBlnc SET fActualDebit = IFNULL(fActualDebit, 0) + @dr, fActualCredit = IFNULL(fActualCredit, 0) + @cr, " +
            "fActualForeignDebit = IFNULL(fActualForeignDebit, 0) + @fdr, fActualForeignCredit = IFNULL(fActualForeignCredit, 0) + @fcr, " +
            "_etblAccBlnc_dModifiedDate = @now WHERE " + match,
            keyArgs.Concat(amounts).Append(("@now", DateTime.Now)).ToArray());
        if (n > 0) return;
        var type = Scalar(c, tx, "SELECT IFNULL(iAccountType, 0) FROM Accounts WHERE AccountLink = @a", ("@a", account)) ?? 0L;
        Exec(c, tx,
            "INSERT INTO _etblAccBlnc (iAccBlncAccountID, iAccBlncProjectID, iAccBlncPeriodID, iAccBlncTxBranchID, iAccBlncAccountType, " +
            "fActualDebit, fActualCredit, fActualForeignDebit, fActualForeignCredit, iAccBlncCurrencyID, _etblAccBlnc_iBranchID, " +
            "_etblAccBlnc_dCreatedDate, _etblAccBlnc_dModifiedDate) VALUES (@a, @p, @per, @b, @type, @dr, @cr, @fdr, @fcr, @cur, @b, @now, @now)",
            keyArgs.Concat(amounts).Append(("@type", type)).Append(("@now", DateTime.Now)).ToArray());
    }

    // ------------------------------------------------------------------ counters

    static bool CounterExists(ProcCall c, SqliteTransaction? tx, string name, int branch) =>
        Scalar(c, tx, "SELECT 1 FROM StandInCounters WHERE cName = @n AND IFNULL(iBranchID, 0) = @b", ("@n", name), ("@b", branch)) is not null;

    static int NextCounter(ProcCall c, SqliteTransaction? tx, string name, int branch)
    {
        Exec(c, tx, "UPDATE StandInCounters SET iLast = IFNULL(iLast, 0) + 1 WHERE cName = @n AND IFNULL(iBranchID, 0) = @b",
            ("@n", name), ("@b", branch));
        return Convert.ToInt32(Scalar(c, tx, "SELECT iLast FROM StandInCounters WHERE cName = @n AND IFNULL(iBranchID, 0) = @b",
            ("@n", name), ("@b", branch)), CultureInfo.InvariantCulture);
    }

    /// <summary>The highest whole audit number on a ledger: "57.0003" and "0.57.0003" (branch prefix) give 57.</summary>
    static int MaxAuditNo(ProcCall c, SqliteTransaction? tx, string table)
    {
        var max = 0;
        using var cmd = Cmd(c, tx, $"SELECT DISTINCT cAuditNumber FROM {table} WHERE cAuditNumber IS NOT NULL AND cAuditNumber <> ''");
        using var r = cmd.ExecuteReader();
        while (r.Read())
        {
            var parts = Convert.ToString(r.GetValue(0), CultureInfo.InvariantCulture)!.Split('.');
            var whole = parts.Length >= 2 ? parts[^2] : parts[0];
            if (int.TryParse(whole, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) && n > max) max = n;
        }
        return max;
    }

    // ------------------------------------------------------------------ SQLite helpers

    /// <summary>Runs the work inside the caller's transaction, or inside one of its own when there is none.</summary>
    static int InTx(ProcCall c, Func<SqliteTransaction?, int> work)
    {
        if (c.Tx is not null) return work(c.Tx);
        using var tx = c.Db.BeginTransaction();
        var result = work(tx);
        tx.Commit();
        return result;
    }

    static SqliteCommand Cmd(ProcCall c, SqliteTransaction? tx, string sql, params (string Name, object? Value)[] args)
    {
        var cmd = c.Db.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = sql;
        foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, SqlValues.ToSqlite(value));
        return cmd;
    }

    static int Exec(ProcCall c, SqliteTransaction? tx, string sql, params (string Name, object? Value)[] args)
    {
        using var cmd = Cmd(c, tx, sql, args);
        return cmd.ExecuteNonQuery();
    }

    static object? Scalar(ProcCall c, SqliteTransaction? tx, string sql, params (string Name, object? Value)[] args)
    {
        using var cmd = Cmd(c, tx, sql, args);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    static bool RowExists(ProcCall c, SqliteTransaction? tx, string table, string keyCol, long key) =>
        Scalar(c, tx, $"SELECT 1 FROM {table} WHERE {keyCol} = @k", ("@k", key)) is not null;

    /// <summary>Inserts a row (column names are the code's own, values are parameters) and returns its key.</summary>
    static long Insert(ProcCall c, SqliteTransaction? tx, string table, List<(string Col, object? Value)> row)
    {
        var cols = string.Join(", ", row.Select(r => r.Col));
        var pars = string.Join(", ", row.Select((_, i) => "@p" + i));
        Exec(c, tx, $"INSERT INTO {table} ({cols}) VALUES ({pars})", row.Select((r, i) => ("@p" + i, r.Value)).ToArray());
        return Convert.ToInt64(Scalar(c, tx, "SELECT last_insert_rowid()"), CultureInfo.InvariantCulture);
    }

    static void Update(ProcCall c, SqliteTransaction? tx, string table, string keyCol, long key, List<(string Col, object? Value)> row)
    {
        var sets = string.Join(", ", row.Select((r, i) => r.Col + " = @p" + i));
        Exec(c, tx, $"UPDATE {table} SET {sets} WHERE {keyCol} = @key",
            row.Select((r, i) => ("@p" + i, r.Value)).Append(("@key", (object?)key)).ToArray());
    }

    // ------------------------------------------------------------------ parameters (names without '@')

    static object? Val(ProcCall c, string name) => c.In.TryGetValue(name, out var v) && v is not DBNull ? v : null;

    static string Str(ProcCall c, string name) => Val(c, name) is { } v ? TypeDesc.ToText(v) : "";

    static int Int(ProcCall c, string name) => Val(c, name) is { } v ? checked((int)TypeDesc.ToLong(v)) : 0;

    static long Long(ProcCall c, string name) => Val(c, name) is { } v ? TypeDesc.ToLong(v) : 0;

    static double Dbl(ProcCall c, string name) => Val(c, name) is { } v ? TypeDesc.ToDouble(v) : 0d;

    static bool Bool(ProcCall c, string name) => Val(c, name) is { } v && (v is bool b ? b : TypeDesc.ToDouble(v) != 0);

    static DateTime? Date(ProcCall c, string name) => Val(c, name) is { } v ? TypeDesc.ToDateTime(v) : null;
}
