/*
 * DataGrid column that shows and edits each cell through a WatermarkTextBox. GenerateElement binds
 * the box's text two-way to the column's Binding path on the row item, updating on each keystroke.
 * It binds watermark, read-only, caret and tooltip one-way to the column's own properties, so
 * changing those on the column updates every generated cell. The column re-raises each box's
 * TextChanged, LostFocus and KeyDown through its own events of the same names, with the text box
 * as sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using ModelProcessorControls.Controls;

namespace ModelProcessor.UI.Controls.DataGridColumns;

internal class DataGridWatermarkTextBoxColumn : AbsDataGridBoundColumn
{
	public string WatermarkText
	{
		get { return (string)GetValue(WatermarkTextProperty); }

		set { SetValue(WatermarkTextProperty, value); }
	}

	public static readonly DependencyProperty WatermarkTextProperty = DependencyProperty.Register("WatermarkText", typeof(string), typeof(DataGridWatermarkTextBoxColumn), new PropertyMetadata(null, null));

	protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
	{
		var textBox = new WatermarkTextBox();

		// Only the Path of the column's Binding is reused; its mode, converter and update trigger
		// are replaced by the settings below.
		var binding = Binding as Binding;
		// The source is the row item itself, so the path resolves against it rather than the
		// cell's DataContext, and PropertyChanged pushes each keystroke to the item.
		var contentBinding = new Binding
		{
			Path = binding.Path,
			Source = dataItem,
			Mode = BindingMode.TwoWay,
			UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
		};
		textBox.SetBinding(TextBox.TextProperty, contentBinding);

		// Source = this ties the box to the column, so a later change to the column's property
		// reaches cells already generated.
		textBox.SetBinding(
			WatermarkTextBox.WatermarkTextProperty,
			new Binding 
			{
				Path = new PropertyPath(nameof(WatermarkText)),
				Source = this,
				Mode = BindingMode.OneWay
			});

		textBox.SetBinding(
			TextBoxBase.IsReadOnlyProperty,
			new Binding
			{
				Path = new PropertyPath(nameof(ContentIsReadOnly)),
				Source = this,
				Mode = BindingMode.OneWay
			});

		textBox.SetBinding(
			TextBoxBase.IsReadOnlyCaretVisibleProperty,
			new Binding
			{
				Path = new PropertyPath(nameof(ContentIsReadOnlyCaretVisible)),
				Source = this,
				Mode = BindingMode.OneWay
			});

		textBox.SetBinding(
			TextBox.ToolTipProperty,
			new Binding
			{
				Path = new PropertyPath(nameof(ToolTip)),
				Source = this,
				Mode = BindingMode.OneWay
			});

		// Handlers are attached to every generated box, so one subscriber on the column's events
		// hears all of its cells.
		textBox.KeyDown += WatermarkTextBoxOnKeyDown;
		textBox.LostFocus += WatermarkTextBoxOnLostFocus;
		textBox.TextChanged += WatermarkTextBoxOnTextChanged;

		return textBox;
	}

	public static readonly DependencyProperty ContentIsReadOnlyCaretVisibleProperty = DependencyProperty.Register("ContentIsReadOnlyCaretVisible", typeof(bool), typeof(DataGridWatermarkTextBoxColumn), new PropertyMetadata(true, null));

	public bool ContentIsReadOnlyCaretVisible
	{
		get { return (bool)GetValue(ContentIsReadOnlyCaretVisibleProperty); }

		set { SetValue(ContentIsReadOnlyCaretVisibleProperty, value); }
	}

	public static readonly DependencyProperty ContentIsReadOnlyProperty = DependencyProperty.Register("ContentIsReadOnly", typeof(bool), typeof(DataGridWatermarkTextBoxColumn), new PropertyMetadata(false, null));

	public bool ContentIsReadOnly
	{
		get { return (bool)GetValue(ContentIsReadOnlyProperty); }

		set { SetValue(ContentIsReadOnlyProperty, value); }
	}

	public event TextChangedEventHandler TextChanged;
	private void WatermarkTextBoxOnTextChanged(object sender,
		TextChangedEventArgs e)
	{
		TextChanged?.Invoke(sender, e);
	}

	public event RoutedEventHandler LostFocus;
	private void WatermarkTextBoxOnLostFocus(object sender,
		RoutedEventArgs e)
	{
		LostFocus?.Invoke(sender, e);
	}

	public event KeyEventHandler KeyDown;
	private void WatermarkTextBoxOnKeyDown(object sender,
		KeyEventArgs e)
	{
		KeyDown?.Invoke(sender, e);
	}
}
