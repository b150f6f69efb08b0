/*
 * Holds the settings of a task that removes model relations: the relation lines to match, where to
 * search, whether to comment lines out instead of deleting them, a failure-check switch, a
 * begin/end pattern pair for a block, and an EndIf flag. The default scope covers every solid
 * model kind. CloneFrom copies the base state and then deep-copies Lines and both block patterns,
 * and Equals compares every setting, with Lines compared in order. DeleteModelRelationsTaskVM
 * reads and writes these properties for the settings view.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.DeleteModelRelationsTask
{
  [GTXmlType("DeleteModelRelations")]
  [Categorized(Category.Relations)]
  [TaskColor(TaskColor.Removing)]
  [TaskViewModel(typeof(DeleteModelRelationsTaskVM))]
  [TitleKey("Tasks_DeleteModelRelationsTask_Title")]
  [DescriptionKey("Tasks_DeleteModelRelationsTask_Description")]
  [TaskScope(Scope.Body)]
  [HelpKey("mp_Task_DelModelRelations")]
  [Since(2024, 5, 16)]
  public sealed class DeleteModelRelationsTaskDM : AbsTaskDM, IDeepCopyable<DeleteModelRelationsTaskDM>, ICloneable, IEquatable<DeleteModelRelationsTaskDM>
  {
    /// <summary>
    /// One CreoModelTypes is built for each kind from AllSolidCreoModelKinds, so the default scope
    /// holds every solid kind rather than only parts.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllSolidCreoModelKinds()
      .Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("SearchIn")]
    public SolidRelationExistsFilterSearchIn SearchIn { get; set; }

    [field: GTXmlField("Lines")]
    public ObservableCollection<RegexValue> Lines { get; set; } = new ObservableCollection<RegexValue>();

    [field: GTXmlField("CommentOutInsteadOfDeleting")]
    public bool CommentOutInsteadOfDeleting { get; set; }

    [field: GTXmlField("DisableFailureCheck")]
    public bool DisableFailureCheck { get; set; }

    /// <summary>
    /// CloneFrom and Equals call members on both block patterns without a null check, so both must
    /// never be null; that is why each starts as a new RegexValue.
    /// </summary>
    [field: GTXmlField("DeleteBlockBegin")]
    public RegexValue DeleteBlockBegin { get; set; } = new RegexValue();

    [field: GTXmlField("DeleteBlockEnd")]
    public RegexValue DeleteBlockEnd { get; set; } = new RegexValue();

    [field: GTXmlField("AutoFindEndIf")]
    public bool AutoFindEndIf { get; set; }

    public override void CloneFrom(object instance)
    {
      var obj = (DeleteModelRelationsTaskDM)instance;
      base.CloneFrom(obj);
      SearchIn = obj.SearchIn;
      DisableFailureCheck = obj.DisableFailureCheck;
      CommentOutInsteadOfDeleting = obj.CommentOutInsteadOfDeleting;
      Lines = new ObservableCollection<RegexValue>(obj.Lines
        .Select(line => line.Clone()));
      // The block patterns are cloned rather than shared, so editing a copy's pattern leaves the
      // source task unchanged.
      DeleteBlockBegin = obj.DeleteBlockBegin.Clone();
      DeleteBlockEnd = obj.DeleteBlockEnd.Clone();
      AutoFindEndIf = obj.AutoFindEndIf;
    }

    public override AbsTaskNodeDM Clone()
    {
      var obj = new DeleteModelRelationsTaskDM();
      obj.CloneFrom(this);
      return obj;
    }

    DeleteModelRelationsTaskDM IDeepCopyable<DeleteModelRelationsTaskDM>.Clone()
    {
      return (DeleteModelRelationsTaskDM)Clone();
    }

    public bool Equals(DeleteModelRelationsTaskDM? other)
    {
      if (other is null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      // Lines must match item by item in the same order; every other setting is compared by value.
      return base.Equals(other) &&
        SearchIn.Equals(other.SearchIn) &&
        DisableFailureCheck.Equals(other.DisableFailureCheck) &&
        CommentOutInsteadOfDeleting.Equals(other.CommentOutInsteadOfDeleting) &&
        Lines.SequenceEqual(other.Lines) &&
        DeleteBlockBegin.Equals(other.DeleteBlockBegin) &&
        DeleteBlockEnd.Equals(other.DeleteBlockEnd) &&
        AutoFindEndIf.Equals(other.AutoFindEndIf);
    }

    public override bool Equals(object? obj)
    {
      if(!ReferenceEquals(this, obj))
        return obj is DeleteModelRelationsTaskDM dm
          && Equals(dm);
      return true;
    }

    public override string ToString()
    {
      // Relation lines use ValueNoChange and the block patterns use their ToString. For example,
      // lines "a" and "b" show as Relations "a,b".
      return $"{base.ToString()} - Delete Model Relations (Check {DisableFailureCheck}, " +
        $"Comment {CommentOutInsteadOfDeleting}) at {SearchIn}: Relations " +
        $"\"{string.Join(",", Lines.Select(line => line.ValueNoChange))}\", " +
        $"Block from {DeleteBlockBegin} to {DeleteBlockEnd} (EndIf {AutoFindEndIf})";
    }
  }
}
