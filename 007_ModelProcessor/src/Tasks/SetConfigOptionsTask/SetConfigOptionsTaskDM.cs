using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.SetConfigOptionsTask {
	/// <summary>
	/// GTXmlType fixes the serialized element name, so renaming it breaks loading of saved tasks.
	/// </summary>
	[GTXmlType("SetConfigOptions"), Categorized(Category.Environment), TaskScope(Scope.Header, Scope.Body, Scope.Footer), TaskColor(TaskColor.Environment), TaskViewModel(typeof(SetConfigOptionsTaskVM)), GTViewModelPalette.DescriptionKey("Tasks_SetConfigOptionsTask_Description"), GTViewModelPalette.TitleKey("Tasks_SetConfigOptionsTask_Title"), GTViewModelPalette.Attributes.HelpKey("mp_Task_SetConfigOptions"), GTViewModelPalette.Attributes.Since(2024, 5, 10)]
	public sealed class SetConfigOptionsTaskDM : AbsTaskDM, IDeepCopyable<SetConfigOptionsTaskDM>, ICloneable, IEquatable<SetConfigOptionsTaskDM> {
		#region Properties
		/// <summary>Gets all Creo model kinds to be filtered.</summary>
		[field: GTXmlField("CreoScope")] override internal ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select((CreoModelKind v) => new CreoModelTypes(v) { }));

		/// <summary>gets all regex strings with optional values which will be used to set data on the model</summary>
		[field: GTXmlField("Config")] public ObservableCollection<RegexValueTuple> Config { get; set; } = new() { new() { } };
		#endregion

		/// <summary>Copies parameters from another task instance.</summary>
		public override void CloneFrom(object instance) {
			// Throws InvalidCastException if the instance is not a SetConfigOptionsTaskDM; callers
			// must pass the same task type.
			var task = (SetConfigOptionsTaskDM)instance;
			base.CloneFrom(task);
			// Each row is cloned so edits to the copy's rows never reach the source task's rows.
			Config = new(task.Config.Select(n => n.Clone()));
		}

		/// <summary>Creates a clone without cloning Guid.</summary>
		public override AbsTaskNodeDM Clone() {
			// Starting from a fresh instance keeps its own Guid; CloneFrom copies only the task
			// parameters.
			SetConfigOptionsTaskDM instance = new();
			instance.CloneFrom(this);
			return instance;
		}
		/// <summary>
		/// The explicit interface member reuses the override, so both clone paths produce the same
		/// copy.
		/// </summary>
		SetConfigOptionsTaskDM IDeepCopyable<SetConfigOptionsTaskDM>.Clone() => (SetConfigOptionsTaskDM)Clone();

		/// <summary>Returns a value indicating whether this instance is equal to a specified SetConfigOptionsTaskDM.</summary>
		public bool Equals(SetConfigOptionsTaskDM other) {
			if (other is null) { return false; }
			if (ReferenceEquals(this, other)) { return true; }
			// Config is compared in order, so the same rows in a different order make the tasks
			// unequal.
			return true
				&& base.Equals(other)
				&& Config.SequenceEqual(other.Config)
			;
		}
		/// <summary>Returns a value indicating whether this instance is equal to a specified object.</summary>
		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is SetConfigOptionsTaskDM task && Equals(task));
		/// <summary>Returns a string representation of this instance.</summary>
		public override string ToString() => base.ToString() + " - Set Config Options " + string.Join<string>(", ", from n in Config select n.ToString());
	}
}
