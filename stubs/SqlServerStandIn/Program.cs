// SQL Server stand-in: the program. Listens on 127.0.0.1:<port> and serves TDS to SQL Server clients, keeping
// each database in a SQLite file in the data folder; databases come from schema.sql and rows from --load scripts.
//   dotnet SqlServerStandIn.dll --port 14330 --data <folder> [--load <script.sql>]... [--user U --password P] [--schema <file>] [--verbose]
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

var settings = new ServerSettings();
var loads = new List<string>();
string? schemaPath = null;
for (var i = 0; i < args.Length; i++)
{
    string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException($"{args[i]} needs a value");
    switch (args[i].ToLowerInvariant())
    {
        case "--port": settings.Port = int.Parse(Next()); break;
        case "--data": settings.DataDir = Next(); break;
        case "--load": loads.Add(Next()); break;
        case "--schema": schemaPath = Next(); break;
        case "--user": settings.User = Next(); break;
        case "--password": settings.Password = Next(); break;
        case "--server-name": settings.ServerName = Next(); break;
        case "--verbose": settings.Verbose = true; break;
        case "--help": case "-h":
            Console.WriteLine("SqlServerStandIn --port <port> --data <folder> [--load <script.sql>]... [--user <login> --password <pw>] [--schema <schema.sql>] [--verbose]");
            return 0;
        default: Console.Error.WriteLine($"unknown option {args[i]}"); return 2;
    }
}
schemaPath ??= Path.Combine(AppContext.BaseDirectory, "schema.sql");
var catalog = new Catalog(settings.DataDir, File.ReadAllText(schemaPath));
foreach (var file in loads)
{
    using var loader = new Session(null, catalog, settings, 1);
    try { loader.LoadScript(File.ReadAllText(file)); }
    catch (InvalidOperationException e) { Console.Error.WriteLine($"{file}: {e.Message}"); return 1; }
    Console.WriteLine($"loaded {file}");
}
var listener = new TcpListener(IPAddress.Loopback, settings.Port);
listener.Start();
Console.WriteLine($"SqlServerStandIn listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}, data in {catalog.DataDir}");
var spid = 50;
void Serve(TcpListener l)
{
    while (true)
    {
        var client = l.AcceptTcpClient();
        var session = new Session(client, catalog, settings, Interlocked.Increment(ref spid));
        new Thread(session.Run) { IsBackground = true, Name = "session " + spid }.Start();
    }
}
// Also on the IPv6 loopback, for clients that resolve "localhost" to ::1 first.
try
{
    var v6 = new TcpListener(IPAddress.IPv6Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
    v6.Start();
    new Thread(() => Serve(v6)) { IsBackground = true, Name = "listener ::1" }.Start();
}
catch (SocketException) { }
Serve(listener);
return 0;
