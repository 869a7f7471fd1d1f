/*
 * Collects a SQL Server instance and credentials, tests them, and only then stores them in the
 * wizard settings and lists the databases found. Each failed test either fails the phase at once
 * when nobody can answer, or lets the operator retry the whole sequence of questions. Even after a
 * good connection the phase fails if no readable Evolution company database is found.
 */
namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>Talk to SQL Server for real, then discover what is there.</summary>
/// <remarks>
/// Connecting is the first thing asked for, and it is <b>hard</b>: nothing behind it is worth
/// doing without it. A failed connection prints SQL Server's own reason and offers a retry;
/// an unattended run fails closed.
/// </remarks>
public sealed class SqlServerPhase : IPhase
{
    public string   Id                  => "sql";
    public string   Title               => "1. SQL Server";
    public PhaseGate Gate               => PhaseGate.Hard;
    public bool   RequiresRunningBridge => false;     // it establishes the connection the bridge then uses

    public PhaseResult Run(WizardState state)
    {
        // A server from the existing config becomes the default answer; when it is blank the
        // default is "(local)".
        string previousServer = BridgeConfigFile.ExistingSqlServer(state.Root);

        // Counts passes through the loop, so a failure followed by a success reports "attempts 2"
        // in the details.
        int attempts = 0;
        while (true)
        {
            attempts++;
            string server = state.Prompt.Text("sql.server", "SQL Server instance:",
                string.IsNullOrWhiteSpace(previousServer) ? "(local)" : previousServer);

            // Windows authentication is offered, but the bridge typically runs as a machine
            // account, so a SQL login is the recommended answer.
            string auth = state.Prompt.Choose("sql.auth", "Authentication:", new[]
            {
                new Choice("sql",     "SQL login",                "recommended — the service runs as a machine account"),
                new Choice("windows", "Windows (integrated)",     ""),
            }, "sql");
            bool integrated = auth == "windows";

            string user = string.Empty, password = string.Empty;
            if (!integrated)
            {
                var storedUser = ExistingValue.Plain(state.Root, "SqlUser");
                var storedPass = ExistingValue.Secret(state.Root, "SqlPassword");
                // The stored login is reused only when both user and password are present and the
                // operator confirms; otherwise the stored user is offered as the default and a
                // fresh password is asked for.
                if (storedUser.IsPresent && storedPass.IsPresent
                    && state.Prompt.Confirm("sql.keep", $"  Use the stored SQL login '{storedUser.Plaintext}'?", true))
                {
                    user     = storedUser.Plaintext;
                    password = storedPass.Plaintext;
                }
                else
                {
                    user     = state.Prompt.Text("sql.user", "  SQL user (db_datareader):", storedUser.Plaintext);
                    password = state.Prompt.Secret("sql.password", "  SQL password:");
                }
            }

            try
            {
                // Any exception from the test counts as a failed connection, and nothing reaches
                // the settings until this returns.
                SageDiscovery.TestConnection(server, integrated, user, password);
            }
            catch (Exception ex)
            {
                // Only the first line of the message is shown, so a multi-line server error stays
                // readable.
                string reason = ex.Message.Split('\n')[0];
                // Unattended, no one can ask for a retry, so the phase fails instead of looping
                // forever.
                if (!state.Prompt.IsInteractive)
                    return PhaseResult.Fail($"Could not connect to '{server}': {reason}", "");

                Spectre.Console.AnsiConsole.MarkupLine($"  [red]Connection failed:[/] {Spectre.Console.Markup.Escape(reason)}");
                // The retry question goes straight to the console rather than through the prompt,
                // so it is not recorded among the answers.
                if (!Spectre.Console.AnsiConsole.Confirm("  Try again?", true))
                    return PhaseResult.Cancel("Connection cancelled.");
                continue;
            }

            state.Settings.SqlServer           = server;
            state.Settings.IntegratedSecurity  = integrated;
            state.Settings.SqlUser             = user;
            state.Settings.SqlPassword         = password;

            var result = PhaseResult.Pass($"Connected to {server} as {(integrated ? "the current Windows account" : user)}.");
            if (attempts > 1) result.Details.Add($"attempts    {attempts}");

            // The lambda assigns the list, so discovery runs inside the spinner while its result
            // stays visible here.
            List<DiscoveredDb> found = [];
            Run(state, "Discovering databases...", () => found = SageDiscovery.Discover(server, integrated, user, password));
            // Cleared first so a repeated run does not append to databases from an earlier one.
            state.Databases.Clear();
            state.Databases.AddRange(found);

            // Only accessible Evolution databases count; unreadable ones are tallied separately.
            int companies  = found.Count(d => d.IsEvolutionCompany && d.Accessible);
            int noAccess   = found.Count(d => !d.Accessible);
            result.Details.Add($"databases   {found.Count} found, {companies} Evolution company database(s)");
            if (noAccess > 0)
                result.Details.Add($"unreadable  {noAccess} — this login cannot read them; they are excluded from every list");

            // A working connection with no usable company database still fails this hard phase,
            // and the details gathered above are dropped.
            if (companies == 0)
                return PhaseResult.Fail("No accessible Sage Evolution company databases on this instance.",
                    "Check the SQL login can read the company databases, then re-run. A login that can see the databases but not their tables looks identical to no databases at all.");

            return result;
        }
    }

    /// <summary>Run a blocking SQL call behind a spinner when one is available.</summary>
    private static void Run(WizardState state, string message, Action work)
    {
        if (state.Prompt.IsInteractive)
            Spectre.Console.AnsiConsole.Status().Start(message, _ => work());
        else
            work();
    }
}
