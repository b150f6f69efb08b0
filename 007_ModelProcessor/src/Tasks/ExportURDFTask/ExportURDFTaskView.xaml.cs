/*
 * Settings view typed to AbsExportTaskVM, so any export view model can be bound. The markup loads
 * first, and a null view model then throws ArgumentNullException before DataContext is set.
 */
using System;
using System.Windows.Controls;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportURDFTask;

public partial class ExportURDFTaskView : UserControl
{
    public ExportURDFTaskView(AbsExportTaskVM vm)
    {
        InitializeComponent();
        DataContext = vm ?? throw new ArgumentNullException( "vm", "Argument cannot be null." );
    }
}
