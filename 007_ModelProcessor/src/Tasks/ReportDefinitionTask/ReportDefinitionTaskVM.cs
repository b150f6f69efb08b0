/*
 * View model for the report definition task. Its two flags read straight from the data model and
 * write through SetDmProperty with the current and new values. It passes those flags and the
 * report format creation on to the shared base.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;

using ReportUtil.Formats;

namespace ModelProcessor.Tasks.ReportDefinitionTask
{
	[SettingsView(typeof(ReportDefinitionActionView))]
	public sealed class ReportDefinitionTaskVM : AbsReportDefinitionTaskVM
	{
		#region Fields

		/// <summary>
		/// The same instance handed to the base, kept with its concrete type so its own flags can
		/// be reached.
		/// </summary>
		readonly ReportDefinitionTaskDM mMyActionReportDefinition;

		#endregion Fields

		public ReportDefinitionTaskVM(ReportDefinitionTaskDM dm) : base(dm)
		{
			this.mMyActionReportDefinition = dm;
		}

		#region Properties

		#region XML-Serialized

		public bool IncludeFileNameInReport
		{
			get => this.mMyActionReportDefinition.IncludeFileNameInReport;
			set => SetDmProperty(val => this.mMyActionReportDefinition.IncludeFileNameInReport = val,
								   this.IncludeFileNameInReport, value);
		}

		public bool Append
		{
			get => this.mMyActionReportDefinition.Append;
			set => SetDmProperty(val => this.mMyActionReportDefinition.Append = val,
								   this.Append, value);
		}

		#endregion XML-Serialized

		#region Not-Serialized

		/// <summary>
		/// The base reads these overrides to get the file-name and append settings.
		/// </summary>
		protected override bool IncludeFileNameInReportFormat
		=> this.IncludeFileNameInReport;

		protected override bool AppendFormat
		=> this.Append;

		#endregion Not-Serialized

		#endregion Properties

		#region Methods

		protected override AbsReportFormat CreateReportFormatFromFileFormat(IReportFormat fileFormat)
		{
			// Delegates creation to the selected format itself.
			return fileFormat.CreateReportFormat();
		}

		#endregion Methods
	}
}
