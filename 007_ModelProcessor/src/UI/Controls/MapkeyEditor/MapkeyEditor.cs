/*
 * A WPF templated control that edits mapkey text in an AvalonEdit TextDocument and keeps that
 * document in step with a two-way bindable Mapkey string. The constructor builds the document,
 * turns off hyperlinks, and loads a "Mapkey" highlighting definition from an XSHD resource into
 * the shared HighlightingManager if it is not there yet. Theme-change messages recolor that
 * definition from application resources. Text flows both ways: document edits copy into Mapkey,
 * and Mapkey changes write into the document only when the text differs, which keeps the two
 * callbacks from feeding each other. A generated Lint command rewrites the text so each '~' step
 * sits on its own line.
 */
using System;
using System.Text;
using System.Xml;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Search;
using ModelProcessor.Messages.Default;
using Application = System.Windows.Application;
using DependencyObject = System.Windows.DependencyObject;
using DependencyProperty = System.Windows.DependencyProperty;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using FrameworkElement = System.Windows.FrameworkElement;
using FrameworkPropertyMetadata = System.Windows.FrameworkPropertyMetadata;
using FrameworkPropertyMetadataOptions = System.Windows.FrameworkPropertyMetadataOptions;
using RoutedEventArgs = System.Windows.RoutedEventArgs;

namespace ModelProcessor.UI.Controls.MapkeyEditor;

[System.Windows.TemplatePart(Name = "PART_MapkeyEditor", Type = typeof(ICSharpCode.AvalonEdit.TextEditor))]
public partial class MapkeyEditor : System.Windows.Controls.Control
{
    public static readonly DependencyProperty SyntaxHighlightingDefinitionProperty = DependencyProperty.Register(
        nameof(SyntaxHighlightingDefinition),
        typeof(IHighlightingDefinition),
        typeof(MapkeyEditor),
        new System.Windows.PropertyMetadata(default(IHighlightingDefinition)));

    /// <summary>
    /// The change callback moves the TextChanged subscription from the old document to the new one
    /// and copies the new text into Mapkey.
    /// </summary>
    public static readonly DependencyProperty MapkeyDocumentProperty = DependencyProperty.Register(
        nameof(MapkeyDocument),
        typeof(TextDocument),
        typeof(MapkeyEditor),
        new FrameworkPropertyMetadata(null, MapkeyDocumentChanged));

    public static readonly DependencyProperty OptionsProperty = DependencyProperty.Register(
        nameof(Options),
        typeof(TextEditorOptions),
        typeof(MapkeyEditor),
        new System.Windows.PropertyMetadata(default(TextEditorOptions)));

    /// <summary>
    /// Binds two-way by default, so edits made in the document reach a bound source without setting
    /// Mode in XAML.
    /// </summary>
    public static readonly DependencyProperty MapkeyProperty = DependencyProperty.Register(
        nameof(Mapkey),
        typeof(string),
        typeof(MapkeyEditor),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, MapkeyChanged));

    static MapkeyEditor()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(MapkeyEditor), new FrameworkPropertyMetadata(typeof(MapkeyEditor)));
    }

    public MapkeyEditor()
    {
        // Mapkey is still at its null default here, so the document starts empty; assigning it
        // runs MapkeyDocumentChanged, which hooks TextChanged.
        MapkeyDocument = new TextDocument(Mapkey ?? "");

        Options = new TextEditorOptions
        {
            EnableEmailHyperlinks = false,
            EnableHyperlinks = false
        };

        // HighlightingManager.Instance is process-wide, so only the first editor loads the
        // resource; later editors find the registered "Mapkey" entry.
        SyntaxHighlightingDefinition = HighlightingManager.Instance.GetDefinition("Mapkey");
        if (SyntaxHighlightingDefinition is null)
        {
            var resource = Application.GetResourceStream(new Uri("pack://application:,,,/ModelProcessor;component/Themes/SyntaxHighlighting/Mapkey.xshd"));
            if (resource is not null)
            {
                using var reader = XmlReader.Create(resource.Stream);
                var definition = HighlightingLoader.Load(reader, HighlightingManager.Instance);
                if (definition is not null)
                {
                    HighlightingManager.Instance.RegisterHighlighting("Mapkey", [".pro"], definition);
                }
            }

            // Still null if the resource is missing or fails to load; HandleThemeChanged then
            // returns without doing anything.
            SyntaxHighlightingDefinition = HighlightingManager.Instance.GetDefinition("Mapkey");
        }

        WeakReferenceMessenger.Default.Register<GTThemeChangedMessage>(this, HandleThemeChanged);
        // Called once directly so the current theme's colors apply at construction, not only after
        // the first theme change.
        HandleThemeChanged(this, new GTThemeChangedMessage());
    }

    private void HandleThemeChanged(object recipient, GTThemeChangedMessage message)
    {
        if (SyntaxHighlightingDefinition is null)
        {
            return;
        }

        // These brushes go onto the shared definition, so every editor using it is recolored. Each
        // resource must be a Color for the cast; with no application or no such resource, black is
        // used.
        SyntaxHighlightingDefinition.GetNamedColor("Punctuation").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Operators") ?? System.Windows.Media.Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Command").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_GlobalFunctions") ?? System.Windows.Media.Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Keyword").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Keywords") ?? System.Windows.Media.Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("String").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_String") ?? System.Windows.Media.Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Char").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Character") ?? System.Windows.Media.Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Digit").Foreground = new SimpleHighlightingBrush((System.Windows.Media.Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Digits") ?? System.Windows.Media.Colors.Black));
    }

    /// <summary>
    /// The generated LintCommand asks CanLint; the NotifyCanExecuteChanged calls below refresh it
    /// when the text or document changes.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanLint))]
    private void Lint()
    {
        // Checked again so a direct call cannot run on an empty or whitespace-only document.
        if (!CanLint())
        {
            return;
        }

        var data = new StringBuilder(MapkeyDocument.Text.Trim());
        // Order matters: CRLF becomes LF before backslash-newline pairs are matched, then every
        // line break is dropped so that only '~' starts a line. Example: "mapkey k
        // a;\\\r\nmapkey(continued) ~ A;~ B;" becomes "mapkey k a;\n~ A;\n~ B;".
        data.Replace("mapkey(continued) ", "");
        data.Replace("\r\n", "\n");
        data.Replace("\\\n", "\n");
        data.Replace("\n", "");
        data.Replace("~", "\n~");
        var value = data.ToString().Trim();

        if (value.StartsWith("mapkey"))
        {
            // Drops the first line (the "mapkey k a;" header in the example), leaving "~ A;\n~
            // B;". With no '\n', IndexOf gives -1, so Substring(0) keeps the whole text.
            value = value.Substring(value.IndexOf('\n', StringComparison.Ordinal) + 1);
        }

        MapkeyDocument.Text = value;
    }

    private bool CanLint() => !string.IsNullOrWhiteSpace(MapkeyDocument?.Text);

    public override void OnApplyTemplate()
    {
        if (GetTemplateChild("PART_MapkeyEditor") is ICSharpCode.AvalonEdit.TextEditor editor)
        {
            // The style is set as a resource reference keyed by the SearchPanel type, so it
            // follows resource changes. A new template installs a panel on the new editor.
            SearchPanel.Install(editor.TextArea).SetResourceReference(StyleProperty, typeof(SearchPanel));
        }

        base.OnApplyTemplate();
    }

    public IHighlightingDefinition SyntaxHighlightingDefinition
    {
        get => (IHighlightingDefinition)GetValue(SyntaxHighlightingDefinitionProperty);
        set => SetValue(SyntaxHighlightingDefinitionProperty, value);
    }

    private static void MapkeyDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is MapkeyEditor mapkeyEditor)
        {
            mapkeyEditor.MapkeyDocumentChanged(e);
        }
    }

    /// <summary>
    /// Detaching first means only the current document drives Mapkey. SetCurrentValue keeps any
    /// binding on Mapkey in place. With a null new document, Mapkey keeps its last text.
    /// </summary>
    private void MapkeyDocumentChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is TextDocument oldDocument)
        {
            oldDocument.TextChanged -= MapkeyDocumentOnTextChanged;
        }

        if (e.NewValue is TextDocument newDocument)
        {
            newDocument.TextChanged += MapkeyDocumentOnTextChanged;
            SetCurrentValue(MapkeyProperty, newDocument.Text);
        }

        LintCommand.NotifyCanExecuteChanged();
    }

    public TextDocument MapkeyDocument
    {
        get => (TextDocument)GetValue(MapkeyDocumentProperty);
        set => SetValue(MapkeyDocumentProperty, value);
    }

    private void MapkeyDocumentOnTextChanged(object sender, EventArgs e)
    {
        // Copies the whole text on every change; MapkeyChanged then sees equal text and leaves the
        // document alone.
        SetCurrentValue(MapkeyProperty, MapkeyDocument?.Text ?? "");
        LintCommand.NotifyCanExecuteChanged();
    }

    public TextEditorOptions Options
    {
        get => (TextEditorOptions)GetValue(OptionsProperty);
        set => SetValue(OptionsProperty, value);
    }

    private static void MapkeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is MapkeyEditor mapkeyEditor)
        {
            mapkeyEditor.MapkeyChanged(e);
        }
    }

    /// <summary>
    /// A null Mapkey clears the document. The text comparison avoids reassigning Text when the
    /// change came from the document itself, which would raise TextChanged again.
    /// </summary>
    private void MapkeyChanged(DependencyPropertyChangedEventArgs e)
    {
        if (Equals(e.OldValue, e.NewValue))
        {
            return;
        }

        var document = MapkeyDocument;
        if (document is not null)
        {
            var newText = e.NewValue as string ?? "";
            if (!document.Text.Equals(newText))
            {
                document.Text = newText;
            }
        }
    }

    public string Mapkey
    {
        get => (string)GetValue(MapkeyProperty);
        set => SetValue(MapkeyProperty, value);
    }
}
