/*
 * Wraps a filter folder data model as a tree node that can hold nested filter subfolders and
 * filter sets. The folder whose name is exactly "filters" acts as the root: it shows a translated
 * title and cannot be deleted. Copying writes the data model to a path through the given writer.
 * Pasting first checks the path. A directory becomes a nested subfolder, and a file becomes a
 * filter read from its parent directory. Any exception while reading is swallowed, so a failed
 * paste leaves the node without the new child.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;
using System;
using System.IO;
using ModelProcessor.CommonSource.Data;
using System.Xml;
using System.Xml.Serialization;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Represents a collection of multiple filter sets.
    /// </summary>
    public sealed class MPZFilterSubfolderVM : AbsMPZFolderVM
    {
        #region Private Members
        
        // The data model associated with this item.
        private readonly MPZFilterSubfolderDM _dm;
        #endregion Private Members

        #region Construction

        internal MPZFilterSubfolderVM( MPZFilterSubfolderDM node ) : base( node )
        {
            // The field keeps the concrete data model type so DataModel can return it directly.
            _dm = node ?? throw new ArgumentNullException( nameof( node ), "Parameter cannot be null." );
        }
        #endregion // Construction

        #region Managed Folder Features

        /// <summary>
        /// The comparison is ordinal and case-sensitive, matching the test in DisplayFileName.
        /// </summary>
        public override bool CanBeDeleted => !FileName.Equals( "filters" );
        
        public override string DisplayFileName
        {
            get
            {
                if( FileName.Equals( "filters" ) )
                    return GTLangUtil.GetTranslation("Filter_Screen_Filters_RootFolder"  );
                return FileName;
            }
            set
            {
                // Setting a display name renames the folder, because the value goes straight into
                // FileName.
                FileName = value;
            }
        }
        #endregion // Managed Folder Features

        #region Generic Methods

        protected override bool CanAcceptTypeAsChild(Type type)
        {
            // Only filter subfolders and filter sets, or types derived from them, pass, and only
            // if the base check also allows them.
            return base.CanAcceptTypeAsChild(type) 
                   && (typeof(MPZFilterSubfolderVM).IsAssignableFrom(type) 
                       || typeof(MPZFilterVM).IsAssignableFrom(type));
        }

        #endregion // Generic Methods
        
        #region Navigation Items Implementation

        public override string DefaultTitleKey
            => "Filter_Screen_FilterSubfolder";
        
        public override string Description
        {
            get
            {
                return "";
            }
            set
            {
                // Descriptions are read-only here: the getter always returns an empty string.
                throw new NotSupportedException( "Subfolders do not support setting descriptions!" );
            }
        }

        public override MPZFilterSubfolderDM DataModel
            => _dm;
        #endregion // Navigation Items Implementation

        #region CopyPasteItem Implementation
        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager manager = null, IDataManagerConnection managerConnection = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                // Whitespace-only paths pass this check, despite what the message says; only null
                // and empty are rejected.
                throw new ArgumentException("Parameter 'path' cannot be null, empty, or whitespace.");
            }

            DataModel.WriteMPX(path, writer);
        }

        public override void Paste(IDataReader<XmlReader> reader, string path, IPathManager manager = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Parameter 'path' cannot be null, empty, or whitespace.");
            }

            // The directory and file branches exclude each other, and a path that matches neither
            // adds nothing.
            if ( Directory.Exists( path ) )
            {
                try
                {
                    var dm = new MPZFilterSubfolderDM( Path.GetFileName( path ) );
                    dm.ReadMPX( path, reader );

                    var child = new MPZFilterSubfolderVM( dm );
                    AddAndLinkChild( child, -1, true );
                }
                catch
                {
                }
            }
            else if ( File.Exists( path ) )
            {
                try
                {
                    // For "a/b/Night.xml" the filter is named "Night" and is read from "a/b", so
                    // ReadMPX locates the file from the directory and the model's name.
                    var dm = new MPZFilterDM(Path.GetFileNameWithoutExtension(path));
                    var directoryName = Path.GetDirectoryName(path);
                    // A null directory name, as for a root path, skips the import without error.
                    if (directoryName != null && Directory.Exists(directoryName))
                    {
                        dm.ReadMPX(directoryName, reader);
                        var child = new MPZFilterVM(dm);
                        AddAndLinkChild(child, -1, true);
                    }
                }
                catch
                {
                }
            }
            // The node is expanded after every paste that passes validation, even when nothing was
            // added.
            IsExpanded = true;
        }
        #endregion // CopyPasteItem Implementation

    }
}
