/*
 * Data model for a task-list folder in the project tree, tied by attribute to
 * MPZTaskListSubfolderVM. ReadMPX passes two factories to the base ReadMPXFolder: subfolder names
 * become MPZTaskListSubfolderDM, and file names, after the "xml" extension is checked and removed,
 * become MPZTaskListRootDM. WriteMPX cleans the ROOT_NAME directory under the path before the base
 * write runs.
 */
namespace ModelProcessor.CommonSource.MPZDataModels
{
    using ModelProcessor.CommonSource.Data;
    using ModelProcessor.CommonSource.MPZViewModels;

    using ModelProcessorControls.DataClasses;

    using System;
    using System.Xml;

    [MPZTreeViewModel(typeof(MPZTaskListSubfolderVM))]
    public sealed class MPZTaskListSubfolderDM : AbsFolderDM, IEquatable<MPZTaskListSubfolderDM>, IDeepCopyable<MPZTaskListSubfolderDM>, ICloneable
    {
        public const string ROOT_NAME = "actionlists";

        public MPZTaskListSubfolderDM(string folderName) : base(folderName)
        {
        }

        public MPZTaskListSubfolderDM() : this("Untitled")
        {
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so only exactly "actionlists" is protected;
        /// "ActionLists" can be deleted.
        /// </summary>
        public override bool CanBeDeleted => !FileName.Equals(ROOT_NAME);

        public override MPZTaskListSubfolderDM Clone()
        {
            // The clone is built with the same name, and CloneFrom then copies the remaining state
            // from this instance.
            MPZTaskListSubfolderDM clone = new MPZTaskListSubfolderDM(FileName);
            clone.CloneFrom(this);
            return clone;
        }

        internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader)
        {
            ReadMPXFolder(
                mpzRootFolder,
                reader,
                (name) => new MPZTaskListSubfolderDM(name),
                (name) => new MPZTaskListRootDM(AssertAndRemoveFileExtension(name, "xml")));
        }

        internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer)
        {
            CleanRootDirectoryBeforeSavingMPX(ROOT_NAME, path);
            base.WriteMPX(path, writer);
        }

        /// <summary>
        /// Equality adds no fields of its own; it is decided entirely by the base comparison.
        /// </summary>
        public bool Equals(MPZTaskListSubfolderDM other) => base.Equals(other);

        public override bool Equals(object obj) =>
            ReferenceEquals(this, obj) || obj is MPZTaskListSubfolderDM objTyped && Equals(objTyped);

        public override string ToString() => $"ActionListsFolderDM({base.ToString()})";
    }
}
