/*
 * Binds the settings view to an EditSimplifiedRepresentationTaskDM. The three properties read the
 * data model directly, and their setters pass a writing lambda with the old and new value to
 * SetDmProperty. The feature filter settings come from the AbsTaskWithFeatureFilterVM base, which
 * receives the same data model.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditSimplifiedRepresentationTask
{
    [SettingsView(typeof(EditSimplifiedRepresentationTaskView))]
    public sealed class EditSimplifiedRepresentationTaskVM : AbsTaskWithFeatureFilterVM
    {
        private readonly EditSimplifiedRepresentationTaskDM dm;

        public EditSimplifiedRepresentationTaskVM(EditSimplifiedRepresentationTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public RegexValue SimpRepName
        {
            get { return dm.SimpRepName; }
            set { SetDmProperty(val => dm.SimpRepName = val, SimpRepName, value); }
        }
        public SimplifiedRepresentationFeatureMode SetToMode
        {
            get { return dm.SetToMode; }
            set { SetDmProperty(val => dm.SetToMode = val, SetToMode, value); }
        }
        public RegexValue UserDefSimpRep
        {
            get { return dm.UserDefSimpRep; }
            set { SetDmProperty(val => dm.UserDefSimpRep = val, UserDefSimpRep, value); }
        }
    }
}
