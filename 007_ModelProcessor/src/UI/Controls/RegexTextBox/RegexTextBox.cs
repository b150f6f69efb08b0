using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using ModelProcessorControls.Controls;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.UI.Controls.RegexTextBox {
  /// <summary>
  /// Edits a <see cref="RegexValue"/> in place: its text, whether it is a regular expression, and,
  /// through the "..." button, in a <see cref="RegexEditor"/> where it can be tested.
  /// </summary>
  public class RegexTextBox : Border {
    public static readonly DependencyProperty ContentProperty =
      DependencyProperty.Register(nameof(Content), typeof(RegexValue), typeof(RegexTextBox),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty WatermarkTextProperty =
      DependencyProperty.Register(nameof(WatermarkText), typeof(string), typeof(RegexTextBox), new PropertyMetadata(null));

    private readonly WatermarkTextBox _textBox;

    public RegexTextBox() {
      _textBox = new WatermarkTextBox { VerticalContentAlignment = VerticalAlignment.Center };
      _textBox.SetBinding(TextBox.TextProperty, new Binding("Content.Value") {
        Source = this,
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
      });
      _textBox.SetBinding(WatermarkTextBox.WatermarkTextProperty, new Binding(nameof(WatermarkText)) { Source = this });
      _textBox.LostFocus += (s, e) => TextBoxLostFocus?.Invoke(s, e);
      _textBox.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
      _textBox.KeyDown += (s, e) => TextBoxKeyDown?.Invoke(s, e);

      var isRegex = new ToggleButton { Content = ".*", ToolTip = "Regular expression", MinWidth = 24 };
      isRegex.SetBinding(ToggleButton.IsCheckedProperty, new Binding("Content.IsRegex") { Source = this, Mode = BindingMode.TwoWay });

      var editorButton = new Button { Content = "...", ToolTip = "Edit and test", MinWidth = 24 };
      editorButton.Click += (_, _) => OpenEditor();

      var panel = new DockPanel();
      DockPanel.SetDock(editorButton, Dock.Right);
      DockPanel.SetDock(isRegex, Dock.Right);
      panel.Children.Add(editorButton);
      panel.Children.Add(isRegex);
      panel.Children.Add(_textBox);
      Child = panel;
    }

    public RegexValue? Content {
      get => (RegexValue?)GetValue(ContentProperty);
      set => SetValue(ContentProperty, value);
    }

    public string? WatermarkText {
      get => (string?)GetValue(WatermarkTextProperty);
      set => SetValue(WatermarkTextProperty, value);
    }

    /// <summary>
    /// The inner text box lost the focus.
    /// </summary>
    public event RoutedEventHandler? TextBoxLostFocus;

    /// <summary>
    /// The text changed; sender is this box.
    /// </summary>
    public event TextChangedEventHandler? TextChanged;

    public event KeyEventHandler? TextBoxKeyDown;

    /// <summary>
    /// Raised before the editor opens, so a hosting popup can let the focus go.
    /// </summary>
    public event EventHandler? RegexEditorOpen;

    /// <summary>
    /// Raised after the editor has closed.
    /// </summary>
    public event EventHandler? RegexEditorClosed;

    private void OpenEditor() {
      if (Content is not { } value) {
        return;
      }

      RegexEditorOpen?.Invoke(this, EventArgs.Empty);
      var editor = new RegexEditor(value) { Owner = Window.GetWindow(this) };
      editor.ShowDialog();
      RegexEditorClosed?.Invoke(this, EventArgs.Empty);
    }
  }
}
