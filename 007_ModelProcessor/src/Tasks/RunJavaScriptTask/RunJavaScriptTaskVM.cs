using ModelProcessor.Tasks.Attributes;


namespace ModelProcessor.Tasks.RunJavaScriptTask
{
    /// <summary>
    /// View model for <see cref="RunJavaScriptTaskDM"/>.
    /// </summary>
    [SettingsView( typeof( RunJavaScriptTaskView ) )]
    public sealed class RunJavaScriptTaskVM : AbsTaskVM
    {
        private readonly RunJavaScriptTaskDM _dm;

        public RunJavaScriptTaskVM( RunJavaScriptTaskDM dm ) : base( dm )
        {
            _dm = dm;
        }

        /// <summary>
        /// The user variable that receives the script's return value.
        /// </summary>
        public string Name
        {
            get => _dm.Name;
            set => SetDmProperty( val => _dm.Name = val, Name, value );
        }

        public string Script
        {
            get => _dm.Script;
            set => SetDmProperty( val => _dm.Script = val, Script, value );
        }
    }
}
