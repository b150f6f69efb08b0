using ModelProcessor.ViewModels;
using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.Tasks.AddLayerTask;

/// <summary>
/// View for <see cref="AddLayerTaskVM"/>
/// </summary>
public partial class AddLayerTaskView : UserControl
{
   /// <summary>
   /// Constructor
   /// </summary>
   /// <param name="viewModel">The viewmodel to bind to the view.</param>
   public AddLayerTaskView(AddLayerTaskVM viewModel)
   {
      // DataContext is set before InitializeComponent so bindings resolve against the view model
      // when the XAML loads.
      DataContext = viewModel;
      InitializeComponent();
   }
}
