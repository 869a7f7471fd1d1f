// SQL Server stand-in: TDS packets and tokens. Reads client messages (packets joined up to the end of
// message), and builds server responses token by token, sent as packets of the negotiated size.
using System.Text;

namespace SqlServerStandIn;

public static class PacketType
{
    public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransactionManager = 0x0E, Login7 = 0x10, Sspi = 0x11, PreLogin = 0x12;
}

/// <summary>One client message: its packet type, the status of its first packet, and the joined payload.</summary>
public sealed record TdsMessage(byte Type, byte Status, byte[] Payload)
{
    public bool ResetConnection => (Status & 0x18) != 0;
    /// <summary>RESETCONNECTIONSKIPTRAN: reset, but keep the open transaction.</summary>
    public bool ResetKeepsTransaction => (Status & 0x10) != 0;
}

public static class TdsPackets
{
    public static TdsMessage? ReadMessage(Stream s)
    {
        var header = new byte[8];
        using var body = new MemoryStream();
        byte type = 0, firstStatus = 0; var first = true;
        while (true)
        {
            if (!ReadExactly(s, header, 8)) return null;
            var len = (header[2] << 8) | header[3];
            if (first) { type = header[0]; firstStatus = header[1]; first = false; }
            var data = new byte[len - 8];
            if (!ReadExactly(s, data, data.Length)) return null;
            body.Write(data);
            if ((header[1] & 0x01) != 0) break;
        }
        return new TdsMessage(type, firstStatus, body.ToArray());
    }

    static bool ReadExactly(Stream s, byte[] buf, int count)
    {
        var off = 0;
        while (off < count)
        {
            var n = s.Read(buf, off, count - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    public static void Write(Stream s, byte type, byte[] payload, int packetSize)
    {
        var max = Math.Max(512, packetSize) - 8;
        var off = 0; byte id = 1;
        do
        {
            var n = Math.Min(max, payload.Length - off);
            var last = off + n >= payload.Length;
            var pkt = new byte[n + 8];
            pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[4] = 0; pkt[5] = 0x33; pkt[6] = id++; pkt[7] = 0;
            Array.Copy(payload, off, pkt, 8, n);
            s.Write(pkt);
            off += n;
        } while (off < payload.Length);
        s.Flush();
    }
}

/// <summary>Little-endian reader over a message payload.</summary>
public sealed class TdsReader
{
    readonly byte[] _b; public int Pos;
    public TdsReader(byte[] b, int pos = 0) { _b = b; Pos = pos; }
    public bool AtEnd => Pos >= _b.Length;
    public int Remaining => _b.Length - Pos;
    public byte U8() => _b[Pos++];
    public ushort U16() { var v = BitConverter.ToUInt16(_b, Pos); Pos += 2; return v; }
    public uint U32() { var v = BitConverter.ToUInt32(_b, Pos); Pos += 4; return v; }
    public ulong U64() { var v = BitConverter.ToUInt64(_b, Pos); Pos += 8; return v; }
    public void Skip(int n) => Pos += n;
    public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(_b, Pos, r, 0, n); Pos += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(_b, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Ucs2(U8());
    public string UsVarChar() => Ucs2(U16());
    public byte[]? Plp()
    {
        var total = U64();
        if (total == ulong.MaxValue) return null;
        using var ms = new MemoryStream();
        while (true)
        {
            var chunk = (int)U32();
            if (chunk == 0) break;
            ms.Write(_b, Pos, chunk); Pos += chunk;
        }
        return ms.ToArray();
    }
}

/// <summary>Builds a response payload.</summary>
public sealed class TdsBuffer
{
    readonly MemoryStream _ms = new();
    public long Length => _ms.Length;
    public void U8(byte v) => _ms.WriteByte(v);
    public void U16(ushort v) { U8((byte)v); U8((byte)(v >> 8)); }
    public void I16(short v) => U16((ushort)v);
    public void I32(int v) => _ms.Write(BitConverter.GetBytes(v));
    public void U32(uint v) => _ms.Write(BitConverter.GetBytes(v));
    public void I64(long v) => _ms.Write(BitConverter.GetBytes(v));
    public void Bytes(byte[] b) => _ms.Write(b);
    public void BVarChar(string s) { U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => _ms.ToArray();
    public void Append(TdsBuffer other) => other._ms.WriteTo(_ms);

    /// <summary>Writes a token whose body is length-prefixed with 2 bytes.</summary>
    public void Token16(byte token, Action<TdsBuffer> body)
    {
        var inner = new TdsBuffer(); body(inner);
        var bytes = inner.ToArray();
        U8(token); U16((ushort)bytes.Length); Bytes(bytes);
    }

    // ------------------------------------------------------------ tokens

    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneInXact = 0x04, DoneCount = 0x10, DoneAttn = 0x20;
    public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

    public void Done(byte token, ushort status, ushort curCmd, long rows)
    {
        U8(token); U16(status); U16(curCmd); I64(rows);
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Token16(0xE3, b => { b.U8(type); b.BVarChar(newValue); b.BVarChar(oldValue); });

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
        Token16(0xE3, b => { b.U8(type); b.U8((byte)newValue.Length); b.Bytes(newValue); b.U8((byte)oldValue.Length); b.Bytes(oldValue); });

    public void Message(bool error, int number, byte state, byte cls, string text, string server, string proc = "", int line = 1) =>
        Token16(error ? (byte)0xAA : (byte)0xAB, b =>
        {
            b.I32(number); b.U8(state); b.U8(cls); b.UsVarChar(text); b.BVarChar(server); b.BVarChar(proc); b.I32(line);
        });

    public void ColMetadata(IReadOnlyList<(string name, TypeDesc type)> cols)
    {
        U8(0x81); U16((ushort)cols.Count);
        foreach (var (name, type) in cols)
        {
            U32(0); U16(0x0009); // usertype; flags: nullable, updatable unknown
            type.WriteTypeInfo(this);
            BVarChar(name.Length > 128 ? name[..128] : name);
        }
    }

    public void Row(IReadOnlyList<(string name, TypeDesc type)> cols, object?[] values)
    {
        U8(0xD1);
        for (var i = 0; i < cols.Count; i++) cols[i].type.WriteValue(this, values[i]);
    }

    public void ReturnStatus(int value) { U8(0x79); I32(value); }

    public void ReturnValue(ushort ordinal, string name, TypeDesc type, object? value)
    {
        U8(0xAC); U16(ordinal); BVarChar(name.StartsWith('@') ? name : "@" + name); U8(0x01);
        U32(0); U16(0x0009);
        type.WriteTypeInfo(this);
        type.WriteValue(this, value);
    }
}
