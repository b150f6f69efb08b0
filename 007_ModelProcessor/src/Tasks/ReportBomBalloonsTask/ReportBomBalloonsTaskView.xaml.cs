/*
 * Code-behind for a WPF user control that loads its XAML, then binds the given view model as the
 * DataContext.
 */
using System;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportBomBalloonsTask
{
    /// <summary>
    /// Interaction logic for ReportBomBalloonsTaskView.xaml
    /// </summary>
    public partial class ReportBomBalloonsTaskView : UserControl
    {
        public ReportBomBalloonsTaskView(ReportBomBalloonsTaskVM vm)
        {
            InitializeComponent();
            // The check runs after InitializeComponent, so a null view model throws only once the
            // XAML has loaded.
            ArgumentNullException.ThrowIfNull(vm);
            this.DataContext = vm;
        }
    }
}
