using ModelProcessor.Tasks.Attributes;


namespace ModelProcessor.Tasks.RunMapkeyTask
{
    /// <summary>
    /// View model for <see cref="RunMapkeyTaskDM"/>.
    /// </summary>
    [SettingsView( typeof( RunMapkeyTaskView ) )]
    public sealed class RunMapkeyTaskVM : AbsTaskVM
    {
        private readonly RunMapkeyTaskDM _dm;

        public RunMapkeyTaskVM( RunMapkeyTaskDM dm ) : base( dm )
        {
            _dm = dm;
        }

        public string Mapkey
        {
            get => _dm.Mapkey;
            set => SetDmProperty( val => _dm.Mapkey = val, Mapkey, value );
        }

        public RunMapkeyFor RunFor
        {
            get => _dm.RunFor;
            set => SetDmProperty( val => _dm.RunFor = val, RunFor, value );
        }

        /// <summary>
        /// A mapkey needs the licence its data model names, so it counts under MapkeyTasks.
        /// </summary>
        public override void CountLicensedTasks( License.LicenseCheckCounter counter )
        {
            counter.MapkeyTasks.Add( GetFullTaskId() );
        }
    }
}
