/*
 * View model for a folder in the task-list tree whose children may only be further task-list
 * folders and task lists. The folder whose file name is exactly "actionlists" acts as the root: it
 * shows a translated title and cannot be deleted. Paste takes an existing directory, rebuilt as a
 * folder, or an .xml file, imported as a task list through a DataManager. CopyToClipboard writes
 * the folder's data model at the given path.
 */
using System;
using System.Collections.Generic;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    public sealed class MPZTaskListSubfolderVM: AbsMPZFolderVM
    {
        #region Constructor

        internal MPZTaskListSubfolderVM(MPZTaskListSubfolderDM node): base(node)
        {
            _dm = node ?? throw new ArgumentNullException(nameof(node), "Parameter cannot be null.");
        }

        #endregion
        
        
        #region Properties

        public override string DisplayFileName
        {
            get
            {
                // The comparison is case-sensitive, so a folder named "ActionLists" shows its raw
                // name and can be deleted.
                return FileName.Equals("actionlists") 
                    ? ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Screen_TaskLists_RootFolder") 
                    : FileName;
            }
            set { FileName = value; }
        }

        protected override bool CanAcceptTypeAsChild(Type type)
        {
            return base.CanAcceptTypeAsChild(type) &&
                   (typeof(MPZTaskListSubfolderVM).IsAssignableFrom(type) ||
                   typeof(MPZTaskListRootVM).IsAssignableFrom(type));
        }

        public override bool CanBeDeleted => !FileName.Equals("actionlists");
        
        public override string DefaultTitleKey => "Task_Screen_TaskListSubfolder";

        public override string Description
        {
            get { return ""; }
            // Folders carry no description: the getter is always empty and assigning throws
            // NotSupportedException.
            set { throw new NotSupportedException("Subfolders do not support setting descriptions!"); }
        }

        public override MPZTaskListSubfolderDM DataModel => _dm;

        protected override ISet<string> ForbiddenFileNames => _forbiddenFolderNames;

        #endregion

        #region Methods
        
        public override void Paste(IDataReader<System.Xml.XmlReader> reader, string path, IPathManager? manager = null)
        {
            if (System.IO.Directory.Exists(path))
            {
                MPZTaskListSubfolderDM dm = new(System.IO.Path.GetFileName(path));
                dm.ReadMPX(path, reader);
                MPZTaskListSubfolderVM folder = new(dm);
                // Errors while reading the directory are not caught here and reach the caller.
                AddAndLinkChild(folder, -1, true);
            }

            // The extension test runs even after a directory was pasted, so a directory whose name
            // ends in ".xml" goes through both branches; the test is case-sensitive, so ".XML" is
            // not imported.
            string fileExtension = System.IO.Path.GetExtension(path);
            DataManager? dataManager = manager as DataManager;

            if (fileExtension == ".xml")
            {
                // Without a DataManager the import is skipped, and a null result adds nothing.
                MPZTaskListRootDM? taskList = dataManager?.ImportTaskList(reader, path);
                if (taskList != null)
                {
                    TreeViewItemVM taskListVm = new MPZTaskListRootVM(taskList);
                    AddAndLinkChild(taskListVm, -1, true);
                }
            }

            IsExpanded = true;
        }

        public override void CopyToClipboard(IDataWriter<System.Xml.XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            DataModel.WriteMPX(path, writer);
        }
        
        #endregion
        
        #region private - Data Model -----------------

        private readonly MPZTaskListSubfolderDM _dm;
        
        #endregion
    }
}
