/*
 * Gives the layer rename view two settings, Names and CopyElements. Each is read straight from the
 * model and written through the base class's SetDmProperty, which receives a setter lambda, the
 * current value, the new value and the property name.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.RenameLayerTask
{
    [SettingsView(typeof(RenameLayerTaskView))]
    public sealed class RenameLayerTaskVM : AbsTaskVM
    {
        private RenameLayerTaskDM dm;

        public RenameLayerTaskVM(RenameLayerTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public ObservableCollection<RegexValueTuple> Names
        {
            get => dm.Names;
            set => SetDmProperty(val => dm.Names = val, Names, value, nameof(Names));
        }

        public bool CopyElements
        {
            get => dm.CopyElements;
            set => SetDmProperty(val => dm.CopyElements = val, CopyElements, value, nameof(CopyElements));
        }
    }
}
