// Stand-in for the Telvonex observability gateway: a small OTLP/HTTP log receiver on loopback.
// It accepts what the bridge's log export (Serilog.Sinks.OpenTelemetry, HTTP/protobuf) posts to
// /v1/logs and writes each received log record - time, severity, message and attributes, after its
// batch's resource attributes and client - to standard output, one record a line.
//
//   dotnet run --project stubs/OtlpLogReceiver -- [--port 4318] [--token TOKEN]
//
// With --token, a request without "Authorization: Bearer TOKEN" is refused with 401, as the gateway
// refuses an unknown client. Google.Protobuf reads the wire format; the OTLP field numbers used
// are those of opentelemetry/proto (collector/logs/v1, logs/v1, common/v1, resource/v1).
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Text;
using Google.Protobuf;

var port = 4318;
string? token = null;
for (var i = 0; i < args.Length; i++)
{
    if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i], CultureInfo.InvariantCulture);
    else if (args[i] == "--token" && i + 1 < args.Length) token = args[++i];
    else { Console.Error.WriteLine("usage: OtlpLogReceiver [--port 4318] [--token TOKEN]"); return 2; }
}

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"OTLP/HTTP log receiver listening on http://127.0.0.1:{port}/v1/logs" +
                  (token is null ? "" : " (token required)"));
Console.Out.Flush();

while (true)
{
    var context = await listener.GetContextAsync();
    var request = context.Request;
    var response = context.Response;
    try
    {
        if (request.HttpMethod != "POST" || request.Url?.AbsolutePath.TrimEnd('/') != "/v1/logs")
        {
            response.StatusCode = 404;
            continue;
        }
        if (token is not null && request.Headers["Authorization"] != "Bearer " + token)
        {
            Console.WriteLine($"refused: a request without the client token (client {request.Headers["X-Telvonex-Client-Id"] ?? "-"})");
            response.StatusCode = 401;
            continue;
        }
        if (!(request.ContentType ?? "").StartsWith("application/x-protobuf", StringComparison.OrdinalIgnoreCase))
        {
            response.StatusCode = 415;
            continue;
        }

        Stream body = request.InputStream;
        if (string.Equals(request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase))
            body = new GZipStream(body, CompressionMode.Decompress);
        using var buffer = new MemoryStream();
        body.CopyTo(buffer);

        var output = new StringBuilder();
        Otlp.WriteExportLogsServiceRequest(buffer.ToArray(), request.Headers["X-Telvonex-Client-Id"], output);
        Console.Write(output.ToString());
        Console.Out.Flush();

        // An empty ExportLogsServiceResponse: everything accepted.
        response.StatusCode = 200;
        response.ContentType = "application/x-protobuf";
    }
    catch (InvalidProtocolBufferException ex)
    {
        Console.WriteLine($"refused: a body that is not an OTLP logs request ({ex.Message})");
        response.StatusCode = 400;
    }
    finally
    {
        response.Close();
    }
}

/// <summary>Reads the few OTLP logs messages the receiver prints.</summary>
static class Otlp
{
    // ExportLogsServiceRequest { repeated ResourceLogs resource_logs = 1; }
    public static void WriteExportLogsServiceRequest(byte[] data, string? clientId, StringBuilder output)
    {
        foreach (var (field, value) in Fields(data))
            if (field == 1) WriteResourceLogs(value.Bytes!, clientId, output);
    }

    // ResourceLogs { Resource resource = 1; repeated ScopeLogs scope_logs = 2; }
    // Resource { repeated KeyValue attributes = 1; }
    private static void WriteResourceLogs(byte[] data, string? clientId, StringBuilder output)
    {
        var resource = new List<string>();
        var scopes = new List<byte[]>();
        foreach (var (field, value) in Fields(data))
        {
            if (field == 1)
                foreach (var (rf, rv) in Fields(value.Bytes!))
                    if (rf == 1) resource.Add(KeyValue(rv.Bytes!));
            if (field == 2) scopes.Add(value.Bytes!);
        }
        output.Append("resource: ").Append(string.Join(", ", resource))
              .Append(" | client: ").Append(clientId ?? "-").AppendLine();
        foreach (var scope in scopes)
            foreach (var (field, value) in Fields(scope))
                if (field == 2) WriteLogRecord(value.Bytes!, output);   // ScopeLogs.log_records = 2
    }

    // LogRecord { fixed64 time_unix_nano = 1; SeverityNumber severity_number = 2; string severity_text = 3;
    //             AnyValue body = 5; repeated KeyValue attributes = 6; bytes trace_id = 9; bytes span_id = 10; }
    private static void WriteLogRecord(byte[] data, StringBuilder output)
    {
        ulong time = 0;
        string severity = "";
        string message = "";
        var attributes = new List<string>();
        foreach (var (field, value) in Fields(data))
        {
            switch (field)
            {
                case 1: time = value.Number; break;
                case 2: if (severity.Length == 0) severity = "severity " + value.Number; break;
                case 3: severity = value.Text; break;
                case 5: message = AnyValue(value.Bytes!); break;
                case 6: attributes.Add(KeyValue(value.Bytes!)); break;
                case 9: attributes.Add("trace_id=" + Convert.ToHexString(value.Bytes!).ToLowerInvariant()); break;
                case 10: attributes.Add("span_id=" + Convert.ToHexString(value.Bytes!).ToLowerInvariant()); break;
            }
        }
        var when = DateTimeOffset.UnixEpoch.AddTicks((long)(time / 100)).ToString("yyyy-MM-dd HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        output.Append("log: ").Append(when).Append(' ').Append(severity).Append(' ').Append(message);
        if (attributes.Count > 0) output.Append(" | ").Append(string.Join(", ", attributes));
        output.AppendLine();
    }

    // KeyValue { string key = 1; AnyValue value = 2; }
    private static string KeyValue(byte[] data)
    {
        string key = "", text = "";
        foreach (var (field, value) in Fields(data))
        {
            if (field == 1) key = value.Text;
            if (field == 2) text = AnyValue(value.Bytes!);
        }
        return key + "=" + text;
    }

    // AnyValue { oneof: string 1; bool 2; int64 3; double 4; ArrayValue 5; KeyValueList 6; bytes 7; }
    // ArrayValue { repeated AnyValue values = 1; }  KeyValueList { repeated KeyValue values = 1; }
    private static string AnyValue(byte[] data)
    {
        foreach (var (field, value) in Fields(data))
        {
            switch (field)
            {
                case 1: return value.Text;
                case 2: return value.Number != 0 ? "true" : "false";
                case 3: return ((long)value.Number).ToString(CultureInfo.InvariantCulture);
                case 4: return BitConverter.Int64BitsToDouble((long)value.Number).ToString("R", CultureInfo.InvariantCulture);
                case 5: return "[" + string.Join(", ", Fields(value.Bytes!).Where(f => f.Field == 1).Select(f => AnyValue(f.Value.Bytes!))) + "]";
                case 6: return "{" + string.Join(", ", Fields(value.Bytes!).Where(f => f.Field == 1).Select(f => KeyValue(f.Value.Bytes!))) + "}";
                case 7: return Convert.ToBase64String(value.Bytes!);
            }
        }
        return "";
    }

    private readonly record struct WireValue(ulong Number, byte[]? Bytes)
    {
        public string Text => Bytes is null ? "" : Encoding.UTF8.GetString(Bytes);
    }

    /// <summary>The fields of one message, in order, as field number and raw value.</summary>
    private static List<(int Field, WireValue Value)> Fields(byte[] data)
    {
        var fields = new List<(int, WireValue)>();
        var input = new CodedInputStream(data);
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            var field = WireFormat.GetTagFieldNumber(tag);
            switch (WireFormat.GetTagWireType(tag))
            {
                case WireFormat.WireType.Varint: fields.Add((field, new WireValue(input.ReadUInt64(), null))); break;
                case WireFormat.WireType.Fixed64: fields.Add((field, new WireValue(input.ReadFixed64(), null))); break;
                case WireFormat.WireType.Fixed32: fields.Add((field, new WireValue(input.ReadFixed32(), null))); break;
                case WireFormat.WireType.LengthDelimited: fields.Add((field, new WireValue(0, input.ReadBytes().ToByteArray()))); break;
                default: input.SkipLastField(); break;
            }
        }
        return fields;
    }
}
