/*
 * Holds the task that adds a combined view under a new name, with the state names it is built from
 * inherited from AbsEditCombinedViewTaskDM. The attributes register its XML element name,
 * category, colour, view model, translated texts and scope. Clone creates an empty instance and
 * fills it through CloneFrom, which runs the base copy before copying Name. Equals likewise runs
 * the base comparison before comparing Name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddCombinedViewTask
{
  /// <summary>
  /// Adds a combined view of the given name, built from the states the base class names.
  /// </summary>
  [GTXmlType("AddCombinedView")]
  [Categorized(Category.CombinedState)]
  [TaskColor(TaskColor.Adding)]
  [TaskViewModel(typeof(AddCombinedViewTaskVM))]
  [TitleKey("Tasks_AddCombinedViewTask_Title")]
  [DescriptionKey("Tasks_AddCombinedViewTask_Description")]
  [TaskScope(Scope.Body)]
  public sealed class AddCombinedViewTaskDM
    : AbsEditCombinedViewTaskDM, IDeepCopyable<AddCombinedViewTaskDM>, IEquatable<AddCombinedViewTaskDM>
  {
    /// <summary>
    /// The combined views exist in parts and assemblies only.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
      = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// The name of the new combined view.
    /// </summary>
    [field: GTXmlField("Name")]
    public string Name { get; set; } = "";

    /// <summary>
    /// The cast comes before the base call, so passing another task type throws
    /// InvalidCastException before anything is copied.
    /// </summary>
    public override void CloneFrom(object instance)
    {
      var other = (AddCombinedViewTaskDM)instance;
      base.CloneFrom(other);
      Name = other.Name;
    }

    /// <summary>
    /// The return type is narrowed from AbsTaskNodeDM.Clone, so the explicit IDeepCopyable
    /// implementation below needs no cast.
    /// </summary>
    public override AddCombinedViewTaskDM Clone()
    {
      var clone = new AddCombinedViewTaskDM();
      clone.CloneFrom(this);
      return clone;
    }

    AddCombinedViewTaskDM IDeepCopyable<AddCombinedViewTaskDM>.Clone() => Clone();

    public bool Equals(AddCombinedViewTaskDM? other)
    {
      if (other is null) { return false; }
      if (ReferenceEquals(this, other)) { return true; }

      // Name is compared with ==, which is ordinal, so "View1" and "view1" are different names.
      return base.Equals(other) && Name == other.Name;
    }

    /// <summary>
    /// No GetType check is needed, because the class is sealed and the pattern match already
    /// demands the exact type.
    /// </summary>
    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is AddCombinedViewTaskDM other && Equals(other);

    public override string ToString() => $"{base.ToString()} - Add combined view {Name}";
  }
}
