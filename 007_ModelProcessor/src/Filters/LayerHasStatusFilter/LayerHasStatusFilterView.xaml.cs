using System.Windows.Controls;

namespace ModelProcessor.Filters.LayerHasStatusFilter;

public partial class LayerHasStatusFilterView : UserControl
{
   /// <summary>
   /// DataContext is set before InitializeComponent so bindings resolve against the view model from
   /// the start.
   /// </summary>
   public LayerHasStatusFilterView(LayerHasStatusFilterVM viewModel)
   {
      // Bind to our view model
      this.DataContext = viewModel;

      // Ensure the control is initialized properly...
      InitializeComponent();
   }
}
