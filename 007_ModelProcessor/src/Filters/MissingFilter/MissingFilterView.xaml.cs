using System.Windows.Controls;

namespace ModelProcessor.Filters.MissingFilter;

public partial class MissingFilterView : UserControl
{
   /// <summary>
   /// DataContext is assigned before InitializeComponent so bindings in the markup resolve against
   /// the view model as soon as they are created.
   /// </summary>
   public MissingFilterView(MissingFilterVM viewModel)
   {
      // Bind to our view model
      this.DataContext = viewModel;

      // Ensure the control is initialized properly...
      InitializeComponent();
   }
}
