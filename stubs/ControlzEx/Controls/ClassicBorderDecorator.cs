// Stand-in for ControlzEx's ClassicBorderDecorator (the library is not served by NuGet here): a
// Border that shows its child; the two styles the tree's XAML sets are kept as plain values.
using System.Windows;
using System.Windows.Controls;

namespace ControlzEx.Controls;

public class ClassicBorderDecorator : Border {
	public static readonly DependencyProperty BorderStyleProperty =
		DependencyProperty.Register(nameof(BorderStyle), typeof(ClassicBorderStyle), typeof(ClassicBorderDecorator));

	public static readonly DependencyProperty CornerStyleProperty =
		DependencyProperty.Register(nameof(CornerStyle), typeof(ClassicBorderCornerStyle), typeof(ClassicBorderDecorator));

	public ClassicBorderStyle BorderStyle {
		get => (ClassicBorderStyle)GetValue(BorderStyleProperty);
		set => SetValue(BorderStyleProperty, value);
	}

	public ClassicBorderCornerStyle CornerStyle {
		get => (ClassicBorderCornerStyle)GetValue(CornerStyleProperty);
		set => SetValue(CornerStyleProperty, value);
	}
}

public enum ClassicBorderStyle {
	Normal
}

public enum ClassicBorderCornerStyle {
	Square
}
