using System.Windows.Controls;

namespace ModelProcessor.Tasks.CopyFileTask;

/// <summary>
///   Interaction logic for CopyFileTaskView.xaml
/// </summary>
public partial class CopyFileTaskView : UserControl
{
    /// <summary>
    ///   Initializes a new instance of the <see cref="CopyFileTaskView"/> class.
    ///   <para>Pass the view model instance to be used for the current view.</para>
    /// </summary>
    /// <param name="viewModel"> The view model instance to be used for the view</param>
    public CopyFileTaskView ( CopyFileTaskVM viewModel )
    {
        // The view model is assigned before InitializeComponent, so the bindings in the XAML
        // resolve against it as soon as they are created.
        DataContext = viewModel;
        InitializeComponent ();
    }
}
