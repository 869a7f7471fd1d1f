using System;
using System.Diagnostics;
using System.Reflection;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// What the tool identifies itself as: the executing assembly's informational version, else its
/// file version, else its assembly version.
/// </summary>
public static class ToolVersion
{
    public static string Current => Value.Value;

    /// <summary>
    /// Falls back from informational version to file version to assembly version, and finally to
    /// "unknown".
    /// </summary>
    private static string Resolve()
    {
        try
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            string? informational = assembly
                .GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            if (!string.IsNullOrWhiteSpace(informational))
                return informational;

            // An empty Location string is possible for some assemblies; the surrounding catch
            // returns "unknown" if this throws.
            string fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
            if (!string.IsNullOrWhiteSpace(fileVersion))
                return fileVersion;

            return assembly.GetName().Version?.ToString() ?? "unknown";
        }
        catch
        {
            // Never let an unreadable version stamp fail a run.
            return "unknown";
        }
    }

    /// <summary>
    /// Resolved once on first use and cached for the rest of the process.
    /// </summary>
    private static readonly Lazy<string> Value = new(Resolve);
}
