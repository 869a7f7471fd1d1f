namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>Everything the wizard needs to say to or ask of the operator.</summary>
/// <remarks>
/// When <see cref="IsInteractive"/> is <c>false</c> no operator can answer, so nothing that
/// runs unattended may depend on one.
/// </remarks>
public interface IPrompt
{
    /// <summary><c>true</c> only when a human can answer.</summary>
    bool IsInteractive { get; }

    /// <summary>Ask for a value. <paramref name="key"/> names the field so the answer can be recorded.</summary>
    string Text(string key, string label, string defaultValue = "", bool allowEmpty = false);

    /// <summary>Read a secret.</summary>
    string Secret(string key, string label, bool allowEmpty = false);

    /// <summary>Yes/no, with a default.</summary>
    bool Confirm(string key, string label, bool defaultValue);

    /// <summary>Pick one of a known set.</summary>
    string Choose(string key, string label, IReadOnlyList<Choice> choices, string preselected = "");

    /// <summary>Every answer consumed, keyed by the name passed above.</summary>
    IReadOnlyDictionary<string, string> Answers { get; }
}
