using System.Windows.Controls;

namespace ModelProcessor.Filters.LayerstateExistsFilter;

public partial class LayerstateExistsFilterView : UserControl
{
   /// <summary>
   /// DataContext is set first so bindings created by InitializeComponent find the view model
   /// straight away.
   /// </summary>
   public LayerstateExistsFilterView(LayerstateExistsFilterVM viewModel)
   {
      // Bind to our view model
      this.DataContext = viewModel;

      // Ensure the control is initialized properly...
      InitializeComponent();
   }
}
