/*
 * Settings control that sets its DataContext before InitializeComponent, so the bindings see the
 * view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ShowHideBodyTask;

public partial class ShowHideBodyTaskView : UserControl
{
    public ShowHideBodyTaskView(ShowHideBodyTaskVM vm)
    {
        DataContext = vm;
        InitializeComponent();
    }
}
