/*
 * Defines a WPF control and a view model for the move-from-footer task; the view model only passes
 * the data model to AbsTaskWithFeatureFilterVM.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.MoveFeatureFromFooterTask
{
    public partial class MoveFeatureFromFooterTaskView : UserControl
    {
        public MoveFeatureFromFooterTaskView(MoveFeatureFromFooterTaskVM viewModel)
        {
            // DataContext is set before InitializeComponent, and a null viewModel is not checked
            // here.
            DataContext = viewModel;

            InitializeComponent();
        }
    }

    [SettingsView(typeof(MoveFeatureFromFooterTaskView))]
    public sealed class MoveFeatureFromFooterTaskVM : AbsTaskWithFeatureFilterVM
    {
        public MoveFeatureFromFooterTaskVM(MoveFeatureFromFooterTaskDM dm) : base(dm)
        {
        }
    }
}
