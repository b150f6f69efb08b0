using System.Windows;
using System.Windows.Controls;
using ModelProcessor.ViewModels;

namespace ModelProcessor.UI.Controls.ComplexFilterEditor;

/// <summary>
/// Scroll viewer that exposes a FiltersPageVM for its template to bind to; it has no behaviour of
/// its own.
/// </summary>
public class ComplexFilterEditor : ScrollViewer
{
	public static readonly DependencyProperty FiltersPageProperty;

	static ComplexFilterEditor()
	{
		FiltersPageProperty = DependencyProperty.Register("FiltersPage", typeof(FiltersPageVM), typeof(ComplexFilterEditor), new PropertyMetadata(null));

		// Makes the control look up a default style keyed by its own type instead of the
		// ScrollViewer style.
		DefaultStyleKeyProperty.OverrideMetadata(typeof(ComplexFilterEditor), new FrameworkPropertyMetadata(typeof(ComplexFilterEditor)));
	}

	public FiltersPageVM FiltersPage
	{
		get { return (FiltersPageVM)GetValue(FiltersPageProperty); }
		set { SetValue(FiltersPageProperty, value); }
	}
}
