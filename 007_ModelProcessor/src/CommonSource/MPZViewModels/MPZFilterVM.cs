using System.Xml;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// A named filter of the project, or the filter of a task; FilterRoot is the view model of its
    /// filter tree.
    /// </summary>
    public sealed class MPZFilterVM : AbsMPZNodeVM
    {
        private readonly MPZFilterDM _dm;
        private AbsFilterNodeVM _filterRoot;

        public MPZFilterVM(MPZFilterDM dm) : base(dm)
        {
            _dm = dm;
            _filterRoot = FilterManager.GetInstance().DataModelToViewModel(dm.FilterRoot);
            _filterRoot.Parent = this;
            _filterRoot.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
        }

        public override MPZFilterDM DataModel => _dm;

        public override string DefaultTitleKey => "Filter_Screen_Filter";

        public override string Description
        {
            get => _dm.Description;
            set => SetDmProperty(val => _dm.Description = val, _dm.Description, value);
        }

        /// <summary>
        /// The view model of the filter tree. Whoever replaces it has put the new filter into the
        /// data model already.
        /// </summary>
        public AbsFilterNodeVM FilterRoot
        {
            get => _filterRoot;
            set
            {
                var old = _filterRoot;
                if (SetPropertyWithoutUndoEntry(ref _filterRoot, value))
                {
                    old.UndoRedoEntryCreated -= OnUndoRedoEntryCreated;
                    _filterRoot.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
                }
            }
        }

        /// <summary>
        /// Writes the filter as "&lt;name&gt;.xml" into the folder at path.
        /// </summary>
        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            DataModel.WriteMPX(path, writer);
        }
    }
}
