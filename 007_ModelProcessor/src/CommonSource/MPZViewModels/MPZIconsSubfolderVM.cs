/*
 * Wraps an icons folder data model as a tree node that can hold nested icon subfolders and file
 * items. The folder whose name is exactly "icons" acts as the root: it shows a translated title
 * and cannot be deleted. Copying writes the data model through the given writer. Pasting adds a
 * subfolder for a directory or a file item for a file, and swallows any read failure.
 * GetIconFromName finds an icon among the direct children by file name, ignoring case, without
 * searching nested subfolders.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;
using System;
using System.IO;
using ModelProcessor.CommonSource.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Represents a collection of multiple icon files.
    /// </summary>
    public sealed class MPZIconsSubfolderVM : AbsMPZFolderVM
    {
        #region Private Members

        // The data model associated with this item.
        private readonly MPZIconsSubfolderDM _dm;
        #endregion Private Members

        #region Construction

        internal MPZIconsSubfolderVM( MPZIconsSubfolderDM node ) : base( node )
        {
            // The field keeps the concrete data model type, which is used for both DataModel and
            // RelativePath.
            _dm = node ?? throw new ArgumentNullException( nameof( node ), "Parameter cannot be null." );
        }
        #endregion // Construction

        #region Managed Folder Features

        /// <summary>
        /// The name test is ordinal and case-sensitive, the same as in DisplayFileName.
        /// </summary>
        public override bool CanBeDeleted => !FileName.Equals( "icons" );
        
        public override string DisplayFileName
        {
            get
            {
                // Only the exact root name gets the translated title; nested folders show their
                // own names.
                if( FileName.Equals( "icons" ) )
                {
                    return GTLangUtil.GetTranslation( "ProjectScreen_Icons_Subfolder_Title" ); 
                }

                return FileName;
            }
            set
            {
                // Setting the display name renames the folder, because the value is written to
                // FileName.
                FileName = value;
            }
        }
        #endregion // Managed Folder Features

        #region Generic Methods

        protected override bool CanAcceptTypeAsChild( Type type )
        {
            // Accepts icon subfolders and generic file view models, or their subclasses, but only
            // when the base check also passes.
            return base.CanAcceptTypeAsChild( type ) 
                   && ( typeof( MPZIconsSubfolderVM ).IsAssignableFrom( type ) 
                        || typeof( MPZFileVM ).IsAssignableFrom( type ) );
        }

        #endregion // Generic Methods

        #region Navigation Items Implementation

        public override string DefaultTitleKey
            => "ProjectScreen_Icons_Subfolder_Title";

        public override string Description
        {
            get
            {
                return "";
            }
            set
            {
                // Descriptions cannot be set, and the getter always returns an empty string.
                throw new NotSupportedException( "Subfolders do not support setting descriptions!" );
            }
        }
        #endregion // Navigation Items Implementation

        /// <summary>
        /// The value comes straight from the data model with nothing cached, so it follows any
        /// change there.
        /// </summary>
        public string RelativePath => _dm.RelativePath;

        public override MPZIconsSubfolderDM DataModel => _dm;

        #region CopyPasteItem Implementation

        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager manager = null, IDataManagerConnection managerConnection = null)
        {
            if( string.IsNullOrEmpty( path ) )
            {
                // Null and empty paths throw, but a whitespace-only path gets past this check.
                throw new ArgumentException("Parameter 'path' cannot be null, empty, or whitespace.");
            }

            DataModel.WriteMPX( path, writer );
        }

        public override void Paste(IDataReader<XmlReader> reader, string path, IPathManager manager = null)
        {
            if( string.IsNullOrEmpty( path ) )
            {
                throw new ArgumentException("Parameter 'path' cannot be null, empty, or whitespace.");
            }

            // A directory and a file take separate branches, and a path that is neither adds
            // nothing.
            if( Directory.Exists( path ) )
            {
                try
                {
                    var dm = new MPZIconsSubfolderDM( Path.GetFileName( path ) );
                    dm.ReadMPX( path, reader );

                    var child = new MPZIconsSubfolderVM( dm );
                    AddAndLinkChild( child, -1, true );
                }
                catch
                {
                }
            }
            else if( File.Exists( path ) )
            {
                try
                {
                    // For "a/b/star.png" the item is named "star" and is read from "a/b".
                    var dm = new MPZFileDM( Path.GetFileNameWithoutExtension( path ) );
                    var directoryName = Path.GetDirectoryName(path);
                    // A null directory name, as for a root path, skips the file without raising an
                    // error.
                    if ( directoryName != null && Directory.Exists( directoryName ) )
                    {
                        dm.ReadMPX( directoryName, reader );
                        var child = new MPZFileVM(dm);
                        AddAndLinkChild(child, -1, true);
                    }
                }
                catch
                {
                }
            }
            // The node is expanded after every paste that passes validation, whether or not a
            // child was added.
            IsExpanded = true;
        }
        #endregion // CopyPasteItem Implementation

        public MPZFileVM GetIconFromName( string key )
        {
            // Null, empty and whitespace keys return null at once, without searching the children.
            if( string.IsNullOrWhiteSpace( key ) )
            {
                return null;
            }
            // Only direct MPZFileVM children are checked, and the first match wins; "Star" matches
            // a file named "star", and no match gives null.
            return Children.OfType< MPZFileVM >()
                .FirstOrDefault(file => string.Equals(file.FileName, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
