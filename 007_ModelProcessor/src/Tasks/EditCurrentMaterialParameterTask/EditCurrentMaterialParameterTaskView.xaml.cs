using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditCurrentMaterialParameterTask;

// Second copy of EditCurrentMaterialParameterTaskVM from another API version (BackupByFilepath, DmBase);
// the build uses EditCurrentMaterialParameterTaskVM.cs, so this copy is not compiled.
#if false
/// <summary>
/// The view model for the current-material parameter task; each property reads from and writes to
/// the task data object, so the screen holds no state of its own.
/// </summary>
[SettingsView(typeof(EditCurrentMaterialParameterTaskView))]
public sealed class EditCurrentMaterialParameterTaskVM(BackupByFilepath backup) : AbsTaskVM(backup)
{
	/// <summary>
	/// The cast assumes the base holds an EditCurrentMaterialParameterTaskDM; any other task data
	/// type throws here.
	/// </summary>
	private EditCurrentMaterialParameterTaskDM Dm => (EditCurrentMaterialParameterTaskDM)DmBase;

	public AddParameterTask.ParameterType NewType
	{
		get => Dm.NewType;
		// The current value is passed along with the new one, so the base can compare them before
		// writing to the task data.
		set => SetDmProperty(val => Dm.NewType = val, NewType, value);
	}

	public ModelProcessorControls.DataClasses.RegexValue SearchBy
	{
		get => Dm.SearchBy;
		set => SetDmProperty(val => Dm.SearchBy = val, SearchBy, value);
	}

	public CurrentMaterialParameterSearchIn SearchIn
	{
		get => Dm.SearchIn;
		set => SetDmProperty(val => Dm.SearchIn = val, SearchIn, value);
	}

	public string NewValue
	{
		get => Dm.NewValue;
		set => SetDmProperty(val => Dm.NewValue = val, NewValue, value);
	}
}

#endif

/// <summary>
/// Interaction logic for EditCurrentMaterialParameterTaskView.xaml
/// </summary>
public partial class EditCurrentMaterialParameterTaskView
{
	public EditCurrentMaterialParameterTaskView(EditCurrentMaterialParameterTaskVM viewModel)
	{
		// DataContext is set before InitializeComponent so that bindings in the markup resolve
		// against this view model from the start.
		DataContext = viewModel;
		InitializeComponent();
	}
}
