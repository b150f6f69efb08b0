/*
 * Exposes the rename-feature settings to the view. It reads Names straight from the model and
 * sends writes through the base class's SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.RenameFeatureTask
{
    [SettingsView(typeof(RenameFeatureTaskView))]
    public sealed class RenameFeatureTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Typed reference, so Names reaches the model without a cast.
        /// </summary>
        private RenameFeatureTaskDM dm;

        public RenameFeatureTaskVM(RenameFeatureTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public ObservableCollection<RegexValueTuple> Names
        {
            get => dm.Names;
            set => SetDmProperty(val => dm.Names = val, Names, value, nameof(Names));
        }
    }
}
