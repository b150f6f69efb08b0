/*
 * Exposes five on/off report options of a ReportAnnotationsTaskDM to ReportAnnotationsTaskView, on
 * top of what AbsReportTaskVM provides. Each property reads its flag straight from the stored data
 * model. Each writes through SetDmProperty, passing a lambda that sets the flag, the current value
 * and the new one, so the data model stays the only store of these values.
 */
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ReportAnnotationsTask
{
    [SettingsView(typeof (ReportAnnotationsTaskView))]
    public sealed class ReportAnnotationsTaskVM : AbsReportTaskVM
    {
        /// <summary>
        /// This is the same object passed to base, and the getters read from it on every call, so
        /// changes made to the data model elsewhere show up here.
        /// </summary>
        private ReportAnnotationsTaskDM dataModel;

        public ReportAnnotationsTaskVM(ReportAnnotationsTaskDM dm) : base(dm)
        {
            dataModel = dm;
        }

        /// <summary>
        /// Overrides the base DataModel with the typed instance, so callers get a
        /// ReportAnnotationsTaskDM without casting.
        /// </summary>
        public override ReportAnnotationsTaskDM DataModel => dataModel;

        public bool ReportAnnotationId
        {
            get { return dataModel.ReportAnnotationId; }
            set { SetDmProperty(val => dataModel.ReportAnnotationId = val, ReportAnnotationId, value); }
        }

        public bool ReportAnnotationName
        {
            get { return dataModel.ReportAnnotationName; }
            set { SetDmProperty(val => dataModel.ReportAnnotationName = val, ReportAnnotationName, value); }
        }

        public bool ReportAnnotationValue
        {
            get { return dataModel.ReportAnnotationValue; }
            set { SetDmProperty(val => dataModel.ReportAnnotationValue = val, ReportAnnotationValue, value); }
        }

        public bool ReportAnnotationType
        {
            get { return dataModel.ReportAnnotationType; }
            set { SetDmProperty(val => dataModel.ReportAnnotationType = val, ReportAnnotationType, value); }
        }

        public bool IncludeTextFormats
        {
            get { return dataModel.IncludeTextFormats; }
            set { SetDmProperty(val => dataModel.IncludeTextFormats = val, IncludeTextFormats, value); }
        }
    }
}
