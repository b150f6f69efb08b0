/*
 * Wraps a feature filter data model for the project tree. The constructor builds the filter tree's
 * view model through the feature filter manager, makes this node its parent and passes the tree's
 * undo entries to this node's handler. Description edits are written to the data model through
 * SetDmProperty.
 */
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// A named feature filter of the project; FilterRoot is the view model of its filter tree.
    /// </summary>
    public sealed class MPZFeatureFilterVM : AbsMPZNodeVM
    {
        private readonly MPZFeatureFilterDM _dm;

        public MPZFeatureFilterVM(MPZFeatureFilterDM dm) : base(dm)
        {
            _dm = dm;
            FilterRoot = FeatureFilterManager.GetInstance().DataModelToViewModel(dm.FilterRoot);
            FilterRoot.Parent = this;
            // Without this subscription, edits inside the filter tree would never reach this
            // node's OnUndoRedoEntryCreated.
            FilterRoot.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
        }

        public override MPZFeatureFilterDM DataModel => _dm;

        public override string DefaultTitleKey => "Filter_Screen_FeatureFilter";

        public override string Description
        {
            get => _dm.Description;
            set => SetDmProperty(val => _dm.Description = val, _dm.Description, value);
        }

        /// <summary>
        /// This property is get-only, so the tree subscribed in the constructor is the only one
        /// this node ever listens to.
        /// </summary>
        public AbsFilterNodeVM FilterRoot { get; }
    }
}
