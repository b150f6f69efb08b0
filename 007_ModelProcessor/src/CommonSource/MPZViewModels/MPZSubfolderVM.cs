/*
 * View model for a plain project subfolder whose children may only be other subfolders and file
 * entries. Paste rebuilds a subfolder from a directory on disk and adds it as a child.
 * CopyToClipboard recreates this folder as a directory under the target path, copies the files
 * behind its file entries into it and recurses through nested subfolders. Most file-system steps
 * sit in catch-all blocks, so one failing item is skipped and the rest go on.
 */
using System;
using System.Linq;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    public sealed class MPZSubfolderVM: AbsMPZFolderVM
    {
        #region Constructor

        public MPZSubfolderVM(MPZSubfolderDM node): base(node)
        {
            _dm = node ?? throw new ArgumentNullException(nameof(node), "Parameter cannot be null.");
        }

        #endregion
        
        
        #region Properties

        public override bool CanBeDeleted => true;

        public override string DefaultTitleKey => "ProjectScreen_Folder";

        public override string Description
        {
            get { return ""; }
            // Subfolders carry no description: the getter is always empty and any assignment
            // throws NotSupportedException.
            set { throw new NotSupportedException("Subfolders do not support setting descriptions!"); }
        }

        public override string DisplayFileName
        {
            get { return FileName; }
            set { FileName = value; }
        }

        public string RelativePath => _dm.RelativePath;
        
        public override MPZSubfolderDM DataModel => _dm;

        #endregion
        
        #region Methods

        /// <summary>
        /// Both checks must pass, so whatever the base allows is further narrowed to subfolder and
        /// file-entry types; a task-list view model, for example, is rejected here.
        /// </summary>
        protected override bool CanAcceptTypeAsChild(Type type)
        {
            return base.CanAcceptTypeAsChild(type) &&
                   (typeof(MPZSubfolderVM).IsAssignableFrom(type) || typeof(MPZFileVM).IsAssignableFrom(type));
        }

        public override void Paste(IDataReader<System.Xml.XmlReader> reader, string path, IPathManager? manager = null)
        {
            // A path that is not an existing directory adds nothing, but the folder is still
            // expanded afterwards.
            if (System.IO.Directory.Exists(path))
            {
                string folderName = System.IO.Path.GetFileName(path);
                try
                {
                    // The pasted folder is built as a plain subfolder, like this type, and
                    // is named after the last path segment.
                    MPZSubfolderDM subfolderDm = new MPZSubfolderDM(folderName);
                    subfolderDm.ReadMPX(path, reader);
                    MPZSubfolderVM subfolder = new MPZSubfolderVM(subfolderDm);
                    AddAndLinkChild(subfolder);
                }
                catch
                {
                    // ignored - try to read as much as possible
                }
            }

            IsExpanded = true;
        }

        public override void CopyToClipboard(IDataWriter<System.Xml.XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            // Required despite the optional signature, because file entries are resolved to
            // absolute paths through this connection.
            ArgumentNullException.ThrowIfNull(managerConnection);
            
            // The copy is named by the data model's FileName under path, e.g. path clip with
            // FileName Models gives clip/Models.
            string fullPath = System.IO.Path.Combine(path, DataModel.FileName);
            try
            {
                System.IO.Directory.CreateDirectory(fullPath);
                TraverseDirectoryTree(fullPath, managerConnection, this);
            }
            catch
            {
                // ignored - try to copy as much as possible
            }
        }
        
        /// <summary>
        /// Copies the files of vm's direct file entries into path first, then creates one directory
        /// per child subfolder and recurses into it, so the disk layout mirrors the tree.
        /// </summary>
        private static void TraverseDirectoryTree(string path, IDataManagerConnection manager, MPZSubfolderVM vm)
        {
            ArgumentException.ThrowIfNullOrEmpty(path);
            ArgumentNullException.ThrowIfNull(vm);
            
            // ToList takes a snapshot of the matching children before the loop runs.
            foreach (TreeViewItemVM child in vm.Children.Where(x => x is MPZFileVM).ToList())
            {
                try
                {
                    string? relativePath = (child as MPZFileVM)?.RelativePath;
                    if (relativePath is not null)
                    {
                        string absolutePath = manager.ResolveRelativePath(relativePath);
                        // File.Copy without overwrite throws when the target name already exists;
                        // the catch skips only that file.
                        System.IO.File.Copy(absolutePath, System.IO.Path.Combine(path, child.FileName));
                    }
                }
                catch
                {
                    // ignored - try to copy as much as possible
                }
            }

            foreach (TreeViewItemVM child in vm.Children.Where(x => x is MPZSubfolderVM).ToList())
            {
                try
                {
                    string relativePath = System.IO.Path.Combine(path, child.FileName);
                    System.IO.Directory.CreateDirectory(relativePath);
                    
                    // The filter above means this check always matches; it supplies the typed
                    // reference needed for the recursive call.
                    if (child is MPZSubfolderVM childSubfolder)
                    {
                        TraverseDirectoryTree(relativePath, manager, childSubfolder);
                    }
                }
                catch
                {
                    // ignored - try to copy as much as possible
                }
            }
        }
        
        #endregion
        
        #region private - Data Model -----------------

        private readonly MPZSubfolderDM _dm;
        
        #endregion
    }
}
