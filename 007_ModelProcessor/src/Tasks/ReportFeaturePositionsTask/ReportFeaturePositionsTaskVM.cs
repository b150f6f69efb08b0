/*
 * Exposes the Report feature positions settings, including a feature filter, to the view. The
 * constructor converts the data model's filter into a filter view model through
 * FeatureFilterManager and makes this object its parent. The FeatureFilter setter keeps that view
 * model and the data model's filter in step, while the boolean switches read and write the data
 * model directly.
 */
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.FeatureFilters;
using ModelProcessor.Filters;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportFeaturePositionsTask
{
    /// <summary>
    /// View model for ReportFeaturePositionsTaskDM ("Report Feature Positions" task).
    /// </summary>
    [SettingsView(typeof(ReportFeaturePositionsTaskView))]
    public sealed class ReportFeaturePositionsTaskVM : AbsReportTaskVM, IObjectWithFeatureFilterVM
    {
        private readonly ReportFeaturePositionsTaskDM _dataModel;

        // Backing variable.
        private AbsFilterNodeVM _featureFilter;

        public ReportFeaturePositionsTaskVM(ReportFeaturePositionsTaskDM dm) : base(dm)
        {
            _dataModel = dm;
            // Important: convert filter AFTER dm has been successfully created.
            _featureFilter = FeatureFilterManager.GetInstance().DataModelToViewModel(dm.FeatureFilter);
            // Setting this view model as the parent links the converted filter back to the task
            // that owns it.
            _featureFilter.Parent = this;
        }

        #region Properties

        // IObjectWithFeatureFilterVM Implementation
        // ---------------------------------------------

        public AbsFilterNodeVM FeatureFilter
        {
            get
            {
                return _featureFilter;
            }
            set
            {
                // Assigning an equal filter returns before the data model or the backing field is
                // touched.
                if (Equals(value, _featureFilter))
                    return;
                // Assigning null clears the data model's filter as well; the data model is updated
                // before SetProperty stores the new view model.
                _dataModel.FeatureFilter = value?.DataModel;
                SetProperty(ref _featureFilter, value);
            }
        }

        /// <summary>
        /// Returns the same object as DataModel, seen through the IObjectWithFeatureFilterDM
        /// interface.
        /// </summary>
        public IObjectWithFeatureFilterDM FeatureFilterObjectDataModel => DataModel;

        #endregion

        #region AbsTaskNodeVM overrides

        public override ReportFeaturePositionsTaskDM DataModel => _dataModel;

        #endregion

        public bool SearchRecursively
        {
            get => _dataModel.SearchRecursively;
            set => SetDmProperty(val => _dataModel.SearchRecursively = val, SearchRecursively, value);
        }

        public bool ReportCoordinateSystemPositions
        {
            get => _dataModel.ReportCoordinateSystemPositions;
            set => SetDmProperty(val => _dataModel.ReportCoordinateSystemPositions = val, ReportCoordinateSystemPositions, value);
        }

        public bool ReportDatumPlanes
        {
            get => _dataModel.ReportDatumPlanes;
            set => SetDmProperty(val => _dataModel.ReportDatumPlanes = val, ReportDatumPlanes, value);
        }
    }
}
