using System.Windows;

namespace ModelProcessor.UI;

/// <summary>
/// Represents the empty UI for a viewmodel in <see cref="ViewModelPalette"/>
/// </summary>
/// <typeparam name="TViewModel">The type of the viewmodel.</typeparam>
public sealed class EmptyUi<TViewModel> : FrameworkElement
{
  /// <summary>
  /// Instantiates a new instance of this class.
  /// </summary>
  /// <param name="viewModel">The viewmodel.</param>
  public EmptyUi(TViewModel viewModel)
  {
    
  }
}
