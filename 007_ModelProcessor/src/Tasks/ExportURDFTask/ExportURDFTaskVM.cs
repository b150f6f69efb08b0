/*
 * View model for the URDF export task; it adds no properties and passes the data model straight to
 * AbsExportTaskVM.
 */
using CommunityToolkit.Mvvm.Messaging;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportURDFTask;

[SettingsView( typeof( ExportURDFTaskView ) )]
public sealed class ExportURDFTaskVM
    : AbsExportTaskVM
{
    public ExportURDFTaskVM(ExportURDFTaskDM dm)
        : base(dm)
    {
    }
}
