using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// A recorded run of the wizard, keyed so that <c>--unattended</c> can replay it.
///
/// Secrets are stored as <c>env:NAME</c> references, so the file never holds one.
/// </summary>
public static class AnswerFile
{
    /// <summary>Answer key → environment variable it is loaded from when unattended.</summary>
    public static readonly IReadOnlyDictionary<string, string> SecretKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        ["sql.password"]      = "TELVONEX_SAGE_SQL_PASSWORD",
        ["licence.serial"]    = "TELVONEX_SAGE_LICENCE_SERIAL",
        ["licence.authkey"]   = "TELVONEX_SAGE_LICENCE_AUTHKEY",
        ["agent.password"]    = "TELVONEX_SAGE_AGENT_PASSWORD",
    };

    /// <summary>Reads answers from a file written by a previous run (or by hand).</summary>
    public static Dictionary<string, string> Load(string path)
    {
        var answers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var doc = JsonNode.Parse(File.ReadAllText(path)) as JsonObject
            ?? throw new InvalidOperationException($"'{path}' is not a JSON object.");

        // The file may be bare ("sql.server": "PASTEL", ...) or wrapped under "answers".
        var source = doc["answers"] as JsonObject ?? doc;
        // A later key that differs only by case overwrites an earlier one, because the dictionary
        // ignores case.
        foreach (var pair in source)
        {
            // JSON null entries are dropped, so a null answer reads the same as an absent one.
            if (pair.Value is null) continue;
            // Strings keep their exact text; a number such as 1433 becomes "1433" and true becomes
            // "true".
            answers[pair.Key] = pair.Value is JsonValue v && v.TryGetValue<string>(out var s)
                ? s
                : pair.Value.ToJsonString().Trim('"');       // numbers and booleans → text
        }
        return answers;
    }

    /// <summary>
    /// Writes the run out as answers. Secrets are replaced by their <c>env:NAME</c> reference;
    /// everything else is a plain value the operator already decided on.
    /// </summary>
    public static void Save(string path, IReadOnlyDictionary<string, string> answers)
    {
        var flat = new JsonObject();
        // Sorted so repeated saves of the same answers produce files that compare cleanly.
        foreach (var pair in answers.OrderBy(k => k.Key, StringComparer.OrdinalIgnoreCase))
            if (!SecretKeys.ContainsKey(pair.Key))
                flat[pair.Key] = pair.Value;

        // Secret values in the answers are skipped above, whatever their case, and every secret
        // key is written as its reference even when the run never asked for it.
        foreach (var secret in SecretKeys)
            flat[secret.Key] = "env:" + secret.Value;

        var document = new JsonObject
        {
            ["$comment"]  = "Answers for Telvonex.SagePastel.Bridge.ConfigTool --unattended. Secrets are " +
                            "environment variable references and must be set in the environment running " +
                            "the tool; this file must never carry credentials.",
            ["generated"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            ["answers"]   = flat,
        };

        // Wrapped under "answers", which Load unwraps; the extra "$comment" and "generated" keys
        // never reach the answer set.
        File.WriteAllText(path, document.ToJsonString(new JsonSerializerOptions { WriteIndented = true }), Encoding.UTF8);
    }
}
