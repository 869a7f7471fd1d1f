// SQL Server stand-in: the stored procedures it knows. A procedure is C# that works on the
// database's SQLite connection; RPC calls and EXEC in batches both reach it through Procedures.All.
// The SDK's procedures are registered by RegisterSdk (Procedures/*.cs).
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>One call of a stored procedure.</summary>
public sealed class ProcCall
{
    public Microsoft.Data.Sqlite.SqliteConnection Db = null!;
    public Microsoft.Data.Sqlite.SqliteTransaction? Tx;
    public string Database = "";
    /// <summary>Input parameters by name without '@', case-insensitive; DBNull becomes null.</summary>
    public IReadOnlyDictionary<string, object?> In = null!;
    /// <summary>Output parameters by name without '@'.</summary>
    public Dictionary<string, object?> Out = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Each is run and sent as a result set.</summary>
    public List<Microsoft.Data.Sqlite.SqliteCommand> ResultQueries = new();
}

/// <summary>A stored procedure; returns the RETURN status.</summary>
public delegate int StoredProcedure(ProcCall call);

public static partial class Procedures
{
    /// <summary>By name without schema or brackets, e.g. "_bspPostARTrans".</summary>
    public static readonly Dictionary<string, StoredProcedure> All = new(StringComparer.OrdinalIgnoreCase);

    static Procedures() { RegisterSdk(All); }

    static partial void RegisterSdk(Dictionary<string, StoredProcedure> all);
}
