using System.Windows;
using System.Windows.Controls;

namespace ModelProcessorControls.Controls {
	/// <summary>
	/// A TextBox that shows WatermarkText while its text is empty (template in Themes/Generic.xaml).
	/// </summary>
	public class WatermarkTextBox : TextBox
	{
		static WatermarkTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(WatermarkTextBox), new FrameworkPropertyMetadata(typeof(WatermarkTextBox)));
		}

		public string WatermarkText
		{
			get { return (string)GetValue(WatermarkTextProperty); }
			set { SetValue(WatermarkTextProperty, value); }
		}
		public static readonly DependencyProperty WatermarkTextProperty =
			DependencyProperty.Register(nameof(WatermarkText), typeof(string), typeof(WatermarkTextBox), new PropertyMetadata(null));
	}
}
