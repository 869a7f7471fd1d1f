using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// Finds the bridge-config.json the service reads. The service loads it from its own folder (the
/// folder of its exe), so that folder comes first; the tool's own folder and the current folder
/// follow. A path given on the command line is taken as it is.
/// </summary>
internal static class BridgeConfigLocator
{
    public const string FileName = "bridge-config.json";

    private const string ServiceName = "TelvonexPastelBridge";

    /// <summary>
    /// The file chosen. <see cref="Path"/> is set even when nothing was found, to the place the
    /// file was first looked for. <see cref="Shadowed"/> lists other copies that were found but
    /// are not the one the service reads.
    /// </summary>
    public sealed record Location(bool Exists, string Path, string Source, IReadOnlyList<string> Shadowed);

    public static Location Resolve(string? requested) =>
        Resolve(requested, ServiceFolder(), AppContext.BaseDirectory, Environment.CurrentDirectory);

    internal static Location Resolve(string? requested, string? serviceFolder, string toolFolder, string currentFolder)
    {
        if (!string.IsNullOrWhiteSpace(requested))
        {
            var path = System.IO.Path.GetFullPath(requested!.Trim());
            // A folder stands for the bridge-config.json inside it.
            if (Directory.Exists(path)) path = System.IO.Path.Combine(path, FileName);
            return new Location(File.Exists(path), path, "the path given on the command line", Array.Empty<string>());
        }

        var candidates = new List<(string Path, string Source)>();
        if (!string.IsNullOrWhiteSpace(serviceFolder))
            candidates.Add((System.IO.Path.Combine(serviceFolder!, FileName), $"the {ServiceName} service's folder"));
        candidates.Add((System.IO.Path.Combine(toolFolder, FileName), "this tool's folder"));
        candidates.Add((System.IO.Path.Combine(currentFolder, FileName), "the current folder"));

        // One entry per file, however many ways it was reached.
        var distinct = candidates
            .Select(c => (Path: System.IO.Path.GetFullPath(c.Path), c.Source))
            .GroupBy(c => c.Path, StringComparer.OrdinalIgnoreCase)
            .Select(g => g.First())
            .ToList();

        var found = distinct.Where(c => File.Exists(c.Path)).ToList();
        if (found.Count == 0)
            return new Location(false, distinct[0].Path, distinct[0].Source, Array.Empty<string>());

        return new Location(true, found[0].Path, found[0].Source, found.Skip(1).Select(c => c.Path).ToList());
    }

    /// <summary>
    /// The folder of the installed service's exe, from its registered image path; null when the
    /// service is not registered or the registry cannot be read.
    /// </summary>
    private static string? ServiceFolder()
    {
        try
        {
            using var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceName);
            var image = key?.GetValue("ImagePath") as string;
            if (string.IsNullOrWhiteSpace(image)) return null;
            image = Environment.ExpandEnvironmentVariables(image!.Trim());
            // The image path may be quoted and may carry arguments after the exe.
            var exe = image.StartsWith("\"")
                ? image.Substring(1, Math.Max(0, image.IndexOf('"', 1) - 1))
                : image.Split(' ')[0];
            return System.IO.Path.GetDirectoryName(exe);
        }
        catch
        {
            return null;
        }
    }
}
