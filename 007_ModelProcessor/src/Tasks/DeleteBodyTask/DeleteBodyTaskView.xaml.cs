using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteBodyTask
{
    /// <summary>
    /// Interaction logic for DeleteBodyTaskView.xaml
    /// </summary>
    public partial class DeleteBodyTaskView : UserControl
    {

        /// <summary>
        /// Constructor of the task view.
        /// </summary>
        /// <param name="vm">The viewmodel that should be initialized.</param>
        public DeleteBodyTaskView(DeleteBodyTaskVM vm)
        {
            // DataContext is set before InitializeComponent so bindings created while the XAML
            // loads resolve against the viewmodel at once.
            DataContext = vm;
            InitializeComponent();
        }
    }
}
