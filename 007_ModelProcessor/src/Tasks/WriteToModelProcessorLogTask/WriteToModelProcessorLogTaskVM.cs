/*
 * Binds the message and log level of a WriteToModelProcessorLog task for
 * WriteToModelProcessorLogTaskView, reading both from the WriteToModelProcessorLogTaskDM and
 * writing both through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.WriteToModelProcessorLogTask
{
    [SettingsView(typeof(WriteToModelProcessorLogTaskView))]
    public sealed class WriteToModelProcessorLogTaskVM : AbsTaskVM
    {
        private readonly WriteToModelProcessorLogTaskDM _dm;

        public WriteToModelProcessorLogTaskVM(WriteToModelProcessorLogTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        public override WriteToModelProcessorLogTaskDM DataModel => _dm;

        public string Message
        {
            get => _dm.Message;
            set => SetDmProperty(val => _dm.Message = val, Message, value);
        }

        /// <summary>
        /// The current level is read as the old value before the lambda stores the new one.
        /// </summary>
        public LogLevel Level
        {
            get => _dm.Level;
            set => SetDmProperty(val => _dm.Level = val, Level, value);
        }
    }
}
