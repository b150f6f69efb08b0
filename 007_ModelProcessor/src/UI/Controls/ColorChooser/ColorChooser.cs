/*
 * Templated control holding one SelectedColor dependency property, default(Color) when unset; its
 * visuals come from the theme style keyed to its type.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModelProcessor.UI.Controls.ColorChooser;

public class ColorChooser : Control
{
	public static readonly DependencyProperty SelectedColorProperty;

	static ColorChooser() {
		SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorChooser), new PropertyMetadata(default(Color)));

		DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorChooser), new FrameworkPropertyMetadata(typeof(ColorChooser)));
	}

	/// <summary>
	/// The attribute is only a hint; the metadata doesn't set BindsTwoWayByDefault, so bindings
	/// need Mode=TwoWay written out.
	/// </summary>
	[Bindable(true, BindingDirection.TwoWay)]
	public Color SelectedColor
	{
		get { return (Color)GetValue(SelectedColorProperty); }
		set { SetValue(SelectedColorProperty, value); }
	}
}
