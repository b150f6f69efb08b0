/*
 * Holds the settings of a parameter-deletion task: the parameter names to delete, a SearchIn mode
 * taken from EditParameterTask, and two flags, one for the generic model and one for the family
 * table only. Clone is overridden with the concrete return type, so the explicit IDeepCopyable and
 * ICloneable versions just forward to it with no cast. CloneFrom copies the base state, the flags
 * and SearchIn, then builds a new list of cloned ParameterNameDM items. Equals compares all of
 * these, with Parameters in order, and ToString summarizes the mode and flags but does not list
 * the names.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.DeleteParameterTask
{
  [GTXmlType("DeleteParameter")]
  [Categorized(Category.Parameter)]
  [TaskColor(TaskColor.Removing)]
  [TaskViewModel(typeof(DeleteParameterTaskVM))]
  [TitleKey("Tasks_DeleteParameterTask_Title")]
  [DescriptionKey("Tasks_DeleteParameterTask_Description")]
  [HelpKey("mp_Task_DelParam")]
  [TaskScope(Scope.Body)]
  [Since(2024, 03, 28)]
  public sealed class DeleteParameterTaskDM : AbsTaskDM, IDeepCopyable<DeleteParameterTaskDM>, ICloneable, IEquatable<DeleteParameterTaskDM>
  {
    /// <summary>
    /// The default scope is built from AllCreoModelKinds, so it covers every model kind and not
    /// only solids.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds()
      .Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// Returning the concrete type lets callers use the copy without a cast, and the explicit
    /// interface Clone methods rely on this.
    /// </summary>
    public override DeleteParameterTaskDM Clone()
    {
      var obj = new DeleteParameterTaskDM();
      obj.CloneFrom(this);
      return obj;
    }

    #region Properties

    [field: GTXmlField("SearchIn")]
    public EditParameterTask.SearchIn SearchIn { get; set; }

    /// <summary>
    /// The names of the parameters to delete; starts empty.
    /// </summary>
    [field: GTXmlField("Parameters")]
    public List<ParameterNameDM> Parameters { get; set; } = [];

    /// <summary>
    /// Parameters other than the inheritable (NONAME) parameters, even if they have a value, are saved generically;
    /// meaning the value is lost, so the type must be checked individually
    /// </summary>
    [field: GTXmlField("DeleteFromGeneric")]
    public bool DeleteFromGeneric { get; set; }

    [field: GTXmlField("DeleteOnlyInFamilyTable")]
    public bool DeleteOnlyInFamilyTable { get; set; }

    #endregion Properties

    #region Members

    DeleteParameterTaskDM IDeepCopyable<DeleteParameterTaskDM>.Clone()
    {
      return Clone();
    }

    object ICloneable.Clone()
    {
      return Clone();
    }

    public override void CloneFrom(object instance)
    {
      var obj = (DeleteParameterTaskDM)instance;
      base.CloneFrom(obj);
      DeleteFromGeneric = obj.DeleteFromGeneric;
      SearchIn = obj.SearchIn;
      DeleteOnlyInFamilyTable = obj.DeleteOnlyInFamilyTable;
      // Builds a new list from clones, so a copy and its source never share the list or its
      // ParameterNameDM items.
      Parameters = obj.Parameters
        .Select(p => p.Clone())
        .ToList();
    }

    public bool Equals(DeleteParameterTaskDM? other)
    {
      if (other is null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      // Parameters must match item by item in the same order; SearchIn and both flags are compared
      // by value.
      return base.Equals(other)
        && Parameters.SequenceEqual(other.Parameters)
        && DeleteFromGeneric == other.DeleteFromGeneric
        && SearchIn == other.SearchIn
        && DeleteOnlyInFamilyTable == other.DeleteOnlyInFamilyTable;
    }

    public override bool Equals(object? obj)
    {
      if (!ReferenceEquals(this, obj))
        return obj is DeleteParameterTaskDM dm
          && Equals(dm);
      return true;
    }

    public override string ToString()
    {
      // For example, DeleteFromGeneric true and DeleteOnlyInFamilyTable false give "Options: [True
      // False]"; the parameter names are not included.
      return $"{base.ToString()} - Delete Parameters by {SearchIn}. Options: [{DeleteFromGeneric} {DeleteOnlyInFamilyTable}]";
    }

    #endregion Members
  }
}
