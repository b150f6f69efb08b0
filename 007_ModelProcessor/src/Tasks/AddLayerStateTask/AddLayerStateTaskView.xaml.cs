using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddLayerStateTask
{
   /// <summary>
   /// View for <see cref="AddLayerStateTaskVM"/>
   /// </summary>
   public partial class AddLayerStateTaskView : UserControl
   {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="viewModel">The viewmodel to bind to the view.</param>
      public AddLayerStateTaskView( AddLayerStateTaskVM viewModel )
      {
         // DataContext is set before InitializeComponent so XAML bindings resolve on load.
         DataContext = viewModel;
         InitializeComponent();
      }
   }
}
