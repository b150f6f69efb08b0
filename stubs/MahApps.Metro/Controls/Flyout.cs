// Stand-in for MahApps.Metro's Flyout (the library is not served by NuGet here): a ContentControl
// that shows its content while IsOpen is true.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls;

public class Flyout : ContentControl {
	public static readonly DependencyProperty IsOpenProperty =
		DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(Flyout),
			new PropertyMetadata(false, (d, e) => ((Flyout)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

	public Flyout() {
		Visibility = Visibility.Collapsed;
	}

	public bool IsOpen {
		get => (bool)GetValue(IsOpenProperty);
		set => SetValue(IsOpenProperty, value);
	}
}
