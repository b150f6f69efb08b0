/*
 * Extends Button with an icon element and a color that its default style can bind to; the class
 * only stores these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModelProcessorControls.Controls {
	public class ImageButton : Button
	{
		static ImageButton()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
		}

		/// <summary>
		/// Because Icon is a UIElement, it can have only one visual parent. The same element
		/// instance cannot be shown by two buttons at once.
		/// </summary>
		public UIElement Icon {
			get { return (UIElement)GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register(nameof(Icon), typeof(UIElement), typeof(ImageButton), new PropertyMetadata(null));

		/// <summary>
		/// If this is never set, the value is default(Color), which is transparent black.
		/// </summary>
		public Color ImageForegroundColor
		{
			get { return (Color)GetValue(ImageForegroundColorProperty); }
			set { SetValue(ImageForegroundColorProperty, value); }
		}
		public static readonly DependencyProperty ImageForegroundColorProperty =
			DependencyProperty.Register(nameof(ImageForegroundColor), typeof(Color), typeof(ImageButton), new PropertyMetadata(default(Color)));
	}
}
