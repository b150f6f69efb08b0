/*
 * Defines a WPF control and a view model for the move-to-footer task; the view model only passes
 * the data model to AbsTaskWithFeatureFilterVM.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.MoveFeatureToFooterTask
{
    public partial class MoveFeatureToFooterTaskView : UserControl
    {
        public MoveFeatureToFooterTaskView(MoveFeatureToFooterTaskVM viewModel)
        {
            // DataContext is assigned before InitializeComponent, with no null check on viewModel.
            DataContext = viewModel;

            InitializeComponent();
        }
    }

    [SettingsView(typeof(MoveFeatureToFooterTaskView))]
    public sealed class MoveFeatureToFooterTaskVM : AbsTaskWithFeatureFilterVM
    {
        public MoveFeatureToFooterTaskVM(MoveFeatureToFooterTaskDM dm) : base(dm)
        {
        }
    }
}
