/*
 * Represents the root of a project tree whose children mirror the folders and files of an unpacked
 * project directory. ReadMPX builds the children from disk, putting the four known folders
 * (actionlists, filters, batchrules, icons) first. Each of those becomes a typed subfolder that
 * the matching accessor properties look up by name. WriteMPX only passes the writer on to each
 * child. Project settings live in one metadata object that the public properties read and write
 * through. The root cannot be cloned, deleted or renamed, and its file name is the project name.
 */
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [MPZTreeViewModel(typeof(MPZRootNodeVM))]
    public sealed class MPZRootNodeDM : 
        AbsFolderDM,
        IEquatable<MPZRootNodeDM>,
        IDeepCopyable<MPZRootNodeDM>,
        ICloneable
    {
        private readonly DataManager _dataManager;
        
        /// <summary>
        /// The manager may be null; it is stored with a null-forgiving operator, so nothing fails
        /// until AbsolutePath is read.
        /// </summary>
        internal MPZRootNodeDM(DataManager? dataManager) : base(ROOT_NODE_NAME)
        {
            _dataManager = dataManager!;
        }
        
        /// <summary>
        /// Chains with a null manager, and the field is readonly, so a root built this way can
        /// never resolve AbsolutePath.
        /// </summary>
        internal MPZRootNodeDM() : this(null!)
        {
        }
        
        public const string ROOT_NODE_NAME = "__root__";

        /// <summary>
        /// The data manager whose temp folder holds the project; null for a root built without one.
        /// </summary>
        internal DataManager? DataManager => _dataManager;

        /// <summary>
        /// Every mirror property below reads and writes whatever object this field holds at the
        /// moment, including one swapped in through Metadata.
        /// </summary>
        private MPZMetadata metadata = new MPZMetadata();

        /// <summary>
        /// Builds a new DirectoryInfo from the manager's current temp path on each read. It throws
        /// when the manager or that path is null.
        /// </summary>
        public sealed override DirectoryInfo AbsolutePath
        {
            get
            {
                string? tempPath = _dataManager?.CurrentTempPath;
                if (tempPath == null)
                {
                    throw new ArgumentException("There was no data manager set for this MPZRootNodeDM");
                }

                return new DirectoryInfo(tempPath);
            }
        }

        internal MPZTaskListSubfolderDM? TaskListRootFolder
        {
            get
            {
                // With no children, this returns null without running the name search.
                if (Children == null || Children.Count == 0)
                {
                    return null;
                }

                // SingleOrDefault throws if more than one child is named exactly "actionlists".
                // The as-cast gives null if such a child exists but is not a task-list subfolder.
                AbsMPZNodeDM? folder = Children.SingleOrDefault(child => child.FileName.Equals("actionlists"));
                return folder as MPZTaskListSubfolderDM;
            }
        }

        internal MPZFilterSubfolderDM? FilterRootFolder
        {
            get
            {
                AbsMPZNodeDM? folder = Children.SingleOrDefault(child => child.FileName.Equals("filters"));
                return folder as MPZFilterSubfolderDM;
            }
        }

        internal MPZBatchRulesSubfolderDM? BatchRulesRootFolder
        {
            get
            {
                AbsMPZNodeDM? folder = Children.SingleOrDefault(child => child.FileName.Equals("batchrules"));
                return folder as MPZBatchRulesSubfolderDM;
            }
        }

        internal MPZIconsSubfolderDM? IconsRootFolder
        {
            get
            {
                AbsMPZNodeDM? folder = Children.SingleOrDefault(child => child.FileName.Equals("icons"));
                return folder as MPZIconsSubfolderDM;
            }
        }


        // --
        // Mirrors of properties in MPZMetadata.
        // --
        public bool UnlockNonCheckedOutModels
        {
            get => metadata.UnlockNonCheckedOutModels;
            set => metadata.UnlockNonCheckedOutModels = value;
        }

        public string Author
        {
            get => metadata.Author;
            set => metadata.Author = value;
        }

        public string DateCreated
        {
            get => metadata.DateCreated;
            set => metadata.DateCreated = value;
        }

        public string DateModified
        {
            get => metadata.DateModified;
            set => metadata.DateModified = value;
        }

        public string ProjectDescription
        {
            get => metadata.ProjectDescription;
            set => metadata.ProjectDescription = value;
        }

        public string ProjectName
        {
            get => metadata.ProjectName;
            set => metadata.ProjectName = value;
        }

        public bool OpenModelUsingMapkey
        {
            get => metadata.OpenModelUsingMapkey;
            set => metadata.OpenModelUsingMapkey = value;
        }

        public AbsTaskNodeDM? PreOpenScript
        {
            get => metadata.PreOpenScript;
            set => metadata.PreOpenScript = value;
        }

        public ModelProcessor.Tasks.RunMapkeyTask.RunMapkeyTaskDM? OpenMapkey
        {
            get => metadata.OpenMapkey;
            set => metadata.OpenMapkey = value;
        }

        /// <summary>
        /// For example, a root with folders A and B, where A holds C, gives 4 folder nodes (root,
        /// A, B, C) counted from -1, which is 3.
        /// </summary>
        internal int CalculateNumberOfFolders()
        {
            // -1 because we want to subtract the root folder.
            return this.FoldlDfs(-1, (acc, node) => node.IsSubFolder ? acc + 1 : acc);
        }

        /// <summary>
        /// The root reports itself as a subfolder, so it adds nothing here; every non-folder node
        /// in the tree counts once.
        /// </summary>
        internal int CalculateNumberOfFiles()
        {
            return this.FoldlDfs(0, (acc, node) => node.IsSubFolder ? acc : acc +  1);
        }

        internal override bool IsLeaf => false;

        internal override bool IsSubFolder => true;

        /// <summary>
        /// Cloning is refused on every path; ICloneable.Clone routes to the same throwing method.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            throw new NotSupportedException("A MPZRootNodeDM must never be cloned!");
        }

        public override MPZRootNodeDM Clone()
        {
            throw new NotSupportedException("A MPZRootNodeDM must never be cloned!");
        }

        /// <summary>
        /// Writes nothing for the root itself, only each child in current child order, all with the
        /// same path and writer.
        /// </summary>
        internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer)
        {
            foreach (AbsMPZNodeDM child in Children)
            {
                child.WriteMPX(path, writer);
            }
        }

        /// <summary>
        /// Assigning here replaces the whole metadata object. All mirror properties then reflect
        /// the new instance.
        /// </summary>
        internal MPZMetadata Metadata
        {
            get => metadata;
            set => metadata = value;
        }

        /// <summary>
        /// The root can never be deleted.
        /// </summary>
        public override bool CanBeDeleted => false;

        internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader)
        {
            // Sort folders so that they come in the order:
            // actionlists, filters, batchrules, icons, then all others by name
            
            var folders = new DirectoryInfo(mpzRootFolder).EnumerateDirectories()
                .OrderBy(folder =>
                {
                    // The name match is exact and case-sensitive. For example, directories zeta,
                    // icons, alpha and actionlists load as actionlists, icons, alpha, zeta, and a
                    // directory named "Filters" ranks 5.
                    return folder.Name switch
                    {
                        "actionlists" => 1,
                        "filters" => 2,
                        "batchrules" => 3,
                        "icons" => 4,
                        _ => 5, // everything else
                    };
                })
                .ThenBy(folder => folder.Name);

            foreach (DirectoryInfo folder in folders)
            {
                // Only exact names get a typed subfolder, which is what lets the typed accessors'
                // as-casts succeed; any other directory becomes a plain subfolder.
                AbsMPZNodeDM? node = folder.Name switch
                {
                    "filters" => new MPZFilterSubfolderDM("filters"),
                    "actionlists" => new MPZTaskListSubfolderDM("actionlists"),
                    "batchrules" => new MPZBatchRulesSubfolderDM("batchrules"),
                    "icons" => new MPZIconsSubfolderDM("icons"),
                    _ => new MPZSubfolderDM(folder.Name)
                };

                // Each node reads its own subtree before it is attached, so children are added
                // fully loaded in the sorted order.
                node.ReadMPX(folder.FullName, reader);
                AddChild(node);
            }

            // Skip the metadata.xml and ribbonindex.xml files.
            var files = new DirectoryInfo(mpzRootFolder).EnumerateFiles()
                .Where(fileInfo => !fileInfo.Name.Equals("metadata.xml") && !fileInfo.Name.Equals("ribbonindex.xml"));
            // Loose files at the root become file nodes, each given the root folder path. The two
            // excluded names are matched case-sensitively, so "Metadata.xml" would be loaded as a
            // file.
            foreach (FileInfo fileInfo in files)
            {
                var fileNode = new MPZFileDM(fileInfo.Name);
                fileNode.ReadMPX(mpzRootFolder, reader);
                AddChild(fileNode);
            }
        }

        /// <summary>
        /// Two distinct roots are equal only when the base comparison holds and their metadata
        /// objects compare equal.
        /// </summary>
        public bool Equals(MPZRootNodeDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            if (!base.Equals(other))
            {
                return false;
            }
            
            return metadata.Equals(other.metadata);
        }

        /// <summary>
        /// Any object that is not an MPZRootNodeDM, including null, is unequal. Otherwise this
        /// defers to the typed overload.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is not MPZRootNodeDM other)
            {
                return false;
            }

            return Equals(other);
        }

        /// <summary>
        /// Combines the base description with the metadata's own string form.
        /// </summary>
        public override string ToString()
        {
            return $"MPX Root Node with {base.ToString()} and properties {metadata}";
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Reading returns ProjectName, so renaming the root means setting ProjectName; the setter
        /// always throws.
        /// </summary>
        public override string FileName
        {
            get => ProjectName;
            set => throw new NotSupportedException("Cannot set a root file name!");
        }
    }
}
