using System.Windows;
using Button = System.Windows.Controls.Button;
using Popup = System.Windows.Controls.Primitives.Popup;

namespace ModelProcessor.UI.Controls.Logging;

/// <summary>
///     An extended button showing a popup with log messages filter.
/// </summary>
[TemplatePart(Name = PopupPart, Type = typeof(Popup))]
public class LogFilterButton : Button
{
    private const string PopupPart = "PopupPart";
    private Popup? _popup;

    /// <summary>
    ///     Property for flag whether to show trace messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowTraceMessagesProperty;

    /// <summary>
    ///     Property for flag whether to show debug messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowDebugMessagesProperty;

    /// <summary>
    ///     Property for flag whether to show information messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowInfoMessagesProperty;

    /// <summary>
    ///     Property for flag whether to show warn level messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowWarnMessagesProperty;

    /// <summary>
    ///     Property for flag whether to show error level messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowErrorMessagesProperty;

    /// <summary>
    ///     Property for flag whether to show fatal level messages in the log.
    /// </summary>
    public static readonly DependencyProperty ShowFatalMessagesProperty;

    static LogFilterButton()
    {
        // Trace and debug are hidden by default; info and higher levels are shown.
        ShowTraceMessagesProperty = CreateLevelProperty(nameof(ShowTraceMessages), false);
        ShowDebugMessagesProperty = CreateLevelProperty(nameof(ShowDebugMessages), false);
        ShowInfoMessagesProperty = CreateLevelProperty(nameof(ShowInfoMessages), true);
        ShowWarnMessagesProperty = CreateLevelProperty(nameof(ShowWarnMessages), true);
        ShowErrorMessagesProperty = CreateLevelProperty(nameof(ShowErrorMessages), true);
        ShowFatalMessagesProperty = CreateLevelProperty(nameof(ShowFatalMessages), true);

        DefaultStyleKeyProperty.OverrideMetadata(typeof(LogFilterButton), new FrameworkPropertyMetadata(typeof(LogFilterButton)));
    }

    /// <summary>
    /// All level flags bind two-way by default, so a binding in the popup writes the choice back to
    /// its source.
    /// </summary>
    private static DependencyProperty CreateLevelProperty(string name, bool defaultValue)
    {
        return DependencyProperty.Register(
            name,
            typeof(bool),
            typeof(LogFilterButton),
            new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    }

    /// <summary>
    ///     Flag whether to show the trace messages in the log.
    /// </summary>
    public bool ShowTraceMessages
    {
        get => (bool)GetValue(ShowTraceMessagesProperty);
        set => SetValue(ShowTraceMessagesProperty, value);
    }

    /// <summary>
    ///     Flag whether to show the debug messages in the log.
    /// </summary>
    public bool ShowDebugMessages
    {
        get => (bool)GetValue(ShowDebugMessagesProperty);
        set => SetValue(ShowDebugMessagesProperty, value);
    }

    /// <summary>
    ///     Flag whether to show the information messages in the log.
    /// </summary>
    public bool ShowInfoMessages
    {
        get => (bool)GetValue(ShowInfoMessagesProperty);
        set => SetValue(ShowInfoMessagesProperty, value);
    }

    /// <summary>
    ///     Flag whether to show the warn level messages in the log.
    /// </summary>
    public bool ShowWarnMessages
    {
        get => (bool)GetValue(ShowWarnMessagesProperty);
        set => SetValue(ShowWarnMessagesProperty, value);
    }

    /// <summary>
    ///     Flag whether show the error level messages in the log.
    /// </summary>
    public bool ShowErrorMessages
    {
        get => (bool)GetValue(ShowErrorMessagesProperty);
        set => SetValue(ShowErrorMessagesProperty, value);
    }

    /// <summary>
    ///     Flag whether to show the fatal level messages in the log.
    /// </summary>
    public bool ShowFatalMessages
    {
        get => (bool)GetValue(ShowFatalMessagesProperty);
        set => SetValue(ShowFatalMessagesProperty, value);
    }

    /// <inheritdoc />
    public override void OnApplyTemplate()
    {
        // Runs before the base call so the old popup is closed while its reference is still held.
        if (_popup is not null)
        {
            // make sure popup is closed when re-applying the template so the popup is not orphaned floating in air
            _popup.IsOpen = false;
        }

        base.OnApplyTemplate();

        _popup = GetTemplateChild(PopupPart) as Popup;
    }

    /// <inheritdoc />
    protected override void OnClick()
    {
        // The base click runs first so any command or Click handlers fire before the popup opens.
        base.OnClick();

        if (_popup is not null)
        {
            // Only opens the popup; closing is left to the popup itself.
            _popup.IsOpen = true;
        }
    }
}
