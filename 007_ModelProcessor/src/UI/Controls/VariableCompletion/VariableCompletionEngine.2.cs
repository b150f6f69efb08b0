/*
 * Static helpers behind variable autocompletion. They find the token being typed just before the
 * caret, list the catalog items that match it, and splice a chosen item into the text.
 * TryGetCompletionSpan scans backward to the nearest trigger character. FindItems filters that
 * query by mode and sorts the result. Apply returns the new text and caret position. The item
 * record resolves its category and description labels through application resources, falling back
 * to the raw key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelProcessor.UI.Controls.VariableCompletion;

public static class VariableCompletionEngine
{
    private static readonly char[] TriggerCharacters = ['@', '%', '$', '§'];

    public static bool IsTriggerCharacter(char character) => TriggerCharacters.Contains(character);

    /// <summary>
    /// Example: for text "a $$x" with caret 5, the scan passes 'x' and meets '$' at 3. The '$' at 2
    /// widens the start to 2, giving query "$$x" with length 3, if some item starts with it.
    /// Whitespace before a trigger, or caret 0, returns false. The nearest trigger decides: if it
    /// has no match, the scan stops without looking further back.
    /// </summary>
    public static bool TryGetCompletionSpan(string text, int caretOffset, out VariableCompletionSpan span)
    {
        span = default;
        if (caretOffset < 0 || caretOffset > text.Length)
        {
            return false;
        }

        for (var start = caretOffset - 1; start >= 0; start--)
        {
            var character = text[start];
            if (char.IsWhiteSpace(character))
            {
                return false;
            }

            if (!IsTriggerCharacter(character))
            {
                continue;
            }

            var replacementStart = start;
            if (character == '$' && start > 0 && text[start - 1] == '$')
            {
                replacementStart = start - 1;
            }

            var query = text[replacementStart..caretOffset];
            var hasPotentialMatch = VariableCompletionCatalog.Items.Any(
                item => item.Text.StartsWith(query, StringComparison.OrdinalIgnoreCase));
            if (!hasPotentialMatch)
            {
                return false;
            }

            span = new VariableCompletionSpan(replacementStart, caretOffset - replacementStart, query);
            return true;
        }

        return false;
    }

    public static IReadOnlyList<VariableCompletionItem> FindItems(string text, int caretOffset, VariableCompletionMode mode)
    {
        if (!TryGetCompletionSpan(text, caretOffset, out var span))
        {
            return [];
        }

        // Sorted by translated category, using the default string comparer, then by text ignoring
        // case.
        return VariableCompletionCatalog.GetItems(mode)
            .Where(item => item.Text.StartsWith(span.Query, StringComparison.OrdinalIgnoreCase))
            .OrderBy(item => item.Category)
            .ThenBy(item => item.Text, StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }

    /// <summary>
    /// Example: text "a $$x b", span start 2 and length 3, completion "$$xyz" gives "a $$xyz b"
    /// with caret 7, just after the inserted text.
    /// </summary>
    public static VariableCompletionResult Apply(string text, VariableCompletionSpan span, string completionText)
    {
        var updatedText = text[..span.Start] + completionText + text[(span.Start + span.Length)..];
        return new VariableCompletionResult(updatedText, span.Start + completionText.Length);
    }
}

public sealed record VariableCompletionItem(
    string Text,
    string CategoryKey,
    string DescriptionKey,
    VariableCompletionMode Modes,
    string? Aliased = null)
{
    public string Category => GetTranslation(CategoryKey);

    public string Description => GetTranslation(DescriptionKey);

    /// <summary>
    /// With no running application or no resource under the key, the key itself is shown.
    /// </summary>
    private static string GetTranslation(string key)
    {
        return System.Windows.Application.Current?.TryFindResource(key)?.ToString() ?? key;
    }
}
