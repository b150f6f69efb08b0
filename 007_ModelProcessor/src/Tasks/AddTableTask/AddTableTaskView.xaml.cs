/*
 * Hosts the add-table settings view, assigning the view model as DataContext before
 * InitializeComponent so the XAML bindings resolve against it when created.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ModelProcessor.Tasks.AddTableTask
{
    /// <summary>
    /// Interaction logic for AddTableTaskView.xaml
    /// </summary>
    public partial class AddTableTaskView : UserControl
    {
        public AddTableTaskView(AddTableTaskVM vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
