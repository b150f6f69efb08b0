/*
 * Binds the file-delete settings view to its view model, whose MoveToTrashBin property reads from
 * the shared DeleteFileTaskDM and writes to it through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteFileTask
{
    public partial class DeleteFileTaskView : UserControl
    {
        public DeleteFileTaskView(DeleteFileTaskVM viewModel) : base()
        {
            // DataContext is set before InitializeComponent, so bindings declared in XAML find the
            // view model as soon as they are created.
            DataContext = viewModel;
            InitializeComponent();
        }
    }

    [SettingsView(typeof(DeleteFileTaskView))]
    public sealed class DeleteFileTaskVM : AbsFileOperationTaskVM
    {
        /// <summary>
        /// Requires DataModel to be a DeleteFileTaskDM; the cast throws otherwise.
        /// </summary>
        private DeleteFileTaskDM Dm => (DeleteFileTaskDM)DataModel;

        public DeleteFileTaskVM(DeleteFileTaskDM dm) : base(dm)
        {
        }

        public bool MoveToTrashBin { get => Dm.MoveToTrashBin; set => SetDmProperty(val => Dm.MoveToTrashBin = val, MoveToTrashBin, value); }
    }
}
