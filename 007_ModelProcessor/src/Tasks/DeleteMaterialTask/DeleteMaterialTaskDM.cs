/*
 * Holds the settings of a material-deletion task as an object that can be stored as XML; the class
 * attributes register its XML name, category, color, view model, help and text keys, and each
 * property is saved as a named XML field. Copying goes through CloneFrom, which copies the base
 * state and then builds a new Names list from clones of each RegexValue. Equality checks the base
 * state, Names in order and both flags, and ToString builds a one-line summary from the same
 * values.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.DeleteMaterialTask
{
  [GTXmlType("DeleteMaterial")]
  [Categorized(Category.Material)]
  [TaskColor(TaskColor.Removing)]
  [TaskViewModel(typeof(DeleteMaterialTaskVM))]
  [TitleKey("Tasks_DeleteMaterialTask_Title")]
  [DescriptionKey("Tasks_DeleteMaterialTask_Description")]
  [TaskScope(Scope.Body)]
  [HelpKey("mp_Task_DelMaterial")]
  [Since(2026, 1, 7)]
  public sealed class DeleteMaterialTaskDM : AbsTaskDM, IDeepCopyable<DeleteMaterialTaskDM>, ICloneable, IEquatable<DeleteMaterialTaskDM>
  {
    /// <summary>
    /// The default scope is parts only; overriding the base property lets this task set its own
    /// default while still being saved under the "CreoScope" field name.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>()
    {
      new CreoModelTypes(CreoModelKind.Part)
    };

    [field: GTXmlField("Names")]
    public ObservableCollection<RegexValue> Names { get; set; } = new ObservableCollection<RegexValue>();

    [field: GTXmlField("NotCurrent")]
    public bool NotCurrent { get; set; }

    [field: GTXmlField("FromSkeleton")]
    public bool FromSkeleton { get; set; }

    public override void CloneFrom(object instance)
    {
      var obj = (DeleteMaterialTaskDM)instance;
      base.CloneFrom(obj);
      // A new collection of clones is built so that a copy and its source never share the list or
      // its RegexValue items.
      Names = new ObservableCollection<RegexValue>(obj.Names
        .Select(n => n.Clone()));
      NotCurrent = obj.NotCurrent;
      FromSkeleton = obj.FromSkeleton;
    }

    public override AbsTaskNodeDM Clone()
    {
      var obj = new DeleteMaterialTaskDM();
      obj.CloneFrom(this);
      return obj;
    }

    DeleteMaterialTaskDM IDeepCopyable<DeleteMaterialTaskDM>.Clone()
    {
      return (DeleteMaterialTaskDM)Clone();
    }

    public bool Equals(DeleteMaterialTaskDM? other)
    {
      if(other is null)
        return false;
      if(ReferenceEquals(this, other))
        return true;

      // SequenceEqual makes order matter, so names [A, B] and [B, A] are not equal.
      return base.Equals(other) &&
        Names.SequenceEqual(other.Names) &&
        NotCurrent == other.NotCurrent &&
        FromSkeleton.Equals(other.FromSkeleton);
    }

    public override bool Equals(object? obj)
    {
      if(!ReferenceEquals(this, obj))
        return obj is DeleteMaterialTaskDM dm
          && Equals(dm);
      return true;
    }

    public override string ToString()
    {
      // For example, names A and B with NotCurrent true and FromSkeleton false give "<base> -
      // Delete all materials named A, B that are not current".
      return $"{base.ToString()} - Delete all materials named " +
        $"{string.Join(", ", Names.Select(n => n))}{(NotCurrent ? " that are not current" : "")}" +
        $"{(FromSkeleton ? " also from skeletons" : "")}";
    }
  }
}
