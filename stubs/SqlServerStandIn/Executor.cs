// SQL Server stand-in: runs parsed T-SQL for a session. Control statements (IF, WHILE, DECLARE, SET,
// EXEC, transactions, USE, CREATE DATABASE) run here; queries and DML are rewritten for SQLite and their
// results sent as TDS result sets, with column types from the declared column types or the values.
using System.Globalization;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

public sealed record Var(TypeDesc? Type, object? Value);

sealed class ReturnSignal : Exception { public int Value; public ReturnSignal(int v) { Value = v; } }
sealed class BreakSignal : Exception { }

/// <summary>Converts values between .NET, T-SQL and the form SQLite keeps (dates as canonical text, GUIDs as upper-case text).</summary>
public static class SqlValues
{
    public static object ToSqlite(object? v) => v switch
    {
        null or DBNull => DBNull.Value,
        DateTime d => Dates.Format(d),
        DateTimeOffset o => Dates.Format(o.DateTime),
        TimeSpan t => t.ToString("c", CultureInfo.InvariantCulture),
        Guid g => g.ToString("D").ToUpperInvariant(),
        decimal m => (double)m,
        bool b => b ? 1L : 0L,
        byte or short or int or long or sbyte or ushort or uint => Convert.ToInt64(v, CultureInfo.InvariantCulture),
        float f => (double)f,
        char c => c.ToString(),
        _ => v,
    };
}

public sealed partial class Session : IRewriteContext
{
    SqliteTransaction? _tx;
    string? _txDb;
    int _tranCount;
    long _txId;
    bool _noCount;
    bool _inProc;
    long _rowCount;
    int _nextHandle = 1;
    readonly Dictionary<int, (string? defs, string stmt)> _prepared = new();
    Dictionary<string, Var> _vars = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> _needCatalog = new();

    // IRewriteContext
    public string ServerName => _settings.ServerName;
    public long RowCount => _rowCount;
    public int TranCount => _tranCount;
    public (bool found, object? value, TypeDesc? type) Variable(string name) =>
        _vars.TryGetValue(name, out var v) ? (true, v.Value, v.Type) : (false, null, null);
    public TypeDesc? ColumnType(string column) => _catalog.ColumnType(Database, column);
    public void NeedCatalog(string view) => _needCatalog.Add(view);

    SqliteConnection Conn(string db)
    {
        if (_tx is not null && db.Equals(_txDb, StringComparison.OrdinalIgnoreCase)) return _tx.Connection!;
        if (!_conns.TryGetValue(db, out var c)) _conns[db] = c = _catalog.Open(db);
        return c;
    }

    SqliteTransaction? TxFor(string db) => _tx is not null && db.Equals(_txDb, StringComparison.OrdinalIgnoreCase) ? _tx : null;

    SqliteCommand NewCommand(string sql)
    {
        var cmd = Conn(Database).CreateCommand();
        cmd.Transaction = TxFor(Database);
        cmd.CommandText = sql;
        cmd.CommandTimeout = 60;
        return cmd;
    }

    // ------------------------------------------------------------------ batches

    /// <summary>Runs T-SQL text with the given variables in scope; false when it ended in an error (already sent).</summary>
    bool RunBatchText(string sql, Dictionary<string, Var> vars)
    {
        var saved = _vars;
        _vars = vars;
        try
        {
            var stmts = Parser.ParseBatch(sql);
            ExecList(stmts);
            return true;
        }
        catch (ReturnSignal) { return true; }
        catch (SentError) { return false; }
        catch (Exception e)
        {
            if (e is not (TsqlException or SqliteException or BreakSignal)) Console.Error.WriteLine($"[{Spid}] unexpected: {e}");
            SendError(e);
            return false;
        }
        finally { _vars = saved; }
    }

    /// <summary>Runs a load script: T-SQL batches separated by GO lines; throws on the first error.</summary>
    public void LoadScript(string text)
    {
        var batches = System.Text.RegularExpressions.Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        var n = 0;
        foreach (var b in batches)
        {
            n++;
            if (string.IsNullOrWhiteSpace(b)) continue;
            _vars = new(StringComparer.OrdinalIgnoreCase);
            _out = new TdsBuffer();
            try { ExecList(Parser.ParseBatch(b)); }
            catch (ReturnSignal) { }
            catch (Exception e) when (e is TsqlException or SqliteException)
            {
                var (num, msg, _) = MapError(e);
                throw new InvalidOperationException($"batch {n}: error {num}: {msg}", e);
            }
        }
        while (_tranCount > 0) CommitTran();
    }

    void SendError(Exception e)
    {
        var (num, msg, cls) = MapError(e);
        Log($"error {num}: {msg}");
        _out.Message(true, num, 1, cls, msg, _settings.ServerName);
    }

    static (int number, string message, byte cls) MapError(Exception e)
    {
        if (e is TsqlException t) return (t.Number, t.Message, t.Class);
        if (e is SqliteException s)
        {
            var m = s.Message;
            var raised = System.Text.RegularExpressions.Regex.Match(m, @"#(\d+)#(.*?)'?\.?$", System.Text.RegularExpressions.RegexOptions.Singleline);
            if (raised.Success) return (int.Parse(raised.Groups[1].Value, CultureInfo.InvariantCulture), raised.Groups[2].Value.TrimEnd('\'', '.') + ".", 16);
            var detail = m.Contains(": ") ? m[(m.LastIndexOf(": ", StringComparison.Ordinal) + 2)..].TrimEnd('.', '\'') : m;
            if (m.Contains("no such table", StringComparison.OrdinalIgnoreCase)) return (208, $"Invalid object name '{detail.Replace("main.", "")}'.", 16);
            if (m.Contains("no such column", StringComparison.OrdinalIgnoreCase)) return (207, $"Invalid column name '{detail.Split('.').Last()}'.", 16);
            if (m.Contains("no such function", StringComparison.OrdinalIgnoreCase)) return (195, $"'{detail}' is not a recognized built-in function name.", 15);
            if (m.Contains("UNIQUE constraint failed", StringComparison.OrdinalIgnoreCase)) return (2627, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key ({detail}).", 14);
            if (m.Contains("NOT NULL constraint failed", StringComparison.OrdinalIgnoreCase)) return (515, $"Cannot insert the value NULL into column '{detail.Split('.').Last()}', table '{detail.Split('.').First()}'; column does not allow nulls. INSERT fails.", 16);
            if (m.Contains("FOREIGN KEY constraint failed", StringComparison.OrdinalIgnoreCase)) return (547, "The statement conflicted with a FOREIGN KEY constraint.", 16);
            if (m.Contains("CHECK constraint failed", StringComparison.OrdinalIgnoreCase)) return (547, $"The statement conflicted with the CHECK constraint \"{detail}\".", 16);
            if (m.Contains("already exists", StringComparison.OrdinalIgnoreCase)) return (2714, $"There is already an object named '{detail}' in the database.", 16);
            if (m.Contains("syntax error", StringComparison.OrdinalIgnoreCase)) return (102, $"Incorrect syntax ({m}).", 15);
            if (s.SqliteErrorCode == raw.SQLITE_BUSY || s.SqliteErrorCode == raw.SQLITE_LOCKED) return (1222, "Lock request time out period exceeded.", 16);
            return (50000, m, 16);
        }
        return (50000, e.Message, 16);
    }

    void ExecList(List<Stmt> list)
    {
        foreach (var s in list) Exec(s);
    }

    void Exec(Stmt s)
    {
        switch (s)
        {
            case BlockStmt b: ExecList(b.Body); break;
            case IfStmt i:
                if (EvalCond(i.Cond)) Exec(i.Then);
                else if (i.Else is not null) Exec(i.Else);
                break;
            case WhileStmt w:
                for (var n = 0; EvalCond(w.Cond); n++)
                {
                    if (n > 1_000_000) throw new TsqlException(50000, "WHILE loop ran over a million times; stopped.");
                    try { Exec(w.Body); } catch (BreakSignal) { break; }
                }
                break;
            case BreakStmt: throw new BreakSignal();
            case TryStmt t:
                try { ExecList(t.Body); }
                catch (Exception e) when (e is TsqlException or SqliteException)
                {
                    var (num, msg, _) = MapError(e);
                    _lastError = (num, msg);
                    ExecList(t.Catch);
                }
                break;
            case SqlStmt q: ExecSql(q.Toks); break;
        }
    }

    (int number, string message) _lastError;

    string Rewrite(List<Tok> toks)
    {
        // ERROR_NUMBER()/ERROR_MESSAGE() inside CATCH
        var t = new List<Tok>(toks.Count);
        for (var i = 0; i < toks.Count; i++)
        {
            if (toks[i].Kind == TK.Word && i + 2 < toks.Count && toks[i + 1].Kind == TK.LParen && toks[i + 2].Kind == TK.RParen)
            {
                var u = toks[i].U;
                if (u == "ERROR_NUMBER") { t.Add(new Tok(TK.Num, _lastError.number.ToString(CultureInfo.InvariantCulture))); i += 2; continue; }
                if (u == "ERROR_MESSAGE") { t.Add(new Tok(TK.Str, _lastError.message ?? "")); i += 2; continue; }
                if (u is "ERROR_SEVERITY" or "ERROR_STATE") { t.Add(new Tok(TK.Num, u == "ERROR_SEVERITY" ? "16" : "1")); i += 2; continue; }
            }
            t.Add(toks[i]);
        }
        return Rewriter.ToSqlite(t, this);
    }

    void PrepareCatalogViews()
    {
        var views = _needCatalog.ToList();
        _needCatalog.Clear();
        foreach (var v in views) _catalog.FillCatalogView(Conn(Database), TxFor(Database), v, Database);
    }

    void Bind(SqliteCommand cmd, string sql)
    {
        foreach (var tok in Lexer.Lex(sql))
        {
            if (tok.Kind != TK.Var || cmd.Parameters.Contains(tok.Text)) continue;
            if (!_vars.TryGetValue(tok.Text, out var v)) throw new TsqlException(137, $"Must declare the scalar variable \"{tok.Text}\".");
            cmd.Parameters.AddWithValue(tok.Text, SqlValues.ToSqlite(v.Value));
        }
    }

    object? EvalScalar(List<Tok> expr)
    {
        if (expr.Count == 0) return null;
        var sql = "SELECT " + Rewrite(expr);
        PrepareCatalogViews();
        using var cmd = NewCommand(sql);
        Bind(cmd, sql);
        using var r = cmd.ExecuteReader();
        if (!r.Read()) return null;
        var v = r.GetValue(0);
        return v is DBNull ? null : v;
    }

    bool EvalCond(List<Tok> cond)
    {
        var sql = "SELECT CASE WHEN " + Rewrite(cond) + " THEN 1 ELSE 0 END";
        PrepareCatalogViews();
        using var cmd = NewCommand(sql);
        Bind(cmd, sql);
        return Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture) == 1;
    }

    // ------------------------------------------------------------------ statements

    void ExecSql(List<Tok> t)
    {
        if (t.Count == 0) return;
        var first = t[0].U;
        switch (first)
        {
            case "DECLARE": Declare(t); return;
            case "SET":
                if (t.Count >= 3 && t[1].Kind == TK.Var) { SetVar(t); return; }
                if (t.Count >= 3 && t[1].Is("NOCOUNT")) _noCount = t[2].Is("ON");
                return;
            case "EXEC": case "EXECUTE": ExecProc(t); return;
            case "BEGIN": BeginTran(); return;
            case "COMMIT": CommitTran(); return;
            case "ROLLBACK": RollbackTran(); return;
            case "SAVE": return;
            case "GO": return;
            case "USE": UseDatabase(t.Count > 1 ? t[1].Text : ""); return;
            case "RETURN": throw new ReturnSignal(t.Count > 1 ? Convert.ToInt32(EvalScalar(t.Skip(1).ToList()) ?? 0, CultureInfo.InvariantCulture) : 0);
            case "PRINT":
                _out.Message(false, 0, 1, 0, TypeDesc.ToText(EvalScalar(t.Skip(1).ToList()) ?? ""), _settings.ServerName);
                return;
            case "RAISERROR":
                {
                    var open = t.FindIndex(k => k.Kind == TK.LParen);
                    var args = open < 0 ? new() : Lexer.SplitTop(t, open + 1, Lexer.Match(t, open));
                    var msg = args.Count > 0 ? TypeDesc.ToText(EvalScalar(args[0]) ?? "") : "";
                    var sev = args.Count > 1 ? Convert.ToByte(EvalScalar(args[1]) ?? 16L, CultureInfo.InvariantCulture) : (byte)16;
                    if (sev <= 10) { _out.Message(false, 50000, 1, sev, msg, _settings.ServerName); return; }
                    throw new TsqlException(50000, msg, sev);
                }
            case "THROW":
                {
                    if (t.Count == 1) throw new TsqlException(_lastError.number, _lastError.message);
                    var args = Lexer.SplitTop(t, 1, t.Count);
                    throw new TsqlException(Convert.ToInt32(EvalScalar(args[0]), CultureInfo.InvariantCulture), TypeDesc.ToText(EvalScalar(args[1]) ?? ""));
                }
            case "CREATE":
                if (t.Count >= 3 && t[1].Is("DATABASE")) { _catalog.CreateDatabase(t[2].Text); return; }
                if (t.Count >= 2 && (t[1].Is("PROCEDURE") || t[1].Is("PROC") || t[1].Is("FUNCTION") || t[1].Is("TRIGGER")))
                    throw new TsqlException(50000, "The stand-in runs no T-SQL procedures, functions or triggers: its stored procedures are C# (Procedures.cs).");
                if (_catalog.ExecuteDdl(Conn(Database), TxFor(Database), t, Database)) { Done(0, 0, false); return; }
                break;
            case "ALTER":
                if (_catalog.ExecuteDdl(Conn(Database), TxFor(Database), t, Database)) { Done(0, 0, false); return; }
                return;
            case "DROP":
                if (t.Count >= 3 && t[1].Is("DATABASE")) { _catalog.DropDatabase(t[2].Text); return; }
                if (t.Count >= 2 && (t[1].Is("PROCEDURE") || t[1].Is("PROC") || t[1].Is("FUNCTION") || t[1].Is("TRIGGER"))) return;
                break;
            case "TRUNCATE":
                t = new List<Tok> { new(TK.Word, "DELETE"), new(TK.Word, "FROM") }.Concat(t.Skip(2)).ToList();
                break;
            case "INSERT":
                if (t.Count > 1 && !t[1].Is("INTO")) t.Insert(1, new Tok(TK.Word, "INTO"));
                break;
            case "DELETE":
                if (t.Count > 1 && !t[1].Is("FROM")) t.Insert(1, new Tok(TK.Word, "FROM"));
                break;
        }
        Query(t);
        if (first is "CREATE" or "DROP" or "ALTER") _catalog.Invalidate(Database);
    }

    void Declare(List<Tok> t)
    {
        foreach (var part in Lexer.SplitTop(t, 1, t.Count))
        {
            if (part.Count < 2 || part[0].Kind != TK.Var) throw new TsqlException(102, "Incorrect syntax near 'DECLARE'.");
            var eq = part.FindIndex(k => k.Kind == TK.Op && k.Text == "=");
            var typeToks = part.Skip(1).Take((eq < 0 ? part.Count : eq) - 1).Where(k => !k.Is("AS")).ToList();
            if (typeToks.Count > 0 && typeToks[0].Is("TABLE")) throw new TsqlException(50000, "Table variables are not supported by the stand-in.");
            var type = TypeDesc.Parse(Lexer.Join(typeToks).Replace(" (", "(")) ?? throw new TsqlException(2715, $"Column, parameter, or variable: cannot find data type {Lexer.Join(typeToks)}.");
            object? value = null;
            if (eq >= 0) value = type.Convert(EvalScalar(part.Skip(eq + 1).ToList()));
            _vars[part[0].Text] = new Var(type, value);
        }
    }

    void SetVar(List<Tok> t)
    {
        var name = t[1].Text;
        if (!_vars.TryGetValue(name, out var v)) throw new TsqlException(137, $"Must declare the scalar variable \"{name}\".");
        var op = t[2].Text;
        var value = EvalScalar(t.Skip(3).ToList());
        if (op != "=")
        {
            if (v.Value is null || value is null) value = null;
            else if (op == "+=" && (v.Type?.IsString == true || v.Value is string)) value = TypeDesc.ToText(v.Value) + TypeDesc.ToText(value);
            else
            {
                var a = TypeDesc.ToDecimal(v.Value); var b = TypeDesc.ToDecimal(value);
                value = op switch { "+=" => a + b, "-=" => a - b, "*=" => a * b, "/=" => a / b, _ => throw new TsqlException(102, $"Incorrect syntax near '{op}'.") };
            }
        }
        _vars[name] = v with { Value = v.Type is null ? value : v.Type.Convert(value) };
    }

    void UseDatabase(string name)
    {
        var db = _catalog.Resolve(name) ?? throw new TsqlException(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        var old = Database;
        Database = db;
        _out.EnvChange(1, db, old);
        _out.Message(false, 5701, 1, 0, $"Changed database context to '{db}'.", _settings.ServerName);
    }

    // ------------------------------------------------------------------ transactions

    byte[] TxDescriptor => BitConverter.GetBytes(_txId);

    void BeginTran()
    {
        if (_tranCount == 0)
        {
            _txId++;
            _txDb = Database;
            var conn = Conn(Database);
            _tx = conn.BeginTransaction(deferred: false);
            _out.EnvChangeBytes(8, TxDescriptor, Array.Empty<byte>());
        }
        _tranCount++;
    }

    void CommitTran()
    {
        if (_tranCount == 0) throw new TsqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--_tranCount > 0) return;
        var tx = _tx; _tx = null;
        tx?.Commit();
        tx?.Dispose();
        if (_txDb is not null) _catalog.Invalidate(_txDb);
        _out.EnvChangeBytes(9, Array.Empty<byte>(), TxDescriptor);
    }

    void RollbackTran()
    {
        if (_tranCount == 0) throw new TsqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        _tranCount = 0;
        var tx = _tx; _tx = null;
        tx?.Rollback();
        tx?.Dispose();
        if (_txDb is not null) _catalog.Invalidate(_txDb);
        _out.EnvChangeBytes(10, Array.Empty<byte>(), TxDescriptor);
    }

    // ------------------------------------------------------------------ procedures

    ProcCall NewCall(IReadOnlyDictionary<string, object?> input) => new()
    {
        Db = Conn(Database), Tx = TxFor(Database), Database = Database, In = input,
    };

    int CallProcedure(StoredProcedure sp, ProcCall call)
    {
        int rc;
        try { rc = sp(call); }
        catch (Exception e) when (e is not TsqlException and not SqliteException)
        {
            throw new TsqlException(50000, $"Procedure failed: {e.Message}");
        }
        foreach (var q in call.ResultQueries)
        {
            using (q)
            {
                q.Transaction ??= call.Tx;
                SendResult(q, null);
            }
        }
        return rc;
    }

    void ExecProc(List<Tok> t)
    {
        var i = 1;
        string? retVar = null;
        if (i + 1 < t.Count && t[i].Kind == TK.Var && t[i + 1].Kind == TK.Op && t[i + 1].Text == "=") { retVar = t[i].Text; i += 2; }
        if (i < t.Count && t[i].Kind == TK.LParen)
        {
            var close = Lexer.Match(t, i);
            var sqlText = TypeDesc.ToText(EvalScalar(t.GetRange(i + 1, close - i - 1)) ?? "");
            if (!RunNested(sqlText, new(StringComparer.OrdinalIgnoreCase))) throw new SentError();
            return;
        }
        var name = "";
        while (i < t.Count && (t[i].IsIdent || t[i].Kind == TK.Dot)) { if (t[i].IsIdent) name = t[i].Text; i++; }
        if (name.Length == 0 && i < t.Count && t[i].Kind == TK.Var) { name = TypeDesc.ToText(_vars.GetValueOrDefault(t[i].Text)?.Value ?? ""); i++; }
        var args = new List<(string? name, List<Tok> value, bool output)>();
        foreach (var part in Lexer.SplitTop(t, i, t.Count))
        {
            if (part.Count == 0) continue;
            var p = part;
            string? an = null;
            if (p.Count >= 3 && p[0].Kind == TK.Var && p[1].Kind == TK.Op && p[1].Text == "=") { an = p[0].Text; p = p.Skip(2).ToList(); }
            var output = p.Count > 1 && (p[^1].Is("OUTPUT") || p[^1].Is("OUT"));
            if (output) p = p.Take(p.Count - 1).ToList();
            args.Add((an, p, output));
        }
        object? ValueOf(List<Tok> v) =>
            v.Count == 1 && v[0].Kind == TK.Var ? (_vars.TryGetValue(v[0].Text, out var x) ? x.Value : throw new TsqlException(137, $"Must declare the scalar variable \"{v[0].Text}\"."))
            : v.Count == 1 && v[0].Is("DEFAULT") ? null
            : v.Count == 1 && v[0].Kind == TK.Word && !v[0].Is("NULL") ? v[0].Text
            : EvalScalar(v);

        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var stmt = args.Count > 0 ? TypeDesc.ToText(ValueOf(args[0].value) ?? "") : "";
            var defs = args.Count > 1 && args[1].name is null ? ValueOf(args[1].value) as string : null;
            var declared = ParseParamDefs(defs);
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            foreach (var d in declared) vars[d.name] = new Var(d.type, null);
            var pos = 0;
            foreach (var a in args.Skip(defs is null ? 1 : 2))
            {
                var key = a.name ?? (pos < declared.Count ? declared[pos].name : "@p" + pos);
                pos++;
                var ty = vars.TryGetValue(key, out var dv) ? dv.Type : null;
                vars[key] = new Var(ty, ty is null ? ValueOf(a.value) : ty.Convert(ValueOf(a.value)));
            }
            var ok = RunNested(stmt, vars);
            pos = 0;
            foreach (var a in args.Skip(defs is null ? 1 : 2))
            {
                var key = a.name ?? (pos < declared.Count ? declared[pos].name : "@p" + pos);
                pos++;
                if (a.output && a.value.Count == 1 && a.value[0].Kind == TK.Var && _vars.TryGetValue(a.value[0].Text, out var target))
                    _vars[a.value[0].Text] = target with { Value = target.Type is null ? vars[key].Value : target.Type.Convert(vars[key].Value) };
            }
            if (!ok) throw new SentError();
            if (retVar is not null) _vars[retVar] = _vars[retVar] with { Value = 0 };
            return;
        }
        if (!Procedures.All.TryGetValue(name, out var sp))
            throw new TsqlException(2812, $"Could not find stored procedure '{name}'.");
        // Positional arguments (EXEC proc 'x', @y) take the procedure's parameter names where their order is known ...
        if (Procedures.SdkParameterOrder.TryGetValue(name, out var order))
            for (var k = 0; k < args.Count && k < order.Length; k++) if (args[k].name is null) args[k] = args[k] with { name = "@" + order[k] };
        var input = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        var n = 0;
        foreach (var a in args)
        {
            // ... and otherwise reach it as "#1", "#2" ...
            n++;
            input[a.name is null ? "#" + n : a.name.TrimStart('@')] = ValueOf(a.value);
        }
        var call = NewCall(input);
        var rc = CallProcedure(sp, call);
        foreach (var a in args)
        {
            if (!a.output || a.value.Count != 1 || a.value[0].Kind != TK.Var || a.name is null) continue;
            if (!call.Out.TryGetValue(a.name.TrimStart('@'), out var ov)) continue;
            var target = _vars.TryGetValue(a.value[0].Text, out var tv) ? tv : throw new TsqlException(137, $"Must declare the scalar variable \"{a.value[0].Text}\".");
            _vars[a.value[0].Text] = target with { Value = target.Type is null ? ov : target.Type.Convert(ov) };
        }
        if (retVar is not null)
        {
            if (!_vars.TryGetValue(retVar, out var rv)) throw new TsqlException(137, $"Must declare the scalar variable \"{retVar}\".");
            _vars[retVar] = rv with { Value = rv.Type is null ? rc : rv.Type.Convert(rc) };
        }
    }

    /// <summary>An error already sent to the client by a nested batch; ends the outer one.</summary>
    sealed class SentError : Exception { }

    bool RunNested(string sql, Dictionary<string, Var> vars)
    {
        var saved = _vars;
        _vars = vars;
        try { ExecList(Parser.ParseBatch(sql)); return true; }
        catch (ReturnSignal) { return true; }
        catch (SentError) { return false; }
        catch (Exception e) when (e is not BreakSignal) { SendError(e); return false; }
        finally { _vars = saved; }
    }

    // ------------------------------------------------------------------ queries

    void Done(ushort curCmd, long rows, bool count)
    {
        var status = (ushort)(TdsBuffer.DoneMore | (count ? TdsBuffer.DoneCount : 0) | (_tranCount > 0 ? TdsBuffer.DoneInXact : 0));
        _out.Done(_inProc ? TdsBuffer.TokDoneInProc : TdsBuffer.TokDone, status, curCmd, rows);
    }

    void Query(List<Tok> t)
    {
        // SELECT @a = x, @b = y FROM ... assigns instead of returning rows.
        var assign = SelectAssignments(t, out var selectTokens);
        var sql = Rewrite(selectTokens ?? t);
        List<TypeDesc?> hints = t[0].Is("SELECT") || t[0].Is("WITH") ? Rewriter.SelectHints(t, this) : new();
        PrepareCatalogViews();
        using var cmd = NewCommand(sql);
        Bind(cmd, sql);
        if (assign is not null)
        {
            using var r = cmd.ExecuteReader();
            long rows = 0;
            while (r.Read())
            {
                rows++;
                for (var i = 0; i < assign.Count && i < r.FieldCount; i++)
                {
                    var v = r.GetValue(i);
                    var old = _vars.TryGetValue(assign[i], out var ov) ? ov : throw new TsqlException(137, $"Must declare the scalar variable \"{assign[i]}\".");
                    _vars[assign[i]] = old with { Value = old.Type is null ? (v is DBNull ? null : v) : old.Type.Convert(v) };
                }
            }
            _rowCount = rows;
            return;
        }
        var first = t[0].U;
        if (first is "SELECT" or "WITH" && !t.Any(k => k.Is("INSERT") || k.Is("UPDATE") || k.Is("DELETE")) || first == "EXEC")
        {
            SendResult(cmd, hints);
            return;
        }
        using (var r = cmd.ExecuteReader())
        {
            if (r.FieldCount > 0) { r.Close(); SendResult(cmd, hints); return; }
            _rowCount = Math.Max(0, r.RecordsAffected);
        }
        ushort curCmd = first switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => (ushort)0 };
        if (curCmd != 0 || first == "WITH") Done(curCmd == 0 ? (ushort)0xC3 : curCmd, _rowCount, !_noCount);
    }

    static List<string>? SelectAssignments(List<Tok> t, out List<Tok>? rewritten)
    {
        rewritten = null;
        if (!t[0].Is("SELECT")) return null;
        var p = 1;
        if (p < t.Count && (t[p].Is("DISTINCT") || t[p].Is("ALL"))) p++;
        if (p < t.Count && t[p].Is("TOP")) { p++; p = p < t.Count && t[p].Kind == TK.LParen ? Lexer.Match(t, p) + 1 : p + 1; }
        if (!(p + 1 < t.Count && t[p].Kind == TK.Var && t[p + 1].Kind == TK.Op && t[p + 1].Text == "=")) return null;
        var e = p; var d = 0;
        for (; e < t.Count; e++)
        {
            if (t[e].Kind == TK.LParen) d++; else if (t[e].Kind == TK.RParen) d--;
            else if (d == 0 && (t[e].Is("FROM") || t[e].Is("WHERE") || t[e].Is("ORDER") || t[e].Is("GROUP"))) break;
        }
        var names = new List<string>();
        var o = t.Take(p).ToList();
        var first = true;
        foreach (var item in Lexer.SplitTop(t, p, e))
        {
            if (item.Count < 3 || item[0].Kind != TK.Var) throw new TsqlException(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            names.Add(item[0].Text);
            if (!first) o.Add(new Tok(TK.Comma, ","));
            o.AddRange(item.Skip(2));
            first = false;
        }
        o.AddRange(t.Skip(e));
        rewritten = o;
        return names;
    }

    /// <summary>Runs a query and sends its rows as one result set.</summary>
    void SendResult(SqliteCommand cmd, List<TypeDesc?>? hints)
    {
        var decl = DeclTypes(cmd);
        using var r = cmd.ExecuteReader();
        var n = r.FieldCount;
        if (n == 0) { _rowCount = Math.Max(0, r.RecordsAffected); return; }
        var names = new string[n];
        for (var i = 0; i < n; i++)
        {
            var nm = r.GetName(i);
            names[i] = nm.IndexOfAny(new[] { '(', ' ', '\'', '*', '+', '-', '|', '@', '/' }) >= 0 || (nm.Length > 0 && char.IsDigit(nm[0])) ? "" : nm;
        }
        var rows = new List<object?[]>();
        while (r.Read())
        {
            var row = new object?[n];
            for (var i = 0; i < n; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
            rows.Add(row);
        }
        var cols = new List<(string, TypeDesc)>(n);
        for (var i = 0; i < n; i++)
        {
            var col = rows.Select(x => x[i]);
            var type = TypeFor(i < decl.Count ? decl[i] : null, hints is not null && i < hints.Count ? hints[i] : null, col.ToList());
            cols.Add((names[i], type));
        }
        // Built apart first, so a value that fails to convert sends an error and no half result set.
        var set = new TdsBuffer();
        set.ColMetadata(cols);
        foreach (var row in rows) set.Row(cols, row);
        _out.Append(set);
        _rowCount = rows.Count;
        Done(0xC1, rows.Count, !_noCount);
    }

    /// <summary>The declared types of the result's columns (full, with lengths), via SQLite's own API.</summary>
    static List<string?> DeclTypes(SqliteCommand cmd)
    {
        var list = new List<string?>();
        var db = cmd.Connection!.Handle!;
        if (raw.sqlite3_prepare_v2(db, cmd.CommandText, out var stmt) != raw.SQLITE_OK) return list;
        try
        {
            var n = raw.sqlite3_column_count(stmt);
            for (var i = 0; i < n; i++) list.Add(raw.sqlite3_column_decltype(stmt, i).utf8_to_string());
        }
        finally { raw.sqlite3_finalize(stmt); }
        return list;
    }

    static TypeDesc TypeFor(string? decl, TypeDesc? hint, List<object?> values)
    {
        var t = decl is null ? null : TypeDesc.Parse(decl);
        if (t is not null && decl is not ("INTEGER" or "REAL" or "TEXT" or "BLOB" or "NUMERIC")) return Fit(t, values);
        if (hint is not null) return Fit(hint, values);
        return Infer(values);
    }

    static TypeDesc Fit(TypeDesc t, List<object?> values)
    {
        if (t.IsString)
        {
            var max = values.Select(v => v is null ? 0 : TypeDesc.ToText(v).Length).DefaultIfEmpty(0).Max();
            if (t.Length >= 0 && (max > t.Length || t.Length == 0)) return new TypeDesc(t.Kind, max > 4000 ? -1 : 4000);
            return t;
        }
        if (t.Kind == TypeKind.VarBinary)
        {
            var max = values.Select(v => v is byte[] b ? b.Length : 0).DefaultIfEmpty(0).Max();
            if (t.Length >= 0 && max > t.Length) return new TypeDesc(t.Kind, max > 8000 ? -1 : 8000);
            return t;
        }
        if (t.Kind == TypeKind.Int && values.Any(v => v is long l && l is > int.MaxValue or < int.MinValue)) return new TypeDesc(TypeKind.BigInt);
        if (t.Kind is TypeKind.Int or TypeKind.BigInt or TypeKind.SmallInt or TypeKind.TinyInt && values.Any(v => v is double or string)) return Infer(values);
        return t;
    }

    static TypeDesc Infer(List<object?> values)
    {
        var nn = values.Where(v => v is not null).ToList();
        if (nn.Count == 0) return new TypeDesc(TypeKind.Int);
        if (nn.All(v => v is long)) return nn.All(v => (long)v! is >= int.MinValue and <= int.MaxValue) ? new TypeDesc(TypeKind.Int) : new TypeDesc(TypeKind.BigInt);
        if (nn.All(v => v is long or double)) return new TypeDesc(TypeKind.Float);
        if (nn.All(v => v is byte[])) return new TypeDesc(TypeKind.VarBinary, nn.Max(v => ((byte[])v!).Length) > 8000 ? -1 : 8000);
        if (nn.All(v => v is string s && Dates.LooksCanonical(s))) return new TypeDesc(TypeKind.DateTime);
        var max = nn.Max(v => TypeDesc.ToText(v!).Length);
        return new TypeDesc(TypeKind.NVarChar, max > 4000 ? -1 : 4000);
    }
}
