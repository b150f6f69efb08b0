using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetLayerStatusTask;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.AddLayerStateTask;

/// <summary>
/// Data model for the configuration of an add layer state task.
/// </summary>
[TaskColor(TaskColor.Adding)]
[TitleKey("Tasks_AddLayerStateTask_Title")]
[DescriptionKey("Tasks_AddLayerStateTask_Description")]
[HelpKey("mp_Task_AddLayerState")]
[Since(2025, 1, 21)]
[Attributes.TaskScope(Scope.Body)]
[GTXmlType("AddLayerState")]
[Categorized(Category.Layer)]
[TaskViewModel(typeof(AddLayerStateTaskVM))]
public sealed class AddLayerStateTaskDM : AbsTaskDM, IEquatable<AddLayerStateTaskDM>, IDeepCopyable<AddLayerStateTaskDM>
{
   #region Constructor
   #endregion Constructor

   #region public methods

   /// <summary>
   /// Copies the base settings and state name from another AddLayerStateTaskDM. Each
   /// LayerStatusTuple is cloned, so editing layers in the copy leaves the source unchanged.
   /// </summary>
   public override void CloneFrom(object instance)
   {
      var data = (AddLayerStateTaskDM)instance;
      base.CloneFrom(data);
      // A new collection is built and each tuple cloned, so neither the list nor its items are
      // shared.
      Layers = new ObservableCollection<LayerStatusTuple>(from n in data.Layers select n.Clone());
      StateName = data.StateName;
   }


   /// <inheritdoc />
   public override AbsTaskNodeDM Clone()
   {
      var retval = new AddLayerStateTaskDM();
      retval.CloneFrom(this);
      return retval;
   }

   /// <inheritdoc />
   AddLayerStateTaskDM IDeepCopyable<AddLayerStateTaskDM>.Clone()
   {
      return (AddLayerStateTaskDM)Clone();
   }

   public bool Equals(AddLayerStateTaskDM? other)
   {
      if(other is null)
         return false;
      if( ReferenceEquals( this, other ) )
         return true;

      // Layers are compared in order, so the same layers in another order make the tasks unequal.
      return true
              && base.Equals(other)
              && StateName == other.StateName
              && Layers.SequenceEqual(other.Layers);
   }


   /// <summary>
   /// Representation of this object. Used to show summary in UI.
   /// </summary>
   /// <returns>This object as a string.</returns>
   public override string ToString()
   {
      return $"{base.ToString()} - Add Layer State {StateName} with {string.Join( ", ", from n in Layers select n.ToString() )}";
   }

   /// <summary>
   /// Equal only to another AddLayerStateTaskDM; any other type, or null, gives false.
   /// </summary>
   public override bool Equals( object? obj )
   {
      if( ReferenceEquals( this, obj ) ) return true;
      return obj is AddLayerStateTaskDM data && Equals( data );
   }
   #endregion public methods

   #region private fields

   #endregion private fields

   #region Serialized fields

   /// <summary>
   /// Stored information of the creo model scope.
   /// </summary>
   [field: GTXmlField("CreoScope")]
   internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
      = new( CreoModelKindExtensions.AllSolidCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );

   [field: GTXmlField("StateName")]
   #region Property StateName
   /// <summary>
   /// The name of the new state.
   /// </summary>
   public string StateName { get; set; } = "";
   #endregion // StateName

   /// <summary>
   /// It starts with one blank tuple, so a new task shows one row to fill in.
   /// </summary>
   [field: GTXmlField("Layers")]
   #region Property Layers
   /// <summary>
   /// The layers and whether they should be in the state.
   /// </summary>
   public ObservableCollection<LayerStatusTuple> Layers { get; set; } = [new()];
   #endregion // Layers

   #endregion Serialized fields
}
