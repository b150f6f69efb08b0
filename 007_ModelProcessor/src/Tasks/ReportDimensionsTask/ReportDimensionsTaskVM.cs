/*
 * View model for the dimension report task that mirrors each flag and the name filter of its data
 * model. Getters read the model directly. Setters pass a write lambda, the current value and the
 * new value to SetDmProperty, so every change goes through that one base method.
 */
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using System.Windows;

namespace ModelProcessor.Tasks.ReportDimensionsTask
{
	[SettingsView(typeof(ReportDimensionsTaskView))]
	public sealed class ReportDimensionsTaskVM : AbsReportTaskVM
	{
		#region Fields

		/// <summary>
		/// The concrete model also passed to the base, kept with its concrete type so the
		/// properties and DataModel need no cast.
		/// </summary>
		readonly ReportDimensionsTaskDM mDimReport;

		#endregion Fields

		public ReportDimensionsTaskVM(ReportDimensionsTaskDM dm) : base(dm)
		{
			this.mDimReport = dm;
		}

		#region Properties

		/// <summary>
		/// Narrows the base's model property to the concrete type.
		/// </summary>
		public override ReportDimensionsTaskDM DataModel
		=> this.mDimReport;

		public bool ReportNames
		{
			get => this.mDimReport.ReportNames;
			set => SetDmProperty(val => this.mDimReport.ReportNames = val, this.ReportNames, value);
		}

		public bool ReportType
		{
			get => this.mDimReport.ReportType;
			set => SetDmProperty(val => this.mDimReport.ReportType = val, this.ReportType, value);
		}

		public bool ReportNominalValues
		{
			get => this.mDimReport.ReportNominalValues;
			set => SetDmProperty(val => this.mDimReport.ReportNominalValues = val, this.ReportNominalValues, value);
		}

		public bool ReportDisplayedValues
		{
			get => this.mDimReport.ReportDisplayedValues;
			set => SetDmProperty(val => this.mDimReport.ReportDisplayedValues = val, this.ReportDisplayedValues, value);
		}

		public bool ReportIsBasic
		{
			get => this.mDimReport.ReportIsBasic;
			set => SetDmProperty(val => this.mDimReport.ReportIsBasic = val, this.ReportIsBasic, value);
		}

		public bool ReportIsInspection
		{
			get => this.mDimReport.ReportIsInspection;
			set => SetDmProperty(val => this.mDimReport.ReportIsInspection = val, this.ReportIsInspection, value);
		}

		public bool ReportTolerance
		{
			get => this.mDimReport.ReportTolerance;
			set => SetDmProperty(val => this.mDimReport.ReportTolerance = val, this.ReportTolerance, value);
		}

		public bool OnlyReportNamedDimensions
		{
			get => this.mDimReport.OnlyReportNamedDimensions;
			set => SetDmProperty(val => this.mDimReport.OnlyReportNamedDimensions = val, this.OnlyReportNamedDimensions, value);
		}

		public RegexValue FilterDimensionName
		{
			get => this.mDimReport.FilterDimensionName;
			// Unlike CloneFrom, which copies the filter, this stores the given object itself, so
			// the model and the caller share one instance.
			set => SetDmProperty(val => this.mDimReport.FilterDimensionName = val, this.FilterDimensionName, value);
		}

		#endregion Properties
	}
}
