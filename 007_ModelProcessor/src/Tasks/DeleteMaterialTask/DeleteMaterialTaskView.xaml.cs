/*
 * Binds the material delete view to its view model, which forwards the Names, NotCurrent and
 * FromSkeleton settings to a DeleteMaterialTaskDM.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteMaterialTask
{
    public partial class DeleteMaterialTaskView : UserControl
    {
        public DeleteMaterialTaskView(DeleteMaterialTaskVM viewModel) : base()
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }

    [SettingsView(typeof(DeleteMaterialTaskView))]
    public sealed class DeleteMaterialTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Casts the shared data model, so this view model only works when it holds a
        /// DeleteMaterialTaskDM.
        /// </summary>
        private DeleteMaterialTaskDM Dm => (DeleteMaterialTaskDM)DataModel;

        public DeleteMaterialTaskVM(DeleteMaterialTaskDM dm) : base(dm)
        {
        }
        /// <summary>
        /// Names returns the model's own collection, so edits to its items bypass SetDmProperty;
        /// the two flags are plain values and change only through their setters.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ModelProcessorControls.DataClasses.RegexValue> Names { get => Dm.Names; set => SetDmProperty(val => Dm.Names = val, Names, value); }
        public bool NotCurrent { get => Dm.NotCurrent; set => SetDmProperty(val => Dm.NotCurrent = val, NotCurrent, value); }
        public bool FromSkeleton { get => Dm.FromSkeleton; set => SetDmProperty(val => Dm.FromSkeleton = val, FromSkeleton, value); }
    }
}
