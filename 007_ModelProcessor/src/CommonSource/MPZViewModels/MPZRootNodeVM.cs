using System;
using System.Linq;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings.MPZSettingsPages;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// The project itself: the root of the project tree, holding the four top folders (task lists,
    /// filters, batch rules, icons) and any other folders and files of the project.
    /// </summary>
    [MPZSettingsView(typeof(MPZRootNodeSettingsPage))]
    public sealed class MPZRootNodeVM : AbsMPZFolderVM
    {
        private readonly MPZRootNodeDM _dm;
        private TreeViewItemVM? _currentSelectedItem;

        public MPZRootNodeVM(MPZRootNodeDM dm) : base(dm)
        {
            _dm = dm;
        }

        public override MPZRootNodeDM DataModel => _dm;

        public override string DefaultTitleKey => "ProjectScreen_Project";

        public override string Description
        {
            get => _dm.ProjectDescription;
            set => SetDmProperty(val => _dm.ProjectDescription = val, _dm.ProjectDescription, value);
        }

        public string ProjectName
        {
            get => _dm.ProjectName;
            set
            {
                if (SetDmProperty(val => _dm.ProjectName = val, _dm.ProjectName, value))
                {
                    OnPropertyChanged(nameof(FileName));
                    OnPropertyChanged(nameof(DisplayFileName));
                }
            }
        }

        /// <summary>
        /// The root's name is the project name.
        /// </summary>
        public override string FileName
        {
            get => ProjectName;
            set => ProjectName = value;
        }

        public override string DisplayFileName
        {
            get => string.IsNullOrWhiteSpace(ProjectName)
                ? GTLangUtil.GetTranslation("ProjectScreen_DefaultProjectName")
                : ProjectName;
            set => ProjectName = value;
        }

        /// <summary>
        /// The project is saved, not copied.
        /// </summary>
        public override bool CanBeCopied() => false;

        /// <summary>
        /// The node selected on the current page.
        /// </summary>
        public TreeViewItemVM? CurrentSelectedItem
        {
            get => _currentSelectedItem;
            set => SetPropertyWithoutUndoEntry(ref _currentSelectedItem, value);
        }

        public MPZTaskListSubfolderVM? TaskListRootFolder =>
            Children.OfType<MPZTaskListSubfolderVM>().FirstOrDefault(f => f.FileName.Equals(MPZTaskListSubfolderDM.ROOT_NAME));

        public MPZFilterSubfolderVM? FilterRootFolder =>
            Children.OfType<MPZFilterSubfolderVM>().FirstOrDefault(f => f.FileName.Equals(MPZFilterSubfolderDM.ROOT_NAME));

        public MPZBatchRulesSubfolderVM? BatchRulesRootFolder =>
            Children.OfType<MPZBatchRulesSubfolderVM>().FirstOrDefault(f => f.FileName.Equals(MPZBatchRulesSubfolderDM.ROOT_NAME));

        public MPZIconsSubfolderVM? IconRootFolder =>
            Children.OfType<MPZIconsSubfolderVM>().FirstOrDefault(f => f.FileName.Equals(MPZIconsSubfolderDM.ROOT_NAME));

        /// <summary>
        /// The node at the path relative to the project, such as "actionlists\Export" for the
        /// task list Export; names are matched ignoring case. Null when no node stands there.
        /// </summary>
        public AbsMPZNodeVM? ResolvePath(string? relativePath)
        {
            if (string.IsNullOrWhiteSpace(relativePath))
            {
                return null;
            }

            AbsMPZNodeVM node = this;
            foreach (var segment in relativePath.Split(['\\', '/'], StringSplitOptions.RemoveEmptyEntries))
            {
                var child = node.Children.OfType<AbsMPZNodeVM>()
                    .FirstOrDefault(c => string.Equals(c.FileName, segment, StringComparison.OrdinalIgnoreCase));
                if (child is null)
                {
                    return null;
                }

                node = child;
            }

            return node;
        }

        protected override bool CanAcceptTypeAsChild(Type type)
        {
            return base.CanAcceptTypeAsChild(type) &&
                   (typeof(MPZSubfolderVM).IsAssignableFrom(type) || typeof(MPZFileVM).IsAssignableFrom(type));
        }
    }
}
