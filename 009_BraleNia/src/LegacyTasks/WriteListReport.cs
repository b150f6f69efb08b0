/*
 * Converts a legacy writeListReport task into two tasks. The first is a report task chosen by sel
 * and linked under newParent. The second is a list definition that writes that report to a CSV
 * file and is linked into the task list's resources. The model kinds enabled in the report's scope
 * set ForAsm, ForPrt and ForDrw for both tasks, and both receive the same diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportDefinitionTask;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;
using ModelProcessor.Tasks.ReportDependenciesTask;
using ModelProcessor.Tasks.ReportDrawingDataTask;
using ModelProcessor.Tasks.ReportDimensionsTask;
using ModelProcessor.Tasks.ReportFamilyTableTask;
using ModelProcessor.Tasks.ReportLayersTask;
using ModelProcessor.Tasks.ReportListDefinitionTask;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.Tasks.WriteToFileTask;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

[LegacyTask("writeListReport")]
internal sealed class WriteListReport: AbsLegacyTask {
    /// <summary>
    /// Reports nominal and displayed values, type and tolerance, but not names, and onlyNamed
    /// limits the report to named dimensions. Disabling drawings in the scope later turns ForDrw
    /// off.
    /// </summary>
    private static ReportDimensionsTaskVM SolidDimensionsReport(bool onlyNamed) {
        var report = new ReportDimensionsTaskVM(new ReportDimensionsTaskDM {
            ReportNames = false,
            ReportNominalValues = true,
            ReportDisplayedValues = true,
            ReportType = true,
            ReportTolerance = true,
            OnlyReportNamedDimensions = onlyNamed,
        });
        //do not support asm and part drawing parsers
        report.CreoModelScope.First(s => s.Kind == CreoModelKind.Drawing).IsEnabled = false;
        return report;
    }

    /// <summary>
    /// Uses the same report settings as the solid variant without the named-only limit. Assemblies
    /// and parts are disabled, so only drawings remain in scope. First throws if the scope lacks an
    /// entry for either kind.
    /// </summary>
    private static ReportDimensionsTaskVM DrawingDimensionsReport() {
        var report = new ReportDimensionsTaskVM(new ReportDimensionsTaskDM {
            ReportNames = false,
            ReportNominalValues = true,
            ReportDisplayedValues = true,
            ReportType = true,
            ReportTolerance = true,
        });
        //do not support asm and part parsers
        report.CreoModelScope.First(s => s.Kind == CreoModelKind.Assembly).IsEnabled = false;
        report.CreoModelScope.First(s => s.Kind == CreoModelKind.Part).IsEnabled = false;
        return report;
    }


    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
        bool txtForm = ConsumeBoolAttribute(taskNode, "autochangenum") == true;
        // paras is split on commas, with entries trimmed and empty ones dropped; for example, " a,
        // ,b" becomes ["a", "b"].
        string[] parameters = (ConsumeStringAttribute(taskNode, "paras") ?? "").Split(
            [','],
            StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        ConsumeBoolAttribute(taskNode, "generics"); //ignore
        ConsumeBoolAttribute(taskNode, "instRegen"); //ignore
        ConsumeBoolAttribute(taskNode, "instances"); //ignore
        ConsumeBoolAttribute(taskNode, "mwFamtab"); //ignore
        bool bOnlyNamed = ConsumeBoolAttribute(taskNode, "onlyNamed") == true;
        ConsumeBoolAttribute(taskNode, "txtform"); //ignore
        // sel is required: if it yields null, MissingRequiredAttributeException is thrown before
        // any report is built.
        int sel = ConsumeIntAttribute(taskNode, "sel") ??
                  throw new MissingRequiredAttributeException("sel", "Expected a selection");
        // sel picks the report: 7 is the family table with instance names, 9 is every parameter
        // (pattern "*"), 17 is solid dimensions, 16 is all layers, 18 is all dependencies, 11 is
        // drawing data for all models and 15 is drawing dimensions. Values 14, 8 and 10, and any
        // other value, throw InvalidConvertedEnumValueException. The cast on the parameter arm
        // gives the switch the common type AbsReportTaskVM.
        var report = sel switch {
            7 => new ReportFamilyTableTaskVM(new ReportFamilyTableTaskDM { ReportInstanceNames = true }),
            9 => new ReportParameterTaskVM(new ReportParameterTaskDM {
                Parameters = [new ParameterNameDM { Name = new RegexValue("*") }],
                ReportDescription = true,
                ReportType = true,
                ReportDesignated = true,
                ReportValue = true,
            }) as AbsReportTaskVM,
            17 /*SOLDIMS*/ => SolidDimensionsReport(bOnlyNamed),
            14 /*ANNOS*/ => throw new InvalidConvertedEnumValueException("Report Annotations is not supported yet!"),
            16 /*LAY*/ => new ReportLayersTaskVM(new ReportLayersTaskDM {
                ReportMode = ReportLayersReportMode.All,
                ReportNames = true,
                ReportNumElems = true,
                ReportStatuses = true,
            }),
            18 /*DEPS*/ => new ReportDependenciesTaskVM(new ReportDependenciesTaskDM {
                ReportAll = true,
            }),
            8 /*DRWFORMATS*/ => throw new InvalidConvertedEnumValueException(
                "Report Drawing Formats is not supported yet!"),
            10 /*DRWPARAS*/ => throw new InvalidConvertedEnumValueException(
                "Report Drawing Annotations is not supported yet!"),
            11 /*DRWDATA - general drawing report*/ => new ReportDrawingDataTaskVM(new ReportDrawingDataTaskDM {
                ReportAllModels = true,
            }),
            15 /*DRWDIMS*/ => DrawingDimensionsReport(),
            _ => throw new InvalidConvertedEnumValueException("sel", sel.ToString()),
        };
        bool bOpenInCreo = ConsumeBoolAttribute(taskNode, "openAfterCreation") == true;
        bool overwrite = ConsumeBoolAttribute(taskNode, "overwrite") == true;
        string txt = ConsumeStringAttribute(taskNode, "file") ?? "";
        // winUnix and charsetUTF count as true when they yield null, which gives Windows line
        // breaks and UTF-8. A false value gives Linux line breaks or ISO-8859-1 instead.
        bool bWinLinux = ConsumeBoolAttribute(taskNode, "winUnix") ?? true;
        var lineEnd = bWinLinux ? LineBreak.Windows : LineBreak.Linux;
        // Only sep equal to "com" selects a comma; any other value, or a missing one, gives a
        // semicolon.
        var sep = (ConsumeStringAttribute(taskNode, "sep") ?? "") == "com" ? SeparatorChar.Comma : SeparatorChar.Semicolon;
        bool bUtf8 = ConsumeBoolAttribute(taskNode, "charsetUTF") ?? true;
        var charSet = bUtf8 ? CharSet.UTF8 : CharSet.Iso88591;

        // Diagnostics are collected once into an array so that the same entries can be added to
        // both tasks.
        var diags = CollectDiagnostics(taskNode).ToArray();

        //take the scope from the model kinds the report supports
        var modelScope = report.CreoModelScope;
        // A kind missing from the scope falls back to a new CreoModelTypes of that kind, whose
        // IsEnabled then decides. For example, with sel 15 assemblies and parts are disabled, so
        // ForAsm and ForPrt become false.
        taskParameters = taskParameters with {
            ForAsm = modelScope
                .FirstOrDefault(s => s.Kind == CreoModelKind.Assembly, new CreoModelTypes(CreoModelKind.Assembly))
                .IsEnabled,
            ForPrt = modelScope
                .FirstOrDefault(s => s.Kind == CreoModelKind.Part, new CreoModelTypes(CreoModelKind.Part))
                .IsEnabled,
            ForDrw = modelScope
                .FirstOrDefault(s => s.Kind == CreoModelKind.Drawing, new CreoModelTypes(CreoModelKind.Drawing))
                .IsEnabled,
        };

        taskParameters.ApplyTo(report);
        report.Diagnostics.AddRange(diags);
        newParent.AddAndLinkChild(report);

        // The name is built after the report is linked into newParent. It is reused as the list
        // definition's ReportName, which ties the two tasks together.
        string reportName = "List Report " + report.GetFullTaskId();
        report.ReportName = reportName;

        // The report is saved on the client under the file attribute, without the file name inside
        // it. An overwrite that is false or null means Append is true.
        var task2 = new ReportListDefinitionTaskVM(
            new ReportListDefinitionTaskDM {
                OpenReportAfterExecute = bOpenInCreo,
                ReportFileName = txt,
                FileFormat = new CSVFileFormatDM {
                    LineBreak = lineEnd,
                    SeparatorChar = sep,
                    CharSet = charSet,
                    ReplaceDecimalDotByComma = txtForm,
                },
                ReportName = reportName,
                SaveReportTo = SaveTo.Client,
                IncludeFileNameInReport = false,
                Append = !overwrite,
            });
        taskParameters.ApplyTo(task2);
        task2.Diagnostics.AddRange(diags);
        newTaskList.TaskResources.AddAndLinkChild(task2);

        // Both tasks are already linked above, so the method returns no node.
        return null;
    }
}
