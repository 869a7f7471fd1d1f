using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// Reads a value that is already configured, for reuse.
/// </summary>
public sealed class ExistingValue
{
    private ExistingValue(bool present, string plaintext, string display)
    {
        IsPresent = present;
        Plaintext = plaintext;
        Display = display;
    }

    /// <summary>True when a readable value is configured here.</summary>
    public bool IsPresent { get; }

    /// <summary>The readable plaintext, or empty when unset or unreadable.</summary>
    public string Plaintext { get; }

    /// <summary>
    /// What to show the operator. For secrets this is never the plaintext — only whether it is
    /// set, and whether it is readable on this machine.
    /// </summary>
    public string Display { get; }

    /// <summary>A non-secret path-like value: the raw configured string.</summary>
    public static ExistingValue Plain(System.Text.Json.Nodes.JsonObject root, string key)
    {
        // GetValue<string> throws if the configured value is not a JSON string.
        var raw = root["Pastel"]?[key]?.GetValue<string>() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(raw)) return new ExistingValue(false, string.Empty, "(not set)");
        return new ExistingValue(true, raw, raw);
    }

    /// <summary>
    /// A DPAPI-protected value. A value that cannot be decrypted on this machine is shown as
    /// stored but not readable, rather than as not set.
    /// </summary>
    public static ExistingValue Secret(System.Text.Json.Nodes.JsonObject root, string key)
    {
        var raw = root["Pastel"]?[key]?.GetValue<string>() ?? string.Empty;

        // A placeholder is shown as not set, not as unreadable.
        if (string.IsNullOrWhiteSpace(raw) || DpapiSecret.IsUnusablePlaceholder(raw))
            return new ExistingValue(false, string.Empty, "(not set)");

        string plaintext;
        try
        {
            // Any decryption failure, such as a value protected under another user or machine, is
            // treated as present but unusable.
            plaintext = DpapiSecret.Decrypt(raw);
        }
        catch
        {
            return new ExistingValue(false, string.Empty, "(stored, but not readable on this machine)");
        }

        // A value that decrypts to empty is reported as not set.
        return string.IsNullOrEmpty(plaintext)
            ? new ExistingValue(false, string.Empty, "(not set)")
            : new ExistingValue(true, plaintext, "(stored)");
    }

    /// <summary>
    /// The reuse prompt shown before a secret or path-like value.
    ///
    /// Never leads with a one-key confirm that could destroy a working value: the decision is an
    /// explicit choice, and the proposed default is always to keep what is there.
    /// </summary>
    public static ReuseDecision Ask(IPrompt prompt, string key, string label, ExistingValue existing, string keepLabel)
    {
        if (!existing.IsPresent)
        {
            // Nothing is lost by answering, so a simple yes/no stands: without a value there is
            // nothing to protect, and skipping is always a legitimate choice.
            return prompt.Confirm(key + ".enter", label, true) ? ReuseDecision.Replace : ReuseDecision.Skip;
        }

        var choice = prompt.Choose(key + ".action", label, new[]
        {
            new Choice("keep",    "Keep what is configured — " + keepLabel),
            new Choice("replace", "Enter a new value"),
            new Choice("clear",   "Clear it", "the bridge will run without it"),
        }, "keep");

        // Any unexpected value falls back to Keep, so a bad replayed answer never clears a working
        // value.
        return choice switch
        {
            "replace" => ReuseDecision.Replace,
            "clear"   => ReuseDecision.Clear,
            _         => ReuseDecision.Keep,
        };
    }
}
