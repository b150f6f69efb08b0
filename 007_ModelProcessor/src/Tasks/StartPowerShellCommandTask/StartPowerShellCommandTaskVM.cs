using CommunityToolkit.Mvvm.Messaging;
using CyraRel;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ModelProcessor.License;
using ModelProcessor.Messages.Default;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.StartMsdosCommandTask;
using NLog;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using static System.Windows.Application;

namespace ModelProcessor.Tasks.StartPowerShellCommandTask;

/// <summary>
/// A view model for StartPowerShellCommandTaskDM.
/// v12.1.1
/// </summary>
[SettingsView(typeof(StartPowerShellCommandTaskView))]
public sealed class StartPowerShellCommandTaskVM : AbsShellCommandTaskVM
{
  private readonly StartPowerShellCommandTaskDM _dm;

  /// <summary>
  /// v12.1.1
  /// </summary>
  public override StartPowerShellCommandTaskDM DataModel {get { return _dm; } }
  /// <summary>
  /// Constructor.
  /// v12.1.1
  /// </summary>
  /// <param name="dm"></param>
  public StartPowerShellCommandTaskVM(StartPowerShellCommandTaskDM dm) : base(dm)
  {
    _dm = dm;
    // The editor document starts from the stored script, so the editor and the data model agree
    // from the start.
    PowershellDocument = new(dm.InlineScript);
    // The PowerShell definition comes from the shared highlighting manager, so the colour changes
    // made in HandleThemeChanged reach every editor that uses it.
    SyntaxHighlightingDefinition = HighlightingManager.Instance
      .GetDefinition("PowerShell");
    // The messenger holds this view model weakly, so this registration does not keep it alive once
    // the view goes away.
    WeakReferenceMessenger.Default.Register<GTThemeChangedMessage>(this, HandleThemeChanged); 
    // Calling the handler once applies the current theme's colours before the first theme change
    // arrives.
    HandleThemeChanged(this, new());
  }
  /// <summary>
  /// v12.1.1.2
  /// </summary>
  /// <remarks>
  /// It's not too clear exactly how to use the AvalonEdit control, but figured out updating the text document field and then calling the
  /// SetDmProperty to marshal the important DM field is the way to go.
  /// </remarks>
  public override string InlineScript 
  {
    get => DataModel.InlineScript;
    set
    { 
      // The document is updated only when SetDmProperty reports a real change; this stops the
      // document's UpdateFinished handler from looping back into the same value.
      if (SetDmProperty(val => { DataModel.InlineScript = val; }, InlineScript, value, nameof (InlineScript)))
        PowershellDocument.Text = value;
    }
  }

  private void HandleThemeChanged (object recipient, GTThemeChangedMessage message)
  {
    // A missing theme resource falls back to black rather than leaving the previous theme's colour
    // in place.
    SyntaxHighlightingDefinition.GetNamedColor("Comment").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Comment") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("String").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_String") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Char").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Character") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Punctuation").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Operators") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("NumberLiteral").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Digits") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Keywords").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Keywords") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Variable").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Variables") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("ExceptionKeywords").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Intrinsics") ?? Colors.Black);
    // Several groups share the keyword colour, so a theme needs only a handful of resource keys.
    SyntaxHighlightingDefinition.GetNamedColor("GotoKeywords").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Keywords") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("ReferenceTypes").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Intrinsics") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Command").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_GlobalFunctions") ?? Colors.Black);
    SyntaxHighlightingDefinition.GetNamedColor("Operators").Foreground = new SimpleHighlightingBrush((Color?)Current?.TryFindResource("SyntaxHighlightingColor_Keywords") ?? Colors.Black);
  }

  /// <summary>
  /// v12.1.1.2
  /// </summary>
  /// <remarks>
  /// Documentation is weak on AvalonEdit but the 'IsModified' which sounds helpful actually applies to the set of undo / redo operations.
  /// </remarks>
  public TextDocument PowershellDocument 
  { 
    get => _powershellDocument;
    init 
    {
      _powershellDocument = value;
      // The handler is attached in the init accessor, so it is wired exactly once, for the one
      // document this view model ever holds.
      _powershellDocument.UpdateFinished += PowershellDocumentOnTextChanged;
    }
  }
  private readonly TextDocument _powershellDocument;

  /// <summary>
  /// v12.1.1.2
  /// </summary>
  public IHighlightingDefinition SyntaxHighlightingDefinition {get;}

  /// <summary>
  /// Does not fire when an undo operation unmodifies the document (and vice versa)
  /// v12.1.1.2
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void PowershellDocumentOnTextChanged (object? sender, EventArgs e)
  {
    // Every finished edit pushes the whole document text into the data model; an unchanged text is
    // left to SetDmProperty to ignore.
    SetDmProperty(val => { DataModel.InlineScript = val; }, InlineScript, _powershellDocument.Text, nameof (InlineScript));
  }

  /// <summary>
  /// from the old structured json see if this task would be for a job now MPX
  /// v12.1.1
  /// </summary>
  /// <param name="counter"></param>
  public override void CountLicensedTasks(LicenseCheckCounter counter)
  {
    // Each PowerShell task counts once under its full task id toward the license check.
    counter.RunPowershellTasks.Add(GetFullTaskId());
  }
}
