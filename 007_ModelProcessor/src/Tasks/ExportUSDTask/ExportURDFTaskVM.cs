/*
 * View model for the ExportUSD task, named ExportURDFTaskVM in this namespace. SettingsView pairs
 * it with ExportUSDTaskView, and it adds no properties.
 */
using CommunityToolkit.Mvvm.Messaging;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportUSDTask;

[SettingsView(typeof(ExportUSDTaskView))]
public sealed class ExportURDFTaskVM
    : AbsExportTaskVM
{
    public ExportURDFTaskVM(ExportURDFTaskDM dm)
        : base(dm)
    {
    }
}
