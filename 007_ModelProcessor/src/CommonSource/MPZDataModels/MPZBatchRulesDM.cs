using CyraRel;
using CyraRel.Attributes;

using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;

using ModelProcessorControls.DataClasses;

using System.Collections.ObjectModel;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// Stores a set of rules.
/// </summary>
[MPZTreeViewModel(typeof(MPZBatchRulesVM))]
[GTXmlType("BatchRules")]
public sealed class MPZBatchRulesDM(string nameWithoutExtension) : AbsMPZBatchItemDM(nameWithoutExtension), IDeepCopyable<MPZBatchRulesDM>, ICloneable, IEquatable<MPZBatchRulesDM>
{    /// <summary>
     /// Gets or sets the rules.  This should only contain: <see cref="BatchRuleDM"/>
     /// and MPXFolderDM
     /// </summary>
    [field: GTXmlField("Rules")]
    private ObservableCollection<AbsMPZNodeDM> Rules { get; set; } = [];

    /// <summary>
    /// Gets the file list results after this batch item is 'processed'.
    /// </summary>
    public ObservableCollection<MPZBatchFileListEntryDM> Files { get; } = [];

    #region (C) Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MPZBatchRulesDM"/> class.
    /// </summary>
    public MPZBatchRulesDM() : this("Untitled")
    {
    }

    #endregion (C) Constructors

    #region (M) Methods

    /// <summary>
    /// Gets the rules of this rule set.
    /// </summary>
    public override ObservableCollection<AbsMPZNodeDM> Children => Rules;

    /// <summary>
    /// Indicates whether we have rules.
    /// </summary>
    internal override bool HasChildren { get => Children.Count > 0; }

    internal override void WriteMPX(string path, IDataWriter<System.Xml.XmlWriter> writer)
    {
        // Rule sets are saved as "<FileName>.xml", unlike file lists, which are saved as .csv.
        string filePath = Path.Combine(path, FileName + ".xml");
        writer.ExportBatchRules(this, filePath);
    }

    internal override void ReadMPX(string mpzRootFolder, IDataReader<System.Xml.XmlReader> reader)
    {
        string filePath = Path.Combine(mpzRootFolder, FileName + ".xml");
        // The set is imported into a separate object and then copied in, so this node stays the
        // same instance in the tree.
        MPZBatchRulesDM ruleSet = reader.ImportBatchRules(filePath);
        CloneFrom(ruleSet);
    }

    #region (M) IDeepCopyable

    public override MPZBatchRulesDM Clone()
    {
        // The name is passed to the constructor, as in the file list Clone.
        MPZBatchRulesDM clone = new(FileName);
        clone.CloneFrom(this);
        return clone;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);

        ObservableCollection<AbsMPZNodeDM> cloneList = [];
        // Each rule or folder is cloned through its own override, so the copy shares no nodes with
        // the source. The Files results are not copied.
        foreach (AbsMPZNodeDM node in ((MPZBatchRulesDM)instance).Rules.Select(c => c.Clone()).ToList())
        {
            cloneList.Add(node);
        }

        // The collection is replaced rather than cleared, so a view bound to the old Rules or
        // Children instance does not see the new rules.
        Rules = cloneList;
    }

    #endregion (M) IDeepCopyable

    #region (M) IEquatable

    public bool Equals(MPZBatchRulesDM? other)
    {
        if (other == null)
        {
            return false;
        }
        else if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Only the base state is compared. Two sets with different rules can still be equal.
        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MPZBatchRulesDM model && Equals(model));
    }

    #endregion (M) IEquatable

    #endregion (M) Methods
}
