/*
 * Hosts the expression filter settings view, binding it to the given view model before its XAML
 * loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.ExpressionFilter;

/// <summary>
/// Логика взаимодействия для ExpressionFilterView.xaml
/// </summary>
public partial class ExpressionFilterView : UserControl
{
	public ExpressionFilterView(ExpressionFilterVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
