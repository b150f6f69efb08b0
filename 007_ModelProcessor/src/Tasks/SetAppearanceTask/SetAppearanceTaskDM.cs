/*
 * Holds the settings of a task that sets a named appearance on the scope chosen in InScope, and
 * supports cloning, equality and a text form. Clone builds an empty instance and fills it through
 * CloneFrom, and the typed interface Clone reuses that path.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetAppearanceTask {
	/// <summary>
	/// Gives the model, its bodies or surfaces, or the surfaces of the features the feature filter
	/// matches, the appearance of the given name.
	/// </summary>
	[GTXmlType("SetAppearance")]
	[Categorized(Category.Appearance)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(SetAppearanceTaskVM))]
	[TitleKey("Tasks_SetAppearanceTask_Title")]
	[DescriptionKey("Tasks_SetAppearanceTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class SetAppearanceTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<SetAppearanceTaskDM>, IEquatable<SetAppearanceTaskDM> {
		/// <summary>
		/// The field: target puts the attribute on the backing field; the default scope holds one
		/// entry per kind that AllSolidCreoModelKinds yields.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("InScope")]
		public SetAppearanceScope InScope { get; set; }

		[field: GTXmlField("AppearanceName")]
		public string AppearanceName { get; set; } = "";

		/// <summary>
		/// Casts before anything else, so an instance of another type throws InvalidCastException;
		/// any new setting must be set here and compared in Equals.
		/// </summary>
		public override void CloneFrom(object instance) {
			var other = (SetAppearanceTaskDM)instance;
			base.CloneFrom(other);
			InScope = other.InScope;
			AppearanceName = other.AppearanceName;
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new SetAppearanceTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		SetAppearanceTaskDM IDeepCopyable<SetAppearanceTaskDM>.Clone() => (SetAppearanceTaskDM)Clone();

		public bool Equals(SetAppearanceTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other)
				&& InScope.Equals(other.InScope)
				&& AppearanceName.Equals(other.AppearanceName);
		}

		/// <summary>
		/// Null or any other type gives false; the same instance short-circuits to true.
		/// </summary>
		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetAppearanceTaskDM other && Equals(other);

		public override string ToString() => $"{base.ToString()} - Set Appearance {AppearanceName} in {InScope}";
	}
}
