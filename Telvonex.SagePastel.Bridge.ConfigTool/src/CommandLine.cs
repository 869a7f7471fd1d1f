/*
 * Turns the tool's argument array into a flat set of switches and paths, and prints the help
 * screen. Parse walks the arguments once, setting one field per recognised switch; `--answers`
 * consumes the next argument as its value, and any other argument not starting with a dash becomes
 * the config path. After the loop, a non-empty answers path forces unattended mode. PrintHelp
 * writes fixed Spectre.Console markup, with one escaped directory path built in.
 */
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

internal static class CommandLine
{
    /// <summary>
    /// Parse sets each flag on its own, so several can be true together; nothing in this class
    /// chooses between them.
    /// </summary>
    internal sealed class Options
    {
        public bool DryRunOnly;
        public bool FundsOnly;
        public bool LicenceOnly;
        public bool AgentOnly;
        public bool BrowseOnly;
        public bool CounterOnly;
        public bool Unattended;
        public bool ShowHelp;
        public bool ShowVersion;
        /// <summary>
        /// Stays empty when no bare path argument is given; with several, the last one wins.
        /// </summary>
        public string ConfigPath = string.Empty;
        /// <summary>
        /// Stays empty when `--answers` is absent or is the final argument with no value after it.
        /// </summary>
        public string AnswersPath = string.Empty;
    }

    public static Options Parse(string[] args)
    {
        var options = new Options();
        for (var i = 0; i < args.Length; i++)
        {
            // Matching ignores case because the switch is lowercased with the invariant culture,
            // so `--HELP` matches too. Paths are still taken from `args[i]` in their original
            // casing.
            switch (args[i].ToLowerInvariant())
            {
                case "--help":
                case "-h":
                case "-?":
                    options.ShowHelp = true;
                    break;
                case "-v":
                case "--version":
                    options.ShowVersion = true;
                    break;
                case "--dry-run":
                    options.DryRunOnly = true;
                    break;
                case "--funds":
                    options.FundsOnly = true;
                    break;
                case "--licence":
                case "--license":
                    options.LicenceOnly = true;
                    break;
                case "--agent":
                    options.AgentOnly = true;
                    break;
                case "--browse":
                    options.BrowseOnly = true;
                    break;
                case "--counter":
                    options.CounterOnly = true;
                    break;
                case "--unattended":
                    options.Unattended = true;
                    break;
                case "--answers":
                    // When `--answers` is the last argument, nothing is consumed, AnswersPath
                    // stays empty and Unattended is not implied.
                    if (i + 1 < args.Length)
                    {
                        // The pre-increment consumes the value, so the loop does not see it again
                        // as a config path. For example, `--answers a.json cfg.json` gives
                        // AnswersPath `a.json` and ConfigPath `cfg.json`.
                        options.AnswersPath = args[++i];
                    }
                    break;
                default:
                    // Unrecognised arguments starting with a dash are dropped without any message.
                    // Note that a path that itself begins with `-` can never become ConfigPath.
                    if (!args[i].StartsWith("-")) options.ConfigPath = args[i];
                    break;
            }
        }
        // Pointing the tool at a prepared answer file is a strong signal the
        // operator wants it to run without prompting.
        if (!string.IsNullOrEmpty(options.AnswersPath))
        {
            options.Unattended = true;
        }
        return options;
    }

    public static void PrintHelp()
    {
        // Text in square brackets is Spectre markup, so the green and grey tags style the output.
        // A literal bracket in any of these strings would need doubling to print.
        AnsiConsole.MarkupLine("[bold]Telvonex Sage Pastel Bridge — configuration tool[/]\n");
        AnsiConsole.MarkupLine("  [green]<no arguments>[/]          a menu of what is configured and what to do — the wizard on a fresh install");
        AnsiConsole.MarkupLine("  [green]--dry-run[/]               diagnose the installed configuration; changes nothing");
        AnsiConsole.MarkupLine("  [green]--funds[/]                 change the per-fund routing only, then restart the service");
        AnsiConsole.MarkupLine("  [green]--licence[/]               keep, replace or clear the SDK licence only");
        AnsiConsole.MarkupLine("  [green]--agent[/]                 change the Evolution agent only");
        AnsiConsole.MarkupLine("  [green]--browse[/]                show funds, receipt codes and accounts; changes nothing");
        AnsiConsole.MarkupLine("  [green]--counter[/]               check counter receipt routes against their GL legs and the matching mode");
        AnsiConsole.MarkupLine("                          against how the ledger is kept (open-item or balance brought forward); changes nothing");
        AnsiConsole.MarkupLine("  [green]--answers <file>[/]        run unattended from an answers file");
        AnsiConsole.MarkupLine("  [green]--unattended[/]            run without prompts (implied by --answers)");
        AnsiConsole.MarkupLine("  [green]--version[/]               print this tool's version and exit");
        AnsiConsole.MarkupLine("  [green]<path>[/]                  use a bridge-config.json other than the default\n");
        AnsiConsole.MarkupLine("[grey]--funds reads the installed SQL, company and currency settings and asks only about[/]");
        AnsiConsole.MarkupLine("[grey]funds. It backs up the config, writes, restarts, and offers to roll back. Use it to[/]");
        AnsiConsole.MarkupLine("[grey]add a fund, retire one, or repoint an account without walking the whole wizard.[/]");
        AnsiConsole.MarkupLine("[grey]Verify afterwards with tools\\sql\\33-unipay-code-verification.sql.[/]\n");
        AnsiConsole.MarkupLine("[grey]--dry-run rehearses a real receipt against the live SDK and stops before posting.[/]");
        // The directory comes from a value, so it is escaped to stop any brackets in the path from
        // being read as style tags.
        AnsiConsole.MarkupLine($"[grey]It writes a trace to {Markup.Escape(Wizard.DryRunArtefact.Directory)}.[/]");
        AnsiConsole.MarkupLine("[grey]Send the .json when reporting a problem; it carries no secrets.[/]\n");
        AnsiConsole.MarkupLine("[grey]Secrets in an answers file are environment-variable references (env:NAME),[/]");
        AnsiConsole.MarkupLine("[grey]never values — set them in the environment running the tool.[/]\n");
        AnsiConsole.MarkupLine("[bold]Before configuring a new council[/]");
        AnsiConsole.MarkupLine("[grey]Read-only SQL probes install beside this tool, in sql\\. Run 31 then 32 to[/]");
        AnsiConsole.MarkupLine("[grey]find the clearing accounts and settle how funds route, then configure:[/]");
        AnsiConsole.MarkupLine("  [green].\\Run-EvolutionProbes.ps1 -Server <server> -Databases <db> -Only 31,32[/]");
        AnsiConsole.MarkupLine("[grey]sql\\README.md lists what every probe answers.[/]");
    }
}
