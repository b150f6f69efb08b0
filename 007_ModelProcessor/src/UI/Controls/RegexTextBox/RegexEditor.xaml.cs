using ModelProcessor.Notification;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using ModelProcessor.Configuration.XmlData;
using ModelProcessorControls.StringFilter;
using MTE.WPF.Commands;

namespace ModelProcessor.UI.Controls.RegexTextBox {
  /// <summary>
  /// Error is -1 and so falls outside the 0 to 2 range of the other results; code that maps numeric
  /// values must keep these numbers fixed.
  /// </summary>
  public enum RegexEditorTestResult { NoMatch = 0, Match = 1, Loading = 2, Error = -1 }
}
