/*
 * Wraps a batch-rules folder data model as a tree node that can hold nested subfolders, batch rule
 * sets and batch file lists. The folder whose name is exactly "batchrules" acts as the root: it
 * shows a translated title and cannot be deleted. Copying writes the data model to a path through
 * the given writer. Pasting turns a directory into a nested subfolder read from disk, and turns a
 * .csv or .xml file into a file-list or rule-set child imported through a DataManager.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;
using System;
using System.Collections.Generic;
using System.IO;
using ModelProcessor.CommonSource.Data;
using System.Xml;
using System.Xml.Serialization;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Represents a collection of multiple batchrule sets.
    /// </summary>
    public sealed class MPZBatchRulesSubfolderVM : AbsMPZFolderVM
    {
        #region Private Members
        
        // The data model associated with this item.
        private readonly MPZBatchRulesSubfolderDM _dm;
        #endregion Private Members

        #region Construction
        public MPZBatchRulesSubfolderVM( MPZBatchRulesSubfolderDM node ) : base( node )
        {
            // The field keeps the concrete data model type, so DataModel can return it without a
            // cast.
            _dm = node ?? throw new ArgumentNullException( nameof( node ), "Parameter cannot be null." );
        }

        #endregion // Construction

        #region Properties

        public override string DisplayFileName
        {
            get
            {
                // string.Equals is ordinal and case-sensitive, so a folder named "BatchRules"
                // shows its raw name.
                if( FileName.Equals( "batchrules" ) )
                    return GTLangUtil.GetTranslation( "Batch_Screen_BatchRules_RootFolder" );
                return FileName;
            }
            set
            {
                // Assigning a title here renames the folder itself, because it writes FileName
                // directly.
                FileName = value;
            }
        }
        #endregion // Properties

        #region Generic Methods

        protected override bool CanAcceptTypeAsChild(Type type)
        {
            // A type is accepted only if the base check passes and it is one of the three listed
            // types or derives from one of them; a filter view model, for example, is rejected.
            return base.CanAcceptTypeAsChild(type)
                   && (typeof(MPZBatchRulesSubfolderVM).IsAssignableFrom(type)
                       || typeof(MPZBatchRulesVM).IsAssignableFrom(type)
                       || typeof(MPZBatchFileListVM).IsAssignableFrom(type));
        }

        #endregion // Generic Methods

        #region Managed Folder Features

        /// <summary>
        /// This uses the same exact-name test as DisplayFileName, so only the root folder is
        /// undeletable.
        /// </summary>
        public override bool CanBeDeleted => !FileName.Equals( "batchrules" );

        #endregion // Managed Folder Features

        #region Navigation Items Implementation

        public override string DefaultTitleKey
            => "Batch_Screen_BatchRulesSubfolder";

        public override string Description
        {
            get
            {
                return "";
            }
            set
            {
                // Callers must not assign a description, because the getter always returns an
                // empty string and the setter throws.
                throw new NotSupportedException( "Subfolders do not support setting descriptions!" );
            }
        }

        public override MPZBatchRulesSubfolderDM DataModel
            => _dm;

        protected override ISet< string > ForbiddenFileNames
            => _forbiddenFolderNames;
        #endregion // Navigation Items Implementation

        #region CopyPasteItem Implementation

        public override void Paste( IDataReader< XmlReader > reader, string path, IPathManager manager = null )
        {
            if( Directory.Exists( path ) )
            {
                // The subfolder takes the last path segment as its name; for "a/b/Night" it is
                // "Night".
                var dm = new MPZBatchRulesSubfolderDM( Path.GetFileName( path ) );
                dm.ReadMPX( path, reader );
                var child = new MPZBatchRulesSubfolderVM( dm );
                AddAndLinkChild( child, -1, true );
            }

            // These extension checks run whether or not the directory branch above ran.
            var extension = Path.GetExtension( path );
            // If the manager is missing or is not a DataManager, this is null, and file imports
            // add no child.
            var thisManager = manager as DataManager;

            if (extension == ".csv")
            {
                // The as-cast gives null when the import returns some other model type, and the
                // file is then skipped.
                var dataModel = thisManager?.ImportBatchItem(reader, path) as MPZBatchFileListDM;
                if (dataModel != null)
                {
                    var child = new MPZBatchFileListVM(dataModel);
                    AddAndLinkChild(child, -1, true);
                }
            }

            if (extension == ".xml")
            {
                var dataModel = thisManager?.ImportBatchItem(reader, path) as MPZBatchRulesDM;
                if (dataModel != null)
                {
                    var child = new MPZBatchRulesVM(dataModel);
                    AddAndLinkChild(child, -1, true);
                }
            }

            // The node is expanded even when nothing was added.
            IsExpanded = true;
        }

        public override void CopyToClipboard( IDataWriter< XmlWriter > writer, string path, IPathManager manager = null, IDataManagerConnection managerConnection = null )
        {
            // An empty path also raises ArgumentNullException here, not ArgumentException.
            if( string.IsNullOrEmpty( path ) )
                throw new ArgumentNullException( nameof( path ) );

            DataModel.WriteMPX( path, writer );
        }
        #endregion // CopyPasteItem Implementation
    }
}
