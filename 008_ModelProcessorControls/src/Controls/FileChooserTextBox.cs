using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;

namespace ModelProcessorControls.Controls {
	/// <summary>
	/// A path box with a browse button (template part PART_BrowseButton) that puts the file picked in
	/// an open-file dialog into Text.
	/// </summary>
	[TemplatePart(Name = "PART_BrowseButton", Type = typeof(ButtonBase))]
	public class FileChooserTextBox : WatermarkTextBox
	{
		static FileChooserTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(FileChooserTextBox), new FrameworkPropertyMetadata(typeof(FileChooserTextBox)));
		}

		private ButtonBase _browseButton;

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (_browseButton != null) {
				_browseButton.Click -= OnBrowseClick;
			}
			_browseButton = GetTemplateChild("PART_BrowseButton") as ButtonBase;
			if (_browseButton != null) {
				_browseButton.Click += OnBrowseClick;
			}
		}

		private void OnBrowseClick(object sender, RoutedEventArgs e)
		{
			var dialog = new OpenFileDialog();
			if (dialog.ShowDialog() == true) {
				Text = dialog.FileName;
			}
		}
	}
}
