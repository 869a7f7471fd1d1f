using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// Answers every question from a document instead of a console, so the wizard can be proven on
/// a machine nobody is attending and so a new installation can be scripted from one place.
///
/// Two kinds of entry: plain strings keyed by prompt key, and secrets written as
/// <c>env:VARIABLE_NAME</c> so an answers file can be copied between councils without carrying
/// a credential.
/// </summary>
public sealed class UnattendedPrompt : IPrompt
{
    private const string EnvPrefix = "env:";

    private readonly IReadOnlyDictionary<string, string> _answers;

    public UnattendedPrompt(IReadOnlyDictionary<string, string> answers)
    {
        _answers = answers ?? throw new ArgumentNullException(nameof(answers));
    }

    public bool IsInteractive => false;

    public IReadOnlyDictionary<string, string> Answers => _answers;

    public string Text(string key, string label, string defaultValue = "", bool allowEmpty = false)
    {
        // A present entry wins even when empty, so an explicit blank answer overrides the default.
        if (_answers.TryGetValue(key, out string? value))
            return value.Trim();

        // A non-empty default serves as the answer, so an answers file need only hold values that
        // differ.
        if (!string.IsNullOrEmpty(defaultValue))
            return defaultValue;
        if (allowEmpty)
            return string.Empty;

        throw new MissingAnswerException(key, label);
    }

    public string Secret(string key, string label, bool allowEmpty = false)
    {
        // Secrets never fall back to a default; a blank entry counts as missing.
        if (!_answers.TryGetValue(key, out string? value) || string.IsNullOrWhiteSpace(value))
        {
            if (allowEmpty)
                return string.Empty;
            throw new MissingAnswerException(key, label);
        }

        // A plaintext value is refused outright rather than used, so credentials never travel
        // inside the answers file.
        if (!value.StartsWith(EnvPrefix, StringComparison.OrdinalIgnoreCase))
            throw new InvalidOperationException(
                $"Answers-file entry '{key}' holds a secret in plaintext. Use 'env:VARIABLE_NAME' and set the " +
                "variable in the environment running this tool — an answers file is copied between councils " +
                "and must not carry credentials.");

        string variable = value.Substring(EnvPrefix.Length).Trim();
        string? resolved = Environment.GetEnvironmentVariable(variable);
        // An unset or empty variable is an error unless the caller allows an empty secret.
        if (string.IsNullOrEmpty(resolved))
        {
            if (allowEmpty)
                return string.Empty;
            throw new InvalidOperationException(
                $"Answers-file entry '{key}' points at environment variable '{variable}', which is not set.");
        }

        return resolved;
    }

    public bool Confirm(string key, string label, bool defaultValue)
    {
        // An absent entry takes the caller's default; any present value other than true, yes or 1
        // means false.
        if (!_answers.TryGetValue(key, out string? value))
            return defaultValue;
        return value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)
               || value.Trim().Equals("yes", StringComparison.OrdinalIgnoreCase)
               || value.Trim() == "1";
    }

    public string Choose(string key, string label, IReadOnlyList<Choice> choices, string preselected = "")
    {
        if (_answers.TryGetValue(key, out string? value))
        {
            // Matching ignores case, but the choice's own spelling is returned so callers compare
            // against canonical values.
            Choice? match = choices.FirstOrDefault(c => string.Equals(c.Value, value.Trim(), StringComparison.OrdinalIgnoreCase));
            if (match is not null)
                return match.Value;
            throw new InvalidOperationException(
                $"Answers-file entry '{key}' is '{value}', which is not one of: {string.Join(", ", choices.Select(c => c.Value))}.");
        }

        // The preselected value stands in for an answer only when it is one of the choices.
        if (!string.IsNullOrEmpty(preselected) && choices.Any(c => string.Equals(c.Value, preselected, StringComparison.OrdinalIgnoreCase)))
            return preselected;
        throw new MissingAnswerException(key, label);
    }
}
