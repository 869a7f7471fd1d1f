/*
 * Asks the operator questions through Spectre.Console and records each non-secret answer under its
 * key, so the run can be read back from Answers afterwards. Text, Confirm and Choose store what
 * they return. Secret returns the typed value but never stores it. Choose moves the proposed value
 * to the top of the list, marks it, and maps the chosen display string back to its value.
 */
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>Interactive <see cref="IPrompt"/> backed by Spectre.Console.</summary>
public sealed class ConsolePrompt : IPrompt
{
    /// <summary>
    /// Keys are compared ignoring case, so asking the same key twice, in any casing, keeps only the
    /// last answer.
    /// </summary>
    private readonly Dictionary<string, string> _answers = new(StringComparer.OrdinalIgnoreCase);

    public bool IsInteractive => true;
    public IReadOnlyDictionary<string, string> Answers => _answers;

    public string Text(string key, string label, string defaultValue = "", bool allowEmpty = false)
    {
        var prompt = new TextPrompt<string>(label);
        if (!string.IsNullOrEmpty(defaultValue)) prompt.DefaultValue(defaultValue);
        if (allowEmpty) prompt.AllowEmpty();

        // The answer is trimmed before it is stored, so the recorded value and the returned value
        // are the same string.
        var answer = AnsiConsole.Prompt(prompt).Trim();
        _answers[key] = answer;
        return answer;
    }

    public string Secret(string key, string label, bool allowEmpty = false)
    {
        var prompt = new TextPrompt<string>(label).Secret();
        if (allowEmpty) prompt.AllowEmpty();

        // Deliberately not recorded.
        return AnsiConsole.Prompt(prompt);
    }

    public bool Confirm(string key, string label, bool defaultValue)
    {
        var answer = AnsiConsole.Confirm(label, defaultValue);
        // A boolean is stored as the text "true" or "false". This is the same form AnswerFile.Load
        // produces when it reads a JSON boolean back.
        _answers[key] = answer ? "true" : "false";
        return answer;
    }

    public string Choose(string key, string label, IReadOnlyList<Choice> choices, string preselected = "")
    {
        if (choices.Count == 0)
            throw new ArgumentException("A selection needs at least one choice.", nameof(choices));

        var ordered = choices.ToList();
        // FindIndex returns -1 when no value matches, and 0 when the match is already first; in
        // both cases the order is left as given.
        var selectable = ordered.FindIndex(c => string.Equals(c.Value, preselected, StringComparison.OrdinalIgnoreCase));
        if (selectable > 0)
        {
            var proposed = ordered[selectable];
            ordered.RemoveAt(selectable);
            ordered.Insert(0, proposed);
        }

        var control = new SelectionPrompt<string>()
            .Title(label)
            .PageSize(12);

        var byDisplay = new Dictionary<string, string>();
        foreach (var choice in ordered)
        {
            var marker = string.Equals(choice.Value, preselected, StringComparison.OrdinalIgnoreCase) ? "  [grey](proposed)[/]" : string.Empty;
            // Markup.Escape stops square brackets in display or note text from being read as
            // Spectre markup, while the grey tags added here stay live.
            var note = string.IsNullOrEmpty(choice.Note) ? string.Empty : "  [grey]" + Markup.Escape(choice.Note) + "[/]";
            var display = Markup.Escape(choice.Display) + marker + note;
            byDisplay[display] = choice.Value;
            control.AddChoice(display);
        }

        var picked = AnsiConsole.Prompt(control);
        // The prompt returns the decorated display string, not the value, so the value is looked
        // up through byDisplay.
        var value = byDisplay[picked];
        _answers[key] = value;
        return value;
    }
}
