/*
 * Defines the data the completion code passes around: a flag set of editor modes, an immutable
 * catalog item, and a text wrapper that looks up its display string in application resources on
 * each read.
 */
using System;
using System.Windows.Media;

namespace ModelProcessor.UI.Controls.VariableCompletion
{
    /// <summary>
    /// Flags can be combined; All is 7, and an item applies to a mode when the two share a bit.
    /// </summary>
    [Flags]
    public enum VariableCompletionMode
    {
        Part = 1,
        Assembly = 2,
        Drawing = 4,
        All = Part | Assembly | Drawing,
    }

    public sealed class VariableCompletionItem
    {
        public VariableCompletionItem(
            string variable,
            string categoryResourceKey,
            string descriptionResourceKey,
            VariableCompletionMode modes,
            string? canonicalVariable = null,
            bool isPreferred = false)
        {
            Variable = variable;
            Category = new LocalizedCompletionText(categoryResourceKey);
            Description = new LocalizedCompletionText(descriptionResourceKey);
            Modes = modes;
            CanonicalVariable = canonicalVariable;
            IsPreferred = isPreferred;
        }

        public string Variable { get; }

        public LocalizedCompletionText Category { get; }

        public LocalizedCompletionText Description { get; }

        public VariableCompletionMode Modes { get; }

        public string? CanonicalVariable { get; }

        public bool IsPreferred { get; }

        /// <summary>
        /// The text that is actually inserted: an alias inserts its canonical variable, and other
        /// items insert their own spelling.
        /// </summary>
        public string Text => CanonicalVariable ?? Variable;

        /// <summary>
        /// Searching uses the item's own spelling, so an alias is found by what the user types even
        /// though it inserts the canonical form.
        /// </summary>
        public string SearchText => Variable;

        /// <summary>
        /// Maps a category resource key to a color resource key; any key not listed falls back to
        /// "VariableCompletion.Default".
        /// </summary>
        public string CategoryColorResourceKey => Category.ResourceKey switch
        {
            "VariableCompletion_Category_StringOperation" => "VariableCompletion.StringOperation",
            "VariableCompletion_Category_CombinedView" => "VariableCompletion.CombinedView",
            "VariableCompletion_Category_Drawing" => "VariableCompletion.Drawing",
            "VariableCompletion_Category_PathDirectory" => "VariableCompletion.PathDirectory",
            "VariableCompletion_Category_ModelInformation" => "VariableCompletion.ModelInformation",
            "VariableCompletion_Category_ProcessingContext" => "VariableCompletion.ProcessingContext",
            "VariableCompletion_Category_Regeneration" => "VariableCompletion.Regeneration",
            "VariableCompletion_Category_DateTime" => "VariableCompletion.DateTime",
            "VariableCompletion_Category_ModelProcessorInternal" => "VariableCompletion.ModelProcessorInternal",
            "VariableCompletion_Category_WindchillWorker" => "VariableCompletion.WindchillWorker",
            "VariableCompletion_Category_ParameterOperation" => "VariableCompletion.ParameterOperation",
            "VariableCompletion_Category_UserVariable" => "VariableCompletion.UserVariable",
            "VariableCompletion_Category_Environment" => "VariableCompletion.Environment",
            _ => "VariableCompletion.Default",
        };
    }

    /// <summary>
    /// Resource-key backed text.
    /// </summary>
    public sealed class LocalizedCompletionText
    {
        public LocalizedCompletionText(string resourceKey) => ResourceKey = resourceKey;

        public string ResourceKey { get; }

        public string Value
        {
            get
            {
                // Resolved on every read, so later resource changes show up. Without a running
                // application, or when the resource is missing, not a string or blank, the key
                // itself is shown.
                object? resource = System.Windows.Application.Current?.TryFindResource(ResourceKey);
                return resource is string text && !string.IsNullOrWhiteSpace(text)
                    ? text
                    : ResourceKey;
            }
        }

        /// <summary>
        /// Returns the resolved text, so showing the object as plain text displays Value rather
        /// than the type name.
        /// </summary>
        public override string ToString() => Value;
    }
}
