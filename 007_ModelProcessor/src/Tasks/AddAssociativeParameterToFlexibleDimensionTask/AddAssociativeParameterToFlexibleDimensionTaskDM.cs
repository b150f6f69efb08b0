using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using static System.Net.Mime.MediaTypeNames;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.AddAssociativeParameterToFlexibleDimensionTask
{
  /// <summary>
  /// The DataModel for the AddAssociativeParameterToFlexibleDimensionTask.
  /// This task adds associative parameters to flexible dimensions of the model.
  /// </summary>
  [GTXmlType("AddAssociativeParameterToFlexibleDimension")]
  [Categorized(Category.Parameter)]
  [ModelProcessor.Tasks.Attributes.TaskColor(TaskColor.Adding)]
  [TaskViewModel(typeof(AddAssociativeParameterToFlexibleDimensionTaskVM))]
  [TitleKey("Tasks_AddAssociativeParameterToFlexibleDimensionTask_Title")]
  [DescriptionKey("Tasks_AddAssociativeParameterToFlexibleDimensionTask_Description")]
  [TaskScope(Scope.Body)]
  [Since(2026, 08, 17)]
  public sealed class AddAssociativeParameterToFlexibleDimensionTaskDM
    : AbsTaskDM, IDeepCopyable<AddAssociativeParameterToFlexibleDimensionTaskDM>, IEquatable<AddAssociativeParameterToFlexibleDimensionTaskDM>
  {
    #region Serialized Properties (Saved/Loaded to/from XML)    

    /// <summary>
    /// The creo model types for this task.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
      = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// The model name to which to add the parameter.
    /// </summary>
    [field: GTXmlField("ModelName")]
    public RegexValue ModelName { get; set; } = new();

    /// <summary>
    /// The dimension name to which to add the parameter.
    /// </summary>
    [field: GTXmlField("DimensionName")]
    public RegexValue DimensionName { get; set; } = new();

    /// <summary>
    /// The paramter name.
    /// </summary>
    [field: GTXmlField("ParameterName")]
    public string ParameterName { get; set; } = "";

    /// <summary>
    /// Whether to designate the parameter.
    /// </summary>
    [field: GTXmlField("Designate")]
    public bool Designate { get; set; }
    #endregion Serialized Properties (Saved/Loaded to/from XML)


    /*
     ********************************************************************************************
     * Clones (Deepcopy in c#)
     ********************************************************************************************
     */

    #region CloneFrom/Clone/Equals/Get Hash Code

    /// <summary>  
    /// Clone the member of the instance. 
    /// </summary>
    /// <param name="instance"> Clone the instance to be cloned from. </param>
    public override void CloneFrom(object instance)
    {
      // The cast throws if the instance is of another type; it is not a safe cast that would yield
      // null.
      var tmp = (AddAssociativeParameterToFlexibleDimensionTaskDM)instance;
      // The base part is copied first so shared task state is carried over along with the fields
      // below.
      base.CloneFrom(tmp);

      // The regex values are cloned so the copy does not share them with the source; a null
      // ModelName or DimensionName throws here.
      ModelName = tmp.ModelName.Clone();
      DimensionName = tmp.DimensionName.Clone();
      // Strings are immutable, so assigning the reference is enough for a deep copy.
      ParameterName = tmp.ParameterName;
      Designate = tmp.Designate;
    }

    /// <summary>
    /// returns a deep copy of this instance.
    /// </summary>
    /// <returns></returns>
    public override AddAssociativeParameterToFlexibleDimensionTaskDM Clone()
    {
      // Clone is built on CloneFrom, so a new field only needs to be added there to be copied.
      var newInst = new AddAssociativeParameterToFlexibleDimensionTaskDM();
      newInst.CloneFrom(this);
      return newInst;
    }

    AddAssociativeParameterToFlexibleDimensionTaskDM IDeepCopyable<AddAssociativeParameterToFlexibleDimensionTaskDM>.Clone()
    {
      return Clone();
    }

    /// <summary>    
    /// Equality test.  
    /// </summary>
    /// <param name="other">Instance to test for equality.</param>
    /// <returns>True, if all elements are equal.</returns>
    public bool Equals(AddAssociativeParameterToFlexibleDimensionTaskDM other)
    {
      if (other == null) { return false; }
      if (object.ReferenceEquals(this, other)) { return true; }

      // Starting from true lets each condition sit on its own line; the chain stops at the first
      // difference. A null ModelName, DimensionName or ParameterName on this side throws.
      var result = true
                     && base.Equals(other)
                     && ModelName.Equals(other.ModelName)
                     && DimensionName.Equals(other.DimensionName)
                     && ParameterName.Equals(other.ParameterName)
                     && Designate.Equals(other.Designate)
        ;

      return result;
    }

    /// <summary>  
    /// Object Equals overload.  
    /// </summary>
    /// <param name="obj">Object to test for equality.</param>
    /// <returns>Returns the result of the Equals(...) overload.</returns>
    public override bool Equals(object obj)
    {
      // Any other type becomes null through the as cast and so compares unequal.
      return object.ReferenceEquals(this, obj) || Equals(obj as AddAssociativeParameterToFlexibleDimensionTaskDM);
    }

    public override string ToString()
    {
      // Used for display and logging; a null member prints as empty text.
      return $"{base.ToString()} - Add associative parameter {ParameterName} to flexible dimension {DimensionName} in flexible components {ModelName} (Designate {Designate})";
    }
    #endregion CloneFrom/Clone/Equals/Hash
  }
}
