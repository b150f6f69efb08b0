/*
 * Binds the layer-state delete view to its view model, which exposes the task's regex name list
 * from DeleteLayerStateTaskDM.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteLayerStateTask
{
    public partial class DeleteLayerStateTaskView : UserControl
    {
        public DeleteLayerStateTaskView(DeleteLayerStateTaskVM viewModel) : base()
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }

    [SettingsView(typeof(DeleteLayerStateTaskView))]
    public sealed class DeleteLayerStateTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Only valid while DataModel holds a DeleteLayerStateTaskDM; otherwise the cast throws.
        /// </summary>
        private DeleteLayerStateTaskDM Dm => (DeleteLayerStateTaskDM)DataModel;

        public DeleteLayerStateTaskVM(DeleteLayerStateTaskDM dm) : base(dm)
        {
        }

        /// <summary>
        /// The getter hands out the model's own collection, so items added or removed in the view
        /// change the model directly; only assigning a whole new collection goes through
        /// SetDmProperty.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ModelProcessorControls.DataClasses.RegexValue> Names { get => Dm.Names; set => SetDmProperty(val => Dm.Names = val, Names, value); }
    }
}
