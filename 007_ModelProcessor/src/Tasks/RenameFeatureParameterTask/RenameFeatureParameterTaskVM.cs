/*
 * Wraps the feature-parameter rename task's list of rename operations for its settings view,
 * alongside the feature filter handled by its base.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.RenameParameterTask;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.RenameFeatureParameterTask
{
    [SettingsView(typeof(RenameFeatureParameterTaskView))]
    public sealed class RenameFeatureParameterTaskVM : AbsTaskWithFeatureFilterVM
    {
        private readonly RenameFeatureParameterTaskDM dataModel;

        public RenameFeatureParameterTaskVM( RenameFeatureParameterTaskDM dm )
            : base( dm )
        {
            dataModel = dm;

            // Built over dataModel.RenameOps with two functions: one wraps each
            // ParameterRenameOpDM in a ParameterRenameOpVM, and the other returns the wrapped data
            // model from a view model.
            RenameOps = new ViewModelObservableCollection<ParameterRenameOpVM, ParameterRenameOpDM>(
                  dataModel.RenameOps,
                  d => new ParameterRenameOpVM( d ),
                  vm => vm.DataModel );
        }

        public ObservableCollection<ParameterRenameOpVM> RenameOps { get; set; }
    }
}
