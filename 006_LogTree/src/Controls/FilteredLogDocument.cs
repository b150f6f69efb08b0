namespace LogTree.Controls;

using System;
using System.Text;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit.Document;

/// <summary>
/// Materialize o subconjunto de um <see cref="TextDocument"/> cujas linhas são visíveis conforme o
/// predicado, expondo-o como um documento próprio. O documento de origem é a fonte da verdade e não
/// é alterado; só o subconjunto visível passa a compor o texto deste documento.
/// </summary>
internal sealed class FilteredLogDocument
{
    /// <summary>
    /// Holds the start of the current line while it is too short to tell its severity tag, so it
    /// can be classified once more text arrives.
    /// </summary>
    private readonly StringBuilder _pendingLine = new();

    private Dispatcher _dispatcher;
    private Func<LogLevel, bool> _isVisible;
    private TextDocument _source;

    // Como o AvalonEdit expõe só eventos de alteração (não eventos de inserção), acompanha-se aqui o
    // que já foi tratado no documento de origem. Qualquer desvio disso implica que o painel filtrado
    // divergiu e reconstrói-se inteiro.
    private int _processedLength;
    /// <summary>
    /// Set when a line was closed in the source but no newline has been written to the filtered
    /// text yet; the newline is added only before the next visible text, so the filtered document
    /// never ends in an empty line.
    /// </summary>
    private bool _pendingSeparator;
    /// <summary>
    /// False while the current line is still undecided; once true, later fragments of the same line
    /// are kept or dropped without being checked again.
    /// </summary>
    private bool _lineClassified;
    private bool _lineVisible;

    public FilteredLogDocument(Dispatcher dispatcher, Func<LogLevel, bool> isVisible)
    {
        _dispatcher = dispatcher;
        _isVisible = isVisible;

        Document = new TextDocument();
    }

    /// <summary>
    /// O documento filtrado, consumido como <see cref="ICSharpCode.AvalonEdit.TextEditor.Document"/>.
    /// </summary>
    public TextDocument Document { get; }

    /// <summary>
    /// Define o documento de origem e monta-lhe a projecção filtrada.
    /// </summary>
    public void SetSource(TextDocument source)
    {
        if (ReferenceEquals(_source, source))
        {
            return;
        }

        if (_source is not null)
        {
            _source.Changed -= SourceChanged;
        }

        _source = source;

        if (_source is not null)
        {
            _source.Changed += SourceChanged;
        }

        Rebuild();
    }

    /// <summary>
    /// Reconstrói o texto filtrado do zero a partir das linhas visíveis do documento de origem e
    /// retoma o acompanhamento incremental a partir do fim desse documento.
    /// </summary>
    public void Rebuild()
    {
        _processedLength = 0;
        _pendingSeparator = false;
        _lineClassified = false;
        _lineVisible = false;
        _pendingLine.Clear();

        var output = new StringBuilder();

        if (_source is not null)
        {
            foreach (var line in _source.Lines)
            {
                _pendingLine.Clear();
                _lineClassified = false;
                _lineVisible = false;

                if (line.Length != 0)
                {
                    var text = _source.GetText(line.Offset, line.Length);

                    // Each line is classified on its own, so the incremental state is reset for
                    // every line.
                    _lineClassified = TryGetVisibility(text.AsSpan(), out _lineVisible);

                    // Only the last source line can lack a delimiter, and it may still grow.
                    var complete = line.DelimiterLength != 0;

                    // An undecided line is shown once it is complete: a short "[" line with no tag
                    // counts as visible. An undecided last line waits in the pending buffer
                    // instead.
                    if ((_lineClassified && _lineVisible) || (!_lineClassified && complete))
                    {
                        if (output.Length > 0)
                        {
                            output.Append('\n');
                        }

                        output.Append(text);
                    }
                    else if (!_lineClassified)
                    {
                        // fragmento sem fim: guarda-se para o caso de o resto chegar depois
                        _pendingLine.Append(text);
                    }
                }
            }

            // Incremental updates accept only insertions that start exactly at this offset.
            _processedLength = _source.TextLength;

            if (_pendingLine.Length > 0 && output.Length > 0)
            {
                _pendingSeparator = true; // o fim sem newline ainda não está na projecção, e não pode colar-se ao que já lá está
            }

            // The pending buffer holds the last line, which is empty here, so the next line starts
            // undecided.
            if (_source.TextLength > 0 && _source.GetCharAt(_source.TextLength - 1) == '\n')
            {
                _pendingSeparator = true; // e, se o documento termina em '\n', a próxima linha também lhe precisa de separador
                _lineClassified = false;
                _lineVisible = false;
            }
        }

        Document.Replace(0, Document.TextLength, output.ToString());
    }

    private void SourceChanged(object sender, DocumentChangeEventArgs e)
    {
        // Changes raised off the dispatcher thread are not applied incrementally; a full rebuild
        // is queued on that thread instead.
        if (!_dispatcher.CheckAccess())
        {
            _dispatcher.BeginInvoke(new Action(Rebuild));
            return;
        }

        if (_source is null)
        {
            return;
        }

        // qualquer alteração que remova texto ou não comece no fim do que já foi processado não é
        // incremental: reconstrói-se
        if (e.RemovalLength != 0 || e.Offset != _processedLength)
        {
            Rebuild();
            return;
        }

        var inserted = _source.GetText(e.Offset, e.InsertionLength);

        // um '\r' no lote (CRLF) não é tratado de forma incremental: reconstrói-se
        if (inserted.AsSpan().IndexOf('\r') >= 0)
        {
            Rebuild();
            return;
        }

        // The lot counts as processed before it is split into lines, so the next insertion must
        // start right after it.
        _processedLength += e.InsertionLength;

        // percorre-se o lote: cada '\n' fecha a linha corrente
        var fragmentStart = 0;

        for (var i = 0; i < inserted.Length; i++)
        {
            if (inserted[i] == '\n')
            {
                AppendFragment(inserted.AsSpan(fragmentStart, i - fragmentStart));

                // A line that ends while still undecided, such as "[x", is shown as it stands.
                if (!_lineClassified && _pendingLine.Length > 0)
                {
                    AppendVisible(_pendingLine.ToString());
                }

                _pendingLine.Clear();
                _lineClassified = false;
                _lineVisible = false;
                // Set even when the closed line was hidden; AppendVisible skips the newline while
                // the filtered text is empty.
                _pendingSeparator = true;

                fragmentStart = i + 1;
            }
        }

        AppendFragment(inserted.AsSpan(fragmentStart));
    }

    private void AppendFragment(ReadOnlySpan<char> fragment)
    {
        if (fragment.IsEmpty)
        {
            return;
        }

        if (_lineClassified)
        {
            if (_lineVisible)
            {
                AppendVisible(fragment.ToString());
            }

            return;
        }

        _pendingLine.Append(fragment);

        // The whole accumulated line is tested, not just this fragment. For example, "[Inf" stays
        // undecided, and when "o] x" arrives "[Info] x" is classified as Info.
        _lineClassified = TryGetVisibility(_pendingLine.ToString().AsSpan(), out _lineVisible);

        if (!_lineClassified)
        {
            return; // o fim ainda não chegou: a linha materializa-se inteira quando chegar
        }

        if (_lineVisible)
        {
            AppendVisible(_pendingLine.ToString());
        }

        _pendingLine.Clear();
    }

    private void AppendVisible(string text)
    {
        // The separator is never put first, so the filtered text never starts with a newline.
        if (_pendingSeparator && Document.TextLength > 0)
        {
            text = "\n" + text;
        }

        Document.Insert(Document.TextLength, text);

        _pendingSeparator = false;
    }

    private bool TryGetVisibility(ReadOnlySpan<char> line, out bool visible)
    {
        visible = true;

        if (line.StartsWith("[Trace]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Trace);
        }
        else if (line.StartsWith("[Debug]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Debug);
        }
        else if (line.StartsWith("[Info]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Info);
        }
        else if (line.StartsWith("[Warn]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Warn);
        }
        else if (line.StartsWith("[Error]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Error);
        }
        else if (line.StartsWith("[Fatal]".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
            visible = _isVisible(LogLevel.Fatal);
        }
        else if (line.Length < 8 && line.Length > 0 && line[0] == '[' && line.IndexOf(']') < 0)
        {
            // um "[" isolado no fim do fragmento recebido pode ser o início de um "[Nível]" ainda incompleto
            return false;
        }

        return true;
    }
}
