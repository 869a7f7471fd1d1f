// SQL Server stand-in: the databases. Each database is one SQLite file <name>.sqlite in the data
// folder, made from schema.sql; this file creates them, turns T-SQL CREATE TABLE into SQLite (keeping the
// declared T-SQL types, which drive the TDS column types), and keeps a cache of tables and columns.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class TableInfo
{
    public string Name = "";
    public int Id;
    public bool IsView;
    public List<(string Name, string Type)> Columns = new();
}

public sealed class Catalog
{
    public string DataDir { get; }
    public string SchemaSql { get; }
    readonly object _lock = new();
    readonly Dictionary<string, Dictionary<string, TableInfo>> _tables = new(StringComparer.OrdinalIgnoreCase);
    public static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };

    public Catalog(string dataDir, string schemaSql)
    {
        DataDir = Path.GetFullPath(dataDir);
        SchemaSql = schemaSql;
        Directory.CreateDirectory(DataDir);
        if (!File.Exists(PathOf("master"))) using (var c = Open("master")) { }
    }

    public string PathOf(string db) => Path.Combine(DataDir, db + ".sqlite");

    /// <summary>User databases (not master), by the name their file gives, sorted.</summary>
    public List<string> UserDatabases() =>
        Directory.GetFiles(DataDir, "*.sqlite").Select(f => Path.GetFileNameWithoutExtension(f)!)
            .Where(n => !SystemDatabases.Contains(n, StringComparer.OrdinalIgnoreCase))
            .OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();

    /// <summary>The database's name as stored, or null when there is none.</summary>
    public string? Resolve(string name)
    {
        name = name.Trim().Trim('[', ']');
        if (string.IsNullOrEmpty(name)) return "master";
        foreach (var s in SystemDatabases) if (s.Equals(name, StringComparison.OrdinalIgnoreCase)) return "master".Equals(s, StringComparison.OrdinalIgnoreCase) ? "master" : null;
        return UserDatabases().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
    }

    public int DatabaseId(string name)
    {
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return 1;
        var i = UserDatabases().FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        return i < 0 ? 0 : i + 5;
    }

    public SqliteConnection Open(string db)
    {
        var conn = new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = PathOf(db), Mode = SqliteOpenMode.ReadWriteCreate, Cache = SqliteCacheMode.Private, DefaultTimeout = 30, Pooling = false,
        }.ToString());
        conn.Open();
        Functions.Register(conn, this);
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=30000; PRAGMA synchronous=NORMAL;";
            cmd.ExecuteNonQuery();
        }
        return conn;
    }

    /// <summary>CREATE DATABASE: a new file, made from schema.sql.</summary>
    public void CreateDatabase(string name)
    {
        name = name.Trim().Trim('[', ']');
        if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            throw new TsqlException(102, $"Incorrect syntax near '{name}'.");
        lock (_lock)
        {
            if (Resolve(name) is not null || SystemDatabases.Contains(name, StringComparer.OrdinalIgnoreCase))
                throw new TsqlException(1801, $"Database '{name}' already exists. Choose a different database name.");
            try
            {
                using var conn = Open(name);
                using var tx = conn.BeginTransaction();
                foreach (var toks in MergedSchema())
                    ExecuteDdl(conn, tx, toks, name);
                tx.Commit();
            }
            catch
            {
                SqliteConnection.ClearAllPools();
                File.Delete(PathOf(name));
                throw;
            }
        }
        Invalidate(name);
    }

    /// <summary>schema.sql's statements, with each table named more than once made one CREATE TABLE
    /// holding the columns of all its definitions (the first definition of a column wins).</summary>
    List<List<Tok>> MergedSchema()
    {
        var list = new List<List<Tok>>();
        var tables = new Dictionary<string, (int index, List<List<Tok>> parts, List<Tok> head)>(StringComparer.OrdinalIgnoreCase);
        foreach (var stmt in Parser.ParseBatch(SchemaSql))
        {
            if (stmt is not SqlStmt s || s.Toks.Count == 0) continue;
            var t = s.Toks;
            var open = t.FindIndex(k => k.Kind == TK.LParen);
            if (!(t.Count > 3 && t[0].Is("CREATE") && t[1].Is("TABLE")) || open < 0) { list.Add(t); continue; }
            var close = Lexer.Match(t, open);
            var name = t[open - 1].Text;
            var parts = Lexer.SplitTop(t, open + 1, close).Where(p => p.Count > 0).ToList();
            if (!tables.TryGetValue(name, out var known))
            {
                tables[name] = (list.Count, parts, t.Take(open).ToList());
                list.Add(t);
                continue;
            }
            foreach (var p in parts)
            {
                var isColumn = !(p[0].Kind == TK.Word && (IsConstraintWord(p[0].Text) || p[0].Is("INDEX")));
                if (isColumn && known.parts.Any(k => k[0].Text.Equals(p[0].Text, StringComparison.OrdinalIgnoreCase))) continue;
                if (!isColumn) continue;
                known.parts.Add(p);
            }
            var merged = new List<Tok>(known.head) { new(TK.LParen, "(") };
            for (var i = 0; i < known.parts.Count; i++)
            {
                if (i > 0) merged.Add(new Tok(TK.Comma, ","));
                merged.AddRange(known.parts[i]);
            }
            merged.Add(new Tok(TK.RParen, ")"));
            list[known.index] = merged;
        }
        return list;
    }

    public void DropDatabase(string name)
    {
        var db = Resolve(name) ?? throw new TsqlException(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
        if (db == "master") throw new TsqlException(3708, "Cannot drop the database 'master' because it is a system database.");
        SqliteConnection.ClearAllPools();
        foreach (var f in new[] { PathOf(db), PathOf(db) + "-wal", PathOf(db) + "-shm" }) if (File.Exists(f)) File.Delete(f);
        Invalidate(db);
    }

    // ------------------------------------------------------------------ tables cache

    public void Invalidate(string db) { lock (_lock) _tables.Remove(db); }

    public Dictionary<string, TableInfo> Tables(string db)
    {
        lock (_lock)
        {
            if (_tables.TryGetValue(db, out var t)) return t;
            t = new(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(PathOf(db)))
            {
                using var conn = new SqliteConnection($"Data Source={PathOf(db)};Mode=ReadOnly;Pooling=False");
                conn.Open();
                using var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT name, type, rowid FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' ORDER BY rowid";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) t[r.GetString(0)] = new TableInfo { Name = r.GetString(0), IsView = r.GetString(1) == "view", Id = 1000 + (int)r.GetInt64(2) * 16 };
                foreach (var ti in t.Values)
                {
                    using var c2 = conn.CreateCommand();
                    c2.CommandText = $"PRAGMA table_info(\"{ti.Name.Replace("\"", "\"\"")}\")";
                    using var r2 = c2.ExecuteReader();
                    while (r2.Read()) ti.Columns.Add((r2.GetString(1), r2.IsDBNull(2) ? "" : r2.GetString(2)));
                }
            }
            _tables[db] = t;
            return t;
        }
    }

    public TypeDesc? ColumnType(string db, string column)
    {
        foreach (var t in Tables(db).Values)
            foreach (var c in t.Columns)
                if (c.Name.Equals(column, StringComparison.OrdinalIgnoreCase)) return TypeDesc.Parse(c.Type);
        return null;
    }

    /// <summary>OBJECT_ID: the object's id, or null. The name may carry a database and schema.</summary>
    public int? ObjectId(string currentDb, string name, string? type)
    {
        var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToArray();
        var obj = parts[^1];
        var db = parts.Length >= 3 && parts[0].Length > 0 ? Resolve(parts[0]) : currentDb;
        if (db is null) return null;
        type = type?.Trim().ToUpperInvariant();
        if (type is null or "P" or "PC" && Procedures.All.ContainsKey(obj)) return 900000 + Math.Abs(StringComparer.OrdinalIgnoreCase.GetHashCode(obj) % 90000);
        if (!Tables(db).TryGetValue(obj, out var ti)) return null;
        if (type is null || (type == "U" && !ti.IsView) || (type == "V" && ti.IsView)) return ti.Id;
        return null;
    }

    // ------------------------------------------------------------------ DDL

    /// <summary>Runs CREATE TABLE / ALTER TABLE ... ADD / CREATE INDEX in T-SQL form on SQLite; false when the statement is no such DDL.</summary>
    public bool ExecuteDdl(SqliteConnection conn, SqliteTransaction? tx, List<Tok> t, string db)
    {
        if (t.Count >= 3 && t[0].Is("CREATE") && t[1].Is("TABLE")) { CreateTable(conn, tx, t, db); Invalidate(db); return true; }
        if (t.Count >= 4 && t[0].Is("ALTER") && t[1].Is("TABLE")) { AlterTable(conn, tx, t, db); Invalidate(db); return true; }
        if (t.Count >= 3 && t[0].Is("CREATE") && (t[1].Is("INDEX") || t[1].Is("UNIQUE") || t[1].Is("CLUSTERED") || t[1].Is("NONCLUSTERED")))
        {
            var toks = t.Where(k => !k.Is("CLUSTERED") && !k.Is("NONCLUSTERED")).ToList();
            var on = toks.FindIndex(k => k.Is("ON"));
            // drop WITH (...) and ON [PRIMARY] after the column list
            if (on > 0)
            {
                var open = toks.FindIndex(on, k => k.Kind == TK.LParen);
                if (open > 0) { var close = Lexer.Match(toks, open); toks = toks.Take(close + 1).ToList(); }
            }
            toks = StripDbo(toks);
            Exec(conn, tx, Lexer.Join(toks));
            return true;
        }
        return false;
    }

    static List<Tok> StripDbo(List<Tok> t)
    {
        var o = new List<Tok>();
        for (var i = 0; i < t.Count; i++)
        {
            if (t[i].IsIdent && t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].Kind == TK.Dot) { i++; continue; }
            o.Add(t[i]);
        }
        return o;
    }

    static void Exec(SqliteConnection conn, SqliteTransaction? tx, string sql)
    {
        using var cmd = conn.CreateCommand();
        cmd.Transaction = tx; cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    sealed class ColDef { public string Name = ""; public string Type = ""; public bool Identity; public string Sql = ""; }

    static bool IsDateType(string type) => TypeDesc.Parse(type)?.Kind is TypeKind.DateTime or TypeKind.Date or TypeKind.SmallDateTime or TypeKind.DateTime2;

    ColDef ParseColumn(List<Tok> part, bool forAlter)
    {
        var c = new ColDef { Name = part[0].Text };
        var i = 1;
        var typeToks = new List<Tok>();
        if (i < part.Count && part[i].IsIdent && !IsConstraintWord(part[i].Text))
        {
            typeToks.Add(part[i++]);
            // two-word types: "double precision", "national character varying"
            while (i < part.Count && part[i].Kind == TK.Word && part[i].U is "PRECISION" or "VARYING") typeToks.Add(part[i++]);
            if (i < part.Count && part[i].Kind == TK.LParen) { var cl = Lexer.Match(part, i); typeToks.AddRange(part.GetRange(i, cl - i + 1)); i = cl + 1; }
        }
        c.Type = Lexer.Join(typeToks.Select(k => k.Is("MAX") ? new Tok(TK.Num, "-1") : k.Kind == TK.Quoted ? new Tok(TK.Word, k.Text) : k)).Replace(" (", "(");
        var isText = TypeDesc.Parse(c.Type) is { IsString: true } or { Kind: TypeKind.Guid };
        var rest = new List<Tok>(); var hasCollate = false;
        for (; i < part.Count; i++)
        {
            var k = part[i];
            if (k.Is("IDENTITY"))
            {
                c.Identity = true;
                if (i + 1 < part.Count && part[i + 1].Kind == TK.LParen) i = Lexer.Match(part, i + 1);
                continue;
            }
            if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED") || k.Is("ROWGUIDCOL") || k.Is("SPARSE")) continue;
            if (k.Is("PRIMARY") && i + 1 < part.Count && part[i + 1].Is("KEY"))
            {
                i++;
                if (!forAlter) rest.Add(new Tok(TK.Word, "UNIQUE"));
                continue;
            }
            if (k.Is("UNIQUE") && forAlter) continue;
            if (k.Is("COLLATE")) { i++; rest.Add(k); rest.Add(new Tok(TK.Word, "NOCASE")); hasCollate = true; continue; }
            if (k.Is("DEFAULT"))
            {
                rest.Add(k);
                var start = i + 1; var end = start;
                if (end < part.Count && part[end].Kind == TK.LParen) end = Lexer.Match(part, end) + 1;
                else { end++; if (start < part.Count && part[start].Kind == TK.Op && end < part.Count) end++; if (end < part.Count && part[end].Kind == TK.LParen) end = Lexer.Match(part, end) + 1; }
                var expr = Lexer.Join(part.GetRange(start, end - start)).Trim();
                rest.AddRange(Lexer.Lex("(" + DefaultExpr(expr) + ")"));
                i = end - 1; continue;
            }
            rest.Add(k);
        }
        if (c.Identity) rest.RemoveAll(k => k.Is("NOT") || (k.Is("NULL")));
        if (isText && !hasCollate) { rest.Add(new Tok(TK.Word, "COLLATE")); rest.Add(new Tok(TK.Word, "NOCASE")); }
        c.Sql = Q(c.Name) + " " + c.Type + (rest.Count > 0 ? " " + Lexer.Join(rest) : "");
        return c;
    }

    static string DefaultExpr(string expr)
    {
        var e = expr;
        while (e.StartsWith('(') && e.EndsWith(')')) e = e[1..^1].Trim();
        var u = e.ToUpperInvariant().Replace(" ", "");
        if (u is "GETDATE()" or "SYSDATETIME()" or "CURRENT_TIMESTAMP") return "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        if (u is "GETUTCDATE()" or "SYSUTCDATETIME()") return "strftime('%Y-%m-%d %H:%M:%f','now')";
        if (u is "NEWID()" or "NEWSEQUENTIALID()") return "upper(substr(hex(randomblob(16)),1,8)||'-'||substr(hex(randomblob(16)),1,4)||'-'||substr(hex(randomblob(16)),1,4)||'-'||substr(hex(randomblob(16)),1,4)||'-'||substr(hex(randomblob(16)),1,12))";
        if (e.StartsWith("N'", StringComparison.OrdinalIgnoreCase)) e = e[1..];
        return e;
    }

    static bool IsConstraintWord(string w) => w.ToUpperInvariant() is "CONSTRAINT" or "PRIMARY" or "UNIQUE" or "NOT" or "NULL" or "DEFAULT" or "IDENTITY" or "CHECK" or "REFERENCES" or "FOREIGN" or "COLLATE";

    static string TableName(List<Tok> t, ref int i)
    {
        var name = "";
        while (i < t.Count && (t[i].IsIdent || t[i].Kind == TK.Dot)) { if (t[i].IsIdent) name = t[i].Text; i++; }
        return name;
    }

    void CreateTable(SqliteConnection conn, SqliteTransaction? tx, List<Tok> t, string db)
    {
        var i = 2;
        if (i + 2 < t.Count && t[i].Is("IF") && t[i + 1].Is("NOT") && t[i + 2].Is("EXISTS")) i += 3;
        var name = TableName(t, ref i);
        if (i >= t.Count || t[i].Kind != TK.LParen) throw new TsqlException(102, $"Incorrect syntax near '{name}'.");
        var close = Lexer.Match(t, i);
        var parts = Lexer.SplitTop(t, i + 1, close).Where(p => p.Count > 0).ToList();
        var existing = ExistingColumns(conn, tx, name);
        var cols = new List<ColDef>(); var constraints = new List<string>();
        foreach (var p in parts)
        {
            if (IsConstraintWord(p[0].Text) && p[0].Kind == TK.Word || p[0].Is("INDEX"))
            {
                if (p[0].Is("INDEX")) continue;
                var toks = p.Where(k => !k.Is("CLUSTERED") && !k.Is("NONCLUSTERED") && !k.Is("ASC") && !k.Is("DESC")).ToList();
                for (var j = 0; j + 1 < toks.Count; j++) if (toks[j].Is("PRIMARY") && toks[j + 1].Is("KEY")) { toks[j] = new Tok(TK.Word, "UNIQUE"); toks.RemoveAt(j + 1); }
                var wi = toks.FindIndex(k => k.Is("WITH")); if (wi > 0) toks = toks.Take(wi).ToList();
                var oi = toks.FindIndex(k => k.Is("ON") && toks.IndexOf(k) > 0 && !toks.Any(x => x.Is("REFERENCES"))); if (oi > 0) toks = toks.Take(oi).ToList();
                constraints.Add(Lexer.Join(toks));
                continue;
            }
            cols.Add(ParseColumn(p, existing is not null));
        }
        if (existing is not null)
        {
            // The table exists (named again in the schema): add the columns it lacks.
            foreach (var c in cols.Where(c => !existing.Contains(c.Name)))
                Exec(conn, tx, $"ALTER TABLE {Q(name)} ADD COLUMN {c.Sql}");
        }
        else
        {
            // A table of this name dropped earlier may have left its IDENTITY column on record.
            using (var del = conn.CreateCommand())
            {
                del.Transaction = tx;
                del.CommandText = "DELETE FROM __identity WHERE tbl = $t";
                del.Parameters.AddWithValue("$t", name);
                del.ExecuteNonQuery();
            }
            Exec(conn, tx, $"CREATE TABLE {Q(name)} ({string.Join(", ", cols.Select(c => c.Sql).Concat(constraints))})");
        }
        var all = AllColumns(conn, tx, name);
        var ident = all.FirstOrDefault(c => c.Identity)?.Name ?? cols.FirstOrDefault(c => c.Identity)?.Name;
        if (ident is not null) SaveIdentity(conn, tx, name, ident);
        MakeTriggers(conn, tx, name);
    }

    void AlterTable(SqliteConnection conn, SqliteTransaction? tx, List<Tok> t, string db)
    {
        var i = 2;
        var name = TableName(t, ref i);
        if (i < t.Count && t[i].Is("ADD"))
        {
            i++;
            if (i < t.Count && t[i].Is("COLUMN")) i++;
            var existing = ExistingColumns(conn, tx, name) ?? throw new TsqlException(4902, $"Cannot find the object \"{name}\" because it does not exist or you do not have permissions.");
            foreach (var p in Lexer.SplitTop(t, i, t.Count).Where(p => p.Count > 0))
            {
                if (IsConstraintWord(p[0].Text)) continue;
                var c = ParseColumn(p, forAlter: true);
                if (existing.Contains(c.Name)) throw new TsqlException(2705, $"Column names in each table must be unique. Column name '{c.Name}' in table '{name}' is specified more than once.");
                Exec(conn, tx, $"ALTER TABLE {Q(name)} ADD COLUMN {c.Sql}");
            }
            MakeTriggers(conn, tx, name);
            return;
        }
        if (i + 1 < t.Count && t[i].Is("DROP") && t[i + 1].Is("COLUMN"))
        {
            foreach (var p in Lexer.SplitTop(t, i + 2, t.Count)) Exec(conn, tx, $"ALTER TABLE {Q(name)} DROP COLUMN {Q(p[0].Text)}");
            MakeTriggers(conn, tx, name);
            return;
        }
        // other ALTER TABLE forms (constraints, NOCHECK ...) change nothing here
    }

    static HashSet<string>? ExistingColumns(SqliteConnection conn, SqliteTransaction? tx, string table)
    {
        var cols = AllColumns(conn, tx, table);
        return cols.Count == 0 ? null : new HashSet<string>(cols.Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
    }

    sealed record ColRow(string Name, string Type, bool Identity);

    static List<ColRow> AllColumns(SqliteConnection conn, SqliteTransaction? tx, string table)
    {
        var ident = IdentityOf(conn, tx, table);
        var list = new List<ColRow>();
        using var cmd = conn.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = $"PRAGMA table_info({Q(table)})";
        using var r = cmd.ExecuteReader();
        while (r.Read()) list.Add(new ColRow(r.GetString(1), r.IsDBNull(2) ? "" : r.GetString(2), string.Equals(r.GetString(1), ident, StringComparison.OrdinalIgnoreCase)));
        return list;
    }

    static string? IdentityOf(SqliteConnection conn, SqliteTransaction? tx, string table)
    {
        using var cmd = conn.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = "CREATE TABLE IF NOT EXISTS __identity (tbl TEXT PRIMARY KEY COLLATE NOCASE, col TEXT); SELECT col FROM __identity WHERE tbl = $t";
        cmd.Parameters.AddWithValue("$t", table);
        return cmd.ExecuteScalar() as string;
    }

    static void SaveIdentity(SqliteConnection conn, SqliteTransaction? tx, string table, string col)
    {
        using var cmd = conn.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = "INSERT OR REPLACE INTO __identity (tbl, col) VALUES ($t, $c)";
        cmd.Parameters.AddWithValue("$t", table); cmd.Parameters.AddWithValue("$c", col);
        cmd.ExecuteNonQuery();
    }

    /// <summary>Triggers that number the IDENTITY column from the rowid and keep dates in one text form.</summary>
    static void MakeTriggers(SqliteConnection conn, SqliteTransaction? tx, string table)
    {
        var cols = AllColumns(conn, tx, table);
        var ident = cols.FirstOrDefault(c => c.Identity)?.Name;
        var dates = cols.Where(c => IsDateType(c.Type)).Select(c => c.Name).ToList();
        var tq = Q(table);
        Exec(conn, tx, $"DROP TRIGGER IF EXISTS {Q("__ins_" + table)}; DROP TRIGGER IF EXISTS {Q("__upd_" + table)};");
        var body = new List<string>();
        var rowRef = "NEW.rowid";
        if (ident is not null)
        {
            var iq = Q(ident);
            body.Add($"UPDATE {tq} SET {iq} = NEW.rowid WHERE rowid = NEW.rowid AND NEW.{iq} IS NULL;");
            body.Add($"UPDATE {tq} SET rowid = NEW.{iq} WHERE rowid = NEW.rowid AND NEW.{iq} IS NOT NULL AND NEW.{iq} <> NEW.rowid;");
            rowRef = $"IFNULL(NEW.{iq}, NEW.rowid)";
        }
        if (dates.Count > 0)
            body.Add($"UPDATE {tq} SET {string.Join(", ", dates.Select(d => $"{Q(d)} = TSQL_DT({Q(d)})"))} WHERE rowid = {rowRef};");
        if (body.Count > 0)
            Exec(conn, tx, $"CREATE TRIGGER {Q("__ins_" + table)} AFTER INSERT ON {tq} BEGIN {string.Join(" ", body)} END;");
        if (dates.Count > 0)
            Exec(conn, tx, $"CREATE TRIGGER {Q("__upd_" + table)} AFTER UPDATE OF {string.Join(", ", dates.Select(Q))} ON {tq} BEGIN UPDATE {tq} SET {string.Join(", ", dates.Select(d => $"{Q(d)} = TSQL_DT({Q(d)})"))} WHERE rowid = NEW.rowid; END;");
    }

    // ------------------------------------------------------------------ catalogue views

    /// <summary>Fills the temp table that stands for a catalogue view on this connection.</summary>
    public void FillCatalogView(SqliteConnection conn, SqliteTransaction? tx, string view, string db)
    {
        void Run(string sql, Action<SqliteCommand>? bind = null)
        {
            using var cmd = conn.CreateCommand(); cmd.Transaction = tx; cmd.CommandText = sql; bind?.Invoke(cmd); cmd.ExecuteNonQuery();
        }
        switch (view)
        {
            case "sys.databases":
                Run("DROP TABLE IF EXISTS temp.__sys_databases; CREATE TEMP TABLE __sys_databases (name nvarchar(128) COLLATE NOCASE, database_id int, state tinyint, state_desc nvarchar(60), create_date datetime, collation_name nvarchar(128), compatibility_level tinyint, is_read_only bit, user_access tinyint, recovery_model tinyint)");
                var all = new List<string> { "master", "tempdb", "model", "msdb" }; all.AddRange(UserDatabases());
                for (var i = 0; i < all.Count; i++)
                {
                    var n = all[i]; var id = i + 1;
                    var created = File.Exists(PathOf(n)) ? File.GetCreationTime(PathOf(n)) : DateTime.Now;
                    Run("INSERT INTO __sys_databases VALUES ($n, $id, 0, 'ONLINE', $d, 'SQL_Latin1_General_CP1_CI_AS', 150, 0, 0, 1)", c =>
                    { c.Parameters.AddWithValue("$n", n); c.Parameters.AddWithValue("$id", id); c.Parameters.AddWithValue("$d", Dates.Format(created)); });
                }
                break;
            case "sysobjects": case "sys.objects": case "sys.tables": case "sys.views": case "sys.procedures":
                {
                    var name = "__" + view.Replace('.', '_');
                    Run($"DROP TABLE IF EXISTS temp.{name}; CREATE TEMP TABLE {name} (name nvarchar(128) COLLATE NOCASE, id int, object_id int, xtype char(2) COLLATE NOCASE, type char(2) COLLATE NOCASE, type_desc nvarchar(60), uid smallint, schema_id int, crdate datetime, create_date datetime)");
                    foreach (var ti in Tables(db).Values)
                    {
                        var x = ti.IsView ? "V" : "U";
                        if (view == "sys.tables" && ti.IsView || view == "sys.views" && !ti.IsView || view == "sys.procedures") continue;
                        Run($"INSERT INTO {name} VALUES ($n, $id, $id, $x, $x, $d, 1, 1, '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000')", c =>
                        { c.Parameters.AddWithValue("$n", ti.Name); c.Parameters.AddWithValue("$id", ti.Id); c.Parameters.AddWithValue("$x", x); c.Parameters.AddWithValue("$d", ti.IsView ? "VIEW" : "USER_TABLE"); });
                    }
                    if (view != "sys.tables" && view != "sys.views")
                        foreach (var p in Procedures.All.Keys)
                            Run($"INSERT INTO {name} VALUES ($n, $id, $id, 'P', 'P', 'SQL_STORED_PROCEDURE', 1, 1, '2000-01-01 00:00:00.000', '2000-01-01 00:00:00.000')", c =>
                            { c.Parameters.AddWithValue("$n", p); c.Parameters.AddWithValue("$id", ObjectId(db, p, "P")); });
                    break;
                }
            case "sys.columns": case "information_schema.columns":
                {
                    Run("DROP TABLE IF EXISTS temp.__sys_columns; DROP TABLE IF EXISTS temp.__information_schema_columns;");
                    var name = view == "sys.columns" ? "__sys_columns" : "__information_schema_columns";
                    var sys = view == "sys.columns";
                    Run(sys
                        ? $"CREATE TEMP TABLE {name} (object_id int, column_id int, name nvarchar(128) COLLATE NOCASE, type_name nvarchar(128), max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_identity bit)"
                        : $"CREATE TEMP TABLE {name} (TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int, DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int, IS_NULLABLE varchar(3))");
                    foreach (var ti in Tables(db).Values)
                        for (var i = 0; i < ti.Columns.Count; i++)
                        {
                            var (cn, ct) = ti.Columns[i];
                            var td = TypeDesc.Parse(ct);
                            var dt = ct.Contains('(') ? ct[..ct.IndexOf('(')] : ct;
                            var ord = i + 1;
                            Run(sys ? $"INSERT INTO {name} VALUES ($o, $ord, $n, $dt, $ml, $p, $s, 1, 0)" : $"INSERT INTO {name} VALUES ($db, 'dbo', $t, $n, $ord, $dt, $len, $p, $s, 'YES')", c =>
                            {
                                c.Parameters.AddWithValue("$o", ti.Id); c.Parameters.AddWithValue("$ord", ord); c.Parameters.AddWithValue("$n", cn);
                                c.Parameters.AddWithValue("$db", db); c.Parameters.AddWithValue("$t", ti.Name); c.Parameters.AddWithValue("$dt", dt.ToLowerInvariant());
                                c.Parameters.AddWithValue("$len", td is { IsString: true } ? td.Length : (object)DBNull.Value);
                                c.Parameters.AddWithValue("$p", td?.Kind == TypeKind.Decimal ? td.Precision : 0);
                                c.Parameters.AddWithValue("$s", td?.Kind == TypeKind.Decimal ? td.Scale : 0);
                                c.Parameters.AddWithValue("$ml", td is { IsString: true } ? (td.Length < 0 ? -1 : td.Length * 2) : 8);
                            });
                        }
                    break;
                }
            case "information_schema.tables":
                Run("DROP TABLE IF EXISTS temp.__information_schema_tables; CREATE TEMP TABLE __information_schema_tables (TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128) COLLATE NOCASE, TABLE_TYPE varchar(10))");
                foreach (var ti in Tables(db).Values)
                    Run("INSERT INTO __information_schema_tables VALUES ($db, 'dbo', $n, $ty)", c =>
                    { c.Parameters.AddWithValue("$db", db); c.Parameters.AddWithValue("$n", ti.Name); c.Parameters.AddWithValue("$ty", ti.IsView ? "VIEW" : "BASE TABLE"); });
                break;
        }
    }
}
