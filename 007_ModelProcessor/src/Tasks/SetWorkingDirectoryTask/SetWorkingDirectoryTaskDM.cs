/*
 * Data model for a task that sets the working directory to a path stored as a string. It is
 * registered for XML as SetWorkingDirectory, placed in the environment category, and allowed in
 * header, body and footer scopes. Clone makes a blank instance and fills it through CloneFrom,
 * which copies WorkingDir after the base fields. Equals compares WorkingDir ordinally on top of
 * the base comparison.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetWorkingDirectoryTask
{
	[TitleKey("Tasks_SetWorkingDirectoryTask_Title")]
	[DescriptionKey("Tasks_SetWorkingDirectoryTask_Description")]
	[GTXmlType("SetWorkingDirectory")]
	[Since(2024, 4, 15)]
	[HelpKey("mp_Task_SetWorkDirec")]
	[Categorized(Category.Environment)]
	[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
	[TaskColor(TaskColor.Environment)]
	[TaskViewModel(typeof(SetWorkingDirectoryTaskVM))]
	public sealed class SetWorkingDirectoryTaskDM : AbsTaskDM, IDeepCopyable<SetWorkingDirectoryTaskDM>
	{
		[field: GTXmlField("WorkingDir")]
		public string WorkingDir { get; set; } = "";

		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

		public override void CloneFrom(object instance)
		{
			// The cast has no type check, so an instance of any other type throws
			// InvalidCastException.
			var other = (SetWorkingDirectoryTaskDM)instance;
			base.CloneFrom(other);
			WorkingDir = other.WorkingDir;
		}

		public override AbsTaskNodeDM Clone()
		{
			var newInstance = new SetWorkingDirectoryTaskDM();
			newInstance.CloneFrom(this);
			return newInstance;
		}

		SetWorkingDirectoryTaskDM IDeepCopyable<SetWorkingDirectoryTaskDM>.Clone()
		{
			return (SetWorkingDirectoryTaskDM)Clone();
		}

		public bool Equals(SetWorkingDirectoryTaskDM? other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return base.Equals(other) /* keep line break */
				&& WorkingDir.Equals(other.WorkingDir);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is SetWorkingDirectoryTaskDM other && Equals(other);
		}

		public override string ToString()
		{
			// Example: WorkingDir C:\work gives "<base> - Set Working Dir to C:\work".
			return base.ToString() + " - Set Working Dir to " + WorkingDir;
		}
	}
}
