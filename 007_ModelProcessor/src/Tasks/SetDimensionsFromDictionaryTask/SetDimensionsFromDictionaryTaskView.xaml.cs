using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetDimensionsFromDictionaryTask;

/// <summary>
/// Interaction logic for SetDimensionsFromDictionaryTaskView.xaml
/// </summary>
public partial class SetDimensionsFromDictionaryTaskView : UserControl
{
  public SetDimensionsFromDictionaryTaskView(SetDimensionsFromDictionaryTaskVM viewModel)
  {
    // The view model is assigned before InitializeComponent so that the XAML bindings resolve
    // against it from the start.
    DataContext = viewModel;
    InitializeComponent();
  }
}

/// <summary>
/// Task to set dimensions in the 3D model using a lookup dictionary.
/// </summary>
[SettingsView(typeof(SetDimensionsFromDictionaryTaskView))]
public sealed class SetDimensionsFromDictionaryTaskVM : AbsTaskWithDictionaryVM
{
  private SetDimensionsFromDictionaryTaskDM _dataModel = null!;

  public SetDimensionsFromDictionaryTaskVM(SetDimensionsFromDictionaryTaskDM dm) : base(dm)
  {
    _dataModel = dm;
  }

  /// <summary>
  /// Narrows the base DataModel to this step's data model type.
  /// </summary>
  public override SetDimensionsFromDictionaryTaskDM DataModel { get => _dataModel; }
}
