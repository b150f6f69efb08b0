using System.Windows;

namespace ModelProcessor.Tasks.CopyModelTask;
/// <summary>
///   Interaction logic for CopyModelTaskView.xaml
/// </summary>
public partial class CopyModelTaskView
{
    /// <summary>
    ///   Initializes a new instance of the <see cref="CopyModelTaskView"/> class.
    ///   <para>Pass the view model instance to be used for the current view.</para>
    /// </summary>
    /// <param name="viewModel"> The view model instance to be used for the view</param>
    public CopyModelTaskView ( CopyModelTaskVM viewModel )
    {
        // The view model is assigned before InitializeComponent, so the bindings in the XAML
        // resolve against it as soon as they are created.
        DataContext = viewModel;
        InitializeComponent ();
    }
}
