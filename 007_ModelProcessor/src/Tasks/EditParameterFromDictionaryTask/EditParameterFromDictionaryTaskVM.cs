/*
 * View model exposing the source pattern and target name of the dictionary task; the inherited
 * dictionary settings come from AbsTaskWithDictionaryVM. Getters read the data model held in the
 * field dm. Setters pass the current and new values to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditParameterFromDictionaryTask
{
    [SettingsView(typeof(EditParameterFromDictionaryTaskView))]
    public sealed class EditParameterFromDictionaryTaskVM : AbsTaskWithDictionaryVM
    {
        private readonly EditParameterFromDictionaryTaskDM dm;

        public EditParameterFromDictionaryTaskVM(EditParameterFromDictionaryTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public RegexValue SourceParameter
        {
            get { return dm.SourceParameter; }
            set { SetDmProperty(val => dm.SourceParameter = val, SourceParameter, value); }
        }
        public string TargetParameter
        {
            get { return dm.TargetParameter; }
            set { SetDmProperty(val => dm.TargetParameter = val, TargetParameter, value); }
        }
    }
}
