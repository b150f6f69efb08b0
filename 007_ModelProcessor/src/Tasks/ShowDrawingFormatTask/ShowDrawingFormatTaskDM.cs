/*
 * Data model for a drawing task that holds one flag, CheckShowOption. It is registered for XML as
 * ShowDrawingFormat and allowed only in body scope. Clone fills a blank instance through
 * CloneFrom, and Equals compares the flag on top of the base comparison. ToString prints the flag,
 * for example "<base> - Show Drawing Formats: True".
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ShowDrawingFormatTask
{
	[TitleKey("Tasks_ShowDrawingFormatTask_Title")]
	[DescriptionKey("Tasks_ShowDrawingFormatTask_Description")]
	[HelpKey("mp_Task_ShowDrawingFormat")]
	[Since(2025, 11, 27)]
	[Categorized(Category.Drawing)]
	[TaskScope(Scope.Body)]
	[TaskColor(TaskColor.Changing)]
	[GTXmlType("ShowDrawingFormat")]
	[TaskViewModel(typeof(ShowDrawingFormatTaskVM))]
	public sealed class ShowDrawingFormatTaskDM : AbsTaskDM, IDeepCopyable<ShowDrawingFormatTaskDM>
	{
		[field: GTXmlField("CheckShowOption")]
		public bool CheckShowOption { get; set; }

		/// <summary>
		/// Unlike the other tasks here, the default scope holds only the Drawing kind.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Drawing)];

		/// <summary>
		/// Overrides with the concrete return type, so callers get a ShowDrawingFormatTaskDM
		/// without a cast.
		/// </summary>
		public override ShowDrawingFormatTaskDM Clone()
		{
			var newInstance = new ShowDrawingFormatTaskDM();
			newInstance.CloneFrom(this);
			return newInstance;
		}

		public override void CloneFrom(object instance)
		{
			var other = (ShowDrawingFormatTaskDM)instance;
			base.CloneFrom(other);
			CheckShowOption = other.CheckShowOption;
		}

		public bool Equals(ShowDrawingFormatTaskDM? other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return base.Equals(other) && CheckShowOption == other.CheckShowOption;
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is ShowDrawingFormatTaskDM other && Equals(other);
		}

		public override string ToString()
		{
			return $"{base.ToString()} - Show Drawing Formats: {CheckShowOption}";
		}
	}
}
