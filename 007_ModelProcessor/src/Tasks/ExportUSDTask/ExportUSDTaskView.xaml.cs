/*
 * Settings view that accepts any AbsExportTaskVM. It loads the markup first, then throws
 * ArgumentNullException for a null view model before setting DataContext.
 */
using System;
using System.Windows.Controls;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportUSDTask;

public partial class ExportUSDTaskView : UserControl
{
    public ExportUSDTaskView(AbsExportTaskVM vm)
    {
        InitializeComponent();
        DataContext = vm ?? throw new ArgumentNullException( "vm", "Argument cannot be null." );
    }
}
