namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// Repeat-run backups of the configuration file.
/// </summary>
public static class ConfigBackup
{
    /// <summary>Backups are kept in their own folder beside the configuration file, so none is
    /// mistaken for live configuration.</summary>
    public const string FolderName = "config-backups";

    /// <summary>Keep this many backups; older ones are deleted after each new one is written.</summary>
    public const int Keep = 5;

    /// <summary>
    /// Caps the search at 100 suffixes per millisecond stamp before giving up.
    /// </summary>
    private const int MaxNameAttempts = 100;

    public static string FolderFor(string configPath) =>
        Path.Combine(Path.GetDirectoryName(Path.GetFullPath(configPath)) ?? ".", FolderName);

    /// <summary>Copies the file that is being replaced. Never mutates the original.</summary>
    public static string Create(string configPath) => Create(configPath, DateTime.Now);

    /// <summary>
    /// The timestamp is to the millisecond because repeat runs can land inside a single second.
    /// Candidate names are copied to without overwriting: a name that another run has just taken
    /// is skipped and the next suffix tried.
    /// </summary>
    public static string Create(string configPath, DateTime stamp)
    {
        var folder = FolderFor(configPath);
        // Creates the folder on first use; this does nothing when it already exists.
        Directory.CreateDirectory(folder);

        var stem = Path.Combine(folder,
            $"{Path.GetFileName(configPath)}.bak-{stamp:yyyyMMdd-HHmmss-fff}");

        // Continue after the highest suffix already used for this stamp.
        int next = HighestAttempt(stem) + 1;
        for (int n = next; n < next + MaxNameAttempts; n++)
        {
            // Attempt 1 is the bare stem and later attempts add a suffix, e.g. stamp plus "-002"
            // for the second.
            var path = n == 1 ? stem : $"{stem}-{n:D3}";
            try
            {
                // Because overwrite is false, two runs racing for one name cannot clobber each
                // other's copy.
                File.Copy(configPath, path, overwrite: false);
            }
            catch (IOException) when (File.Exists(path))
            {
                continue;                          // another run won this exact name; take the next
            }

            // Pruning only happens after a successful copy, so a failed backup never deletes older
            // ones.
            Prune(configPath);
            return path;
        }

        throw new IOException($"Could not create a backup of '{configPath}': {MaxNameAttempts} candidate names in " +
            $"'{folder}' were all taken.");
    }

    /// <summary>The highest attempt number already used for <paramref name="stem"/>: 0 when the
    /// stem itself is free, 1 for the bare name, n for <c>stem-{n:D3}</c>. Counted from the
    /// directory listing so the caller works out the next suffix exactly once.</summary>
    private static int HighestAttempt(string stem)
    {
        var folder = Path.GetDirectoryName(stem);
        if (folder == null || !Directory.Exists(folder)) return 0;

        int highest = 0;
        foreach (var existing in Directory.GetFiles(folder, Path.GetFileName(stem) + "*"))
        {
            // Directory.GetFiles returns full paths, so comparing with the full stem identifies
            // the bare name.
            if (string.Equals(existing, stem, StringComparison.OrdinalIgnoreCase))
            {
                highest = Math.Max(highest, 1);
                continue;
            }
            var tail = Path.GetFileName(existing).Substring(Path.GetFileName(stem).Length);
            // Only "-" followed by a number counts; e.g. "-007" gives 7 and any other tail is
            // ignored.
            if (tail.Length > 1 && tail[0] == '-' && int.TryParse(tail.Substring(1), out var n) && n > highest)
                highest = n;
        }
        return highest;
    }

    /// <summary>Newest first. The suffix is the zero-padded attempt number, so a same-millisecond
    /// batch sorts newest-attempt-first too (<c>-002</c> before the bare name).</summary>
    public static IReadOnlyList<string> List(string configPath)
    {
        var folder = FolderFor(configPath);
        if (!Directory.Exists(folder)) return Array.Empty<string>();

        // The stamp is yyyyMMdd-HHmmss-fff, so ordinal descending order is newest first.
        return Directory.GetFiles(folder, Path.GetFileName(configPath) + ".bak-*")
            .OrderByDescending(f => f, StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    /// <summary>Deletes backups beyond <see cref="Keep"/>; returns how many were removed.</summary>
    public static int Prune(string configPath)
    {
        int removed = 0;
        foreach (var old in List(configPath).Skip(Keep))
        {
            // A file that cannot be deleted is not counted, so the result can fall short of the
            // excess.
            try { File.Delete(old); removed++; }
            catch { /* a locked backup is left in place */ }
        }
        return removed;
    }

    /// <summary>The most recent backup, or null when there is none.</summary>
    public static string? MostRecent(string configPath) => List(configPath).FirstOrDefault();
}
