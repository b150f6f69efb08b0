/*
 * Exposes the toolbar button settings of a task list's data model for binding. Each setter writes
 * through SetDmProperty, and the two scope lists are the data model's own collections.
 * AttachTaskListContext must run before edits can reach the task list's undo handling. ImportIcon
 * copies a chosen image into the project's icons folder, at most once per file name, and then
 * points IconName at it.
 */
using System.Collections.ObjectModel;
using System.IO;
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.ViewModels;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// The settings of the toolbar button that starts a task list. Edits are recorded as undo
    /// entries of the task list the ribbon is attached to.
    /// </summary>
    public class MPZRibbonVM : ModelBase
    {
        /// <summary>
        /// The settings live only here, and every getter reads the current data model value rather
        /// than a copy.
        /// </summary>
        private readonly MPZRibbonDM _dm;

        public MPZRibbonVM(MPZRibbonDM dm)
        {
            _dm = dm;
        }

        public MPZRibbonDM DataModel => _dm;

        /// <summary>
        /// The task list the button starts; null until AttachTaskListContext.
        /// </summary>
        public MPZTaskListRootVM? TaskList { get; private set; }

        /// <summary>
        /// Makes the ribbon part of the task list: its edits become the task list's undo entries.
        /// </summary>
        public void AttachTaskListContext(MPZTaskListRootVM taskList)
        {
            TaskList = taskList;
            // The handler is added only while IsUndoRedoSubscribed is false. When that check
            // fails, a later call still changes TaskList but adds no handler for the new task
            // list.
            if (!IsUndoRedoSubscribed)
            {
                UndoRedoEntryCreated += taskList.OnUndoRedoEntryCreated;
            }
        }

        /// <summary>
        /// Copies the image file into the project's icons folder and makes it the button's icon.
        /// </summary>
        public void ImportIcon(string fileName, MainViewModel mainViewModel)
        {
            var iconsFolder = mainViewModel.MPZRoot.IconRootFolder;
            // Without a project icons folder, nothing is copied and IconName stays as it was.
            if (iconsFolder is null)
            {
                return;
            }

            // Only the file name is compared. Importing a\logo.png and then b\logo.png finds
            // logo.png already in the folder, so the second file is not copied and the icon points
            // to the first one.
            var iconName = Path.GetFileName(fileName);
            if (iconsFolder.GetIconFromName(iconName) is null)
            {
                var file = new MPZFileDM(fileName);
                // The file is copied to the icons folder's path as resolved by the main view
                // model, then added as a tree node so the project lists it.
                file.CopyToMPXDirectory(mainViewModel.ResolveRelativePath(iconsFolder.RelativePath));
                iconsFolder.AddAndLinkChild(new MPZFileVM(file));
            }

            // This is set in both cases, so re-importing an existing name still selects that icon,
            // and the change goes through SetDmProperty like any other edit.
            IconName = iconName;
        }

        public bool AddButton
        {
            get => _dm.AddButton;
            set => SetDmProperty(val => _dm.AddButton = val, _dm.AddButton, value);
        }

        public IconSize ButtonIconSize
        {
            get => _dm.ButtonIconSize;
            set => SetDmProperty(val => _dm.ButtonIconSize = val, _dm.ButtonIconSize, value);
        }

        public string ButtonCommandLabel
        {
            get => _dm.ButtonCommandLabel;
            set => SetDmProperty(val => _dm.ButtonCommandLabel = val, _dm.ButtonCommandLabel, value);
        }

        public string ButtonCommandName
        {
            get => _dm.ButtonCommandName;
            set => SetDmProperty(val => _dm.ButtonCommandName = val, _dm.ButtonCommandName, value);
        }

        public string IconName
        {
            get => _dm.IconName;
            set => SetDmProperty(val => _dm.IconName = val, _dm.IconName, value);
        }

        public string ButtonCommandDescription
        {
            get => _dm.ButtonCommandDescription;
            set => SetDmProperty(val => _dm.ButtonCommandDescription = val, _dm.ButtonCommandDescription, value);
        }

        /// <summary>
        /// These are the data model's collections themselves, so adding or removing scopes bypasses
        /// SetDmProperty, which only the property setters call.
        /// </summary>
        public ObservableCollection<MpuExecuteScopeTypes> MpuScopes => _dm.MpuScopes;

        public ObservableCollection<CreoRibbonPageScopeTypes> CreoPageScopes => _dm.CreoPageScopes;

        public bool AutoStartExecution
        {
            get => _dm.AutoStartExecution;
            set => SetDmProperty(val => _dm.AutoStartExecution = val, _dm.AutoStartExecution, value);
        }

        public bool MPUUiVisible
        {
            get => _dm.MPUUiVisible;
            set => SetDmProperty(val => _dm.MPUUiVisible = val, _dm.MPUUiVisible, value);
        }

        public bool AutoCloseMpuUi
        {
            get => _dm.AutoCloseMpuUi;
            set => SetDmProperty(val => _dm.AutoCloseMpuUi = val, _dm.AutoCloseMpuUi, value);
        }

        public bool AutoCloseMpuUiIfNoError
        {
            get => _dm.AutoCloseMpuUiIfNoError;
            set => SetDmProperty(val => _dm.AutoCloseMpuUiIfNoError = val, _dm.AutoCloseMpuUiIfNoError, value);
        }

        public bool AppendCurrentModelToSelection
        {
            get => _dm.AppendCurrentModelToSelection;
            set => SetDmProperty(val => _dm.AppendCurrentModelToSelection = val, _dm.AppendCurrentModelToSelection, value);
        }

        public bool AppendDrawingsWithSameNameToSelection
        {
            get => _dm.AppendDrawingsWithSameNameToSelection;
            set => SetDmProperty(val => _dm.AppendDrawingsWithSameNameToSelection = val, _dm.AppendDrawingsWithSameNameToSelection, value);
        }

        public bool OnlySelectPdmNewlyCreatedModels
        {
            get => _dm.OnlySelectPdmNewlyCreatedModels;
            set => SetDmProperty(val => _dm.OnlySelectPdmNewlyCreatedModels = val, _dm.OnlySelectPdmNewlyCreatedModels, value);
        }

        public bool AppendDependenciesToSelection
        {
            get => _dm.AppendDependenciesToSelection;
            set => SetDmProperty(val => _dm.AppendDependenciesToSelection = val, _dm.AppendDependenciesToSelection, value);
        }
    }
}
