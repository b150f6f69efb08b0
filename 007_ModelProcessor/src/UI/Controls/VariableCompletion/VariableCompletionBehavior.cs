/*
 * Adds variable autocompletion to a WPF TextBox or an AvalonEdit TextEditor through attached
 * properties. Setting Enabled to true builds a CompletionSession whose delegates hide the editor
 * type: they read the text, the caret offset and the caret rectangle, and they perform the
 * replacement. Every text change queues a background refresh that asks VariableCompletionEngine
 * for items under the element's Mode, then shows or hides a popup at the caret. While the popup is
 * open, the arrow, Tab, Enter and Escape keys drive it. An accepted item replaces the span the
 * engine finds before the caret, and a flag stops that edit from starting a new refresh.
 */
using GTDispatcher;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace ModelProcessor.UI.Controls.VariableCompletion
{
    public static class VariableCompletionBehavior
    {
        /// <summary>
        /// Turning this on attaches a new session and turning it off detaches the old one;
        /// OnEnabledChanged does the work.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached(
                "Enabled",
                typeof(bool),
                typeof(VariableCompletionBehavior),
                new PropertyMetadata(false, OnEnabledChanged));

        /// <summary>
        /// Defaults to All and is read on every refresh rather than at attach time, so a changed
        /// mode applies from the next text change.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.RegisterAttached(
                "Mode",
                typeof(VariableCompletionMode),
                typeof(VariableCompletionBehavior),
                new PropertyMetadata(VariableCompletionMode.All));

        /// <summary>
        /// Private per-element slot holding the live session, so a later change of Enabled can find
        /// and detach it.
        /// </summary>
        private static readonly DependencyProperty SessionProperty =
            DependencyProperty.RegisterAttached(
                "Session",
                typeof(CompletionSession),
                typeof(VariableCompletionBehavior));

        public static bool GetEnabled(DependencyObject element) =>
            (bool)element.GetValue(EnabledProperty);

        public static void SetEnabled(DependencyObject element, bool value) =>
            element.SetValue(EnabledProperty, value);

        public static VariableCompletionMode GetMode(DependencyObject element) =>
            (VariableCompletionMode)element.GetValue(ModeProperty);

        public static void SetMode(DependencyObject element, VariableCompletionMode value) =>
            element.SetValue(ModeProperty, value);

        private static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The old session is always removed first, so re-enabling never leaves two sets of
            // handlers on the same element.
            if (d.GetValue(SessionProperty) is CompletionSession previousSession)
            {
                previousSession.Detach();
                d.ClearValue(SessionProperty);
            }

            // A false or non-bool value ends here with no session attached.
            if (e.NewValue is not bool enabled || !enabled)
            {
                return;
            }

            // Only these two editor types are supported; any other element stays without
            // completion and no error is raised.
            CompletionSession? session = d switch
            {
                TextBox textBox => CompletionSession.ForTextBox(textBox),
                TextEditor textEditor => CompletionSession.ForTextEditor(textEditor),
                _ => null,
            };

            if (session == null)
            {
                return;
            }

            // Stored before Attach so the next Enabled change can reach it.
            d.SetValue(SessionProperty, session);
            session.Attach();
        }

        private sealed class CompletionSession
        {
            private readonly FrameworkElement _editor;
            private readonly Func<string> _getText;
            private readonly Func<int> _getCaretOffset;
            private readonly Func<Rect> _getCaretRectangle;
            /// <summary>
            /// Receives the span to replace and the text to insert, and must also move the caret to
            /// just after the insertion.
            /// </summary>
            private readonly Action<VariableCompletionSpan, string> _replace;
            private readonly Popup _popup;
            private readonly VariableCompletionPopup _content = new();
            /// <summary>
            /// True only while _replace runs. Every catalog variable ends with a marker character,
            /// which the engine would read as a fresh one-character query and reopen the list, so
            /// Refresh checks this flag to ignore that change.
            /// </summary>
            private bool _isApplyingCompletion;

            private CompletionSession(
                FrameworkElement editor,
                Func<string> getText,
                Func<int> getCaretOffset,
                Func<Rect> getCaretRectangle,
                Action<VariableCompletionSpan, string> replace)
            {
                _editor = editor;
                _getText = getText;
                _getCaretOffset = getCaretOffset;
                _getCaretRectangle = getCaretRectangle;
                _replace = replace;
                // The popup opens below the placement rectangle, which UpdatePopupPlacement sets
                // to the caret rectangle; StaysOpen false lets it close when the user clicks
                // elsewhere.
                _popup = new Popup
                {
                    PlacementTarget = editor,
                    Placement = PlacementMode.Bottom,
                    StaysOpen = false,
                    AllowsTransparency = true,
                    Child = _content,
                };
            }

            public static CompletionSession ForTextBox(TextBox textBox) => new(
                textBox,
                () => textBox.Text,
                () => textBox.CaretIndex,
                () => textBox.GetRectFromCharacterIndex(textBox.CaretIndex, true),
                (span, completion) =>
                {
                    // The engine rebuilds the whole text, which is then reassigned, and the caret
                    // goes to result.CaretOffset; span (2,3) with "@date@" in "x @da" gives "x
                    // @date@" with caret 8.
                    VariableCompletionResult result =
                        VariableCompletionEngine.Apply(textBox.Text, span, completion);
                    textBox.Text = result.Text;
                    textBox.CaretIndex = result.CaretOffset;
                });

            public static CompletionSession ForTextEditor(TextEditor textEditor) => new(
                textEditor,
                () => textEditor.Text,
                () => textEditor.CaretOffset,
                () => GetTextEditorCaretRectangle(textEditor),
                (span, completion) =>
                {
                    // The document is edited in place over the same span; with span start 5 and a
                    // six-character completion, the caret lands at 11.
                    textEditor.Document.Replace(span.Start, span.Length, completion);
                    textEditor.CaretOffset = span.Start + completion.Length;
                });

            public void Attach()
            {
                switch (_editor)
                {
                    case TextBox textBox:
                        textBox.TextChanged += OnTextBoxTextChanged;
                        break;
                    case TextEditor textEditor:
                        textEditor.TextChanged += OnTextEditorTextChanged;
                        break;
                }

                // PreviewKeyDown reaches the handler before the editor's own key handling, so
                // OnPreviewKeyDown can claim Enter or Tab before they insert a newline or a tab.
                _editor.PreviewKeyDown += OnPreviewKeyDown;
                _content.ItemAccepted += OnItemAccepted;
            }

            public void Detach()
            {
                // Must remove exactly the handlers Attach added; the popup is also closed so no
                // list outlives the session.
                switch (_editor)
                {
                    case TextBox textBox:
                        textBox.TextChanged -= OnTextBoxTextChanged;
                        break;
                    case TextEditor textEditor:
                        textEditor.TextChanged -= OnTextEditorTextChanged;
                        break;
                }

                _editor.PreviewKeyDown -= OnPreviewKeyDown;
                _content.ItemAccepted -= OnItemAccepted;
                _popup.IsOpen = false;
            }

            private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e) => Refresh();

            private void OnTextEditorTextChanged(object? sender, EventArgs e) => Refresh();

            private void Refresh()
            {
                if (_isApplyingCompletion)
                {
                    return;
                }

                // Queued on the UI dispatcher at Background priority, so the text and caret are
                // read when the work runs, not when the event fires. If UiDispatcher is null,
                // nothing is queued and the popup stays as it was.
                GTDispatcherHelper.UiDispatcher?.BeginInvoke(() =>
                {
                    var items = VariableCompletionEngine.FindItems(
                        _getText(),
                        _getCaretOffset(),
                        VariableCompletionBehavior.GetMode(_editor));

                    // No span before the caret, or no catalog match, closes the popup.
                    if (items.Count == 0)
                    {
                        _popup.IsOpen = false;
                        return;
                    }

                    // Items are set before placement because UpdatePopupPlacement measures the
                    // content to get its width.
                    _content.SetItems(items);
                    UpdatePopupPlacement();
                    _popup.IsOpen = true;
                }, DispatcherPriority.Background);
            }

            /// <summary>
            /// Keeps the popup inside the editor horizontally. With the caret at Left 300 and Width
            /// 1, a popup width of 200 and an editor width of 400, 300 + 200 &gt; 400, so the
            /// offset is max(-300, 1 - 200) = -199, which right-aligns the popup with the caret.
            /// With Left 50 and an editor width of 150, the offset is max(-50, -199) = -50, which
            /// pins it to the editor's left edge.
            /// </summary>
            private void UpdatePopupPlacement()
            {
                Rect rectangle = _getCaretRectangle();
                _popup.PlacementRectangle = rectangle;
                _content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double width = _content.DesiredSize.Width;
                _popup.HorizontalOffset =
                    rectangle.Left + width > _editor.ActualWidth
                        ? Math.Max(-rectangle.Left, rectangle.Width - width)
                        : 0;
            }

            private static Rect GetTextEditorCaretRectangle(TextEditor textEditor)
            {
                TextView textView = textEditor.TextArea.TextView;
                Rect local = textEditor.TextArea.Caret.CalculateCaretRectangle();
                // The caret rectangle is in document coordinates, so the scroll offset is removed
                // and the point is translated because the popup is placed against the editor.
                Point location = local.Location - textView.ScrollOffset;
                return new Rect(textView.TranslatePoint(location, textEditor), local.Size);
            }

            /// <summary>
            /// Keys are intercepted only while the popup is open; unlisted keys reach the editor
            /// unchanged.
            /// </summary>
            private void OnPreviewKeyDown(object sender, KeyEventArgs e)
            {
                if (!_popup.IsOpen)
                {
                    return;
                }

                switch (e.Key)
                {
                    case Key.Down:
                        _content.SelectNext();
                        e.Handled = true;
                        break;
                    case Key.Up:
                        _content.SelectPrevious();
                        e.Handled = true;
                        break;
                    case Key.Tab:
                    case Key.Enter:
                        _content.AcceptSelectedItem();
                        e.Handled = true;
                        break;
                    case Key.Escape:
                        _popup.IsOpen = false;
                        e.Handled = true;
                        break;
                }
            }

            /// <summary>
            /// The span is found again from the current text and caret instead of reusing the one
            /// from the last refresh, since the text may have changed in between; without a span
            /// the popup just closes.
            /// </summary>
            private void OnItemAccepted(VariableCompletionItem item)
            {
                if (!VariableCompletionEngine.TryGetCompletionSpan(
                    _getText(),
                    _getCaretOffset(),
                    out VariableCompletionSpan span))
                {
                    _popup.IsOpen = false;
                    return;
                }

                _isApplyingCompletion = true;
                try
                {
                    // item.Text is inserted, so choosing an alias spelling writes its canonical
                    // variable.
                    _replace(span, item.Text);
                }
                finally
                {
                    // Reset in finally so a failing replacement does not leave refreshes switched
                    // off for good.
                    _isApplyingCompletion = false;
                }

                _popup.IsOpen = false;
                // Keyboard focus returns to the editor after the insertion.
                _editor.Focus();
            }
        }
    }
}
