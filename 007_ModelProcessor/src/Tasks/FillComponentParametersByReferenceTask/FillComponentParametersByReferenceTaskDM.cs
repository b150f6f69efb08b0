/*
 * Holds the settings of an assembly task that fills a named component parameter by a rule. It
 * stores the parameter name (default REFERENCE_NAME) and the rule string (default @ref_name@),
 * each under its own XML field name. Clone creates a fresh instance and fills it through
 * CloneFrom, which copies base state and then the two strings. Equals compares base state plus
 * both strings, and ToString appends both to the base text.
 */
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.FillComponentParametersByReferenceTask
{
  /// <summary>
  /// Data model for the task FillComponentParametersByReferenceTask
  /// </summary>
  [GTXmlType("FillComponentParametersByReference")]
  [Categorized(Category.Parameter)]
  [TaskColor(TaskColor.Changing)]
  [TaskViewModel(typeof(FillComponentParametersByReferenceTaskVM))]
  [TitleKey("Tasks_FillComponentParametersByReferenceTask_Title")]
  [DescriptionKey("Tasks_FillComponentParametersByReferenceTask_Description")]
  [TaskScope(Scope.Body)]
  [Since(2026, 9, 22)]
  [ValidForCreoModels(CreoModelKind.Assembly)]
  [HelpKey("mp_Task_FillCompParamRef")]
  sealed public class FillComponentParametersByReferenceTaskDM : AbsTaskDM, IDeepCopyable<FillComponentParametersByReferenceTaskDM>
  {
    /// <summary>
    /// Name of the parameter to fill
    /// </summary>
    [field: GTXmlField("ParameterName")]
    public string ParameterName { get; set; } = "REFERENCE_NAME";

    /// <summary>
    /// Rule to fill the parameter with
    /// </summary>
    [field: GTXmlField("Rule")]
    public string Rule { get; set; } = "@ref_name@";
    
    #region Overriden methods

    /// <inheritdoc />
    public override FillComponentParametersByReferenceTaskDM Clone()
    {
      FillComponentParametersByReferenceTaskDM clone = new FillComponentParametersByReferenceTaskDM();
      clone.CloneFrom(this);
      
      return clone;
    }

    FillComponentParametersByReferenceTaskDM IDeepCopyable<FillComponentParametersByReferenceTaskDM>.Clone()
    {
      return Clone();
    }
    
    /// <inheritdoc/>
    public override void CloneFrom(object instance)
    {
      // Passing any other type throws InvalidCastException before anything is copied.
      FillComponentParametersByReferenceTaskDM other = (FillComponentParametersByReferenceTaskDM)instance;
      base.CloneFrom(other);
      
      // Strings are immutable, so assigning the references is enough to give the copy values that
      // cannot change along with the source.
      ParameterName = other.ParameterName;
      Rule = other.Rule;
    }
    
    /// <inheritdoc />
    public bool Equals(FillComponentParametersByReferenceTaskDM other)
    {
      if (other == null)
        return false;
    
      if (ReferenceEquals(this, other))
        return true;
    
      // String == is an ordinal, case-sensitive comparison, so names "Ref" and "REF" make two
      // tasks unequal, while two null values count as equal.
      return base.Equals(other) &&
             ParameterName == other.ParameterName &&
             Rule == other.Rule;
    }
    
    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      return ReferenceEquals(this, obj) || (obj is FillComponentParametersByReferenceTaskDM other && Equals(other));
    }
    
    ///<inheritdoc/>
    public override string ToString()
    {
      // For ParameterName P and Rule R, the text ends in " - Fill component parameter P by
      // reference using rule R".
      return $"{base.ToString()} - Fill component parameter {ParameterName} by reference using rule {Rule}";
    }
    
    #endregion
  }
}
