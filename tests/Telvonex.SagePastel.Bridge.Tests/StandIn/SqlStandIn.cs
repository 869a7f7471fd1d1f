// Test fixture: starts the SQL Server stand-in (stubs/SqlServerStandIn, a net10.0 program run with `dotnet`)
// on a free loopback port with a fresh data folder, loads the given T-SQL scripts, and stops it on Dispose.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.Tests.StandIn;

public sealed class SqlStandIn : IDisposable
{
    readonly Process _process;
    readonly StringBuilder _output = new();

    /// <summary>The loopback port it listens on.</summary>
    public int Port { get; }

    /// <summary>Its data folder (one SQLite file per database); deleted on Dispose.</summary>
    public string DataDir { get; }

    /// <summary>The server as a connection string names it: "127.0.0.1,port".</summary>
    public string Server => "127.0.0.1," + Port;

    /// <summary>The repository's root: the folder holding Telvonex.SagePastel.Bridge.slnx.</summary>
    public static string RepoRoot { get; } = FindRepoRoot();

    /// <summary>The sample company load script (databases SampleCo and Common).</summary>
    public static string SampleCompanyScript => Path.Combine(RepoRoot, "stubs", "SqlServerStandIn", "sample-company.sql");

    /// <summary>Starts the stand-in and loads each script, given as a file path or as T-SQL text.</summary>
    public SqlStandIn(params string[] loadScripts)
    {
        var dll = FindStandIn();
        DataDir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataDir);
        Port = FreePort();
        var args = new StringBuilder($"\"{dll}\" --port {Port} --data \"{DataDir}\"");
        var n = 0;
        foreach (var script in loadScripts)
        {
            var path = File.Exists(script) ? script : Path.Combine(DataDir, $"load{n++}.sql");
            if (!File.Exists(script)) File.WriteAllText(path, script);
            args.Append($" --load \"{path}\"");
        }
        var psi = new ProcessStartInfo("dotnet", args.ToString())
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true,
        };
        _process = Process.Start(psi) ?? throw new InvalidOperationException("could not start dotnet");
        _process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _process.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
        WaitUntilListening(TimeSpan.FromSeconds(60));
    }

    /// <summary>What the stand-in printed so far.</summary>
    public string Output { get { lock (_output) return _output.ToString(); } }

    /// <summary>A SQL login connection string for a database on the stand-in.</summary>
    public SqlConnectionStringBuilder Builder(string database, string user = "sa", string password = "standin") => new()
    {
        DataSource = Server, InitialCatalog = database, UserID = user, Password = password,
        TrustServerCertificate = true, ConnectTimeout = 10, Pooling = false,
    };

    public string ConnectionString(string database) => Builder(database).ConnectionString;

    void WaitUntilListening(TimeSpan timeout)
    {
        var sw = Stopwatch.StartNew();
        while (sw.Elapsed < timeout)
        {
            if (_process.HasExited)
                throw new InvalidOperationException($"The SQL Server stand-in exited with code {_process.ExitCode}:\n{Output}");
            try
            {
                using var c = new TcpClient();
                c.Connect(IPAddress.Loopback, Port);
                return;
            }
            catch (SocketException) { Thread.Sleep(100); }
        }
        Dispose();
        throw new TimeoutException($"The SQL Server stand-in did not listen on port {Port} within {timeout}:\n{Output}");
    }

    public void Dispose()
    {
        try { if (!_process.HasExited) { _process.Kill(); _process.WaitForExit(5000); } } catch (InvalidOperationException) { }
        _process.Dispose();
        try { Directory.Delete(DataDir, recursive: true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string FindRepoRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir is not null && !File.Exists(Path.Combine(dir.FullName, "Telvonex.SagePastel.Bridge.slnx"))) dir = dir.Parent;
        return dir?.FullName ?? throw new DirectoryNotFoundException("Telvonex.SagePastel.Bridge.slnx not found above " + AppContext.BaseDirectory);
    }

    static string FindStandIn()
    {
        var bin = Path.Combine(RepoRoot, "stubs", "SqlServerStandIn", "bin");
        var dll = Directory.Exists(bin)
            ? Directory.GetFiles(bin, "SqlServerStandIn.dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
            : null;
        return dll ?? throw new FileNotFoundException($"SqlServerStandIn.dll not found under {bin}: build stubs/SqlServerStandIn/SqlServerStandIn.csproj (the solution builds it).");
    }
}
