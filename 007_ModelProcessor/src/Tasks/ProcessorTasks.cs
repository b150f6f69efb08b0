/*
 * Defines two exceptions for rejected file names and three task data models with their WPF views:
 * one writes a log message, one writes text to a named model data slot, and one writes text to a
 * file. Each data model stores its settings in properties whose backing fields carry GTXmlField
 * names. Copying runs through CloneFrom, which copies base state before the task's own fields.
 * Equality checks base equality and then the task's own fields. Each view takes its view model in
 * the constructor and uses it as the DataContext.
 */
using MTE;
using System.IO;
using System.Collections.ObjectModel;
using System.IO.Compression;
using ModelProcessor.Notification;
using Microsoft.Win32;
using UserControl = System.Windows.Controls.UserControl;

using CreoPath = string;
using CreoModelKind = ModelProcessor.CommonSource.CreoModelKind;
using CyraRel.Attributes;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;


namespace ModelProcessor.Tasks
{
    /// <summary>
    /// Common base for the two file-name exceptions below, so one catch clause handles both a
    /// disallowed name and a name already in use.
    /// </summary>
    public class InvalidFileNameException : Exception
    {
        public InvalidFileNameException(string message)
            :base(message)
        {
        }
    }

    public class FileNameNotAllowedException : InvalidFileNameException
    {
        public FileNameNotAllowedException(string fileName)
            :base($"The file name \"{fileName}\" is not allowed.")
        {
            // The raw name is kept apart from the message, so callers can read it without parsing
            // the message text.
            FileName = fileName;
        }

        /// <summary>
        /// Set only by the constructor; the property has no setter.
        /// </summary>
        public string FileName { get; }
    }

    public class FileNameAlreadyTakenException : InvalidFileNameException
    {
        public FileNameAlreadyTakenException(string fileName)
            :base($"The file name \"{fileName}\" is already taken.")
        {
            FileName = fileName;
        }

        /// <summary>
        /// Holds the name exactly as passed to the constructor, without the quotes the message
        /// adds.
        /// </summary>
        public string FileName { get; }
    }
}

namespace ModelProcessor.Tasks.WriteToModelProcessorLogTask
{
    [GTXmlType("WriteToModelProcessorLog")]
    [CommonSource.Categorized(CommonSource.Category.ModelProcessor)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(WriteToModelProcessorLogTaskVM))]
    [TitleKey("Tasks_WriteToModelProcessorLogTask_Title")]
    [DescriptionKey("Tasks_WriteToModelProcessorLogTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [HelpKey("mp_Task_WriteMPLog")]
    [Since(2024, 10, 08)]
    public sealed class WriteToModelProcessorLogTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<WriteToModelProcessorLogTaskDM>, IEquatable<WriteToModelProcessorLogTaskDM>
    {
        /// <summary>
        /// Starts with one CreoModelTypes entry for each kind that AllCreoModelKinds returns, so a
        /// new log task covers every model kind until the user narrows it. The field: target puts
        /// the attribute on the compiler-generated backing field.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CommonSource.CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CommonSource.CreoModelTypes>
            (
                CommonSource.CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CommonSource.CreoModelTypes(v))
            );

        /// <summary>
        /// The empty default keeps Message non-null, which Equals needs because it calls
        /// Message.Equals directly.
        /// </summary>
        [field: GTXmlField("Message")]
        public string Message { get; set; } = "";

        [field: GTXmlField("Level")]
        public LogLevel Level { get; set; } = LogLevel.Info;

        public override void CloneFrom(object instance)
        {
            // The hard cast throws InvalidCastException if instance is any other task type. Base
            // state is copied first, then this task's two fields.
            var super = (WriteToModelProcessorLogTaskDM)instance;
            base.CloneFrom(super);

            Message = super.Message;
            Level = super.Level;
        }

        public override AbsTaskNodeDM Clone()
        {
            // Clone creates an empty instance and fills it through CloneFrom, so all copy logic
            // lives in one method.
            var copy = new WriteToModelProcessorLogTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        /// <summary>
        /// Explicit implementation of the deep-copy interface. The cast always succeeds because the
        /// override above always builds a WriteToModelProcessorLogTaskDM.
        /// </summary>
        WriteToModelProcessorLogTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<WriteToModelProcessorLogTaskDM>.Clone()
        {
            return (WriteToModelProcessorLogTaskDM)this.Clone();
        }

        public bool Equals(WriteToModelProcessorLogTaskDM? other)
        {
            if(other is null) { return false; }
            // Returns early when both references point to the same instance, skipping the field
            // comparisons.
            if(ReferenceEquals(this, other)) { return true; }

            // string.Equals compares ordinally and is case-sensitive, so "Done" and "done" count
            // as different messages.
            return base.Equals(other)
                && Message.Equals(other.Message)
                && Level.Equals(other.Level);
        }

        public override bool Equals(object? obj)
        {
            // The is pattern rejects both null and objects of other types before the typed Equals
            // runs.
            return ReferenceEquals(this, obj) || (obj is WriteToModelProcessorLogTaskDM other && Equals(other));
        }

        /// <summary>
        /// With a base text of "T", Level Info and Message "start", the result is "T - Log [Info]
        /// start".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Log [{Level}] {Message}";
    }

    public partial class WriteToModelProcessorLogTaskView : UserControl
    {
        public WriteToModelProcessorLogTaskView(WriteToModelProcessorLogTaskVM viewModel)
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads find the view model at once.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}

namespace ModelProcessor.Tasks.WriteToModelDataTask
{
    [GTXmlType("WriteToModelData")]
    [CommonSource.Categorized(CommonSource.Category.Environment)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(WriteToModelDataTaskVM))]
    [TitleKey("Tasks_WriteToModelDataTask_Title")]
    [DescriptionKey("Tasks_WriteToModelDataTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2025, 12, 09)]
    public sealed class WriteToModelDataTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<WriteToModelDataTaskDM>, IEquatable<WriteToModelDataTaskDM>
    {
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CommonSource.CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CommonSource.CreoModelTypes>
            (
                CommonSource.CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CommonSource.CreoModelTypes(v))
            );

        /// <summary>
        /// Name of the data slot that receives Content; it defaults to empty rather than null
        /// because Equals calls SlotName.Equals.
        /// </summary>
        [field: GTXmlField("SlotName")]
        public string SlotName { get; set; } = "";

        [field: GTXmlField("Content")]
        public string Content { get; set; } = "";

        public override void CloneFrom(object instance)
        {
            // Same pattern as the log task: the cast throws on a mismatched type, and base state
            // is copied before SlotName and Content.
            var super = (WriteToModelDataTaskDM)instance;
            base.CloneFrom(super);

            SlotName = super.SlotName;
            Content = super.Content;
        }

        public override AbsTaskNodeDM Clone()
        {
            // A fresh instance filled through CloneFrom, so Clone and CloneFrom cannot drift
            // apart.
            var copy = new WriteToModelDataTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        WriteToModelDataTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<WriteToModelDataTaskDM>.Clone()
        {
            return (WriteToModelDataTaskDM)this.Clone();
        }

        public bool Equals(WriteToModelDataTaskDM? other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }

            // Two tasks are equal only if the base state and both strings match exactly, with an
            // ordinal, case-sensitive comparison.
            return base.Equals(other)
                && SlotName.Equals(other.SlotName)
                && Content.Equals(other.Content);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is WriteToModelDataTaskDM other && Equals(other));
        }

        /// <summary>
        /// With a base text of "T", Content "ok" and SlotName "s1", the result is "T - Write ok to
        /// aux data slot s1".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Write {Content} to aux data slot {SlotName}";
    }

    public partial class WriteToModelDataTaskView : UserControl
    {
        public WriteToModelDataTaskView(WriteToModelDataTaskVM viewModel)
        {
            // As in the other views, the view model is assigned before the XAML loads.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}

namespace ModelProcessor.Tasks.WriteToFileTask
{
    [GTXmlType("WriteToFile")]
    [CommonSource.Categorized(CommonSource.Category.File)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(WriteToFileTaskVM))]
    [TitleKey("Tasks_WriteToFileTask_Title")]
    [DescriptionKey("Tasks_WriteToFileTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2024, 08, 02)]
    [HelpKey("mp_Task_WriteToFile")]
    public sealed class WriteToFileTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<WriteToFileTaskDM>, IEquatable<WriteToFileTaskDM>
    {
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CommonSource.CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CommonSource.CreoModelTypes>
            (
                CommonSource.CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CommonSource.CreoModelTypes(v))
            );

        /// <summary>
        /// Name of the output file; the empty default keeps it non-null for Equals.
        /// </summary>
        [field: GTXmlField("OutFileName")]
        public string OutFileName { get; set; } = "";
        
        [field: GTXmlField("FileContent")]
        public string FileContent { get; set; } = "";

        /// <summary>
        /// Has no initializer, so a new task starts at the enum value zero of
        /// ReportDefinitionTask.SaveTo.
        /// </summary>
        [field: GTXmlField("SaveTo")]
        public ReportDefinitionTask.SaveTo SaveFileTo { get; set; }

        public override void CloneFrom(object instance)
        {
            // The cast throws on another task type; after the base copy, all three file fields are
            // copied.
            var super = (WriteToFileTaskDM)instance;
            base.CloneFrom(super);

            OutFileName = super.OutFileName;
            FileContent = super.FileContent;
            SaveFileTo = super.SaveFileTo;
        }

        public override AbsTaskNodeDM Clone()
        {
            // Built like the other Clone methods: a new instance filled through CloneFrom.
            var copy = new WriteToFileTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        WriteToFileTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<WriteToFileTaskDM>.Clone()
        {
            return (WriteToFileTaskDM)this.Clone();
        }

        public bool Equals(WriteToFileTaskDM? other)
        {
            if(other is null) { return false; }
            if(ReferenceEquals(this, other)) { return true; }

            // Compares the base state, both strings ordinally, and then the SaveTo value.
            return base.Equals(other)
                && OutFileName.Equals(other.OutFileName)
                && FileContent.Equals(other.FileContent)
                && SaveFileTo.Equals(other.SaveFileTo);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is WriteToFileTaskDM other && Equals(other));
        }

        /// <summary>
        /// With a base text of "T", OutFileName "a.txt", FileContent "x" and SaveFileTo rendered as
        /// "S", the result is "T - Write a.txt to S with content x".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Write {OutFileName} to {SaveFileTo} with content {FileContent}";
    }

    public partial class WriteToFileTaskView : UserControl
    {
        public WriteToFileTaskView(WriteToFileTaskVM viewModel)
        {
            // The view model is assigned before InitializeComponent, so its bindings resolve
            // during load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
