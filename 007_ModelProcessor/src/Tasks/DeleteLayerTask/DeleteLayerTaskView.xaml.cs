/*
 * Binds the layer delete view to its view model, which exposes the names, the empty-layer flag and
 * the move target of a DeleteLayerTaskDM.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteLayerTask
{
    public partial class DeleteLayerTaskView : UserControl
    {
        public DeleteLayerTaskView(DeleteLayerTaskVM viewModel) : base()
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }

    [SettingsView(typeof(DeleteLayerTaskView))]
    public sealed class DeleteLayerTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Assumes DataModel is a DeleteLayerTaskDM; any other type throws on first property access.
        /// </summary>
        private DeleteLayerTaskDM Dm => (DeleteLayerTaskDM)DataModel;

        public DeleteLayerTaskVM(DeleteLayerTaskDM dm) : base(dm)
        {
        }

        /// <summary>
        /// Each setter passes a setter lambda, the current value and the new value to
        /// SetDmProperty. The getters for Names and MoveFeaturesTo return the model's own objects,
        /// so in-place edits to them skip that path.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ModelProcessorControls.DataClasses.RegexValue> Names { get => Dm.Names; set => SetDmProperty(val => Dm.Names = val, Names, value); }
        public bool DeleteEmptyLayers { get => Dm.DeleteEmptyLayers; set => SetDmProperty(val => Dm.DeleteEmptyLayers = val, DeleteEmptyLayers, value); }
        public ModelProcessorControls.DataClasses.RegexValue MoveFeaturesTo { get => Dm.MoveFeaturesTo; set => SetDmProperty(val => Dm.MoveFeaturesTo = val, MoveFeaturesTo, value); }
    }
}
