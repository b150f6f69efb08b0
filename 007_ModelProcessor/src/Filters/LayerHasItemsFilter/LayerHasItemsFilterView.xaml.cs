using System.Windows.Controls;

namespace ModelProcessor.Filters.LayerHasItemsFilter;

public partial class LayerHasItemsFilterView : UserControl
{
   /// <summary>
   /// Binding to the view model before InitializeComponent lets the markup bindings resolve at
   /// once.
   /// </summary>
   public LayerHasItemsFilterView(LayerHasItemsFilterVM viewModel)
   {
      // Bind to our view model
      this.DataContext = viewModel;

      // Ensure the control is initialized properly...
      InitializeComponent();
   }
}
