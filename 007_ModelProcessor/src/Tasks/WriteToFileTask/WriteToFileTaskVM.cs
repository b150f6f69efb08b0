/*
 * Binds the output file name, the content to write and the save target of a WriteToFile task for
 * WriteToFileTaskView, reading and writing through the WriteToFileTaskDM.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.WriteToFileTask
{
    [SettingsView(typeof(WriteToFileTaskView))]
    public sealed class WriteToFileTaskVM : AbsTaskVM
    {
        private readonly WriteToFileTaskDM _dm;

        public WriteToFileTaskVM(WriteToFileTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        public override WriteToFileTaskDM DataModel => _dm;

        public string OutFileName
        {
            get => _dm.OutFileName;
            set => SetDmProperty(val => _dm.OutFileName = val, OutFileName, value);
        }

        public string FileContent
        {
            get => _dm.FileContent;
            set => SetDmProperty(val => _dm.FileContent = val, FileContent, value);
        }

        /// <summary>
        /// The save target reuses the ReportDefinitionTask.SaveTo type rather than a type of its
        /// own.
        /// </summary>
        public ReportDefinitionTask.SaveTo SaveFileTo
        {
            get => _dm.SaveFileTo;
            set => SetDmProperty(val => _dm.SaveFileTo = val, SaveFileTo, value);
        }
    }
}
