/*
 * Binds the slot name and the content of a WriteToModelData task for WriteToModelDataTaskView. The
 * getters read the WriteToModelDataTaskDM, and the setters pass through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.WriteToModelDataTask
{
    [SettingsView(typeof(WriteToModelDataTaskView))]
    public sealed class WriteToModelDataTaskVM : AbsTaskVM
    {
        private readonly WriteToModelDataTaskDM _dm;

        public WriteToModelDataTaskVM(WriteToModelDataTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        public override WriteToModelDataTaskDM DataModel => _dm;

        public string SlotName
        {
            get => _dm.SlotName;
            set => SetDmProperty(val => _dm.SlotName = val, SlotName, value);
        }

        /// <summary>
        /// Content is plain text here; nothing in this view model checks or shapes it.
        /// </summary>
        public string Content
        {
            get => _dm.Content;
            set => SetDmProperty(val => _dm.Content = val, Content, value);
        }
    }
}
