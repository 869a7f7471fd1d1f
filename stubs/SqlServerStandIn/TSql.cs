// SQL Server stand-in: the T-SQL front end. Splits a batch into statements (T-SQL needs no ';'),
// parses the control statements it runs itself (IF, BEGIN..END, DECLARE, SET, EXEC, transactions, USE),
// and rewrites the rest into SQLite's dialect (TOP, ISNULL, GETDATE, CONVERT/CAST, DATEADD, dbo., hints ...).
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

public enum TK { Word, Quoted, Str, Num, Var, SysVar, Op, LParen, RParen, Comma, Semi, Dot, Blob }

public readonly record struct Tok(TK Kind, string Text)
{
    public string U => Text.ToUpperInvariant();
    public bool Is(string word) => (Kind == TK.Word) && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
    public bool IsIdent => Kind is TK.Word or TK.Quoted;
    public override string ToString() => Kind switch
    {
        TK.Str => "'" + Text.Replace("'", "''") + "'",
        TK.Quoted => "\"" + Text.Replace("\"", "\"\"") + "\"",
        TK.Blob => "X'" + Text + "'",
        _ => Text,
    };
}

public static class Lexer
{
    public static List<Tok> Lex(string s)
    {
        var o = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            var c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                var depth = 0;
                while (i < n)
                {
                    if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                    else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                    else i++;
                }
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                o.Add(new Tok(TK.Str, sb.ToString()));
                continue;
            }
            if (c == '[')
            {
                var j = i + 1; var sb = new StringBuilder();
                while (j < n) { if (s[j] == ']') { if (j + 1 < n && s[j + 1] == ']') { sb.Append(']'); j += 2; continue; } break; } sb.Append(s[j++]); }
                o.Add(new Tok(TK.Quoted, sb.ToString())); i = j + 1; continue;
            }
            if (c == '"')
            {
                var j = i + 1; var sb = new StringBuilder();
                while (j < n) { if (s[j] == '"') { if (j + 1 < n && s[j + 1] == '"') { sb.Append('"'); j += 2; continue; } break; } sb.Append(s[j++]); }
                o.Add(new Tok(TK.Quoted, sb.ToString())); i = j + 1; continue;
            }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                var j = i + 2; while (j < n && Uri.IsHexDigit(s[j])) j++;
                var hex = s[(i + 2)..j]; if (hex.Length % 2 == 1) hex = "0" + hex;
                o.Add(new Tok(TK.Blob, hex)); i = j; continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                var j = i; while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                if (j < n && (s[j] == 'e' || s[j] == 'E') && j + 1 < n && (char.IsDigit(s[j + 1]) || ((s[j + 1] == '-' || s[j + 1] == '+') && j + 2 < n && char.IsDigit(s[j + 2]))))
                { j += 2; while (j < n && char.IsDigit(s[j])) j++; }
                o.Add(new Tok(TK.Num, s[i..j])); i = j; continue;
            }
            if (c == '@')
            {
                var sys = i + 1 < n && s[i + 1] == '@';
                var j = i + (sys ? 2 : 1); while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || s[j] == '#' || s[j] == '$')) j++;
                o.Add(new Tok(sys ? TK.SysVar : TK.Var, s[i..j])); i = j; continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                var j = i; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '#' || s[j] == '$' || s[j] == '@')) j++;
                o.Add(new Tok(TK.Word, s[i..j])); i = j; continue;
            }
            switch (c)
            {
                case '(': o.Add(new Tok(TK.LParen, "(")); i++; continue;
                case ')': o.Add(new Tok(TK.RParen, ")")); i++; continue;
                case ',': o.Add(new Tok(TK.Comma, ",")); i++; continue;
                case ';': o.Add(new Tok(TK.Semi, ";")); i++; continue;
                case '.': o.Add(new Tok(TK.Dot, ".")); i++; continue;
            }
            var two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or ">=" or "<=" or "!<" or "!>" or "||" or "+=" or "-=" or "*=" or "/=")
            { o.Add(new Tok(TK.Op, two)); i += 2; continue; }
            o.Add(new Tok(TK.Op, c.ToString())); i++;
        }
        return o;
    }

    public static string Join(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder(); Tok? prev = null;
        foreach (var t in toks)
        {
            if (prev is { } p && !(p.Kind == TK.Dot || t.Kind == TK.Dot || t.Kind == TK.Comma || t.Kind == TK.RParen || p.Kind == TK.LParen
                || (t.Kind == TK.LParen && p.Kind == TK.Word && !IsKeywordBeforeParen(p.U))))
                sb.Append(' ');
            sb.Append(t.ToString()); prev = t;
        }
        return sb.ToString();
    }

    static bool IsKeywordBeforeParen(string u) => u is "IN" or "EXISTS" or "AS" or "ON" or "AND" or "OR" or "NOT" or "VALUES" or "FROM" or "JOIN" or "WHERE" or "SELECT" or "INTO" or "TABLE" or "WHEN" or "THEN" or "ELSE";

    public static int Match(List<Tok> t, int open)
    {
        var d = 0;
        for (var i = open; i < t.Count; i++)
        {
            if (t[i].Kind == TK.LParen) d++;
            else if (t[i].Kind == TK.RParen && --d == 0) return i;
        }
        throw new TsqlException(102, "Incorrect syntax near '('.");
    }

    /// <summary>Splits t[from..to) at commas of depth 0.</summary>
    public static List<List<Tok>> SplitTop(List<Tok> t, int from, int to, TK sep = TK.Comma)
    {
        var parts = new List<List<Tok>>(); var cur = new List<Tok>(); var d = 0;
        for (var i = from; i < to; i++)
        {
            var k = t[i];
            if (k.Kind == TK.LParen) d++; else if (k.Kind == TK.RParen) d--;
            if (d == 0 && k.Kind == sep) { parts.Add(cur); cur = new(); continue; }
            cur.Add(k);
        }
        if (cur.Count > 0 || parts.Count > 0) parts.Add(cur);
        return parts;
    }
}

// ------------------------------------------------------------------ statements

public abstract record Stmt;
public sealed record BlockStmt(List<Stmt> Body) : Stmt;
public sealed record IfStmt(List<Tok> Cond, Stmt Then, Stmt? Else) : Stmt;
public sealed record WhileStmt(List<Tok> Cond, Stmt Body) : Stmt;
public sealed record TryStmt(List<Stmt> Body, List<Stmt> Catch) : Stmt;
public sealed record SqlStmt(List<Tok> Toks) : Stmt
{
    public string First => Toks.Count > 0 ? Toks[0].U : "";
}
public sealed record BreakStmt : Stmt;

public static class Parser
{
    static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "WHILE", "EXEC", "EXECUTE", "BEGIN", "COMMIT", "ROLLBACK",
        "SAVE", "USE", "CREATE", "DROP", "ALTER", "TRUNCATE", "WITH", "RETURN", "PRINT", "RAISERROR", "THROW", "MERGE", "GO", "BREAK", "CONTINUE",
    };

    public static List<Stmt> ParseBatch(string sql)
    {
        var t = Lexer.Lex(sql);
        var i = 0;
        var list = ParseList(t, ref i, untilEnd: false);
        if (i < t.Count) throw new TsqlException(102, $"Incorrect syntax near '{t[i].Text}'.");
        return list;
    }

    static List<Stmt> ParseList(List<Tok> t, ref int i, bool untilEnd)
    {
        var list = new List<Stmt>();
        while (i < t.Count)
        {
            if (t[i].Kind == TK.Semi) { i++; continue; }
            if (untilEnd && t[i].Is("END")) return list;
            if (t[i].Is("GO")) { i++; continue; }
            // A bare procedure name as the batch's first statement runs it, as EXEC would.
            if (list.Count == 0 && !untilEnd && i == 0 && t[i].IsIdent && !Starts.Contains(t[i].Text) && !t[i].Is("END"))
            { list.Add(new SqlStmt(Prepend(new Tok(TK.Word, "EXEC"), Collect(t, ref i, continueFirst: true)))); continue; }
            list.Add(ParseStatement(t, ref i));
        }
        if (untilEnd) throw new TsqlException(102, "Incorrect syntax: END expected.");
        return list;
    }

    static List<Tok> Prepend(Tok first, List<Tok> rest) { rest.Insert(0, first); return rest; }

    static Stmt ParseStatement(List<Tok> t, ref int i)
    {
        while (i < t.Count && t[i].Kind == TK.Semi) i++;
        if (i >= t.Count) throw new TsqlException(102, "Incorrect syntax near the end of the batch.");
        var k = t[i];
        if (k.Is("BEGIN") && i + 1 < t.Count)
        {
            var nx = t[i + 1];
            if (nx.Is("TRAN") || nx.Is("TRANSACTION") || nx.Is("DISTRIBUTED")) return new SqlStmt(Collect(t, ref i));
            if (nx.Is("TRY"))
            {
                i += 2;
                var body = ParseList(t, ref i, untilEnd: true); i++; // END
                if (i < t.Count && t[i].Is("TRY")) i++;
                var c = new List<Stmt>();
                if (i + 1 < t.Count && t[i].Is("BEGIN") && t[i + 1].Is("CATCH"))
                {
                    i += 2; c = ParseList(t, ref i, untilEnd: true); i++;
                    if (i < t.Count && t[i].Is("CATCH")) i++;
                }
                return new TryStmt(body, c);
            }
            i++;
            var block = ParseList(t, ref i, untilEnd: true);
            i++; // END
            return new BlockStmt(block);
        }
        if (k.Is("IF") || k.Is("WHILE"))
        {
            i++;
            var cond = new List<Tok>(); int d = 0, cases = 0;
            while (i < t.Count)
            {
                var c = t[i];
                if (c.Kind == TK.LParen) d++; else if (c.Kind == TK.RParen) d--;
                else if (d == 0 && c.Kind == TK.Word)
                {
                    if (c.Is("CASE")) cases++;
                    else if (c.Is("END") && cases > 0) cases--;
                    else if (cases == 0 && Starts.Contains(c.Text)) break;
                }
                cond.Add(c); i++;
            }
            var then = ParseStatement(t, ref i);
            if (k.Is("WHILE")) return new WhileStmt(cond, then);
            var save = i;
            while (i < t.Count && t[i].Kind == TK.Semi) i++;
            if (i < t.Count && t[i].Is("ELSE")) { i++; return new IfStmt(cond, then, ParseStatement(t, ref i)); }
            i = save;
            return new IfStmt(cond, then, null);
        }
        if (k.Is("BREAK")) { i++; return new BreakStmt(); }
        return new SqlStmt(Collect(t, ref i));
    }

    /// <summary>Collects one plain statement's tokens, ending at ';', at the next statement's keyword, or at END/ELSE.</summary>
    static List<Tok> Collect(List<Tok> t, ref int i, bool continueFirst = false)
    {
        var first = t[i].U;
        var o = new List<Tok> { t[i] }; i++;
        int d = 0, cases = 0;
        bool seenSelect = first == "SELECT", seenValues = false, seenMain = first != "WITH";
        if (first is "BEGIN" or "COMMIT" or "ROLLBACK" or "SAVE")
        {
            // BEGIN TRAN [name] / COMMIT [TRAN [name]] / ROLLBACK [TRAN [name]]
            while (i < t.Count && (t[i].Is("TRAN") || t[i].Is("TRANSACTION") || t[i].Is("WORK") || t[i].Is("DISTRIBUTED"))) o.Add(t[i++]);
            if (i < t.Count && (t[i].Kind is TK.Var || (t[i].IsIdent && !Starts.Contains(t[i].Text) && !t[i].Is("END") && !t[i].Is("ELSE")))) o.Add(t[i++]);
            if (i < t.Count && t[i].Kind == TK.Semi) i++;
            return o;
        }
        for (; i < t.Count; i++)
        {
            var c = t[i];
            if (c.Kind == TK.LParen) d++;
            else if (c.Kind == TK.RParen) { if (d == 0) break; d--; }
            else if (d == 0)
            {
                if (c.Kind == TK.Semi) { i++; break; }
                if (c.Kind == TK.Word)
                {
                    var u = c.U;
                    if (u == "CASE") cases++;
                    else if (u == "END") { if (cases > 0) cases--; else break; }
                    else if (u == "ELSE") { if (cases == 0) break; }
                    else if (cases == 0 && Starts.Contains(u))
                    {
                        var prev = o[^1].U;
                        bool cont;
                        switch (u)
                        {
                            case "SELECT":
                                cont = prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" || (first == "INSERT" && !seenValues && !seenSelect) || (first == "WITH" && !seenMain)
                                       || (first == "CREATE" && prev == "AS");
                                if (first == "WITH") seenMain = true;
                                seenSelect = true;
                                break;
                            case "SET": cont = first == "UPDATE" && !seenSelect; break;
                            case "INSERT": case "UPDATE": case "DELETE": case "MERGE":
                                cont = (first == "WITH" && !seenMain) || prev is "ON" or "FOR" or "AFTER" or "INSTEAD" || prev == ",";
                                if (first == "WITH") seenMain = true;
                                break;
                            case "WITH": cont = i + 1 < t.Count && (t[i + 1].Kind == TK.LParen || t[i + 1].Is("TIES")); break;
                            case "IF": cont = first is "DROP" or "CREATE"; break;
                            case "EXEC": case "EXECUTE": cont = first == "INSERT" && !seenValues && !seenSelect; break;
                            default: cont = false; break;
                        }
                        if (!cont) break;
                    }
                    if (u == "VALUES") seenValues = true;
                }
            }
            o.Add(c);
        }
        return o;
    }
}

// ------------------------------------------------------------------ rewriting

/// <summary>What the rewriter needs to know about the session and database.</summary>
public interface IRewriteContext
{
    string Database { get; }
    string ServerName { get; }
    string UserName { get; }
    long RowCount { get; }
    int TranCount { get; }
    int Spid { get; }
    /// <summary>The variable's current value, or null when unknown.</summary>
    (bool found, object? value, TypeDesc? type) Variable(string name);
    /// <summary>A column's declared type in the current database, by column name alone.</summary>
    TypeDesc? ColumnType(string column);
    /// <summary>Asks for a catalogue table (sys.databases, sysobjects, ...) to be made before the statement runs.</summary>
    void NeedCatalog(string view);
}

public static class Rewriter
{
    static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase)
    { "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "XLOCK", "TABLOCK", "TABLOCKX", "PAGLOCK", "NOWAIT", "READCOMMITTED", "REPEATABLEREAD", "SERIALIZABLE", "INDEX", "FORCESEEK", "NOEXPAND" };

    static readonly HashSet<string> StringFuncs = new(StringComparer.OrdinalIgnoreCase)
    { "LTRIM", "RTRIM", "TRIM", "UPPER", "LOWER", "SUBSTRING", "LEFT", "RIGHT", "REPLACE", "REPLICATE", "SPACE", "STR", "CHAR", "NCHAR", "CONCAT", "DB_NAME", "SUSER_SNAME", "HOST_NAME", "APP_NAME", "FORMAT", "STUFF", "REVERSE", "NEWID", "QUOTENAME" };

    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["ISNULL"] = "IFNULL", ["LEN"] = "TSQL_LEN", ["LEFT"] = "TSQL_LEFT", ["RIGHT"] = "TSQL_RIGHT", ["SUBSTRING"] = "substr",
        ["CHARINDEX"] = "TSQL_CHARINDEX", ["GETDATE"] = "TSQL_GETDATE", ["SYSDATETIME"] = "TSQL_GETDATE", ["CURRENT_TIMESTAMP"] = "TSQL_GETDATE",
        ["GETUTCDATE"] = "TSQL_GETUTCDATE", ["SYSUTCDATETIME"] = "TSQL_GETUTCDATE", ["COUNT_BIG"] = "COUNT", ["NEWID"] = "TSQL_NEWID",
        ["CEILING"] = "TSQL_CEILING", ["FLOOR"] = "TSQL_FLOOR", ["YEAR"] = "TSQL_YEAR", ["MONTH"] = "TSQL_MONTH", ["DAY"] = "TSQL_DAY",
        ["DATEFROMPARTS"] = "TSQL_DATEFROMPARTS", ["OBJECT_ID"] = "TSQL_OBJECT_ID", ["ISNUMERIC"] = "TSQL_ISNUMERIC", ["REPLICATE"] = "TSQL_REPLICATE",
        ["SPACE"] = "TSQL_SPACE", ["STR"] = "TSQL_STR", ["ROUND"] = "TSQL_ROUND", ["POWER"] = "TSQL_POWER", ["CONCAT"] = "TSQL_CONCAT",
        ["EOMONTH"] = "TSQL_EOMONTH", ["CHAR"] = "char", ["ASCII"] = "unicode", ["UNICODE"] = "unicode", ["NCHAR"] = "char", ["DATALENGTH"] = "TSQL_DATALENGTH",
        ["SIGN"] = "TSQL_SIGN", ["STUFF"] = "TSQL_STUFF", ["REVERSE"] = "TSQL_REVERSE", ["ISDATE"] = "TSQL_ISDATE",
    };

    /// <summary>Rewrites one statement's tokens into SQLite text.</summary>
    public static string ToSqlite(List<Tok> toks, IRewriteContext ctx)
    {
        var t = new List<Tok>(toks);
        MarkConcat(t, ctx);
        RewriteTop(t);
        RewriteOffsetFetch(t);
        var o = Rw(t, 0, t.Count, ctx);
        return Lexer.Join(o);
    }

    /// <summary>'+' between strings becomes '||'.</summary>
    static void MarkConcat(List<Tok> t, IRewriteContext ctx)
    {
        for (var i = 1; i < t.Count - 1; i++)
        {
            if (t[i].Kind != TK.Op || t[i].Text != "+") continue;
            if (IsStringEnd(t, i - 1, ctx) || IsStringStart(t, i + 1, ctx)) t[i] = new Tok(TK.Op, "||");
        }
        // A chain a + b + 'x': once one '+' of a chain is '||', the others around it are too.
        bool changed = true;
        while (changed)
        {
            changed = false;
            for (var i = 1; i < t.Count - 1; i++)
            {
                if (t[i].Kind != TK.Op || t[i].Text != "+") continue;
                var next = NextOpAfterOperand(t, i + 1);
                var prev = PrevOpBeforeOperand(t, i - 1);
                if ((next >= 0 && t[next].Text == "||") || (prev >= 0 && t[prev].Text == "||")) { t[i] = new Tok(TK.Op, "||"); changed = true; }
            }
        }
    }

    static int NextOpAfterOperand(List<Tok> t, int i)
    {
        if (i >= t.Count) return -1;
        if (t[i].Kind == TK.Op && t[i].Text is "-" or "+") i++;
        if (i >= t.Count) return -1;
        if (t[i].Kind == TK.LParen) i = Lexer.Match(t, i) + 1;
        else
        {
            i++;
            while (i + 1 < t.Count && t[i].Kind == TK.Dot) i += 2;
            if (i < t.Count && t[i].Kind == TK.LParen) i = Lexer.Match(t, i) + 1;
        }
        return i < t.Count && t[i].Kind == TK.Op ? i : -1;
    }

    static int PrevOpBeforeOperand(List<Tok> t, int i)
    {
        if (i < 0) return -1;
        if (t[i].Kind == TK.RParen)
        {
            var d = 0;
            for (; i >= 0; i--) { if (t[i].Kind == TK.RParen) d++; else if (t[i].Kind == TK.LParen && --d == 0) break; }
            i--;
            if (i >= 0 && t[i].Kind == TK.Word) i--;
        }
        else
        {
            i--;
            while (i - 1 >= 0 && t[i].Kind == TK.Dot) i -= 2;
        }
        return i >= 0 && t[i].Kind == TK.Op ? i : -1;
    }

    static bool IsStringValue(object? v) => v is string;

    static bool IsStringEnd(List<Tok> t, int i, IRewriteContext ctx)
    {
        var k = t[i];
        if (k.Kind == TK.Str) return true;
        if (k.Kind == TK.Var) { var (f, v, ty) = ctx.Variable(k.Text); return f && (ty?.IsString ?? IsStringValue(v)); }
        if (k.IsIdent && !(i + 1 < t.Count && t[i + 1].Kind == TK.LParen)) return ctx.ColumnType(k.Text)?.IsString == true;
        if (k.Kind == TK.RParen)
        {
            var d = 0; var j = i;
            for (; j >= 0; j--) { if (t[j].Kind == TK.RParen) d++; else if (t[j].Kind == TK.LParen && --d == 0) break; }
            if (j > 0 && t[j - 1].Kind == TK.Word)
            {
                var f = t[j - 1].U;
                if (StringFuncs.Contains(f)) return true;
                if (f is "CAST" or "CONVERT") return CastTarget(t, j, i)?.IsString == true;
                if (f is "ISNULL" or "COALESCE" or "IFNULL" && j + 1 < i) return IsStringStart(t, j + 1, ctx);
            }
            else if (j >= 0 && j + 1 < i) return IsStringEnd(t, i - 1, ctx);
        }
        return false;
    }

    static bool IsStringStart(List<Tok> t, int i, IRewriteContext ctx)
    {
        var k = t[i];
        if (k.Kind == TK.Str) return true;
        if (k.Kind == TK.Var) { var (f, v, ty) = ctx.Variable(k.Text); return f && (ty?.IsString ?? IsStringValue(v)); }
        if (k.Kind == TK.Word && i + 1 < t.Count && t[i + 1].Kind == TK.LParen)
        {
            if (StringFuncs.Contains(k.Text)) return true;
            if (k.U is "CAST" or "CONVERT") return CastTarget(t, i + 1, Lexer.Match(t, i + 1))?.IsString == true;
            if (k.U is "ISNULL" or "COALESCE") return IsStringStart(t, i + 2, ctx);
            return false;
        }
        if (k.IsIdent)
        {
            var j = i; while (j + 2 < t.Count && t[j + 1].Kind == TK.Dot) j += 2;
            return ctx.ColumnType(t[j].Text)?.IsString == true;
        }
        if (k.Kind == TK.LParen && i + 1 < t.Count) return IsStringStart(t, i + 1, ctx);
        return false;
    }

    /// <summary>The target type of CAST(x AS T) or CONVERT(T, x), given the parens' positions.</summary>
    public static TypeDesc? CastTarget(List<Tok> t, int open, int close)
    {
        if (open > 0 && t[open - 1].U == "CONVERT")
        {
            var args = Lexer.SplitTop(t, open + 1, close);
            return args.Count > 0 ? TypeDesc.Parse(Lexer.Join(args[0])) : null;
        }
        var d = 0;
        for (var i = close - 1; i > open; i--)
        {
            if (t[i].Kind == TK.RParen) d++; else if (t[i].Kind == TK.LParen) d--;
            else if (d == 0 && t[i].Is("AS")) return TypeDesc.Parse(Lexer.Join(t.GetRange(i + 1, close - i - 1)));
        }
        return null;
    }

    /// <summary>SELECT [DISTINCT] TOP (n) ... becomes SELECT [DISTINCT] ... LIMIT n, at the end of that SELECT's scope.</summary>
    static void RewriteTop(List<Tok> t)
    {
        for (var s = t.Count - 1; s >= 0; s--)
        {
            if (!t[s].Is("SELECT")) continue;
            var p = s + 1;
            if (p < t.Count && (t[p].Is("DISTINCT") || t[p].Is("ALL"))) p++;
            if (p >= t.Count || !t[p].Is("TOP")) continue;
            List<Tok> expr; int end;
            if (p + 1 < t.Count && t[p + 1].Kind == TK.LParen) { var c = Lexer.Match(t, p + 1); expr = t.GetRange(p + 1, c - p); end = c + 1; }
            else { expr = new() { t[p + 1] }; end = p + 2; }
            if (end < t.Count && t[end].Is("PERCENT")) end++;
            if (end + 1 < t.Count && t[end].Is("WITH") && t[end + 1].Is("TIES")) end += 2;
            t.RemoveRange(p, end - p);
            // scope end
            var d = 0; var q = p;
            for (; q < t.Count; q++)
            {
                if (t[q].Kind == TK.LParen) d++;
                else if (t[q].Kind == TK.RParen) { if (d == 0) break; d--; }
                else if (d == 0 && (t[q].Kind == TK.Semi || t[q].Is("UNION") || t[q].Is("EXCEPT") || t[q].Is("INTERSECT"))) break;
            }
            var ins = new List<Tok> { new(TK.Word, "LIMIT") }; ins.AddRange(expr);
            t.InsertRange(q, ins);
        }
    }

    static void RewriteOffsetFetch(List<Tok> t)
    {
        for (var i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("OFFSET")) continue;
            var j = i + 1; var off = new List<Tok>();
            while (j < t.Count && !t[j].Is("ROWS") && !t[j].Is("ROW")) off.Add(t[j++]);
            if (j >= t.Count) continue;
            j++;
            var lim = new List<Tok> { new(TK.Num, "-1") };
            if (j + 1 < t.Count && t[j].Is("FETCH") && (t[j + 1].Is("NEXT") || t[j + 1].Is("FIRST")))
            {
                j += 2; lim = new();
                while (j < t.Count && !t[j].Is("ROWS") && !t[j].Is("ROW")) lim.Add(t[j++]);
                j++;
                if (j < t.Count && t[j].Is("ONLY")) j++;
            }
            var rep = new List<Tok> { new(TK.Word, "LIMIT") }; rep.AddRange(lim); rep.Add(new(TK.Word, "OFFSET")); rep.AddRange(off);
            t.RemoveRange(i, j - i); t.InsertRange(i, rep); i += rep.Count - 1;
        }
    }

    static List<Tok> Rw(List<Tok> t, int from, int to, IRewriteContext ctx)
    {
        var o = new List<Tok>();
        for (var i = from; i < to; i++)
        {
            var k = t[i];
            var next = i + 1 < to ? t[i + 1] : default;
            // schema prefixes: dbo.T, [dbo].[T], db.dbo.T, db..T
            if (k.IsIdent && next.Kind == TK.Dot && i + 2 < to)
            {
                if (k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
                var threePart = t[i + 2].Kind == TK.Dot || (i + 3 < to && t[i + 2].IsIdent && t[i + 2].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 3].Kind == TK.Dot);
                if (threePart)
                {
                    if (!k.Text.Equals(ctx.Database, StringComparison.OrdinalIgnoreCase))
                        throw new TsqlException(50000, $"The stand-in reads no other database from here ('{k.Text}'): connect to it instead.");
                    i += t[i + 2].Kind == TK.Dot ? 2 : 3; continue;
                }
                // catalogue views
                var two = k.Text.ToLowerInvariant() + "." + t[i + 2].Text.ToLowerInvariant();
                if (two is "sys.databases" or "sys.objects" or "sys.tables" or "sys.columns" or "information_schema.tables" or "information_schema.columns" or "sys.procedures" or "sys.views")
                {
                    var name = "__" + two.Replace('.', '_');
                    ctx.NeedCatalog(two);
                    o.Add(new Tok(TK.Word, "temp")); o.Add(new Tok(TK.Dot, ".")); o.Add(new Tok(TK.Quoted, name));
                    i += 2; continue;
                }
            }
            if (k.IsIdent && k.Text.Equals("sysobjects", StringComparison.OrdinalIgnoreCase) && !(next.Kind == TK.Dot))
            {
                ctx.NeedCatalog("sysobjects");
                o.Add(new Tok(TK.Word, "temp")); o.Add(new Tok(TK.Dot, ".")); o.Add(new Tok(TK.Quoted, "__sysobjects")); continue;
            }
            // table hints
            if (k.Is("WITH") && next.Kind == TK.LParen && IsHintList(t, i + 1)) { i = Lexer.Match(t, i + 1); continue; }
            if (k.Kind == TK.LParen && i > from && t[i - 1].IsIdent && IsHintList(t, i) && !(i >= 2 && t[i - 2].Kind == TK.Word && t[i - 2].U is "INTO" or "TABLE")) { i = Lexer.Match(t, i); continue; }
            if (k.Kind == TK.SysVar) { o.Add(SysVar(k.Text, ctx)); continue; }
            if (k.Is("CURRENT_TIMESTAMP")) { o.AddRange(Lexer.Lex("TSQL_GETDATE()")); continue; }
            if (k.Kind == TK.Word && next.Kind == TK.LParen)
            {
                var close = Lexer.Match(t, i + 1);
                var u = k.U;
                var args = Lexer.SplitTop(t, i + 2, close);
                List<Tok> Arg(int n) => n < args.Count ? RwList(args[n], ctx) : new();
                List<Tok>? rep = null;
                switch (u)
                {
                    case "CAST": case "TRY_CAST":
                        {
                            var d = 0; var asAt = -1;
                            for (var j = close - 1; j > i + 1; j--)
                            {
                                if (t[j].Kind == TK.RParen) d++; else if (t[j].Kind == TK.LParen) d--;
                                else if (d == 0 && t[j].Is("AS")) { asAt = j; break; }
                            }
                            if (asAt < 0) throw new TsqlException(102, "Incorrect syntax near 'CAST'.");
                            var type = Lexer.Join(t.GetRange(asAt + 1, close - asAt - 1));
                            rep = Call(u == "CAST" ? "TSQL_CONVERT" : "TSQL_TRYCONVERT", new() { new(TK.Str, type) }, Rw(t, i + 2, asAt, ctx), new() { new(TK.Word, "NULL") });
                            break;
                        }
                    case "CONVERT": case "TRY_CONVERT":
                        rep = Call(u == "CONVERT" ? "TSQL_CONVERT" : "TSQL_TRYCONVERT", new() { new(TK.Str, Lexer.Join(args[0])) }, Arg(1), args.Count > 2 ? Arg(2) : new() { new(TK.Word, "NULL") });
                        break;
                    case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME": case "DATEDIFF_BIG":
                        {
                            var all = new List<List<Tok>> { new() { new(TK.Str, Lexer.Join(args[0]).Trim('\'').ToLowerInvariant()) } };
                            for (var a = 1; a < args.Count; a++) all.Add(Arg(a));
                            rep = Call("TSQL_" + (u == "DATEDIFF_BIG" ? "DATEDIFF" : u), all.ToArray());
                            break;
                        }
                    case "SCOPE_IDENTITY": case "IDENT_CURRENT":
                        rep = Lexer.Lex("last_insert_rowid()"); break;
                    case "DB_NAME": rep = new() { new(TK.Str, ctx.Database) }; break;
                    case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "ORIGINAL_LOGIN": rep = new() { new(TK.Str, ctx.UserName) }; break;
                    case "HOST_NAME": rep = new() { new(TK.Str, Environment.MachineName) }; break;
                    case "APP_NAME": rep = new() { new(TK.Str, "") }; break;
                    case "SERVERPROPERTY": rep = new() { new(TK.Str, ctx.ServerName) }; break;
                    case "OBJECT_ID":
                        rep = Call("TSQL_OBJECT_ID", new() { new(TK.Str, ctx.Database) }, Arg(0), args.Count > 1 ? Arg(1) : new() { new(TK.Word, "NULL") });
                        break;
                    case "IIF": rep = Call("iif", args.Select(a => RwList(a, ctx)).ToArray()); break;
                    default:
                        if (Renames.TryGetValue(u, out var nn))
                        {
                            if (args.Count == 1 && args[0].Count == 0) rep = Lexer.Lex(nn + "()");
                            else rep = Call(nn, args.Select(a => RwList(a, ctx)).ToArray());
                            if (u == "COUNT_BIG" && args.Count == 1 && args[0].Count == 1 && args[0][0].Text == "*") rep = Lexer.Lex("COUNT(*)");
                            // ISNULL's result has its first argument's type: a numeric one keeps NUMERIC affinity, so isNull(intCol, 0) = '0' compares as numbers.
                            if (u == "ISNULL" && HintOf(args[0], ctx)?.Kind is >= TypeKind.TinyInt and <= TypeKind.Decimal) rep = [new(TK.Word, "CAST"), new(TK.LParen, "("), .. rep, new(TK.Word, "AS"), new(TK.Word, "NUMERIC"), new(TK.RParen, ")")];
                            // A text one keeps the case-insensitive comparison its column has.
                            else if (u == "ISNULL" && HintOf(args[0], ctx)?.Kind is TypeKind.NVarChar or TypeKind.VarChar) rep = [.. rep, new(TK.Word, "COLLATE"), new(TK.Word, "NOCASE")];
                        }
                        break;
                }
                if (rep != null) { o.AddRange(rep); i = close; continue; }
                // Any other call: keep the name, rewrite the arguments.
                o.Add(k); o.Add(next);
                o.AddRange(Rw(t, i + 2, close, ctx));
                o.Add(t[close]); i = close; continue;
            }
            // UPDATE ... SET alias.col = → SET col =
            if (k.IsIdent && next.Kind == TK.Dot && i + 3 < to && t[i + 2].IsIdent && t[i + 3].Kind == TK.Op && t[i + 3].Text == "=" && IsInSetList(t, i))
            { i++; continue; }
            // A date literal compared with a date column takes the form dates are kept in.
            if (k.Kind == TK.Str && LooksLikeDate(k.Text) && (IsDateComparison(t, i - 1, i - 2, ctx) || IsDateComparison(t, i + 1, i + 2, ctx)))
            { o.Add(new Tok(TK.Str, Dates.Format(Dates.Parse(k.Text)!.Value))); continue; }
            if (k.Kind == TK.Quoted && k.Text.StartsWith('#')) { o.Add(new Tok(TK.Quoted, k.Text)); continue; }
            if (k.Kind == TK.Word && k.Text.StartsWith('#')) { o.Add(new Tok(TK.Quoted, k.Text)); continue; }
            o.Add(k);
        }
        return o;
    }

    static bool LooksLikeDate(string s) =>
        System.Text.RegularExpressions.Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?$|^\d{8}( \d{2}:\d{2}(:\d{2}(\.\d{1,3})?)?)?$") && Dates.Parse(s) is not null;

    static bool IsDateComparison(List<Tok> t, int op, int other, IRewriteContext ctx)
    {
        if (op < 0 || other < 0 || op >= t.Count || other >= t.Count) return false;
        if (t[op].Kind != TK.Op || t[op].Text is not ("=" or "<" or ">" or "<=" or ">=" or "<>" or "!=")) return false;
        var o = t[other];
        if (!o.IsIdent) return false;
        // for the right-hand side of a.b, the column is the last part
        if (other > op) { var j = other; while (j + 2 < t.Count && t[j + 1].Kind == TK.Dot && t[j + 2].IsIdent) j += 2; o = t[j]; }
        return ctx.ColumnType(o.Text)?.Kind is TypeKind.DateTime or TypeKind.Date or TypeKind.SmallDateTime or TypeKind.DateTime2;
    }

    static bool IsInSetList(List<Tok> t, int i)
    {
        var d = 0;
        for (var j = i - 1; j >= 0; j--)
        {
            if (t[j].Kind == TK.RParen) d++; else if (t[j].Kind == TK.LParen) { if (d == 0) return false; d--; }
            else if (d == 0 && t[j].Is("SET")) return true;
            else if (d == 0 && (t[j].Is("WHERE") || t[j].Is("FROM") || t[j].Is("SELECT"))) return false;
        }
        return false;
    }

    static List<Tok> RwList(List<Tok> part, IRewriteContext ctx) => Rw(part, 0, part.Count, ctx);

    static List<Tok> Call(string name, params List<Tok>[] args)
    {
        var o = new List<Tok> { new(TK.Word, name), new(TK.LParen, "(") };
        for (var a = 0; a < args.Length; a++)
        {
            if (a > 0) o.Add(new Tok(TK.Comma, ","));
            o.AddRange(args[a]);
        }
        o.Add(new Tok(TK.RParen, ")"));
        return o;
    }

    static bool IsHintList(List<Tok> t, int open)
    {
        var close = Lexer.Match(t, open);
        if (close == open + 1) return false;
        var d = 0;
        for (var j = open + 1; j < close; j++)
        {
            var k = t[j];
            if (k.Kind == TK.LParen) { d++; continue; }
            if (k.Kind == TK.RParen) { d--; continue; }
            if (d > 0 || k.Kind == TK.Comma) continue;
            if (!(k.Kind == TK.Word && Hints.Contains(k.Text))) return false;
        }
        return true;
    }

    static Tok SysVar(string name, IRewriteContext ctx) => name.ToUpperInvariant() switch
    {
        "@@SERVERNAME" => new(TK.Str, ctx.ServerName),
        "@@SERVICENAME" => new(TK.Str, "MSSQLSERVER"),
        "@@VERSION" => new(TK.Str, "Microsoft SQL Server 2019 (stand-in over SQLite)"),
        "@@ROWCOUNT" => new(TK.Num, ctx.RowCount.ToString(CultureInfo.InvariantCulture)),
        "@@TRANCOUNT" => new(TK.Num, ctx.TranCount.ToString(CultureInfo.InvariantCulture)),
        "@@SPID" => new(TK.Num, ctx.Spid.ToString(CultureInfo.InvariantCulture)),
        "@@IDENTITY" => new(TK.Word, "last_insert_rowid()"),
        "@@ERROR" => new(TK.Num, "0"),
        "@@LANGUAGE" => new(TK.Str, "us_english"),
        "@@DATEFIRST" => new(TK.Num, "7"),
        _ => throw new TsqlException(137, $"Must declare the scalar variable \"{name}\"."),
    };

    // ------------------------------------------------------------ result column types from the SELECT list

    /// <summary>For the statement's outer SELECT list, the type each item's expression gives, where the
    /// expression alone tells it (COUNT_BIG, CAST, MAX(col), @var ...); null entries where it doesn't.</summary>
    public static List<TypeDesc?> SelectHints(List<Tok> t, IRewriteContext ctx)
    {
        var res = new List<TypeDesc?>();
        int s = -1, d = 0;
        for (var i = 0; i < t.Count; i++)
        {
            if (t[i].Kind == TK.LParen) d++; else if (t[i].Kind == TK.RParen) d--;
            else if (d == 0 && t[i].Is("SELECT")) { s = i; break; }
        }
        if (s < 0) return res;
        var p = s + 1;
        if (p < t.Count && (t[p].Is("DISTINCT") || t[p].Is("ALL"))) p++;
        if (p < t.Count && t[p].Is("TOP")) { p++; if (p < t.Count && t[p].Kind == TK.LParen) p = Lexer.Match(t, p) + 1; else p++; if (p < t.Count && t[p].Is("PERCENT")) p++; }
        var e = p; d = 0;
        for (; e < t.Count; e++)
        {
            if (t[e].Kind == TK.LParen) d++; else if (t[e].Kind == TK.RParen) { if (d == 0) break; d--; }
            else if (d == 0 && (t[e].Is("FROM") || t[e].Is("INTO") || t[e].Is("WHERE") || t[e].Is("UNION") || t[e].Is("ORDER") || t[e].Is("GROUP") || t[e].Kind == TK.Semi)) break;
        }
        foreach (var item0 in Lexer.SplitTop(t, p, e))
        {
            var item = item0;
            if (item.Count >= 2 && item[^2].Is("AS")) item = item.GetRange(0, item.Count - 2);
            else if (item.Count >= 2 && (item[^1].Kind == TK.Quoted || (item[^1].Kind == TK.Word && !item[^1].Is("END") && !item[^1].Is("NULL")))
                     && item[^2].Kind is TK.RParen or TK.Word or TK.Quoted or TK.Num or TK.Str or TK.Var or TK.SysVar)
                item = item.GetRange(0, item.Count - 1);
            if (item.Count >= 3 && item[0].IsIdent && item[1].Kind == TK.Op && item[1].Text == "=") item = item.GetRange(2, item.Count - 2);
            res.Add(HintOf(item, ctx));
        }
        return res;
    }

    static TypeDesc? HintOf(List<Tok> x, IRewriteContext ctx)
    {
        if (x.Count == 0) return null;
        while (x.Count >= 2 && x[0].Kind == TK.LParen && Lexer.Match(x, 0) == x.Count - 1) x = x.GetRange(1, x.Count - 2);
        if (x.Count == 1 && x[0].Kind == TK.Var) { var (f, v, ty) = ctx.Variable(x[0].Text); return f ? ty ?? (v is null ? null : TypeDesc.ForValue(v)) : null; }
        if (x.Count == 1 && x[0].Kind == TK.SysVar && x[0].U == "@@IDENTITY") return new TypeDesc(TypeKind.Decimal, 0, 38, 0);
        if (x.Count == 1 && x[0].Kind == TK.SysVar && x[0].U is "@@ROWCOUNT" or "@@TRANCOUNT" or "@@SPID" or "@@ERROR") return new TypeDesc(TypeKind.Int);
        if (x.Count >= 3 && x[0].Kind == TK.Word && x[1].Kind == TK.LParen && Lexer.Match(x, 1) == x.Count - 1)
        {
            var f = x[0].U; var inner = x.GetRange(2, x.Count - 3);
            switch (f)
            {
                case "COUNT_BIG": return new TypeDesc(TypeKind.BigInt);
                case "COUNT": return new TypeDesc(TypeKind.Int);
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new TypeDesc(TypeKind.Decimal, 0, 38, 0);
                case "CAST": case "CONVERT": case "TRY_CAST": case "TRY_CONVERT": return CastTarget(x, 1, x.Count - 1);
                case "GETDATE": case "GETUTCDATE": case "DATEADD": case "SYSDATETIME": return new TypeDesc(TypeKind.DateTime);
                case "DATEFROMPARTS": case "EOMONTH": return new TypeDesc(TypeKind.Date);
                case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "LEN": case "CHARINDEX": case "OBJECT_ID": case "ISNUMERIC": case "DATALENGTH": return new TypeDesc(TypeKind.Int);
                case "NEWID": return new TypeDesc(TypeKind.Guid);
                case "AVG": return new TypeDesc(TypeKind.Float);
                case "MIN": case "MAX": case "ISNULL": case "COALESCE":
                    {
                        var parts = Lexer.SplitTop(inner, 0, inner.Count);
                        return parts.Count > 0 ? HintOf(parts[0], ctx) : null;
                    }
                case "SUM":
                    {
                        var h = HintOf(inner, ctx);
                        return h?.Kind switch { TypeKind.TinyInt or TypeKind.SmallInt or TypeKind.Int => new TypeDesc(TypeKind.Int), TypeKind.BigInt => h, TypeKind.Money => h, TypeKind.Decimal => new TypeDesc(TypeKind.Decimal, 0, 38, h.Scale), TypeKind.Float or TypeKind.Real => new TypeDesc(TypeKind.Float), _ => null };
                    }
                case "DB_NAME": case "SUSER_SNAME": case "HOST_NAME": case "APP_NAME": return new TypeDesc(TypeKind.NVarChar, 128);
            }
            return null;
        }
        // column reference: a.b or b
        if (x.Count is 1 or 3 or 5 && x[^1].IsIdent && (x.Count == 1 || x[^2].Kind == TK.Dot)) return ctx.ColumnType(x[^1].Text);
        return null;
    }
}
