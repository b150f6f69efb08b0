using System.Windows.Controls;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetFeatureInsertPositionTask;

/// <summary>
/// Interaction logic for SetFeatureInsertPositionTaskView.
/// </summary>
public partial class SetFeatureInsertPositionTaskView : UserControl
{
  public SetFeatureInsertPositionTaskView(SetFeatureInsertPositionTaskVM viewModel)
  {
    // The view model is assigned before InitializeComponent so that the bindings declared in the
    // XAML find it as soon as they are created.
    DataContext = viewModel;
    InitializeComponent();
  }
}

/// <summary>
/// Task to position the insert node within the model tree.
/// </summary>
[SettingsView(typeof(SetFeatureInsertPositionTaskView))]
public sealed class SetFeatureInsertPositionTaskVM : AbsTaskWithFeatureFilterVM
{
  /// <summary>
  /// All behaviour and settings come from the feature-filter base. This type exists so the
  /// SettingsView attribute can link it to its view.
  /// </summary>
  public SetFeatureInsertPositionTaskVM(SetFeatureInsertPositionTaskDM dm)
    : base(dm)
  {
  }
}
