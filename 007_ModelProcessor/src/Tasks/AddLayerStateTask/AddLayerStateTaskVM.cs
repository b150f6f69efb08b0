using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetLayerStatusTask;


namespace ModelProcessor.Tasks.AddLayerStateTask;

/// <summary>
/// A ViewModel for the <see cref="AddLayerStateTaskDM"/> and its view.
/// </summary>
[SettingsView( typeof( AddLayerStateTaskView ) )]
public sealed class AddLayerStateTaskVM : AbsTaskVM
{
   private readonly AddLayerStateTaskDM mData;

   #region Constructors
   public AddLayerStateTaskVM( AddLayerStateTaskDM dm ) : base( dm )
   {
      mData = dm;
   }
   #endregion

   #region Properties
   /// <summary>
   /// The name of the new layer state.
   /// </summary>
   public string StateName
   {
      get => mData.StateName;
      set => SetDmProperty( val => mData.StateName = val, StateName, value );
   }

   /// <summary>
   /// The layers of the new layer state and their status.
   /// </summary>
   public ObservableCollection<LayerStatusTuple> Layers
   {
      get => mData.Layers;
      set => SetDmProperty( val => mData.Layers = val, Layers, value );
   }
   #endregion Properties
}
