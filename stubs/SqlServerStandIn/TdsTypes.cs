// SQL Server stand-in: TDS data types. TypeDesc reads and writes a TYPE_INFO and the values of that
// type ([MS-TDS] 2.2.5.4-2.2.5.5), and maps T-SQL type names (as declared in schema.sql) to TDS types.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A T-SQL error: sent to the client as an ERROR token with its number.</summary>
public sealed class TsqlException : Exception
{
    public int Number { get; }
    public byte Class { get; }
    public TsqlException(int number, string message, byte @class = 16) : base(message) { Number = number; Class = @class; }
}

public enum TypeKind { Null, TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, SmallMoney, Money, Decimal, NVarChar, VarChar, DateTime, SmallDateTime, Date, Time, DateTime2, DateTimeOffset, Guid, VarBinary, Xml }

public sealed class TypeDesc
{
    public TypeKind Kind;
    /// <summary>Characters for strings, bytes for binary; -1 = max.</summary>
    public int Length;
    public byte Precision = 18, Scale;

    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

    public TypeDesc(TypeKind kind, int length = 0, byte precision = 18, byte scale = 0) { Kind = kind; Length = length; Precision = precision; Scale = scale; }

    public bool IsString => Kind is TypeKind.NVarChar or TypeKind.VarChar or TypeKind.Xml;
    public override string ToString() => Kind switch
    {
        TypeKind.NVarChar or TypeKind.VarChar or TypeKind.VarBinary => $"{Kind.ToString().ToLowerInvariant()}({(Length < 0 ? "max" : Length.ToString(CultureInfo.InvariantCulture))})",
        TypeKind.Decimal => $"decimal({Precision},{Scale})",
        _ => Kind.ToString().ToLowerInvariant(),
    };

    /// <summary>Parses a T-SQL type name such as "varchar(20)", "decimal(18,2)", "nvarchar(max)"; null when unknown.</summary>
    public static TypeDesc? Parse(string? name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        var s = name.Trim().Trim('[', ']').ToLowerInvariant();
        int len = 0; byte p = 18, sc = 0;
        var paren = s.IndexOf('(');
        string baseName = paren < 0 ? s : s[..paren].Trim();
        baseName = baseName.Trim('[', ']', '"');
        if (paren >= 0)
        {
            var args = s[(paren + 1)..].TrimEnd(')').Split(',');
            var a0 = args[0].Trim();
            len = a0 is "max" or "-1" ? -1 : int.TryParse(a0, out var l) ? l : 0;
            if (byte.TryParse(a0, out var pp)) p = pp;
            if (args.Length > 1 && byte.TryParse(args[1].Trim(), out var ss)) sc = ss;
        }
        switch (baseName)
        {
            case "tinyint": return new(TypeKind.TinyInt);
            case "smallint": return new(TypeKind.SmallInt);
            case "int": case "integer": return new(TypeKind.Int);
            case "bigint": return new(TypeKind.BigInt);
            case "bit": return new(TypeKind.Bit);
            case "real": return new(TypeKind.Real);
            case "float": case "double": return new(TypeKind.Float);
            case "money": return new(TypeKind.Money);
            case "smallmoney": return new(TypeKind.SmallMoney);
            case "decimal": case "numeric": case "dec": return new(TypeKind.Decimal, 0, paren < 0 ? (byte)18 : p, sc);
            case "nvarchar": case "nchar": case "national character varying": case "sysname": return new(TypeKind.NVarChar, paren < 0 ? (baseName == "sysname" ? 128 : 1) : len);
            case "varchar": case "char": case "character": return new(TypeKind.VarChar, paren < 0 ? 1 : len);
            case "text": return new(TypeKind.VarChar, -1);
            case "ntext": return new(TypeKind.NVarChar, -1);
            case "datetime": return new(TypeKind.DateTime);
            case "smalldatetime": return new(TypeKind.SmallDateTime);
            case "date": return new(TypeKind.Date);
            case "time": return new(TypeKind.Time, 0, 0, paren < 0 ? (byte)7 : p);
            case "datetime2": return new(TypeKind.DateTime2, 0, 0, paren < 0 ? (byte)7 : p);
            case "datetimeoffset": return new(TypeKind.DateTimeOffset, 0, 0, paren < 0 ? (byte)7 : p);
            case "uniqueidentifier": return new(TypeKind.Guid);
            case "varbinary": case "binary": return new(TypeKind.VarBinary, paren < 0 ? 1 : len);
            case "image": case "timestamp": case "rowversion": return new(TypeKind.VarBinary, -1);
            case "xml": return new(TypeKind.Xml, -1);
            case "sql_variant": return new(TypeKind.NVarChar, 4000);
            default: return null;
        }
    }

    /// <summary>The type a value of this .NET type takes when nothing declares one.</summary>
    public static TypeDesc ForValue(object? v) => v switch
    {
        null or DBNull => new(TypeKind.Int),
        bool => new(TypeKind.Bit),
        byte => new(TypeKind.TinyInt),
        short => new(TypeKind.SmallInt),
        int => new(TypeKind.Int),
        long l => l is >= int.MinValue and <= int.MaxValue ? new(TypeKind.Int) : new(TypeKind.BigInt),
        float => new(TypeKind.Real),
        double => new(TypeKind.Float),
        decimal => new(TypeKind.Decimal, 0, 38, 10),
        DateTime => new(TypeKind.DateTime),
        DateTimeOffset => new(TypeKind.DateTimeOffset, 0, 0, 7),
        TimeSpan => new(TypeKind.Time, 0, 0, 7),
        Guid => new(TypeKind.Guid),
        byte[] => new(TypeKind.VarBinary, -1),
        string s => new(TypeKind.NVarChar, s.Length > 4000 ? -1 : 4000),
        _ => new(TypeKind.NVarChar, 4000),
    };

    // ---------------------------------------------------------------- conversion

    /// <summary>Converts a value (from SQLite or a client) to the .NET value of this type; null for NULL.</summary>
    public object? Convert(object? v)
    {
        if (v is null or DBNull) return null;
        var inv = CultureInfo.InvariantCulture;
        try
        {
            switch (Kind)
            {
                case TypeKind.TinyInt: return (byte)ToLong(v);
                case TypeKind.SmallInt: return (short)ToLong(v);
                case TypeKind.Int: return checked((int)ToLong(v));
                case TypeKind.BigInt: return ToLong(v);
                case TypeKind.Bit: return v is string bs ? (bs.Equals("true", StringComparison.OrdinalIgnoreCase) || (double.TryParse(bs, NumberStyles.Float, inv, out var bd) && bd != 0)) : ToDouble(v) != 0;
                case TypeKind.Real: return (float)ToDouble(v);
                case TypeKind.Float: return ToDouble(v);
                case TypeKind.Money: case TypeKind.SmallMoney: return Math.Round(ToDecimal(v), 4);
                case TypeKind.Decimal: return Math.Round(ToDecimal(v), Math.Min((int)Scale, 28));
                case TypeKind.NVarChar: case TypeKind.VarChar: case TypeKind.Xml: return ToText(v);
                case TypeKind.DateTime: case TypeKind.SmallDateTime: case TypeKind.DateTime2: return ToDateTime(v);
                case TypeKind.Date: return ToDateTime(v).Date;
                case TypeKind.Time: return v is TimeSpan ts ? ts : v is DateTime dt ? dt.TimeOfDay : TimeSpan.Parse(ToText(v), inv);
                case TypeKind.DateTimeOffset: return v is DateTimeOffset o ? o : new DateTimeOffset(DateTime.SpecifyKind(ToDateTime(v), DateTimeKind.Unspecified), TimeSpan.Zero);
                case TypeKind.Guid: return v is Guid g ? g : v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(ToText(v));
                case TypeKind.VarBinary: return v is byte[] b ? b : v is Guid g2 ? g2.ToByteArray() : Encoding.UTF8.GetBytes(ToText(v));
                default: return v;
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            throw new TsqlException(245, $"Conversion failed when converting the value '{v}' to data type {this}.");
        }
    }

    public static long ToLong(object v) => v switch
    {
        long l => l, int i => i, short s => s, byte b => b, bool bo => bo ? 1 : 0, sbyte sb => sb, ushort us => us, uint ui => ui, ulong ul => (long)ul,
        double d => (long)Math.Truncate(d), float f => (long)Math.Truncate(f), decimal m => (long)Math.Truncate(m),
        string s2 => long.TryParse(s2.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : (long)Math.Truncate(decimal.Parse(s2.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture)),
        _ => System.Convert.ToInt64(v, CultureInfo.InvariantCulture),
    };
    public static double ToDouble(object v) => v switch
    {
        string s => double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        bool b => b ? 1 : 0,
        _ => System.Convert.ToDouble(v, CultureInfo.InvariantCulture),
    };
    public static decimal ToDecimal(object v) => v switch
    {
        string s => decimal.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        double d => (decimal)d,
        bool b => b ? 1 : 0,
        _ => System.Convert.ToDecimal(v, CultureInfo.InvariantCulture),
    };
    public static string ToText(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        Guid g => g.ToString("D").ToUpperInvariant(),
        double d2 => d2.ToString("R", CultureInfo.InvariantCulture),
        bool b => b ? "1" : "0",
        byte[] bytes => "0x" + System.Convert.ToHexString(bytes),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString() ?? "",
    };
    public static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d,
        DateTimeOffset o => o.DateTime,
        string s => Dates.Parse(s) ?? throw new FormatException(),
        double d2 => new DateTime(1900, 1, 1).AddDays(d2),
        // 'yyyyMMdd' text stored in a date column reads back as a number
        long l when l is >= 17530101 and <= 99991231 && DateTime.TryParseExact(l.ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var ymd) => ymd,
        long l => new DateTime(1900, 1, 1).AddDays(l),
        _ => throw new InvalidCastException(),
    };

    // ---------------------------------------------------------------- TDS encoding

    /// <summary>Writes TYPE_INFO (the nullable TDS form of this type).</summary>
    public void WriteTypeInfo(TdsBuffer w)
    {
        switch (Kind)
        {
            case TypeKind.TinyInt: w.U8(0x26); w.U8(1); break;
            case TypeKind.SmallInt: w.U8(0x26); w.U8(2); break;
            case TypeKind.Int: case TypeKind.Null: w.U8(0x26); w.U8(4); break;
            case TypeKind.BigInt: w.U8(0x26); w.U8(8); break;
            case TypeKind.Bit: w.U8(0x68); w.U8(1); break;
            case TypeKind.Real: w.U8(0x6D); w.U8(4); break;
            case TypeKind.Float: w.U8(0x6D); w.U8(8); break;
            case TypeKind.SmallMoney: w.U8(0x6E); w.U8(4); break;
            case TypeKind.Money: w.U8(0x6E); w.U8(8); break;
            case TypeKind.Decimal: w.U8(0x6A); w.U8(17); w.U8(Precision); w.U8(Scale); break;
            case TypeKind.NVarChar: case TypeKind.VarChar: case TypeKind.Xml:
                w.U8(0xE7); w.U16(Length < 0 || Length > 4000 ? (ushort)0xFFFF : (ushort)(Math.Max(Length, 1) * 2)); w.Bytes(Collation); break;
            case TypeKind.DateTime: case TypeKind.SmallDateTime: case TypeKind.DateTime2: w.U8(0x6F); w.U8(8); break;
            case TypeKind.Date: w.U8(0x28); break;
            case TypeKind.Time: w.U8(0x29); w.U8(Scale); break;
            case TypeKind.DateTimeOffset: w.U8(0x2B); w.U8(Scale); break;
            case TypeKind.Guid: w.U8(0x24); w.U8(16); break;
            case TypeKind.VarBinary: w.U8(0xA5); w.U16(Length < 0 || Length > 8000 ? (ushort)0xFFFF : (ushort)Math.Max(Length, 1)); break;
        }
    }

    bool Plp => (IsString && (Length < 0 || Length > 4000)) || (Kind == TypeKind.VarBinary && (Length < 0 || Length > 8000));

    /// <summary>Writes one value of this type (after <see cref="Convert"/>).</summary>
    public void WriteValue(TdsBuffer w, object? raw)
    {
        var v = Convert(raw);
        switch (Kind)
        {
            case TypeKind.TinyInt: if (v is null) w.U8(0); else { w.U8(1); w.U8((byte)v); } break;
            case TypeKind.SmallInt: if (v is null) w.U8(0); else { w.U8(2); w.I16((short)v); } break;
            case TypeKind.Int: case TypeKind.Null: if (v is null) w.U8(0); else { w.U8(4); w.I32((int)v); } break;
            case TypeKind.BigInt: if (v is null) w.U8(0); else { w.U8(8); w.I64((long)v); } break;
            case TypeKind.Bit: if (v is null) w.U8(0); else { w.U8(1); w.U8((bool)v ? (byte)1 : (byte)0); } break;
            case TypeKind.Real: if (v is null) w.U8(0); else { w.U8(4); w.Bytes(BitConverter.GetBytes((float)v)); } break;
            case TypeKind.Float: if (v is null) w.U8(0); else { w.U8(8); w.Bytes(BitConverter.GetBytes((double)v)); } break;
            case TypeKind.SmallMoney: if (v is null) w.U8(0); else { w.U8(4); w.I32((int)((decimal)v * 10000m)); } break;
            case TypeKind.Money:
                if (v is null) w.U8(0);
                else { var m = (long)((decimal)v * 10000m); w.U8(8); w.I32((int)(m >> 32)); w.I32((int)(m & 0xFFFFFFFF)); }
                break;
            case TypeKind.Decimal:
                if (v is null) { w.U8(0); break; }
                {
                    var d = (decimal)v;
                    var scaled = BigInteger.Abs(new BigInteger(Math.Round(d, Math.Min((int)Scale, 28)) * Pow10(Scale)));
                    w.U8(17); w.U8(d < 0 ? (byte)0 : (byte)1);
                    var bytes = scaled.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var buf = new byte[16]; Array.Copy(bytes, buf, Math.Min(16, bytes.Length)); w.Bytes(buf);
                }
                break;
            case TypeKind.NVarChar: case TypeKind.VarChar: case TypeKind.Xml:
                {
                    var bytes = v is null ? null : Encoding.Unicode.GetBytes((string)v);
                    if (Plp) WritePlp(w, bytes);
                    else if (bytes is null) w.U16(0xFFFF);
                    else { if (bytes.Length > 8000) throw new TsqlException(8152, "String or binary data would be truncated."); w.U16((ushort)bytes.Length); w.Bytes(bytes); }
                }
                break;
            case TypeKind.VarBinary:
                {
                    var bytes = (byte[]?)v;
                    if (Plp) WritePlp(w, bytes);
                    else if (bytes is null) w.U16(0xFFFF);
                    else { if (bytes.Length > 8000) throw new TsqlException(8152, "String or binary data would be truncated."); w.U16((ushort)bytes.Length); w.Bytes(bytes); }
                }
                break;
            case TypeKind.DateTime: case TypeKind.SmallDateTime: case TypeKind.DateTime2:
                if (v is null) { w.U8(0); break; }
                {
                    var dt = (DateTime)v;
                    if (dt < new DateTime(1753, 1, 1)) dt = new DateTime(1753, 1, 1);
                    var days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    var ticks = (uint)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    w.U8(8); w.I32(days); w.U32(ticks);
                }
                break;
            case TypeKind.Date:
                if (v is null) { w.U8(0); break; }
                {
                    var days = (int)((DateTime)v).Date.Subtract(DateTime.MinValue).TotalDays;
                    w.U8(3); w.U8((byte)days); w.U8((byte)(days >> 8)); w.U8((byte)(days >> 16));
                }
                break;
            case TypeKind.Time:
                if (v is null) { w.U8(0); break; }
                { var len = TimeLen(Scale); w.U8((byte)len); WriteTime(w, (TimeSpan)v, Scale, len); }
                break;
            case TypeKind.DateTimeOffset:
                if (v is null) { w.U8(0); break; }
                {
                    var o = (DateTimeOffset)v; var utc = o.UtcDateTime; var len = TimeLen(Scale);
                    w.U8((byte)(len + 5)); WriteTime(w, utc.TimeOfDay, Scale, len);
                    var days = (int)utc.Date.Subtract(DateTime.MinValue).TotalDays;
                    w.U8((byte)days); w.U8((byte)(days >> 8)); w.U8((byte)(days >> 16));
                    w.I16((short)o.Offset.TotalMinutes);
                }
                break;
            case TypeKind.Guid: if (v is null) w.U8(0); else { w.U8(16); w.Bytes(((Guid)v).ToByteArray()); } break;
        }
    }

    static decimal Pow10(int n) { decimal r = 1; for (var i = 0; i < n && i < 28; i++) r *= 10; return r; }
    static int TimeLen(int scale) => scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
    static void WriteTime(TdsBuffer w, TimeSpan t, int scale, int len)
    {
        var units = t.Ticks / (long)Math.Pow(10, 7 - scale);
        for (var i = 0; i < len; i++) w.U8((byte)(units >> (8 * i)));
    }

    static void WritePlp(TdsBuffer w, byte[]? bytes)
    {
        if (bytes is null) { w.I64(-1); return; }
        w.I64(bytes.Length);
        if (bytes.Length > 0) { w.I32(bytes.Length); w.Bytes(bytes); }
        w.I32(0);
    }

    // ---------------------------------------------------------------- TDS decoding (RPC parameters)

    sealed class Wire { public byte Tds; public int MaxLen; public bool Plp; public bool LongLen; }

    /// <summary>Reads a TYPE_INFO and then a value of it, as an RPC parameter carries them.</summary>
    public static (TypeDesc type, object? value) ReadTypeAndValue(TdsReader r)
    {
        var t = r.U8();
        var wire = new Wire { Tds = t };
        TypeDesc desc;
        switch (t)
        {
            case 0x1F: desc = new(TypeKind.Null); break;
            case 0x30: desc = new(TypeKind.TinyInt); wire.MaxLen = 1; break;
            case 0x32: desc = new(TypeKind.Bit); wire.MaxLen = 1; break;
            case 0x34: desc = new(TypeKind.SmallInt); wire.MaxLen = 2; break;
            case 0x38: desc = new(TypeKind.Int); wire.MaxLen = 4; break;
            case 0x7F: desc = new(TypeKind.BigInt); wire.MaxLen = 8; break;
            case 0x3B: desc = new(TypeKind.Real); wire.MaxLen = 4; break;
            case 0x3E: desc = new(TypeKind.Float); wire.MaxLen = 8; break;
            case 0x3C: desc = new(TypeKind.Money); wire.MaxLen = 8; break;
            case 0x7A: desc = new(TypeKind.SmallMoney); wire.MaxLen = 4; break;
            case 0x3D: desc = new(TypeKind.DateTime); wire.MaxLen = 8; break;
            case 0x3A: desc = new(TypeKind.SmallDateTime); wire.MaxLen = 4; break;
            case 0x26: { var l = r.U8(); desc = new(l switch { 1 => TypeKind.TinyInt, 2 => TypeKind.SmallInt, 4 => TypeKind.Int, _ => TypeKind.BigInt }); wire.MaxLen = -1; break; }
            case 0x68: r.U8(); desc = new(TypeKind.Bit); wire.MaxLen = -1; break;
            case 0x6D: { var l = r.U8(); desc = new(l == 4 ? TypeKind.Real : TypeKind.Float); wire.MaxLen = -1; break; }
            case 0x6E: { var l = r.U8(); desc = new(l == 4 ? TypeKind.SmallMoney : TypeKind.Money); wire.MaxLen = -1; break; }
            case 0x6F: { var l = r.U8(); desc = new(l == 4 ? TypeKind.SmallDateTime : TypeKind.DateTime); wire.MaxLen = -1; break; }
            case 0x24: r.U8(); desc = new(TypeKind.Guid); wire.MaxLen = -1; break;
            case 0x6A: case 0x6C: case 0x37: case 0x3F: { r.U8(); var p = r.U8(); var s = r.U8(); desc = new(TypeKind.Decimal, 0, p, s); wire.MaxLen = -1; break; }
            case 0x28: desc = new(TypeKind.Date); wire.MaxLen = -1; break;
            case 0x29: desc = new(TypeKind.Time, 0, 0, r.U8()); wire.MaxLen = -1; break;
            case 0x2A: desc = new(TypeKind.DateTime2, 0, 0, r.U8()); wire.MaxLen = -1; break;
            case 0x2B: desc = new(TypeKind.DateTimeOffset, 0, 0, r.U8()); wire.MaxLen = -1; break;
            case 0xE7: case 0xEF: { var l = r.U16(); r.Skip(5); desc = new(TypeKind.NVarChar, l == 0xFFFF ? -1 : l / 2); wire.Plp = l == 0xFFFF; break; }
            case 0xA7: case 0xAF: { var l = r.U16(); r.Skip(5); desc = new(TypeKind.VarChar, l == 0xFFFF ? -1 : l); wire.Plp = l == 0xFFFF; break; }
            case 0xA5: case 0xAD: { var l = r.U16(); desc = new(TypeKind.VarBinary, l == 0xFFFF ? -1 : l); wire.Plp = l == 0xFFFF; break; }
            case 0x27: case 0x2F: { r.U8(); desc = new(TypeKind.VarChar, 255); wire.MaxLen = -2; break; }
            case 0x25: case 0x2D: { r.U8(); desc = new(TypeKind.VarBinary, 255); wire.MaxLen = -2; break; }
            case 0x23: case 0x63: { r.U32(); r.Skip(5); desc = new(t == 0x63 ? TypeKind.NVarChar : TypeKind.VarChar, -1); wire.LongLen = true; break; }
            case 0x22: { r.U32(); desc = new(TypeKind.VarBinary, -1); wire.LongLen = true; break; }
            case 0xF1:
                {
                    var schemaPresent = r.U8();
                    if (schemaPresent != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                    desc = new(TypeKind.Xml, -1); wire.Plp = true; break;
                }
            default: throw new TsqlException(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t:X2} is not supported.");
        }
        return (desc, ReadValue(r, desc, wire, t));
    }

    static object? ReadValue(TdsReader r, TypeDesc d, Wire wire, byte t)
    {
        byte[]? data;
        if (d.Kind == TypeKind.Null) return null;
        if (wire.Plp) data = r.Plp();
        else if (wire.LongLen)
        {
            // TEXT/NTEXT/IMAGE parameters: a 4-byte length (all ones = NULL), then the data.
            var len = r.U32();
            data = len == 0xFFFFFFFF ? null : r.Bytes((int)len);
        }
        else if (d.IsString || d.Kind == TypeKind.VarBinary)
        {
            if (wire.MaxLen == -2) { var l1 = r.U8(); data = l1 == 0xFF ? null : r.Bytes(l1); }
            else { var l = r.U16(); data = l == 0xFFFF ? null : r.Bytes(l); }
        }
        else if (wire.MaxLen > 0) data = r.Bytes(wire.MaxLen);
        else { var l = r.U8(); data = l == 0 ? null : r.Bytes(l); }
        if (data is null) return null;

        switch (d.Kind)
        {
            case TypeKind.TinyInt: return data[0];
            case TypeKind.SmallInt: return BitConverter.ToInt16(data, 0);
            case TypeKind.Int: return BitConverter.ToInt32(data, 0);
            case TypeKind.BigInt: return BitConverter.ToInt64(data, 0);
            case TypeKind.Bit: return data[0] != 0;
            case TypeKind.Real: return BitConverter.ToSingle(data, 0);
            case TypeKind.Float: return BitConverter.ToDouble(data, 0);
            case TypeKind.SmallMoney: return BitConverter.ToInt32(data, 0) / 10000m;
            case TypeKind.Money: return (((long)BitConverter.ToInt32(data, 0) << 32) | BitConverter.ToUInt32(data, 4)) / 10000m;
            case TypeKind.DateTime:
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(data, 4) * (TimeSpan.TicksPerSecond / 300.0)));
            case TypeKind.SmallDateTime:
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2));
            case TypeKind.Guid: return new Guid(data);
            case TypeKind.Decimal:
                {
                    var mag = new BigInteger(data.AsSpan(1), isUnsigned: true, isBigEndian: false);
                    var val = (decimal)mag / Pow10(d.Scale);
                    return data[0] == 1 ? val : -val;
                }
            case TypeKind.Date: return DateTime.MinValue.AddDays(data[0] | (data[1] << 8) | (data[2] << 16));
            case TypeKind.Time: return ReadTime(data, 0, data.Length, d.Scale);
            case TypeKind.DateTime2:
                {
                    var tl = data.Length - 3;
                    var time = ReadTime(data, 0, tl, d.Scale);
                    return DateTime.MinValue.AddDays(data[tl] | (data[tl + 1] << 8) | (data[tl + 2] << 16)).Add(time);
                }
            case TypeKind.DateTimeOffset:
                {
                    var tl = data.Length - 5;
                    var time = ReadTime(data, 0, tl, d.Scale);
                    var utc = DateTime.MinValue.AddDays(data[tl] | (data[tl + 1] << 8) | (data[tl + 2] << 16)).Add(time);
                    var off = TimeSpan.FromMinutes(BitConverter.ToInt16(data, tl + 3));
                    return new DateTimeOffset(utc.Add(off), off);
                }
            case TypeKind.NVarChar: return Encoding.Unicode.GetString(data);
            case TypeKind.Xml: return Encoding.Unicode.GetString(data).TrimStart('\uFEFF');
            case TypeKind.VarChar: return Encoding.Latin1.GetString(data);
            case TypeKind.VarBinary: return data;
        }
        return null;
    }

    static TimeSpan ReadTime(byte[] data, int off, int len, int scale)
    {
        long units = 0;
        for (var i = 0; i < len; i++) units |= (long)data[off + i] << (8 * i);
        return new TimeSpan(units * (long)Math.Pow(10, 7 - scale));
    }
}

/// <summary>Date text: the canonical form kept in SQLite, and the forms T-SQL accepts.</summary>
public static class Dates
{
    public const string Canonical = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] Formats =
    {
        "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff",
        "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFF zzz",
    };
    public static DateTime? Parse(string s)
    {
        s = s.Trim();
        if (DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
        return null;
    }
    public static string Format(DateTime d) => d.ToString(Canonical, CultureInfo.InvariantCulture);
    public static bool LooksCanonical(string s) =>
        s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[16] == ':' && s[19] == '.' && char.IsDigit(s[0]);
}
