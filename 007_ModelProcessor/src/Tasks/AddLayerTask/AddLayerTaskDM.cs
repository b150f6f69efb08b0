using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.AddLayerTask;

/// <summary>
/// Data model for the configuration of an add layers task.
/// </summary>
[TaskColor(TaskColor.Adding)]
[TitleKey("Tasks_AddLayerTask_Title")]
[DescriptionKey("Tasks_AddLayerTask_Description")]
[HelpKey("mp_Task_AddLayers")]
[Since(2025, 1, 21)]
[Attributes.TaskScope(Scope.Body)]
[GTXmlType("AddLayer")]
[Categorized(Category.Layer)]
[TaskViewModel(typeof(AddLayerTaskVM))]
public sealed class AddLayerTaskDM : AbsTaskDM, IEquatable<AddLayerTaskDM>, IDeepCopyable<AddLayerTaskDM>
{
   #region Constructor
   #endregion Constructor

   #region public methods

   /// <summary>
   /// Copies every serialized setting from another AddLayerTaskDM; a different type fails the cast
   /// with an InvalidCastException. The base part is copied first, then this task's own settings.
   /// </summary>
   public override void CloneFrom(object instance)
   {
      var data = (AddLayerTaskDM)instance;
      base.CloneFrom(data);
      // A new collection of cloned RegexValue items, so later edits on either task don't affect
      // the other.
      Names = new ObservableCollection<RegexValue>(from n in data.Names select n.Clone());
      RegenAndRemove = data.RegenAndRemove;
      TemplateFile = data.TemplateFile;
   }


   /// <inheritdoc />
   public override AbsTaskNodeDM Clone()
   {
      // Clone goes through CloneFrom, so any new serialized property only needs adding there to be
      // copied.
      var retval = new AddLayerTaskDM();
      retval.CloneFrom(this);
      return retval;
   }

   /// <inheritdoc />
   AddLayerTaskDM IDeepCopyable<AddLayerTaskDM>.Clone()
   {
      return (AddLayerTaskDM)Clone();
   }

   public bool Equals(AddLayerTaskDM? other)
   {
      if(other is null)
         return false;
      if( ReferenceEquals( this, other ) )
         return true;

      // Names are compared in order, so the same layers in a different order are not equal.
      // TemplateFile is compared case-sensitively.
      return true
              && base.Equals(other)
              && Names.SequenceEqual(other.Names)
              && RegenAndRemove == other.RegenAndRemove
              && TemplateFile.Equals(other.TemplateFile);
   }

   public override bool Equals( object? obj )
   {
      if( ReferenceEquals( this, obj ) ) return true;
      // Equal only to another AddLayerTaskDM; any other type, or null, gives false.
      return obj is AddLayerTaskDM data && Equals( data );
   }


   /// <summary>
   /// Representation of this object. Used to show summary in UI.
   /// </summary>
   /// <returns>This object as a string.</returns>
   public override string ToString()
   {
      // The template file text is always appended, even when TemplateFile is empty.
      return $"{base.ToString()} - Add layers: {string.Join( ", ", from n in Names select n.ToString() )}{(RegenAndRemove ? ", regen and remove independent" : "")} from template file: {TemplateFile}";
   }
   #endregion public methods

   #region private fields

   #endregion private fields

   #region Serialized fields

   /// <summary>
   /// Stored information of the creo model scope.
   /// </summary>
   [field: GTXmlField("CreoScope")]
   internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new( CreoModelKindExtensions.AllCreoModelKinds().Select( kind => new CreoModelTypes( kind ) ) );

   [field: GTXmlField("Names")]
   #region Property Names
   /// <summary>
   /// The names of the new layers.
   /// </summary>
   public ObservableCollection<RegexValue> Names { get; set; } = [];
   #endregion // Names

   [field: GTXmlField("RegenAndRemove")]
   #region Property RegenAndRemove
   /// <summary>
   /// Whether to regenerate and remove independent
   /// </summary>
   public bool RegenAndRemove { get; set; }
   #endregion // RegenAndRemove

   [field: GTXmlField("TemplateFile")]
   #region Property TemplateFile
   /// <summary>
   /// The file name to load new layer template from
   /// </summary>
   public string TemplateFile { get; set; } = "";
   #endregion // TemplateFile

   #endregion Serialized fields
}
