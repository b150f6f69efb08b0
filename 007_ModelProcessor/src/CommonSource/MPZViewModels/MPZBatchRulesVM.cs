using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings.MPZSettingsPages;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// A rule set: its rules collect the model files of a batch run. Files holds the files of the
    /// last CollectFiles without a target.
    /// </summary>
    [MPZSettingsView(typeof(MPZBatchRulesSettingsPage))]
    public sealed class MPZBatchRulesVM : AbsMPZBatchItemVM
    {
        private readonly MPZBatchRulesDM _dm;

        public MPZBatchRulesVM(MPZBatchRulesDM dm) : base(dm)
        {
            _dm = dm;
            LinkChildren(dm);
        }

        public override MPZBatchRulesDM DataModel => _dm;

        public override string DefaultTitleKey => "Batch_Screen_BatchRules";

        public FileHistory Files { get; } = new();

        /// <summary>
        /// Collects the files of the rule set into Files, replacing what it held.
        /// </summary>
        public void CollectFiles()
        {
            Files.Files.Clear();
            Files.LoadState = LoadingStatus.Loading;
            CollectFiles(Files);
        }

        /// <summary>
        /// Collects the files of the rule set on a background thread (FileCollectorThread) and adds
        /// them to the history, which is then Finished: the files of the include rules, in their
        /// order, without those of the exclude rules. With a window, the files are added on its
        /// thread.
        /// </summary>
        public void CollectFiles(FileHistory history)
        {
            var rules = Children.OfType<BatchRuleVM>().ToList();
            var includes = rules.Where(r => r.Kind == RuleKind.IncludeRule).Select(r => r.CreateCollector()).ToList();
            var excludes = rules.Where(r => r.Kind == RuleKind.ExcludeRule).Select(r => r.CreateCollector()).ToList();
            var dispatcher = Application.Current?.Dispatcher;
            var thread = new Thread(() =>
            {
                var excluded = excludes.SelectMany(c => c.CollectPreview()).ToHashSet(StringComparer.OrdinalIgnoreCase);
                var files = AbsFileCollector.ChainAll(includes)
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .Where(f => !excluded.Contains(f))
                    .ToList();

                void Publish()
                {
                    history.Files.AddRange(files.Select(f => new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM(f))));
                    history.LoadState = LoadingStatus.Finished;
                }

                if (dispatcher is null)
                {
                    Publish();
                }
                else
                {
                    dispatcher.InvokeAsync(Publish);
                }
            })
            { IsBackground = true };
            FileCollectorThread.Thread = thread;
            thread.Start();
        }

        /// <summary>
        /// Takes a copied rule (an .xml file) into the rule set.
        /// </summary>
        public override void Paste(IDataReader<XmlReader> reader, string path, IPathManager? manager = null)
        {
            if (File.Exists(path) && Path.GetExtension(path) == ".xml")
            {
                AddAndLinkChild(new BatchRuleVM(reader.ImportBatchRuleDM(path)));
                IsExpanded = true;
            }
        }

        /// <summary>
        /// Writes the rule set as an XML file to path.
        /// </summary>
        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            writer.ExportBatchRules(DataModel, path);
        }
    }
}
