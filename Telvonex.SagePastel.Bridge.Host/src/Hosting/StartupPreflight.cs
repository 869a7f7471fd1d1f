using System.Collections.Generic;
using System.Text;
using Telvonex.SagePastel.Bridge.Contracts;
using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// Fail-fast startup checks that surface misconfiguration as an actionable message in the first
/// log lines, rather than as a misleading runtime error deep in SDK or SQL code later.
/// </summary>
/// <remarks>
/// <para>
/// Both checks exist because the alternatives are actively misleading:
/// </para>
/// <list type="bullet">
/// <item><description><b>Architecture.</b> Running an x64/AnyCPU host threw
/// <c>"Could not load file or assembly '&lt;sdk&gt;.Pastel, Version=6.x.x.x…'"</c> even though the
/// DLL was present — because the SDK is x86-only and loading it in an x64 process fails. The real
/// fix is an <c>x86</c> build running under .NET Framework 4.8, not promoting the process to
/// .NET 10.</description></item>
/// <item><description><b>Control characters.</b> A single unescaped backslash in
/// <c>bridge-config.json</c>'s <c>SqlServer</c> value (e.g. <c>HOST\SQLEXPRESS</c>) is consumed as a
/// JSON escape prefix and silently vanishes, collapsing the value to a bare host name.
/// The correct JSON for a named instance is a doubled backslash: <c>HOST\\SQLEXPRESS</c>.</description></item>
/// </list>
/// <para>Both failures are asserted independently, before anything touches the SDK or a connection
/// pool.</para>
/// </remarks>
public static class StartupPreflight
{
    /// <summary>
    /// The checks that need no connection at all — bitness, JSON escaping, authentication mode and
    /// licence presence. Cheap enough to run on every start and trivially testable, which is why
    /// it's separate from <see cref="CheckSqlAccess"/>.
    /// </summary>
    public static IReadOnlyList<PreflightFinding> CheckEnvironmentAndConfig(
        BridgeConfig cfg, bool is64BitProcess)
    {
        if (cfg is null) throw new System.ArgumentNullException(nameof(cfg));

        var findings = new List<PreflightFinding>();

        // The bitness is passed in rather than read here, so tests can exercise both branches.
        if (is64BitProcess)
        {
            // Fatal: the service reports healthy (listener binds, /healthz fine), then every
            // statement request dies later with "Could not load file or assembly … Pastel" —
            // sending the operator at the SDK and the network instead of at this one setting.
            findings.Add(new PreflightFinding(
                IsFatal: true,
                Message: "This process is 64-bit, but the SyreTra SDK is x86-only. " +
                         "The bridge will fail on first use with a misleading \"Could not load " +
                         "file or assembly … Pastel\". Rebuild/republish targeting x86 on .NET " +
                         "Framework 4.8 — do not repackage as x64 or .NET 10."));
        }

        // Control characters here means bridge-config.json had a single unescaped backslash and
        // the value that reached us is no longer the host name the operator sees in the file.
        var server = cfg.Pastel.SqlServer ?? string.Empty;
        // Any control character fails the check, e.g. "HOST\SQLEXPRESS" where JSON turned "\S"
        // into an escape.
        if (ContainsControlCharacter(server))
        {
            findings.Add(new PreflightFinding(
                IsFatal: true,
                Message: $"Pastel.SqlServer contains a control character ({Describe(server)}). " +
                         "This is almost always a single backslash in bridge-config.json for a " +
                         "named instance: JSON needs it doubled, e.g. \"SqlServer\": \"HOST\\\\SQLEXPRESS\"."));
        }

        // This warning is raised whenever integrated security is on, whether or not the grant
        // exists.
        if (cfg.Pastel.IntegratedSecurity)
        {
            // Not fatal: the host identity may legitimately be a domain principal that SQL
            // knows. What deserves a warning is that the service-account principal routinely
            // has no grant, and when that happens every statement call fails while /healthz
            // (which never touches SQL) stays green.
            findings.Add(new PreflightFinding(
                IsFatal: false,
                Message: "Pastel.IntegratedSecurity is on, so SQL sees the service identity " +
                         "(NT SERVICE\\TelvonexPastelBridge) — not the account that ran the wizard. " +
                         "That principal needs its own SQL login with db_datareader on the " +
                         "company database; being a local Administrator on this host does not " +
                         "grant it. SQL authentication is the simpler route."));
        }

        // Either key missing is enough to count as read-only.
        if (string.IsNullOrWhiteSpace(cfg.Pastel.SdkLicenceKey1)
            || string.IsNullOrWhiteSpace(cfg.Pastel.SdkLicenceKey2))
        {
            // Not fatal: read-only deployments are first-class. But /healthz reports
            // sdkLicenceValid:false with no startup nudge otherwise, and that field reads like a
            // problem when it's merely the read-only default.
            findings.Add(new PreflightFinding(
                IsFatal: false,
                Message: "No Pastel SDK licence keys configured — the bridge is read-only. " +
                         "Statements and billing periods work; posting receipts will fail and " +
                         "/healthz reports sdkLicenceValid: false. Add SdkLicenceKey1/2 to post " +
                         "transactions."));
        }

        // Only key 1 is tested, so a missing key 2 with a set user produces only the licence
        // warning above.
        if (!string.IsNullOrWhiteSpace(cfg.Pastel.SdkLicenceKey1)
            && string.IsNullOrWhiteSpace(cfg.Pastel.EvolutionUser))
        {
            findings.Add(new PreflightFinding(
                IsFatal: false,
                Message: "EvolutionUser is blank, so the bridge runs licence-only: " +
                         "reads work, but posting has no Evolution operator and will fail. Set " +
                         "EvolutionUser/EvolutionPassword to an agent that exists in the company database."));
        }

        return findings;
    }

    /// <summary>
    /// Minimal SQL reachability — open the connection and run a trivial read against the company
    /// database. Deliberately *only* that, and deliberately separate: this is the one check that
    /// needs the network.
    /// </summary>
    /// <remarks>
    /// Reads only — there is no database write to probe and none is made.
    /// </remarks>
    public static PreflightFinding? CheckSqlAccess(string connectionString, string companyDatabase)
    {
        try
        {
            // Opening the connection alone would pass with a login that cannot read; the query
            // below also proves read access.
            using var conn = new SqlConnection(connectionString);
            conn.Open();
            using var cmd = conn.CreateCommand();
            // Client is the table the statement reads depend on, so a missing table or a denied
            // select surfaces here as 208 or 229.
            cmd.CommandText = "SELECT TOP 1 1 FROM Client;";
            cmd.ExecuteScalar();

            return null;
        }
        catch (SqlException ex)
        {
            // Any failure of this check is fatal; there is no partial pass.
            return new PreflightFinding(IsFatal: true, Message: DescribeSqlFailure(ex, companyDatabase));
        }
        catch (System.Exception ex)
        {
            return new PreflightFinding(IsFatal: true,
                Message: $"Could not verify read access to company database '{companyDatabase}': {ex.Message}");
        }
    }

    /// <summary>
    /// Turns a SQL failure into the sentence an operator can act on — each case names which knob
    /// to turn, because "SqlException 18456" leaves you guessing between network, login and database.
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    /// <item><description><b>Login failed</b> (18456) — the credentials or the service identity.</description></item>
    /// <item><description><b>Cannot open company database</b> (4060) — the database name or the
    /// login's access to it.</description></item>
    /// <item><description><b>Cannot read from the database</b> (208/229/230) — connected, but this SQL
    /// login cannot read. Easy to miss because the login genuinely *can* connect.</description></item>
    /// <item><description><b>Cannot reach the server</b> (-1/2/53/258) — network, instance name or timeout.</description></item>
    /// </list></remarks>
    private static string DescribeSqlFailure(SqlException ex, string companyDatabase)
    {
        // Unlisted numbers fall to the default message, which keeps the raw number and text.
        switch (ex.Number)
        {
            case 18456: // login failed for user ...
                return "SQL Server rejected the login. Check Pastel.SqlUser/SqlPassword, or — if " +
                       "IntegratedSecurity is on — that NT SERVICE\\TelvonexPastelBridge has its own " +
                       "SQL login. Note the password may be DPAPI-wrapped for a different machine " +
                       "if bridge-config.json was copied between hosts.";
            case 4060: // cannot open database requested by the login
                return $"The login is valid but cannot open database '{companyDatabase}'. Check the " +
                       "database name (and the per-currency Pastel.Databases mapping) and that the " +
                       "login is granted access to it.";
            case 208: // invalid object name
            case 229: // permission denied on object
            case 230: // ... column
                return $"Connected to '{companyDatabase}' but cannot read from it ({ex.Message.TrimEnd()}). " +
                       "The login needs **db_datareader** on this database — connecting successfully is not " +
                       "the same as being able to read, and reads are all the bridge does for statements.";
            // Several numbers share one message because each of them points at the server address,
            // instance name or network rather than the login.
            case -1:  // timeout / network (Microsoft.Data.SqlClient uses -1)
            case 2:   // old SQL Native Client timeout
            case 53:  // network path not found
            case 258: // wait operation timed out
                return "Cannot reach the configured SQL Server — " + ex.Message + " Check Pastel.SqlServer " +
                       "(a named instance needs a doubled backslash in JSON, e.g. \"HOST\\\\SQLEXPRESS\"), " +
                       "that the SQL Browser service is running for named instances, and that the host is " +
                       "reachable from here.";
            default:
                return $"SQL error {ex.Number} verifying read access to '{companyDatabase}': {ex.Message}";
        }
    }

    private static bool ContainsControlCharacter(string value)
    {
        foreach (var c in value)
        {
            if (char.IsControl(c)) return true;
        }
        return false;
    }

    private static string Describe(string value)
    {
        var sb = new StringBuilder(value.Length + 8);
        foreach (var c in value)
        {
            sb.Append(char.IsControl(c) ? $"\\u{((int)c):x4}" : c.ToString());
        }
        return sb.ToString();
    }
}

/// <summary>One start-up check result. <see cref="IsFatal"/> findings stop the bridge; others only warn.</summary>
public sealed record PreflightFinding(bool IsFatal, string Message);
