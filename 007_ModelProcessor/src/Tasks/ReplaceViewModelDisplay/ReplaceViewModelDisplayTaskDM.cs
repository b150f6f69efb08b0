/*
 * Holds a drawing task's pair of display styles: the style to replace (From) and the one to put in
 * its place (To), each serialized under its own XML field. From has no initializer, so a new task
 * starts at that enum's zero value, while To starts at HiddenLine. Clone goes through CloneFrom,
 * which rejects null and then copies base state and both enum values. Equals compares base state
 * plus both styles.
 */
using System;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.ReplaceViewModelDisplay
{
  /// <summary>
  /// Data model for the task ReplaceViewModelDisplayTask
  /// </summary>
  [GTXmlType("ReplaceViewModelDisplayTask")]
  [Categorized(Category.Drawing)]
  [TaskColor(TaskColor.Changing)]
  [TaskViewModel(typeof(ReplaceViewModelDisplayTaskVM))]
  [TitleKey("Tasks_ReplaceViewModelDisplayTask_Title")]
  [DescriptionKey("Tasks_ReplaceViewModelDisplayTask_Description")]
  [TaskScope(Scope.Body)]
  [Since(2026, 9, 2)]
  [ValidForCreoModels(CreoModelKind.Drawing)]
  [HelpKey("mp_Task_ReplaceViewMdlDisplay")]
  sealed public class ReplaceViewModelDisplayTaskDM : AbsTaskDM, IDeepCopyable<ReplaceViewModelDisplayTaskDM>
  {
    /// <summary>
    /// Which display style to replace
    /// </summary>
    [field: GTXmlField("From")]
    public ViewModelDisplayFrom From { get; set; }

    /// <summary>
    /// Display style to replace with
    /// </summary>
    [field: GTXmlField("To")]
    public ViewModelDisplayTo To { get; set; } = ViewModelDisplayTo.HiddenLine;
    
    /// <inheritdoc/>
    public bool Equals(ReplaceViewModelDisplayTaskDM other)
    {
      if(other == null)
        return false;

      if(ReferenceEquals(this, other))
        return true;

      return base.Equals(other) &&
             From == other.From && 
             To == other.To;
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      return ReferenceEquals(this, obj) || (obj is ReplaceViewModelDisplayTaskDM other && Equals(other));
    }

    ReplaceViewModelDisplayTaskDM IDeepCopyable<ReplaceViewModelDisplayTaskDM>.Clone()
    {
      // The public Clone is declared to return AbsTaskNodeDM, so this version casts back. The cast
      // succeeds because Clone always builds a ReplaceViewModelDisplayTaskDM.
      return (ReplaceViewModelDisplayTaskDM)Clone();
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
      ReplaceViewModelDisplayTaskDM clone = new ReplaceViewModelDisplayTaskDM();
      clone.CloneFrom(this);

      return clone;
    }

    /// <inheritdoc/>
    public override void CloneFrom(object instance)
    {
      // A null instance throws ArgumentNullException here, because the cast below would let null
      // pass on to base.CloneFrom.
      ArgumentNullException.ThrowIfNull(instance);

      ReplaceViewModelDisplayTaskDM other = (ReplaceViewModelDisplayTaskDM)instance;
      base.CloneFrom(other);

      From = other.From;
      To = other.To;
    }

    ///<inheritdoc/>
    public override string ToString()
    {
      // Doubled braces are literal, so From X and To Y give the base text followed by " {From: X,
      // To: Y}".
      return $"{base.ToString()} {{From: {From}, To: {To}}}";
    }
  }
}
