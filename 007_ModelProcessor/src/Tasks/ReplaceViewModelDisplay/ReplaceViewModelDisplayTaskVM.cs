/*
 * Binds the settings view to the From and To styles of a ReplaceViewModelDisplayTaskDM. Each
 * property reads straight from the data model and writes through SetDmProperty, and each carries
 * an UndoRedoAttribute text.
 */
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ReplaceViewModelDisplay
{
  /// <summary>
  /// View Model for the task ReplaceViewModelDisplayTask
  /// </summary>
  [SettingsView(typeof(ModelProcessor.Tasks.ModelViews.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskView))]
  sealed public class ReplaceViewModelDisplayTaskVM : AbsTaskVM
  {
    /// <summary>
    /// This is a typed reference to the same data model handed to the base constructor, kept so the
    /// properties reach From and To without a cast.
    /// </summary>
    private ReplaceViewModelDisplayTaskDM dataModel;

    public ReplaceViewModelDisplayTaskVM(ReplaceViewModelDisplayTaskDM dm) : base(dm)
    {
      dataModel = dm;
    }

    /// <summary>
    /// Source display style
    /// </summary>
    [UndoRedoAttribute("Source display style changed")]
    public ViewModelDisplayFrom From 
    { 
      get { return dataModel.From; }
      set { SetDmProperty(newValue => dataModel.From = newValue, From, value); } 
    }
    
    /// <summary>
    /// Target display style
    /// </summary>
    [UndoRedoAttribute("Target display style changed")]
    public ViewModelDisplayTo To 
    { 
      get { return dataModel.To; }
      set { SetDmProperty(newValue => dataModel.To = newValue, To, value); } 
    }
  }
}
