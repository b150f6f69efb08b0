/*
 * Shows whatever object is put in Hint through a template chosen by this type's default style; it
 * adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ModelProcessorControls.Controls {
	/// <summary>
	/// Content written between the element's XAML tags is assigned to Hint.
	/// </summary>
	[ContentProperty("Hint")]
    public class FullScreenHint : Control
    {
		static FullScreenHint()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(FullScreenHint), new FrameworkPropertyMetadata(typeof(FullScreenHint)));
		}

		public object Hint 
		{
			get { return GetValue(HintProperty); }
			set { SetValue(HintProperty, value); }
		}
		public static readonly DependencyProperty HintProperty =
			DependencyProperty.Register(nameof(Hint), typeof(object), typeof(FullScreenHint), new PropertyMetadata(null));
	}
}
