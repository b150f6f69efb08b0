/*
 * Lets the settings view edit a ReportMaterialsTaskDM. Every setter hands AbsTaskVM's
 * SetDmProperty a lambda that writes the data model, along with the model's current value and the
 * new value, so no property writes the model directly. Each getter reads straight from the model,
 * and the UndoRedo attribute on each property carries its change label.
 */
using System;
using System.Diagnostics;
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;
using ModelProcessor.CommonSource.Exceptions;

namespace ModelProcessor.Tasks.ReportMaterialsTask
{
    [SettingsView(typeof(ReportMaterialsTaskView))]
    public sealed class ReportMaterialsTaskVM : AbsTaskVM
    {
        /// <summary>
        /// This is the same instance passed to the base constructor, kept typed so the properties
        /// can reach its report-specific members.
        /// </summary>
        private readonly ReportMaterialsTaskDM _dataModel;

        [Obsolete("Constructor for the UI editor ONLY")]
        private ReportMaterialsTaskVM() : this(new ReportMaterialsTaskDM())
        {
            // Reaching this constructor fails an assertion in debug builds, yet it still builds a
            // working view model over a fresh data model.
            Debug.Assert(false);
        }

        public ReportMaterialsTaskVM(ReportMaterialsTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        [UndoRedo("Report name changed")]
        public string ReportName
        {
            set => SetDmProperty(val => _dataModel.ReportName = val, _dataModel.ReportName, value);
            get => _dataModel.ReportName;
        }

        [UndoRedo("Report medium changed")]
        public MPMedium Medium
        {
            set
            {
                // Only Client and Server are accepted. Any other value, including an undefined cast,
                // throws and leaves the data model unchanged.
                if (value != MPMedium.Client && value != MPMedium.Server)
                    throw new InvalidEnumArgumentException<MPMedium>(value);
                
                SetDmProperty(val => _dataModel.Medium = val, _dataModel.Medium, value);
            }
            get => _dataModel.Medium;
        }

        [UndoRedo("Report current materials is enabled/disabled")]
        public bool IsReportCurrentMaterialsActive
        {
            set => SetDmProperty(val => _dataModel.IsReportCurrentMaterialsActive = val, _dataModel.IsReportCurrentMaterialsActive, value);
            get => _dataModel.IsReportCurrentMaterialsActive;
        }

        [UndoRedo("Report all materials is enabled/disabled")]
        public bool IsReportAllMaterialsActive
        {
            // The two material flags are set independently, and nothing here stops both being true
            // or both false.
            set => SetDmProperty(val => _dataModel.IsReportAllMaterialsActive = val, _dataModel.IsReportAllMaterialsActive, value);
            get => _dataModel.IsReportAllMaterialsActive;
        }
    }
}
