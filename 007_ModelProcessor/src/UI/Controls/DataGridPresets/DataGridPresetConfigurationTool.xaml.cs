using System.Windows;
using System.Windows.Controls;
using ControlzEx.Standard;
using Microsoft.Win32;
using MTE.Navigation;
using MTE.WPF.Bindings;
using MTE.WPF.Commands;
using MTE.WPF.Commands.FilePick;
using MTE.WPF.Configuration;
using MTE.WPF.Navigation.MTEPresentation;
using MTE.WPF.Util;
using NLog;
using System.Resources;
using CommunityToolkit.Mvvm.Input;
using CyraRel.Attributes;
using ModelProcessor.Commands;
using ModelProcessor.Configuration.XmlData;
using ModelProcessor.Notification;
using ModelProcessor.Serialization;
using ModelProcessor.Tasks.ImportDataDialogTask.Import;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.DialogPresentation;
using ModelProcessorControls.LinkedFilterSelector;
using ModelProcessorControls.Notification.ViewModels;
using ModelProcessorControls.StringFilter;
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

}
