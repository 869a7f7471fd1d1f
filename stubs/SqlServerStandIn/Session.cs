// SQL Server stand-in: one client connection. Speaks TDS 7.4 (PRELOGIN without encryption, LOGIN7 with a
// SQL login, SQL batches, RPC, transaction manager requests, attention, connection reset) and hands each
// request to the executor (Executor.cs).
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class ServerSettings
{
    public int Port = 14330;
    public string DataDir = "data";
    public string? User, Password;
    public string ServerName = Environment.MachineName.ToUpperInvariant();
    public bool Verbose;
}

public sealed partial class Session : IDisposable
{
    readonly TcpClient _client;
    readonly Stream _s;
    readonly Catalog _catalog;
    readonly ServerSettings _settings;
    int _packetSize = 4096;
    public int Spid { get; }
    string _loginDb = "master";
    public string Database { get; private set; } = "master";
    public string UserName { get; private set; } = "";
    readonly Dictionary<string, SqliteConnection> _conns = new(StringComparer.OrdinalIgnoreCase);
    TdsBuffer _out = new();

    public Session(TcpClient? client, Catalog catalog, ServerSettings settings, int spid)
    {
        _client = client!; _s = client?.GetStream() ?? Stream.Null; _catalog = catalog; _settings = settings; Spid = spid;
        if (client is not null) client.NoDelay = true;
    }

    void Log(string msg) { if (_settings.Verbose) Console.Error.WriteLine($"[{Spid}] {msg}"); }

    public void Run()
    {
        try
        {
            var pre = TdsPackets.ReadMessage(_s);
            if (pre is null) return;
            if (pre.Type == PacketType.PreLogin)
            {
                SendPreLogin();
                pre = TdsPackets.ReadMessage(_s);
                if (pre is null) return;
            }
            if (pre.Type != PacketType.Login7 || !Login(pre.Payload)) return;
            while (true)
            {
                var msg = TdsPackets.ReadMessage(_s);
                if (msg is null) return;
                _out = new TdsBuffer();
                if (msg.ResetConnection) ResetConnection(msg.ResetKeepsTransaction);
                switch (msg.Type)
                {
                    case PacketType.SqlBatch: SqlBatch(msg.Payload); break;
                    case PacketType.Rpc: Rpc(msg.Payload); break;
                    case PacketType.TransactionManager: TransactionManager(msg.Payload); break;
                    case PacketType.Attention: _out.Done(TdsBuffer.TokDone, TdsBuffer.DoneAttn, 0, 0); break;
                    default:
                        _out.Message(true, 4014, 1, 20, $"A fatal error occurred while reading the input stream from the network. Packet type {msg.Type} is not supported.", _settings.ServerName);
                        _out.Done(TdsBuffer.TokDone, TdsBuffer.DoneError, 0, 0);
                        break;
                }
                TdsPackets.Write(_s, PacketType.Reply, _out.ToArray(), _packetSize);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"[{Spid}] session ended: {e}"); }
        finally { Dispose(); }
    }

    public void Dispose()
    {
        try { _tx?.Rollback(); } catch { }
        _tx = null;
        foreach (var c in _conns.Values) { try { c.Dispose(); } catch { } }
        _conns.Clear();
        _client?.Dispose();
    }

    // ------------------------------------------------------------------ PRELOGIN / LOGIN7

    void SendPreLogin()
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, terminator
        var options = new (byte token, byte[] data)[]
        {
            (0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
            (0x01, new byte[] { 0x02 }),
            (0x02, new byte[] { 0x00 }),
            (0x03, BitConverter.GetBytes(Spid)),
            (0x04, new byte[] { 0x00 }),
        };
        var b = new TdsBuffer();
        var offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            b.U8(token); b.U8((byte)(offset >> 8)); b.U8((byte)offset); b.U8((byte)(data.Length >> 8)); b.U8((byte)data.Length);
            offset += data.Length;
        }
        b.U8(0xFF);
        foreach (var (_, data) in options) b.Bytes(data);
        TdsPackets.Write(_s, PacketType.Reply, b.ToArray(), 4096);
    }

    bool Login(byte[] p)
    {
        var r = new TdsReader(p);
        r.U32(); // length
        r.U32(); // TDS version
        var packetSize = (int)r.U32();
        string Field(int at)
        {
            var off = BitConverter.ToUInt16(p, at); var len = BitConverter.ToUInt16(p, at + 2);
            return len == 0 ? "" : Encoding.Unicode.GetString(p, off, len * 2);
        }
        var user = Field(40);
        var pwOff = BitConverter.ToUInt16(p, 44); var pwLen = BitConverter.ToUInt16(p, 46);
        var pw = new byte[pwLen * 2];
        for (var i = 0; i < pw.Length; i++) { var x = (byte)(p[pwOff + i] ^ 0xA5); pw[i] = (byte)((x << 4) | (x >> 4)); }
        var password = Encoding.Unicode.GetString(pw);
        var app = Field(48);
        var database = Field(68);
        var sspiLen = BitConverter.ToUInt16(p, 80);
        UserName = user;
        Log($"login user={user} app={app} db={database} packet={packetSize}");

        var b = new TdsBuffer();
        bool Fail(int number, string text)
        {
            b.Message(true, number, 1, 14, text, _settings.ServerName);
            if (number != 18456) b.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", _settings.ServerName);
            b.Done(TdsBuffer.TokDone, TdsBuffer.DoneError, 0, 0);
            TdsPackets.Write(_s, PacketType.Reply, b.ToArray(), 4096);
            return false;
        }
        if (sspiLen > 0 || user.Length == 0)
            return Fail(18452, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.");
        if (_settings.User is not null && (!user.Equals(_settings.User, StringComparison.OrdinalIgnoreCase) || password != (_settings.Password ?? "")))
            return Fail(18456, $"Login failed for user '{user}'.");
        var db = database.Length == 0 ? "master" : _catalog.Resolve(database);
        if (db is null)
            return Fail(4060, $"Cannot open database \"{database}\" requested by the login. The login failed.");

        if (packetSize is >= 512 and <= 32767) _packetSize = packetSize;
        _loginDb = Database = db;
        b.EnvChange(1, db, "master");
        b.Message(false, 5701, 2, 0, $"Changed database context to '{db}'.", _settings.ServerName);
        b.EnvChangeBytes(7, TypeDesc.Collation, Array.Empty<byte>());
        b.EnvChange(2, "us_english", "");
        b.Message(false, 5703, 1, 0, "Changed language setting to us_english.", _settings.ServerName);
        b.Token16(0xAD, t =>
        {
            t.U8(1);
            t.U8(0x74); t.U8(0x00); t.U8(0x00); t.U8(0x04);
            t.BVarChar("Microsoft SQL Server");
            t.U8(15); t.U8(0); t.U8(0x07); t.U8(0xD0);
        });
        b.EnvChange(4, _packetSize.ToString(), "4096");
        b.Done(TdsBuffer.TokDone, 0, 0, 0);
        TdsPackets.Write(_s, PacketType.Reply, b.ToArray(), _packetSize);
        return true;
    }

    void ResetConnection(bool keepTransaction = false)
    {
        if (_tx is not null && !keepTransaction) { try { _tx.Rollback(); } catch { } _tx = null; _tranCount = 0; }
        _noCount = false;
        _prepared.Clear();
        if (!Database.Equals(_loginDb, StringComparison.OrdinalIgnoreCase))
        {
            var old = Database; Database = _loginDb;
            _out.EnvChange(1, Database, old);
        }
    }

    // ------------------------------------------------------------------ requests

    static int SkipAllHeaders(byte[] p)
    {
        if (p.Length < 4) return 0;
        var total = BitConverter.ToInt32(p, 0);
        // TDS 7.2+ requests start with ALL_HEADERS; its total length includes itself.
        return total >= 4 && total <= p.Length && total < 1024 ? total : 0;
    }

    void SqlBatch(byte[] p)
    {
        var start = SkipAllHeaders(p);
        var sql = Encoding.Unicode.GetString(p, start, p.Length - start);
        Log("batch: " + sql.Replace('\n', ' '));
        _inProc = false;
        var ok = RunBatchText(sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
        _out.Done(TdsBuffer.TokDone, (ushort)((ok ? 0 : TdsBuffer.DoneError) | (_tranCount > 0 ? TdsBuffer.DoneInXact : 0)), 0, 0);
    }

    sealed record RpcParam(string Name, byte Status, TypeDesc Type, object? Value)
    {
        public bool IsOutput => (Status & 0x01) != 0;
    }

    static readonly Dictionary<int, string> ProcIds = new()
    {
        [1] = "sp_cursor", [2] = "sp_cursoropen", [3] = "sp_cursorprepare", [4] = "sp_cursorexecute", [5] = "sp_cursorprepexec", [6] = "sp_cursorunprepare",
        [7] = "sp_cursorfetch", [8] = "sp_cursoroption", [9] = "sp_cursorclose", [10] = "sp_executesql", [11] = "sp_prepare", [12] = "sp_execute",
        [13] = "sp_prepexec", [14] = "sp_prepexecrpc", [15] = "sp_unprepare",
    };

    void Rpc(byte[] p)
    {
        var r = new TdsReader(p, SkipAllHeaders(p));
        while (!r.AtEnd)
        {
            string name;
            var nameLen = r.U16();
            if (nameLen == 0xFFFF) { var id = r.U16(); name = ProcIds.TryGetValue(id, out var n) ? n : "proc#" + id; }
            else name = r.Ucs2(nameLen);
            r.U16(); // option flags
            var pars = new List<RpcParam>();
            string? parseError = null;
            while (!r.AtEnd)
            {
                var next = p[r.Pos];
                if (next is 0xFF or 0x80 or 0xFE) break;
                var pname = r.BVarChar();
                var status = r.U8();
                try
                {
                    var (type, value) = TypeDesc.ReadTypeAndValue(r);
                    pars.Add(new RpcParam(pname, status, type, value));
                }
                catch (TsqlException e) { parseError = e.Message; r.Pos = p.Length; break; }
            }
            var more = false;
            if (!r.AtEnd) { r.U8(); more = !r.AtEnd; }
            Log($"rpc {name} ({string.Join(", ", pars.Select(x => x.Name + "=" + x.Value))})");
            _inProc = true;
            bool ok;
            if (parseError is not null) { _out.Message(true, 8009, 1, 16, parseError, _settings.ServerName); ok = false; }
            else ok = RunRpc(name, pars);
            _inProc = false;
            _out.Done(TdsBuffer.TokDoneProc, (ushort)((ok ? 0 : TdsBuffer.DoneError) | (more ? TdsBuffer.DoneMore : 0) | (_tranCount > 0 ? TdsBuffer.DoneInXact : 0)), 0xE0, 0);
        }
    }

    bool RunRpc(string name, List<RpcParam> pars)
    {
        var proc = ProcName(name);
        try
        {
            switch (proc.ToLowerInvariant())
            {
                case "sp_executesql":
                    {
                        var stmt = pars.Count > 0 ? pars[0].Value as string ?? "" : "";
                        var defs = pars.Count > 1 && pars[1].Name is "" or "@params" ? pars[1].Value as string : null;
                        var first = defs is null && pars.Count > 1 && pars[1].Name.Length > 0 && pars[1].Name != "@params" ? 1 : 2;
                        return RunWithParams(stmt, defs, pars, first, ordinalBase: 0);
                    }
                case "sp_prepexec":
                    {
                        var handle = _nextHandle++;
                        var defs = pars[1].Value as string; var stmt = pars[2].Value as string ?? "";
                        _prepared[handle] = (defs, stmt);
                        var ok = RunWithParams(stmt, defs, pars, 3, ordinalBase: 0, returnStatus: false);
                        _out.ReturnValue(0, pars[0].Name, new TypeDesc(TypeKind.Int), handle);
                        _out.ReturnStatus(0);
                        return ok;
                    }
                case "sp_prepare":
                    {
                        var handle = _nextHandle++;
                        _prepared[handle] = (pars[1].Value as string, pars[2].Value as string ?? "");
                        _out.ReturnValue(0, pars[0].Name, new TypeDesc(TypeKind.Int), handle);
                        _out.ReturnStatus(0);
                        return true;
                    }
                case "sp_execute":
                    {
                        var handle = System.Convert.ToInt32(pars[0].Value);
                        if (!_prepared.TryGetValue(handle, out var pr)) throw new TsqlException(8179, $"Could not find prepared statement with handle {handle}.");
                        return RunWithParams(pr.stmt, pr.defs, pars, 1, ordinalBase: 0);
                    }
                case "sp_unprepare": _prepared.Remove(System.Convert.ToInt32(pars[0].Value)); _out.ReturnStatus(0); return true;
                case "sp_reset_connection": ResetConnection(); _out.ReturnStatus(0); return true;
            }
            if (!Procedures.All.TryGetValue(proc, out var sp))
                throw new TsqlException(2812, $"Could not find stored procedure '{proc}'.");
            var input = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            foreach (var prm in pars) input[prm.Name.TrimStart('@')] = prm.Value is DBNull ? null : prm.Value;
            var call = NewCall(input);
            var rc = CallProcedure(sp, call);
            _out.ReturnStatus(rc);
            for (var i = 0; i < pars.Count; i++)
            {
                if (!pars[i].IsOutput) continue;
                var key = pars[i].Name.TrimStart('@');
                var value = call.Out.TryGetValue(key, out var v) ? v : input.GetValueOrDefault(key);
                _out.ReturnValue((ushort)i, pars[i].Name, OutputType(pars[i].Type), value);
            }
            return true;
        }
        catch (Exception e)
        {
            if (e is ReturnSignal) return true;
            if (e is SentError) return false;
            if (e is not (TsqlException or SqliteException)) Console.Error.WriteLine($"[{Spid}] unexpected: {e}");
            SendError(e);
            return false;
        }
    }

    static TypeDesc OutputType(TypeDesc t) => t.Kind == TypeKind.Null ? new TypeDesc(TypeKind.Int) : t;

    static string ProcName(string name)
    {
        var parts = name.Split('.');
        return parts[^1].Trim().Trim('[', ']', '"');
    }

    /// <summary>sp_executesql and the prepared forms: the statement runs with its parameters as variables.</summary>
    bool RunWithParams(string stmt, string? defs, List<RpcParam> pars, int first, int ordinalBase, bool returnStatus = true)
    {
        var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        var declared = ParseParamDefs(defs);
        var positional = 0;
        for (var i = first; i < pars.Count; i++)
        {
            var prm = pars[i];
            var name = prm.Name.Length > 0 ? prm.Name : positional < declared.Count ? declared[positional].name : "@p" + positional;
            positional++;
            var type = declared.FirstOrDefault(d => d.name.Equals(name, StringComparison.OrdinalIgnoreCase)).type ?? (prm.Type.Kind == TypeKind.Null ? null : prm.Type);
            vars[name] = new Var(type, type is null ? prm.Value : type.Convert(prm.Value));
        }
        foreach (var d in declared) if (!vars.ContainsKey(d.name)) vars[d.name] = new Var(d.type, null);
        var ok = RunBatchText(stmt, vars);
        if (returnStatus) _out.ReturnStatus(ok ? 0 : -6);
        for (var i = first; i < pars.Count; i++)
        {
            if (!pars[i].IsOutput) continue;
            var name = pars[i].Name;
            _out.ReturnValue((ushort)(i + ordinalBase), name, OutputType(pars[i].Type), vars.TryGetValue(name, out var v) ? v.Value : null);
        }
        return ok;
    }

    static List<(string name, TypeDesc? type)> ParseParamDefs(string? defs)
    {
        var list = new List<(string, TypeDesc?)>();
        if (string.IsNullOrWhiteSpace(defs)) return list;
        var toks = Lexer.Lex(defs);
        foreach (var part in Lexer.SplitTop(toks, 0, toks.Count))
        {
            if (part.Count == 0 || part[0].Kind != TK.Var) continue;
            var typeToks = part.Skip(1).TakeWhile(t => !t.Is("OUTPUT") && !t.Is("OUT") && !(t.Kind == TK.Op && t.Text == "=")).Where(t => !t.Is("AS")).ToList();
            list.Add((part[0].Text, TypeDesc.Parse(Lexer.Join(typeToks).Replace(" (", "("))));
        }
        return list;
    }

    // ------------------------------------------------------------------ transaction manager requests

    void TransactionManager(byte[] p)
    {
        var r = new TdsReader(p, SkipAllHeaders(p));
        var type = r.U16();
        try
        {
            switch (type)
            {
                case 5: BeginTran(); break; // TM_BEGIN_XACT
                case 7: // TM_COMMIT_XACT
                    {
                        if (!r.AtEnd) r.BVarChar();
                        var flags = r.AtEnd ? 0 : r.U8();
                        _tranCount = Math.Min(_tranCount, 1);
                        CommitTran();
                        if ((flags & 1) != 0) BeginTran();
                        break;
                    }
                case 8: // TM_ROLLBACK_XACT
                    {
                        if (!r.AtEnd) r.BVarChar();
                        var flags = r.AtEnd ? 0 : r.U8();
                        RollbackTran();
                        if ((flags & 1) != 0) BeginTran();
                        break;
                    }
                case 9: break; // TM_SAVE_XACT
                default: throw new TsqlException(8525, "Distributed transactions are not supported by this server.");
            }
            _out.Done(TdsBuffer.TokDone, (ushort)(_tranCount > 0 ? TdsBuffer.DoneInXact : 0), 0, 0);
        }
        catch (Exception e)
        {
            SendError(e);
            _out.Done(TdsBuffer.TokDone, TdsBuffer.DoneError, 0, 0);
        }
    }
}
