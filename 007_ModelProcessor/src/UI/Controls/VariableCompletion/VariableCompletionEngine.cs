/*
 * Finds the partly typed variable before the caret, matches it against the catalog for the current
 * mode, and splices the chosen completion into the text. TryGetCompletionSpan locates the span,
 * FindItems filters, ranks and caps the matches, and Apply rebuilds the string for editors that
 * replace their whole text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelProcessor.UI.Controls.VariableCompletion
{
    /// <summary>
    /// Start and Length are character offsets into the text; Query is the span's text, beginning
    /// with its marker character.
    /// </summary>
    public readonly record struct VariableCompletionSpan(
        int Start,
        int Length,
        string Query);

    public readonly record struct VariableCompletionResult(
        string Text,
        int CaretOffset);

    public static class VariableCompletionEngine
    {
        public static bool TryGetCompletionSpan(
            string? text,
            int caretOffset,
            out VariableCompletionSpan span)
        {
            string source = text ?? string.Empty;
            // Null text counts as empty and an out-of-range caret is clamped, so the indexing
            // below stays inside the string.
            caretOffset = Math.Clamp(caretOffset, 0, source.Length);

            for (int index = caretOffset - 1; index >= 0; index--)
            {
                char current = source[index];
                if (char.IsWhiteSpace(current))
                {
                    break;
                }

                if (current != '$' && current != '@' && current != '%' && current != '§')
                {
                    continue;
                }

                if (source.AsSpan(index + 1, caretOffset - index - 1).IndexOf(current) >= 0)
                {
                    break;
                }

                span = new VariableCompletionSpan(index, caretOffset - index, source[index..caretOffset]);
                return true;
            }

            span = default;
            return false;
        }

        public static IReadOnlyList<VariableCompletionItem> FindItems(
            string? text,
            int caretOffset,
            VariableCompletionMode mode)
        {
            if (!TryGetCompletionSpan(text, caretOffset, out var span))
            {
                return Array.Empty<VariableCompletionItem>();
            }

            var catalogItems = VariableCompletionCatalog.GetItems(mode);
            if (span.Query.Length == 0)
            {
                return Array.Empty<VariableCompletionItem>();
            }

            // Matching is a case-insensitive substring test on the variable's own spelling, marker
            // included.
            var matches = catalogItems
                .Where(item => item.SearchText.Contains(span.Query, StringComparison.OrdinalIgnoreCase))
                .Distinct()
                .ToArray();

            IEnumerable<VariableCompletionItem> ordered =
                matches.Select(item => new
                {
                    Item = item,
                    Rank = Rank(span.Query, item),
                    Representative = string.IsNullOrEmpty(item.CanonicalVariable)
                        ? item
                        : matches.FirstOrDefault(candidate =>
                            string.IsNullOrEmpty(candidate.CanonicalVariable) &&
                            candidate.Category == item.Category &&
                            candidate.Description == item.Description &&
                            (candidate.Modes & item.Modes) != 0),
                })
                .Where(candidate => candidate.Representative != null)
                .GroupBy(candidate => candidate.Representative!)
                .Select(group => group.OrderBy(candidate => candidate.Rank).ThenByDescending(candidate => candidate.Item.IsPreferred).First())
                .OrderBy(candidate => candidate.Rank)
                .ThenByDescending(candidate => candidate.Representative!.IsPreferred)
                .ThenBy(candidate => candidate.Representative!.Category.Value, StringComparer.OrdinalIgnoreCase)
                .ThenBy(candidate => candidate.Representative!.Description.Value, StringComparer.OrdinalIgnoreCase)
                .Select(candidate => candidate.Representative!);

            // At most twelve items are returned, ordered by rank, then preferred items first, then
            // category and description text compared case-insensitively.
            return ordered.Take(12).ToArray();
        }

        /// <summary>
        /// Removes the span and inserts the completion at its start; the caret offset is the start
        /// plus the completion length.
        /// </summary>
        public static VariableCompletionResult Apply(
            string? text,
            VariableCompletionSpan span,
            string completion)
        {
            string source = text ?? string.Empty;
            return new VariableCompletionResult(
                source.Remove(span.Start, span.Length).Insert(span.Start, completion),
                span.Start + completion.Length);
        }

        private static int Rank(string query, VariableCompletionItem item)
        {
            string comparableQuery = query.TrimStart('$', '@', '%', '§');
            string searchKey = item.Variable.TrimStart('$', '@', '%', '§');
            if (searchKey.StartsWith(comparableQuery, StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            if (searchKey.Contains(comparableQuery, StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }

            return item.SearchText.IndexOf(query, StringComparison.OrdinalIgnoreCase);
        }
    }
}
