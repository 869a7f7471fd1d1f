// SQL Server stand-in: T-SQL built-in functions, registered on each SQLite connection under the names
// the rewriter (TSql.cs) gives them: dates (GETDATE, DATEADD, DATEDIFF ...), CONVERT/CAST, LEN, LEFT ...
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static bool Null(object? v) => v is null or DBNull;

    public static void Register(SqliteConnection c, Catalog catalog)
    {
        // A T-SQL error raised inside a function crosses SQLite as text; Executor.MapError reads its number back.
        void F(string name, Func<object?[], object?> f, bool det = true) => c.CreateFunction<object?>(name, a =>
        {
            try { return f(a); }
            catch (TsqlException e) { throw new InvalidOperationException($"#{e.Number}#{e.Message}"); }
        }, det);

        F("TSQL_DT", a => Null(a[0]) ? null : a[0] is string s ? (Dates.Parse(s) is { } d ? Dates.Format(d) : s)
            : a[0] is long l && l is >= 17530101 and <= 99991231 ? Dates.Format(TypeDesc.ToDateTime(l)) : a[0]);
        F("TSQL_LEN", a => Null(a[0]) ? null : (long)TypeDesc.ToText(a[0]!).TrimEnd(' ').Length);
        F("TSQL_DATALENGTH", a => Null(a[0]) ? null : a[0] is byte[] b ? b.Length : a[0] is string s ? (long)s.Length * 2 : 8L);
        F("TSQL_LEFT", a => Null(a[0]) || Null(a[1]) ? null : Left(TypeDesc.ToText(a[0]!), (int)TypeDesc.ToLong(a[1]!)));
        F("TSQL_RIGHT", a =>
        {
            if (Null(a[0]) || Null(a[1])) return null;
            var s = TypeDesc.ToText(a[0]!); var n = (int)TypeDesc.ToLong(a[1]!);
            return n >= s.Length ? s : s[^Math.Max(0, n)..];
        });
        F("TSQL_CHARINDEX", a =>
        {
            if (Null(a[0]) || Null(a[1])) return null;
            var start = a.Length > 2 && !Null(a[2]) ? Math.Max(1, (int)TypeDesc.ToLong(a[2]!)) : 1;
            var hay = TypeDesc.ToText(a[1]!);
            if (start > hay.Length) return 0L;
            return (long)(hay.IndexOf(TypeDesc.ToText(a[0]!), start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        });
        F("TSQL_GETDATE", _ => Dates.Format(DateTime.Now), false);
        F("TSQL_GETUTCDATE", _ => Dates.Format(DateTime.UtcNow), false);
        F("TSQL_NEWID", _ => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
        F("TSQL_CEILING", a => Null(a[0]) ? null : a[0] is long l ? l : Math.Ceiling(TypeDesc.ToDouble(a[0]!)));
        F("TSQL_FLOOR", a => Null(a[0]) ? null : a[0] is long l ? l : Math.Floor(TypeDesc.ToDouble(a[0]!)));
        F("TSQL_SIGN", a => Null(a[0]) ? null : a[0] is long l ? Math.Sign(l) : (double)Math.Sign(TypeDesc.ToDouble(a[0]!)));
        F("TSQL_POWER", a => Null(a[0]) || Null(a[1]) ? null : Math.Pow(TypeDesc.ToDouble(a[0]!), TypeDesc.ToDouble(a[1]!)));
        F("TSQL_ROUND", a =>
        {
            if (Null(a[0])) return null;
            var n = a.Length > 1 && !Null(a[1]) ? (int)TypeDesc.ToLong(a[1]!) : 0;
            var trunc = a.Length > 2 && !Null(a[2]) && TypeDesc.ToLong(a[2]!) != 0;
            if (a[0] is long l && n >= 0) return l;
            var v = TypeDesc.ToDecimal(a[0]!);
            var f = (decimal)Math.Pow(10, n);
            var r = trunc ? Math.Truncate(v * f) / f : Math.Round(v * f, MidpointRounding.AwayFromZero) / f;
            return (double)r;
        });
        F("TSQL_YEAR", a => Date(a[0])?.Year);
        F("TSQL_MONTH", a => Date(a[0])?.Month);
        F("TSQL_DAY", a => Date(a[0])?.Day);
        F("TSQL_DATEFROMPARTS", a => a.Take(3).Any(Null) ? null : Dates.Format(new DateTime((int)TypeDesc.ToLong(a[0]!), (int)TypeDesc.ToLong(a[1]!), (int)TypeDesc.ToLong(a[2]!))));
        F("TSQL_EOMONTH", a =>
        {
            if (Date(a[0]) is not { } d) return null;
            d = d.AddMonths(a.Length > 1 && !Null(a[1]) ? (int)TypeDesc.ToLong(a[1]!) : 0);
            return Dates.Format(new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)));
        });
        F("TSQL_DATEADD", a =>
        {
            if (Null(a[1]) || Date(a[2]) is not { } d) return null;
            var n = TypeDesc.ToDouble(a[1]!);
            var k = (int)Math.Truncate(n);
            return Dates.Format(Part((string)a[0]!) switch
            {
                "year" => d.AddYears(k), "quarter" => d.AddMonths(3 * k), "month" => d.AddMonths(k), "week" => d.AddDays(7 * k),
                "day" => d.AddDays(k), "hour" => d.AddHours(k), "minute" => d.AddMinutes(k), "second" => d.AddSeconds(k), "millisecond" => d.AddMilliseconds(k),
                var p => throw new TsqlException(155, $"'{p}' is not a recognized dateadd option."),
            });
        });
        F("TSQL_DATEDIFF", a =>
        {
            if (Date(a[1]) is not { } x || Date(a[2]) is not { } y) return null;
            return Part((string)a[0]!) switch
            {
                "year" => (long)(y.Year - x.Year),
                "quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
                "month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
                "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                "day" => (long)(y.Date - x.Date).TotalDays,
                "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
                "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
                "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
                "millisecond" => (long)(y - x).TotalMilliseconds,
                var p => throw new TsqlException(155, $"'{p}' is not a recognized datediff option."),
            };
        });
        F("TSQL_DATEPART", a =>
        {
            if (Date(a[1]) is not { } d) return null;
            return Part((string)a[0]!) switch
            {
                "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
                "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
                "weekday" => (int)d.DayOfWeek + 1, "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond,
                var p => (object)(long)(p == "iso_week" ? ISOWeek.GetWeekOfYear(d) : throw new TsqlException(155, $"'{p}' is not a recognized datepart option.")),
            };
        });
        F("TSQL_DATENAME", a =>
        {
            if (Date(a[1]) is not { } d) return null;
            return Part((string)a[0]!) switch
            {
                "month" => d.ToString("MMMM", Inv), "weekday" => d.ToString("dddd", Inv),
                "year" => d.Year.ToString(Inv), "day" => d.Day.ToString(Inv), _ => d.ToString(Inv),
            };
        });
        F("TSQL_CONVERT", a => Convert((string)a[0]!, a[1], a.Length > 2 ? a[2] : null, tryOnly: false));
        F("TSQL_TRYCONVERT", a => Convert((string)a[0]!, a[1], a.Length > 2 ? a[2] : null, tryOnly: true));
        F("TSQL_OBJECT_ID", a => Null(a[1]) ? null : catalog.ObjectId((string)a[0]!, TypeDesc.ToText(a[1]!), a.Length > 2 && !Null(a[2]) ? TypeDesc.ToText(a[2]!) : null), false);
        F("TSQL_ISNUMERIC", a => Null(a[0]) ? 0L : a[0] is long or double ? 1L : double.TryParse(TypeDesc.ToText(a[0]!), NumberStyles.Float | NumberStyles.AllowThousands, Inv, out _) ? 1L : 0L);
        F("TSQL_ISDATE", a => Null(a[0]) ? 0L : a[0] is string s && Dates.Parse(s) is not null ? 1L : 0L);
        F("TSQL_REPLICATE", a => Null(a[0]) || Null(a[1]) ? null : string.Concat(Enumerable.Repeat(TypeDesc.ToText(a[0]!), Math.Max(0, (int)TypeDesc.ToLong(a[1]!)))));
        F("TSQL_SPACE", a => Null(a[0]) ? null : new string(' ', Math.Max(0, (int)TypeDesc.ToLong(a[0]!))));
        F("TSQL_REVERSE", a => Null(a[0]) ? null : new string(TypeDesc.ToText(a[0]!).Reverse().ToArray()));
        F("TSQL_STR", a =>
        {
            if (Null(a[0])) return null;
            var len = a.Length > 1 && !Null(a[1]) ? (int)TypeDesc.ToLong(a[1]!) : 10;
            var dec = a.Length > 2 && !Null(a[2]) ? (int)TypeDesc.ToLong(a[2]!) : 0;
            var s = Math.Round(TypeDesc.ToDouble(a[0]!), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
            return s.Length > len ? new string('*', len) : s.PadLeft(len);
        });
        F("TSQL_CONCAT", a => string.Concat(a.Select(x => Null(x) ? "" : TypeDesc.ToText(x!))));
        F("TSQL_STUFF", a =>
        {
            if (Null(a[0]) || Null(a[1]) || Null(a[2])) return null;
            var s = TypeDesc.ToText(a[0]!); var st = (int)TypeDesc.ToLong(a[1]!) - 1; var len = (int)TypeDesc.ToLong(a[2]!);
            if (st < 0 || st > s.Length) return null;
            return s[..st] + (Null(a[3]) ? "" : TypeDesc.ToText(a[3]!)) + s[Math.Min(s.Length, st + len)..];
        });
    }

    static string Left(string s, int n) => n >= s.Length ? s : s[..Math.Max(0, n)];
    static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

    static DateTime? Date(object? v)
    {
        if (Null(v)) return null;
        try { return TypeDesc.ToDateTime(v!); }
        catch (FormatException) { throw new TsqlException(241, $"Conversion failed when converting date and/or time from character string."); }
    }

    static string Part(string p) => p.Trim('\'').ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", "isowk" or "isoww" or "iso_week" => "iso_week",
        var x => x,
    };

    /// <summary>CONVERT/CAST to a T-SQL type, giving the value SQLite keeps for it.</summary>
    public static object? Convert(string typeName, object? v, object? style, bool tryOnly)
    {
        if (Null(v)) return null;
        var t = TypeDesc.Parse(typeName) ?? throw new TsqlException(243, $"Type {typeName} is not a defined system type.");
        try
        {
            switch (t.Kind)
            {
                case TypeKind.NVarChar: case TypeKind.VarChar: case TypeKind.Xml:
                    {
                        string s;
                        var st = Null(style) ? -1 : (int)TypeDesc.ToLong(style!);
                        if (v is string vs && Dates.LooksCanonical(vs) && st >= 0 && Dates.Parse(vs) is { } d) s = FormatDate(d, st);
                        else if (v is double dbl) s = dbl.ToString("0.############", Inv);
                        else s = TypeDesc.ToText(v!);
                        // CAST(x AS varchar) with no length means 30 characters.
                        var max = typeName.Contains('(') ? t.Length : 30;
                        if (max > 0 && s.Length > max) s = s[..max];
                        return s;
                    }
                case TypeKind.DateTime: case TypeKind.SmallDateTime: case TypeKind.DateTime2: case TypeKind.DateTimeOffset:
                    return Dates.Format(ParseDate(v!, style));
                case TypeKind.Date: return Dates.Format(ParseDate(v!, style).Date);
                case TypeKind.Time: return TypeDesc.ToText(t.Convert(v)!);
                case TypeKind.Guid: return TypeDesc.ToText(t.Convert(v)!);
                case TypeKind.VarBinary: return t.Convert(v);
                case TypeKind.Bit: return (bool)t.Convert(v)! ? 1L : 0L;
                case TypeKind.Float: case TypeKind.Real: return TypeDesc.ToDouble(v!);
                case TypeKind.Decimal: case TypeKind.Money: case TypeKind.SmallMoney:
                    return (double)(decimal)t.Convert(v)!;
                default:
                    if (v is string sv && !long.TryParse(sv.Trim(), NumberStyles.Integer, Inv, out _))
                        throw new TsqlException(245, $"Conversion failed when converting the varchar value '{sv}' to data type {t}.");
                    return System.Convert.ToInt64(t.Convert(v), Inv);
            }
        }
        catch (Exception) when (tryOnly) { return null; }
    }

    static DateTime ParseDate(object v, object? style)
    {
        if (v is string s)
        {
            var st = Null(style) ? -1 : (int)TypeDesc.ToLong(style!);
            var fmt = st switch { 103 => "dd/MM/yyyy", 101 => "MM/dd/yyyy", 112 => "yyyyMMdd", 104 => "dd.MM.yyyy", 105 => "dd-MM-yyyy", _ => null };
            if (fmt != null && DateTime.TryParseExact(s.Trim(), fmt, Inv, DateTimeStyles.None, out var d)) return d;
            return Dates.Parse(s) ?? throw new TsqlException(241, "Conversion failed when converting date and/or time from character string.");
        }
        return TypeDesc.ToDateTime(v);
    }

    static string FormatDate(DateTime d, int style) => style switch
    {
        112 => d.ToString("yyyyMMdd", Inv),
        23 or 126 when d.TimeOfDay == TimeSpan.Zero && style == 23 => d.ToString("yyyy-MM-dd", Inv),
        23 => d.ToString("yyyy-MM-dd", Inv),
        120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        121 or 21 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        126 or 127 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
        103 => d.ToString("dd/MM/yyyy", Inv),
        101 => d.ToString("MM/dd/yyyy", Inv),
        104 => d.ToString("dd.MM.yyyy", Inv),
        105 => d.ToString("dd-MM-yyyy", Inv),
        108 or 8 => d.ToString("HH:mm:ss", Inv),
        111 => d.ToString("yyyy/MM/dd", Inv),
        106 => d.ToString("dd MMM yyyy", Inv),
        _ => d.ToString("MMM d yyyy h:mmtt", Inv),
    };
}
