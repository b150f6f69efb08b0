/*
 * View model passing the line-deletion settings through to its data model. Each getter reads the
 * data model. Each setter hands the current and new value to SetDmProperty, together with a lambda
 * that writes the field.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteProProgramLinesTask {
	[SettingsView(typeof(DeleteProProgramLinesTaskView))]
	public sealed class DeleteProProgramLinesTaskVM : AbsTaskVM {
		private readonly DeleteProProgramLinesTaskDM _dataModel;

		public DeleteProProgramLinesTaskVM(DeleteProProgramLinesTaskDM dm) : base(dm) {
			_dataModel = dm;
		}

		public override DeleteProProgramLinesTaskDM DataModel => _dataModel;

		/// <summary>
		/// The getter hands out the data model's own collection, so list edits bypass
		/// SetDmProperty; only assigning a new collection goes through it.
		/// </summary>
		public ObservableCollection<RegexValue> Lines {
			get => _dataModel.Lines;
			set => SetDmProperty(val => _dataModel.Lines = val, Lines, value);
		}

		public RegexValue DeleteBlockBegin {
			get => _dataModel.DeleteBlockBegin;
			set => SetDmProperty(val => _dataModel.DeleteBlockBegin = val, DeleteBlockBegin, value);
		}

		public RegexValue DeleteBlockEnd {
			get => _dataModel.DeleteBlockEnd;
			set => SetDmProperty(val => _dataModel.DeleteBlockEnd = val, DeleteBlockEnd, value);
		}

		public bool AutoFindEndIf {
			get => _dataModel.AutoFindEndIf;
			set => SetDmProperty(val => _dataModel.AutoFindEndIf = val, AutoFindEndIf, value);
		}
	}
}
