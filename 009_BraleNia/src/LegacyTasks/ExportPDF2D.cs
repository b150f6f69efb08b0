/*
 * Converts a legacy "exportpdf2d" task element into a 2D PDF export task. Path, name, flags and
 * profile are read first into an Export2DPDFTaskDM. Six switches then translate the dpi text and
 * the integer codes for font, color, layer, linecap and linejoin into enum values. The filled
 * model is wrapped in an Export2DPDFTaskVM and returned.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Export2DPDFTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportpdf2d" folder="" file="_" folderFromModel="false" overwriteExisting="false" archive="false" quality="300" fonts="true" layers="true" sheetoption="Active sheet" startTab="0" endTab="0" profile="DIN_AO_COLOR_NOTE" dpi="100" font="2" color="0" layer="1" linecap="0" linejoin="0" />
    
    [LegacyTask("exportpdf2d")]
    internal sealed class Exportpdf2d : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, 
            AbsTaskGroupVM? newParent, 
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, 
            TaskParams taskParameters, 
            IChildrenConverter childrenConverter)
        {
            // The archive flag picks the PDF format: true gives PDFExportFormat.A1, while false or
            // absent gives Normal.
            var newTaskMock = new Export2DPDFTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? false,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                PDFExportOption = (AbsLegacyNode.ConsumeBoolAttribute(taskNode, "archive") ?? false) ? PDFExportFormat.A1 : PDFExportFormat.Normal,
                ExportProfile = AbsLegacyNode.ConsumeStringAttribute(taskNode, "profile") ?? "",
            };
            // "dpi"
            switch (AbsLegacyNode.ConsumeStringAttribute(taskNode, "dpi") ?? "100")
            {
                // The dpi value is compared as text, so only the exact strings "100" to "600" in
                // steps of 100 set DPI. A missing attribute counts as "100"; anything else, such
                // as "150" or "100.0", leaves DPI as constructed.
                case "100": newTaskMock.DPI = DPI.DPI_100; break;
                case "200": newTaskMock.DPI = DPI.DPI_200; break;
                case "300": newTaskMock.DPI = DPI.DPI_300; break;
                case "400": newTaskMock.DPI = DPI.DPI_400; break;
                case "500": newTaskMock.DPI = DPI.DPI_500; break;
                case "600": newTaskMock.DPI = DPI.DPI_600; break;
            }

            // "font"
            switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "font") ?? 0)
            {
                // A missing font code is treated as 0, which is UseTypeFont; the sample's font="2"
                // selects AllFonts.
                case 0: newTaskMock.FontStrokeMode = FontStrokeMode.UseTypeFont; break;
                case 1: newTaskMock.FontStrokeMode = FontStrokeMode.NonTTFFont; break;
                case 2: newTaskMock.FontStrokeMode = FontStrokeMode.AllFonts; break;
            }

            // "color"
            switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "color") ?? 0)
            {
                // Codes outside 0 to 2, here and in the layer, linecap and linejoin switches
                // below, set nothing and keep the model's own value for that property.
                case 0: newTaskMock.ColorDepth = PDFColorDepth.Color; break;
                case 1: newTaskMock.ColorDepth = PDFColorDepth.Gray; break;
                case 2: newTaskMock.ColorDepth = PDFColorDepth.Mono; break;
            }

            // "layer"
            switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "layer") ?? 0)
            {
                // The sample's layer="1" maps to Layer.Visible.
                case 0: newTaskMock.Layer = Layer.All; break;
                case 1: newTaskMock.Layer = Layer.Visible; break;
                case 2: newTaskMock.Layer = Layer.None; break;
            }

            // "linecap"
            switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "linecap") ?? 0)
            {
                // Code 0 is ProjectingSquare, not Butt; Butt is code 2.
                case 0: newTaskMock.LineCap = LineCap.ProjectingSquare; break;
                case 1: newTaskMock.LineCap = LineCap.Round; break;
                case 2: newTaskMock.LineCap = LineCap.Butt; break;
            }

            // "linejoin"

            switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "linejoin") ?? 0)
            {
                case 0: newTaskMock.LineJoin = LineJoin.Mitter; break;
                case 1: newTaskMock.LineJoin = LineJoin.Round; break;
                case 2: newTaskMock.LineJoin = LineJoin.Bevel; break;
            }

            return new Export2DPDFTaskVM(newTaskMock);
        }
    }
}
