using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;

using CyraRel.Attributes;

using ICSharpCode.AvalonEdit.Highlighting;

using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;

using ModelProcessorControls;
using ModelProcessorControls.DataClasses;

using NLog;

using System.Collections.ObjectModel;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// Defines a rule to act on a set of files to create an import (or batch) script.
/// </summary>
[GTXmlType("Rule")]
[MPZTreeViewModel(typeof(BatchRuleVM))]
public sealed class BatchRuleDM : AbsMPZNodeDM, IDeepCopyable<BatchRuleDM>, ICloneable, IEquatable<BatchRuleDM>
{
    /// <summary>
    /// A new rule matches nothing yet: empty description, pattern and path, and no file types.
    /// Rules have no file name of their own.
    /// </summary>
    public BatchRuleDM() : base("")
    {
        Description = "";
        Regex = new RegexValue();
        Path = "";
        ImportFileTypes = [];
    }

    #region (D) Properties (All, PropertyChanged)

    #region (V) Main

    /// <summary>
    /// Gets or sets the description of the rule.
    /// </summary>
    [field: GTXmlField("Name")]
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the regex of the rule.
    /// </summary>
    [field: GTXmlField("Regex")]
    public RegexValue Regex { get; set; }

    /// <summary>
    /// Gets or sets the kind of the rule.
    /// </summary>
    [field: GTXmlField("Kind")]
    public RuleKind Kind { get; set; }

    /// <summary>
    /// Gets or sets the path of the rule.
    /// </summary>
    [field: GTXmlField("Path")]
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets the CreoModelTypes used for the rule.
    /// </summary>
    [Obsolete("Use ImportFileTypes instead", true)]
    [field: GTXmlField("CreoTypes")]
    private ObservableCollection<CreoModelTypes> ModelTypes { get; set; }

    /// <summary>
    /// Get or sets the RecurseSubdirectories of the rule.
    /// </summary>
    [field: GTXmlField("RecurseSubdirectories")]
    public bool RecurseSubdirectories { get; set; }

    /// <summary>
    /// Gets or sets the OnlySelectLatestVersion of the rule.
    /// </summary>
    [field: GTXmlField("OnlySelectLatestVersion")]
    public bool OnlySelectLatestVersion { get; set; }

    /// <summary>
    /// Gets or sets the ExpressionScope of the rule.
    /// </summary>
    [field: GTXmlField("ExpressionScope")]
    public ExpressionScope ExpressionScope { get; set; }

    /// <summary>
    /// Gets or sets the sort option of the rule.
    /// </summary>
    [field: GTXmlField("BatchRuleSortByOption")]
    public BatchRuleSortBy SortBy { get; set; }

    /// <summary>
    /// Gets or sets the starting index from the list of selected rules to start from, used when a limit is to
    /// be applied with the endIndex property.
    /// </summary>
    [field: GTXmlField("BatchRuleLimitStartIndex")]
    public uint? LimitStartIndex { get; set; }

    /// <summary>
    /// Gets or sets the ending index from the list of selected rules to end with, used when a limit is to
    /// be applied with the startIndex property.
    /// </summary>
    [field: GTXmlField("BatchRuleLimitEndIndex")]
    public uint? LimitEndIndex { get; set; }

    /// <summary>
    /// Gets or sets the import file types to be used with this rule.  Note this is
    /// per-model type, e.g. part/assembly/drawing.
    /// </summary>
    [field: GTXmlField("ImportFileTypes")]
    public List<ImportFileTypes> ImportFileTypes { get; set; }

    /// <summary>
    /// Gets a value determining if this rule is read-only.
    /// </summary>
    public bool IsFileListReadOnly { get => true; }
    /// <summary>
    /// A rule is always a leaf of its rule set, so the tree never looks for nested nodes under it.
    /// </summary>
    internal override bool HasChildren { get => false; }
    internal override bool IsLeaf => true;
    public override bool CanBeDeleted { get => true; }

    /// <summary>
    /// Rules have no file name; setting one is not supported.
    /// </summary>
    public override string FileName
    {
        // Rules live inside the rule set's XML file rather than in a file of their own, so the
        // name is always empty and any attempt to assign one throws.
        get => "";
        set => throw new NotSupportedException();
    }

    #endregion (V) Main

    #endregion (D) Properties (All, PropertyChanged)

    #region (M) Methods

    #region (M) IDeepCopyable

    /// <summary>
    /// The explicit interface member forwards to the typed Clone, so code that only holds an
    /// ICloneable still receives a deep copy.
    /// </summary>
    object ICloneable.Clone() => Clone();

    /// <summary>
    /// Performs deep copy of this rule.
    /// </summary>
    /// <returns>The new rule.</returns>
    public override BatchRuleDM Clone()
    {
        // The clone is built empty and then filled through CloneFrom, so copying rules stay in one
        // place for both Clone and CloneFrom callers.
        BatchRuleDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    #endregion (M) IDeepCopyable

    #region (M) IEquatable

    public bool Equals(BatchRuleDM? other)
    {
        if (other == null)
        {
            return false;
        }
        else if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Every persisted setting takes part, including the file type order and both limit bounds.
        // Two rules that differ only in the order of their file types are unequal. Regex and
        // ImportFileTypes are dereferenced here, so both must be set on this rule.
        bool baseEq = base.Equals(other) &&
                      Description == other.Description &&
                      Regex.Equals(other.Regex) &&
                      Kind == other.Kind &&
                      Path == other.Path &&
                      ImportFileTypes.SequenceEqual(other.ImportFileTypes) &&
                      RecurseSubdirectories == other.RecurseSubdirectories &&
                      OnlySelectLatestVersion == other.OnlySelectLatestVersion &&
                      ExpressionScope == other.ExpressionScope &&
                      SortBy == other.SortBy &&
                      LimitStartIndex == other.LimitStartIndex &&
                      LimitEndIndex == other.LimitEndIndex;

        return baseEq;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);
        // The cast throws InvalidCastException when instance is not a BatchRuleDM, so callers must
        // pass a rule.
        BatchRuleDM model = (BatchRuleDM)instance;
        Description = model.Description;
        // Regex is cloned instead of shared, so editing the copy's pattern never changes the
        // source rule.
        Regex = model.Regex.Clone();
        Kind = model.Kind;
        Path = model.Path;
        RecurseSubdirectories = model.RecurseSubdirectories;
        OnlySelectLatestVersion = model.OnlySelectLatestVersion;
        ExpressionScope = model.ExpressionScope;
        SortBy = model.SortBy;
        LimitStartIndex = model.LimitStartIndex;
        LimitEndIndex = model.LimitEndIndex;
        // A new list is made so adding or removing file types on the copy leaves the source's list
        // alone. The elements themselves are copied as they are.
        ImportFileTypes = new List<ImportFileTypes>(model.ImportFileTypes);
    }

    #endregion (M) IEquatable

    #region (M) Other Overrides

    /// <summary>
    /// A rule is never read on its own; it is loaded as part of its rule set, so this always
    /// throws.
    /// </summary>
    internal override void ReadMPX(string mpzRootFolder, IDataReader<System.Xml.XmlReader> reader)
    {
        throw new NotSupportedException();
    }

    public override bool Equals(object? obj)
    {
        // This forwards to the typed Equals, so both overloads agree. GetHashCode is not
        // overridden here.
        return ReferenceEquals(this, obj) || (obj is BatchRuleDM model && Equals(model));
    }

    public override string ToString()
    {
        return $"{base.ToString()} - {Description} {Kind} (Pattern {Regex}) at {Path} " +
               $"for {string.Join(", ", ImportFileTypes)} ({RecurseSubdirectories}, {OnlySelectLatestVersion}) in {ExpressionScope} " +
               $"sort by {SortBy} from {LimitStartIndex} " +
               $"to {LimitEndIndex}";
    }

    #endregion (M) Other Overrides

    #endregion (M) Methods
}
