/*
 * Edits one batch rule through its BatchRuleDM, and each setter goes through SetDmProperty so that
 * changes land in the data model directly. CreateCollector turns the rule's current settings into
 * an IncludingFileCollector. UpdatePreview runs one such collector, while
 * MPZBatchRulesVM.CollectFiles builds one per rule and sorts them into include and exclude sets by
 * Kind. CopyToClipboard exports the data model as XML.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings.MPZSettingsPages;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// One rule of a rule set: the files of a directory it takes into a batch run or keeps out of
    /// it.
    /// </summary>
    [MPZSettingsView(typeof(BatchRuleSettingsPage))]
    public sealed class BatchRuleVM : AbsMPZNodeVM
    {
        /// <summary>
        /// Kept here because the base constructor only checks the model for null; DataModel returns
        /// this field.
        /// </summary>
        private readonly BatchRuleDM _dm;

        public BatchRuleVM(BatchRuleDM dm) : base(dm)
        {
            _dm = dm;
        }

        /// <summary>
        /// The narrower return type lets callers reach the rule fields without a cast.
        /// </summary>
        public override BatchRuleDM DataModel => _dm;

        public override string DefaultTitleKey => "Batch_Screen_BatchRule";

        /// <summary>
        /// A rule has no file name; its name is its Description, set on its settings page.
        /// </summary>
        public override bool CanBeRenamed => false;

        public override string Description
        {
            get => _dm.Description;
            set
            {
                // DisplayFileName mirrors Description, so the tree is told to redraw it only when
                // SetDmProperty reports a change.
                if (SetDmProperty(val => _dm.Description = val, _dm.Description, value))
                {
                    OnPropertyChanged(nameof(DisplayFileName));
                }
            }
        }

        /// <summary>
        /// The tree shows the rule's name.
        /// </summary>
        public override string DisplayFileName
        {
            get => Description;
            // Renaming the node in the tree sets Description, with the same data-model write and
            // change notices as setting Description itself.
            set => Description = value;
        }

        public RegexValue Regex
        {
            get => _dm.Regex;
            set => SetDmProperty(val => _dm.Regex = val, _dm.Regex, value);
        }

        /// <summary>
        /// Read by MPZBatchRulesVM.CollectFiles to decide whether the rule's files are added to the
        /// run or taken out of it.
        /// </summary>
        public RuleKind Kind
        {
            get => _dm.Kind;
            set => SetDmProperty(val => _dm.Kind = val, _dm.Kind, value);
        }

        public string Path
        {
            get => _dm.Path;
            set => SetDmProperty(val => _dm.Path = val, _dm.Path, value);
        }

        public bool RecurseSubdirectories
        {
            get => _dm.RecurseSubdirectories;
            set => SetDmProperty(val => _dm.RecurseSubdirectories = val, _dm.RecurseSubdirectories, value);
        }

        public bool OnlySelectLatestVersion
        {
            get => _dm.OnlySelectLatestVersion;
            set => SetDmProperty(val => _dm.OnlySelectLatestVersion = val, _dm.OnlySelectLatestVersion, value);
        }

        public ExpressionScope ExpressionScope
        {
            get => _dm.ExpressionScope;
            set => SetDmProperty(val => _dm.ExpressionScope = val, _dm.ExpressionScope, value);
        }

        public BatchRuleSortBy SortBy
        {
            get => _dm.SortBy;
            set => SetDmProperty(val => _dm.SortBy = val, _dm.SortBy, value);
        }

        public uint? LimitStartIndex
        {
            get => _dm.LimitStartIndex;
            set => SetDmProperty(val => _dm.LimitStartIndex = val, _dm.LimitStartIndex, value);
        }

        public uint? LimitEndIndex
        {
            get => _dm.LimitEndIndex;
            set => SetDmProperty(val => _dm.LimitEndIndex = val, _dm.LimitEndIndex, value);
        }

        /// <summary>
        /// CreateCollector flattens these into extensions, so [Step, Creo_Part] gives the collector
        /// "stp", "step" and "prt".
        /// </summary>
        public List<ImportFileTypes> ImportFileTypes
        {
            get => _dm.ImportFileTypes;
            set => SetDmProperty(val => _dm.ImportFileTypes = val, _dm.ImportFileTypes, value);
        }

        /// <summary>
        /// The files the rule found at the last UpdatePreview.
        /// </summary>
        public ObservableCollection<string> PreviewFiles { get; } = [];

        /// <summary>
        /// Collects the files the rule stands for into PreviewFiles.
        /// </summary>
        public void UpdatePreview()
        {
            // Emptied first, so the list holds only the files of this call and not those of an
            // earlier preview.
            PreviewFiles.Clear();
            // A new collector on each call picks up settings changed since the last preview. The
            // files are collected and added on the calling thread, unlike the background thread of
            // MPZBatchRulesVM.CollectFiles.
            foreach (var file in CreateCollector().CollectPreview())
            {
                PreviewFiles.Add(file);
            }
        }

        /// <summary>
        /// A collector with the rule's settings.
        /// </summary>
        internal IncludingFileCollector CreateCollector() => new()
        {
            Recursive = _dm.RecurseSubdirectories,
            Directory = _dm.Path,
            SortBy = _dm.SortBy,
            LimitStartIndex = _dm.LimitStartIndex,
            LimitEndIndex = _dm.LimitEndIndex,
            FileExtensions = _dm.ImportFileTypes.SelectMany(t => t.GetExtension()).ToList(),
            Filter = _dm.Regex.Clone(),
            FilterIn = _dm.ExpressionScope,
            MostRecentVersionOnly = _dm.OnlySelectLatestVersion,
        };

        /// <summary>
        /// Writes the rule as an XML file to path.
        /// </summary>
        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            // Only the data model is written, so PreviewFiles and other view state are not part of
            // the copy.
            writer.ExportBatchRule(DataModel, path);
        }
    }
}
