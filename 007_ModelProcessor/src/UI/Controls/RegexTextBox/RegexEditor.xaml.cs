/*
 * Debounces pattern testing. Each change to the Pattern copy or to the sample text sets TestResult
 * to Loading and restarts a 300 ms timer. On its tick, the timer stops and Test runs once on the
 * text present at that moment. The caller's RegexValue stays untouched until OK copies Value and
 * IsRegex back.
 */
using ModelProcessor.Notification;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.UI.Controls.RegexTextBox {
  /// <summary>
  /// Error is -1, set apart from the 0 to 2 outcomes; Loading means a test is waiting on the timer.
  /// </summary>
  public enum RegexEditorTestResult { NoMatch = 0, Match = 1, Loading = 2, Error = -1 }

  /// <summary>
  /// Edits a pattern on a copy and tests it against a sample text while typing; OK writes the copy
  /// back. A plain string is tested as a wildcard pattern ("*" any text, "?" one character), a
  /// regular expression as is; both ignore case.
  /// </summary>
  public partial class RegexEditor : Window {
    private readonly RegexValue _target;
    private readonly DispatcherTimer _testTimer;

    public RegexEditor(RegexValue value) {
      _target = value;
      Pattern = value.Clone();
      _testTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
      // Stopping first makes the repeating timer fire only once for each scheduled test.
      _testTimer.Tick += (_, _) => {
        _testTimer.Stop();
        TestResult = Test(Pattern, TestText.Text);
      };
      Pattern.PropertyChanged += (_, _) => ScheduleTest();
      DataContext = this;
      InitializeComponent();
    }

    /// <summary>
    /// The edited copy.
    /// </summary>
    public RegexValue Pattern { get; }

    public static readonly DependencyProperty TestResultProperty =
      DependencyProperty.Register(nameof(TestResult), typeof(RegexEditorTestResult), typeof(RegexEditor), new PropertyMetadata(RegexEditorTestResult.NoMatch));

    public RegexEditorTestResult TestResult {
      get => (RegexEditorTestResult)GetValue(TestResultProperty);
      set => SetValue(TestResultProperty, value);
    }

    /// <summary>
    /// A plain pattern becomes an anchored regex: ab*.txt escapes to ab\*\.txt and turns into
    /// ^ab.*\.txt$, which must match the whole text. A regex is used unanchored, so it can match
    /// anywhere in the text.
    /// </summary>
    internal static RegexEditorTestResult Test(RegexValue pattern, string text) {
      string regex = pattern.IsRegex
        ? pattern.Value
        : "^" + Regex.Escape(pattern.Value).Replace("\\*", ".*").Replace("\\?", ".") + "$";
      try {
        return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1))
          ? RegexEditorTestResult.Match
          : RegexEditorTestResult.NoMatch;
      } catch (ArgumentException) {
        return RegexEditorTestResult.Error;
      } catch (RegexMatchTimeoutException) {
        // A pattern that runs past the 1 s limit reports Error instead of holding the UI thread.
        return RegexEditorTestResult.Error;
      }
    }

    private void ScheduleTest() {
      TestResult = RegexEditorTestResult.Loading;
      _testTimer.Stop();
      _testTimer.Start();
    }

    private void TestText_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) => ScheduleTest();

    /// <summary>
    /// Copying the fields instead of swapping the object updates the instance the caller holds;
    /// setting DialogResult ends the modal dialog.
    /// </summary>
    private void OkButtonClick(object sender, RoutedEventArgs e) {
      _target.Value = Pattern.Value;
      _target.IsRegex = Pattern.IsRegex;
      DialogResult = true;
    }

    private void CancelButtonClick(object sender, RoutedEventArgs e) {
      DialogResult = false;
    }
  }
}
