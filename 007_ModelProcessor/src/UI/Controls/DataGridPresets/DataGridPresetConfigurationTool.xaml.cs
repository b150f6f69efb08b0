using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NLog;
using System.Resources;
using CommunityToolkit.Mvvm.Input;
using CyraRel.Attributes;
using ModelProcessor.Notification;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessorControls.DataClasses;
using ModelProcessor.ViewModels;

namespace ModelProcessor.UI.Controls.DataGridPresets {
  /// <summary>
  /// Implementers expose the column index as a RegexValue rather than an integer, with a setter so
  /// it can be edited.
  /// </summary>
  public interface IColumnSpecification {
    RegexValue ColumnIndex { get; set; }
  }

  /// <summary>
  /// The XML type name is taken from nameof, so renaming the enum also changes the name written to
  /// settings files and breaks existing ones.
  /// </summary>
  [GTXmlType(nameof(ImportDialogOverwriteMode))]
  public enum ImportDialogOverwriteMode {
            /// <summary>
            /// Clean and Append are stored by these strings; Clean is value 0 and thus the default.
            /// </summary>
            [GTXmlEnumValue("Clean")]
            Clean,
            [GTXmlEnumValue("Append")]
            Append,
  }

  /// <summary>
  /// Lists the column specifications in its data context, the columns a data grid preset imports
  /// from a table file.
  /// </summary>
  public partial class DataGridPresetConfigurationTool : UserControl {
    public DataGridPresetConfigurationTool() {
      InitializeComponent();
    }
  }
}
