/*
 * Models one folder of batch rules as a node in a tree loaded from disk. ReadMPX walks a directory
 * recursively, turning each subdirectory into a nested folder of this type and each .xml or .csv
 * file into a rules or file-list child, with every child linked back through Parent. WriteMPX
 * clears the root folder before the base class writes the tree. Equality and cloning defer to the
 * base folder logic.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
using System;
using System.IO;
using System.Xml;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [MPZTreeViewModel(typeof(MPZBatchRulesSubfolderVM))]
    [GTXmlType("BatchRulesSubfolder")]
    public sealed class MPZBatchRulesSubfolderDM : AbsFolderDM, IEquatable<MPZBatchRulesSubfolderDM>, IDeepCopyable<MPZBatchRulesSubfolderDM>
    {
        public const string ROOT_NAME = "batchrules";

        public MPZBatchRulesSubfolderDM(string folderName) : base(folderName)
        {
        }

        public MPZBatchRulesSubfolderDM() : this("Untitled")
        {
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so only a folder named exactly
        /// "batchrules" is protected; one named "BatchRules" can still be deleted.
        /// </summary>
        public override bool CanBeDeleted => !FileName.Equals(ROOT_NAME);

        public override MPZBatchRulesSubfolderDM Clone()
        {
            // The name is passed in here; CloneFrom then copies the remaining state from this
            // instance.
            MPZBatchRulesSubfolderDM newInstance = new MPZBatchRulesSubfolderDM(FileName);
            newInstance.CloneFrom(this);

            return newInstance;
        }

        internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader)
        {
            // Subdirectories are read before files, so nested folders come first in Children.
            foreach (DirectoryInfo dir in new DirectoryInfo(mpzRootFolder).EnumerateDirectories())
            {
                MPZBatchRulesSubfolderDM subFolder = new MPZBatchRulesSubfolderDM(dir.Name);
                subFolder.ReadMPX(dir.FullName, reader);

                Children.Add(subFolder);
                subFolder.Parent = this;
            }

            foreach (FileInfo file in new DirectoryInfo(mpzRootFolder).EnumerateFiles())
            {
                // The extension is lowercased first, so "Rules.XML" also matches and becomes a
                // rules child named "Rules". Files with any other extension are skipped.
                if (file.Extension.ToLowerInvariant().Equals(".xml".ToLowerInvariant()))
                {
                    MPZBatchRulesDM batchRules = new MPZBatchRulesDM(AssertAndRemoveFileExtension(file.Name, "xml"));
                    // The child is given the containing folder path, not the file path, together
                    // with its extension-free name.
                    batchRules.ReadMPX(mpzRootFolder, reader);
                    Children.Add(batchRules);
                    batchRules.Parent = this;

                    continue;
                }

                if (file.Extension.ToLowerInvariant().Equals(".csv".ToLowerInvariant()))
                {
                    MPZBatchFileListDM listOfFiles = new MPZBatchFileListDM(AssertAndRemoveFileExtension(file.Name,
                                                                                                         "csv"));
                    listOfFiles.ReadMPX(mpzRootFolder, reader);
                    Children.Add(listOfFiles);
                    listOfFiles.Parent = this;
                }
            }
        }

        internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer)
        {
            // This cleanup runs before the base write, so it happens before the tree is written to
            // the path.
            CleanRootDirectoryBeforeSavingMPX(ROOT_NAME, path);
            base.WriteMPX(path, writer);
        }

        public bool Equals(MPZBatchRulesSubfolderDM? other)
        {
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || obj is MPZBatchRulesSubfolderDM other && Equals(other);
        }

        public override string ToString()
        {
            return "BatchRulesFolderDM(" + base.ToString() + ")";
        }
    }
}
