/*
 * Code-behind that loads the XAML and then sets DataContext, throwing ArgumentNullException for a
 * null view model.
 */
using ModelProcessor.Tasks.Attributes;

using System.Windows.Controls;

namespace ModelProcessor.Tasks.ModelViews.DeleteView;

/// <summary>
/// Interaction logic for DeleteViewTaskView.xaml
/// </summary>
public partial class DeleteViewTaskView : UserControl
{
    public DeleteViewTaskView(DeleteViewTaskVM vm)
    {
        InitializeComponent();
        this.DataContext = vm ?? throw new ArgumentNullException(nameof(vm));
    }
}
