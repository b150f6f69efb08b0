/*
 * View model for the dependency report task that exposes each of the five report flags of its data
 * model. Getters read the model directly. Setters hand a write lambda, the current value and the
 * new value to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportDependenciesTask
{
	[SettingsView(typeof(ReportDependenciesTaskView))]
	public sealed class ReportDependenciesTaskVM : AbsReportTaskVM
	{
		#region Fields

		/// <summary>
		/// Keeps the concrete model passed to the base, so the flags and the DataModel override can
		/// reach it without a cast.
		/// </summary>
		readonly ReportDependenciesTaskDM mMyActionDependentReport;
		#endregion Fields

		public ReportDependenciesTaskVM(ReportDependenciesTaskDM dm) : base(dm)
		{
			this.mMyActionDependentReport = dm;
		}

		#region Properties

		/// <summary>
		/// Narrows the base's model property to the concrete type.
		/// </summary>
		public override ReportDependenciesTaskDM DataModel
		=> this.mMyActionDependentReport;

		public bool ReportAll
		{
			get => this.mMyActionDependentReport.ReportAll;
			set => SetDmProperty(val => this.mMyActionDependentReport.ReportAll = val, this.ReportAll, value);
		}

		public bool ReportAllWithPath
		{
			get => this.mMyActionDependentReport.ReportAllWithPath;
			set => SetDmProperty(val => this.mMyActionDependentReport.ReportAllWithPath = val, this.ReportAllWithPath, value);
		}

		public bool ReportOnlyPaths
		{
			get => this.mMyActionDependentReport.ReportOnlyPaths;
			set => SetDmProperty(val => this.mMyActionDependentReport.ReportOnlyPaths = val, this.ReportOnlyPaths, value);
		}

		public bool ReportLayouts
		{
			get => this.mMyActionDependentReport.ReportLayouts;
			set => SetDmProperty(val => this.mMyActionDependentReport.ReportLayouts = val, this.ReportLayouts, value);
		}

		public bool ReportMissing
		{
			get => this.mMyActionDependentReport.ReportMissing;
			set => SetDmProperty(val => this.mMyActionDependentReport.ReportMissing = val, this.ReportMissing, value);
		}

		#endregion Properties
	}
}
