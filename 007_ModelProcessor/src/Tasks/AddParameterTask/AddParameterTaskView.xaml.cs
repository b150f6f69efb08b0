/*
 * Hosts the add-parameter settings view, setting the view model as DataContext before
 * InitializeComponent so the XAML bindings find it when they are created.
 */
using ModelProcessor.CommonSource;
using ModelProcessorControls.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddParameterTask
{
    /// <summary>
    /// Interaction logic for AddParameterTaskView.xaml
    /// </summary>
    public partial class AddParameterTaskView : UserControl
    {
        public AddParameterTaskView(AddParameterTaskVM viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
