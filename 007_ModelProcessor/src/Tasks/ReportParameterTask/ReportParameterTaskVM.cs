/*
 * Presents a ReportParameterTaskDM to the settings view. Each Report* flag is a pass-through
 * property: it reads the data model on every get and writes to it through SetDmProperty.
 * Parameters mirrors the data model's parameter list as ParameterNameVM items. Apart from the list
 * wrapper, this class caches nothing, so the data model always holds the current settings.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportParameterTask
{
    /// <summary>
    /// View model for <see cref="ReportParameterTaskDM"/>.
    /// </summary>
    [SettingsView(typeof(ReportParameterTaskView))]
    public sealed class ReportParameterTaskVM : AbsReportTaskVM
    {
        /// <summary>
        /// Typed reference to the same object handed to the base constructor, kept so the flags can
        /// be reached without a cast.
        /// </summary>
        private readonly ReportParameterTaskDM dataModel;

        public ReportParameterTaskVM(ReportParameterTaskDM dm) : base(dm)
        {
            dataModel = dm;
            // Wraps the data model's list, so adding or removing a parameter here edits the list
            // that is cloned and serialized.
            Parameters = new ViewModelObservableCollection<ParameterNameVM, ParameterNameDM>(
                dm.Parameters, pdm => new ParameterNameVM(pdm), pvm => pvm.DataModel);
        }

        /// <summary>
        /// Set only in the constructor. Items coming from the data model are wrapped with new
        /// ParameterNameVM, and items added here are unwrapped to their DataModel before they reach
        /// the list.
        /// </summary>
        public ObservableCollection<ParameterNameVM> Parameters { get; }

        public bool ReportValue
        {
            get => dataModel.ReportValue;
            // The current value is read back through the getter and passed with the new one, so
            // SetDmProperty receives both; every flag below follows this shape.
            set => SetDmProperty(val => dataModel.ReportValue = val, ReportValue, value);
        }

        public bool ReportType
        {
            get => dataModel.ReportType;
            set => SetDmProperty(val => dataModel.ReportType = val, ReportType, value);
        }

        public bool ReportDesignated
        {
            get => dataModel.ReportDesignated;
            set => SetDmProperty(val => dataModel.ReportDesignated = val, ReportDesignated, value);
        }

        public bool ReportDescription
        {
            get => dataModel.ReportDescription;
            set => SetDmProperty(val => dataModel.ReportDescription = val, ReportDescription, value);
        }

        public bool ReportIsRelated
        {
            get => dataModel.ReportIsRelated;
            set => SetDmProperty(val => dataModel.ReportIsRelated = val, ReportIsRelated, value);
        }

        public bool ReportRestricted
        {
            get => dataModel.ReportRestricted;
            set => SetDmProperty(val => dataModel.ReportRestricted = val, ReportRestricted, value);
        }

        public bool ReportUnit
        {
            get => dataModel.ReportUnit;
            set => SetDmProperty(val => dataModel.ReportUnit = val, ReportUnit, value);
        }
    }
}
