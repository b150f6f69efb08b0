using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.DeleteFeatureRelationsTask;

/// <summary>
/// The view-model for <see cref="DeleteFeatureRelationsTaskDM"/>.
/// </summary>
[SettingsView(typeof(DeleteFeatureRelationsTaskView))]
public sealed class DeleteFeatureRelationsTaskVM : AbsTaskWithFeatureFilterVM
{
	/// <summary>
	/// The delete feature relations task's data model.
	/// </summary>
	private DeleteFeatureRelationsTaskDM _dataModel;

	public DeleteFeatureRelationsTaskVM(DeleteFeatureRelationsTaskDM dm) : base(dm)
	{
		_dataModel = dm;
	}

	/// <summary>
	/// Gets or sets a value indicating whether the feature relations get commented out instead of deleted.
	/// </summary>
	public bool CommentOutInsteadOfDeleting
	{
		// The getters read straight from the data model, so the view model keeps no copy of these
		// values.
		get => _dataModel.CommentOutInsteadOfDeleting;
		// Setters write through to the data model by way of SetDmProperty, which receives the
		// current value and then the new value.
		set => SetDmProperty(val => _dataModel.CommentOutInsteadOfDeleting = val,
			CommentOutInsteadOfDeleting, value);
	}

	/// <summary>
	/// Gets or sets a value indicating whether the check for changes is disabled.
	/// </summary>
	public bool DisableFailureCheck
	{
		get => _dataModel.DisableFailureCheck;
		set => SetDmProperty(val => _dataModel.DisableFailureCheck = val,
			DisableFailureCheck, value);
	}

	/// <summary>
	/// Gets or sets the regex line pattern describing lines that define a feature relation.
	/// </summary>
	public ObservableCollection<RegexValue> Lines
	{
		get => _dataModel.Lines;
		// Assigning here replaces the data model's collection instance, not just its contents.
		set => SetDmProperty(val => _dataModel.Lines = val, Lines, value);
	}

	/// <summary>
	/// Gets or sets the regex block start line describing the 'if 1 == 0' block start for the feature relations.
	/// </summary>
	public RegexValue DeleteBlockBegin
	{
		get => _dataModel.DeleteBlockBegin;
		set => SetDmProperty(val => _dataModel.DeleteBlockBegin = val, DeleteBlockBegin, value);
	}

	/// <summary>
	/// Gets or sets the regex block end line describing the following 'endif' of the 'if 1 == 0' block start for the feature relations.
	/// </summary>
	public RegexValue DeleteBlockEnd
	{
		get => _dataModel.DeleteBlockEnd;
		set => SetDmProperty(val => _dataModel.DeleteBlockEnd = val, DeleteBlockEnd, value);
	}

	/// <summary>
	/// Gets or sets if the task should automatically find the 'endif' of the 'if 1 == 0' block
	/// if the general description is followed.
	/// </summary>
	public bool AutoFindEndIf
	{
		get => _dataModel.AutoFindEndIf;
		set => SetDmProperty(val => _dataModel.AutoFindEndIf = val, AutoFindEndIf, value);
	}
}
