using System;
using System.Collections.Generic;
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>One selectable value and the text shown for it.</summary>
public sealed record Choice(string Value, string Display, string Note = "");

/// <summary>
/// A question whose answer is absent from an unattended document. A document that omits a
/// requested value has FAILED to supply one, so the run stops and names the value.
/// </summary>
public sealed class MissingAnswerException : Exception
{
    /// <summary>
    /// The key is kept separately so the pipeline can name exactly what to add to the answers file.
    /// </summary>
    public MissingAnswerException(string key, string label)
        : base($"Unattended run has no answer for '{key}' ({label}). Add it to the answers file and re-run.")
        => Key = key;

    public string Key { get; }
}

#if CONFIGTOOL_COPIES // IPrompt built from IPrompt.cs
/// <summary>
/// Every question the wizard asks goes through here. A production run reads a Spectre prompt
/// per value; an unattended run reads a document of fixed answers; a test reads a queue it
/// wrote itself. Keeping the wizard behind this boundary is what makes it testable at all.
/// </summary>
public interface IPrompt
{
    /// <summary>
    /// Key is the stable name an answers file uses; label is only the text shown to a person.
    /// </summary>
    string Text(string key, string label, string defaultValue = "", bool allowEmpty = false);
    string Secret(string key, string label, bool allowEmpty = false);
    bool Confirm(string key, string label, bool defaultValue);
    string Choose(string key, string label, IReadOnlyList<Choice> choices, string preselected = "");
    bool IsInteractive { get; }
}
#endif
