using System.Windows.Controls;

namespace ModelProcessor.Tasks.CloseAllOpenWindowsTask;

/// <summary>
///   Interaction logic for CloseAllOpenWindowsTaskView.xaml
/// </summary>
public partial class CloseAllOpenWindowsTaskView : UserControl
{
    /// <summary>
    ///   Initializes a new instance of the <see cref="CloseAllOpenWindowsTaskView"/> class.
    ///   <para>Pass the view model instance to be used for the current view.</para>
    /// </summary>
    /// <param name="viewModel"> The view model instance to be used for the view</param>
    public CloseAllOpenWindowsTaskView ( CloseAllOpenWindowsTaskVM viewModel )
    {
        // The view model is assigned before InitializeComponent, so the bindings in the XAML
        // resolve against it as soon as they are created.
        DataContext = viewModel;
        InitializeComponent ();
    }
}
