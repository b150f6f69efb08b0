/*
 * Turns a legacy createQRdotmatrix XML element into a QR dot-matrix task view model. Integer codes
 * for error correction and encoding are mapped to enum values, and the remaining scalars are
 * copied with defaults. Then, as in the DM converter, three mapkey texts and the QR value are
 * rebuilt from indexed attributes with their own counts and joined by newlines.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.CreateQrDotMatrixTask;
using ModelProcessor.Tasks.SetQRCodeTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("createQRdotmatrix")]
sealed class CreateQRDotMatrix : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // eclevel 0 to 3 maps to Low, Medium, Quartile and High, and anything else to Low.
        // encoding 0 to 5 maps in listed order from Numeric to Fnc1FirstPosition, and anything
        // else to EightBit. When attributes are absent, pixelsize gives "1.0" as GapSize, symname
        // gives "BarCodeSymbol" as GroupName, casesensitive gives true, csn gives "CS_DM" and
        // runmapkeys gives false.
        CreateQrDotMatrixTaskDM node = new()
        {
            ErrorCorrectionLevel = ConsumeIntAttribute(taskNode, "eclevel") switch
            {
                0 => QRCodeErrorCorrectionLevel.Low,
                1 => QRCodeErrorCorrectionLevel.Medium,
                2 => QRCodeErrorCorrectionLevel.Quartile,
                3 => QRCodeErrorCorrectionLevel.High,
                _ => QRCodeErrorCorrectionLevel.Low
            },
            GapSize = ConsumeStringAttribute(taskNode, "pixelsize") ?? "1.0",
            GroupName = ConsumeStringAttribute(taskNode, "symname") ?? "BarCodeSymbol",
            CaseSensitive = ConsumeBoolAttribute(taskNode, "casesensitive") ?? true,
            Encoding = ConsumeIntAttribute(taskNode, "encoding") switch
            {
                0 => QRCodeEncoding.Numeric,
                1 => QRCodeEncoding.Alphanumeric,
                2 => QRCodeEncoding.EightBit,
                3 => QRCodeEncoding.Kanji,
                4 => QRCodeEncoding.Eci,
                5 => QRCodeEncoding.Fnc1FirstPosition,
                _ => QRCodeEncoding.EightBit
            },
            CoordinateSystemName = ConsumeStringAttribute(taskNode, "csn") ?? "CS_DM",
            StartMapkeysAfterCreation = ConsumeBoolAttribute(taskNode, "runmapkeys") ?? false,
        };
        // Each count defaults to 200 when missing, and a non-positive count reads nothing; absent
        // indices below the count are skipped.
        var c1 = ConsumeIntAttribute(taskNode, $"mapkey1c") ?? 200;
        {
            List<string> mapkeys = [];
            for (int i = 0; i < c1; ++i) if (ConsumeStringAttribute(taskNode, $"mapkey1_{i}") is string m)
            {
                mapkeys.Add(m);
            }
            // When no lines were found, the property keeps whatever value the data model started
            // with.
            if (mapkeys.Count > 0) node.ConstructAlternativeGeometryMapkey = string.Join('\n', mapkeys);
        }
        var c2 = ConsumeIntAttribute(taskNode, $"mapkey2c") ?? 200;
        {
            List<string> mapkeys = [];
            for (int i = 0; i < c2; ++i) if (ConsumeStringAttribute(taskNode, $"mapkey2_{i}") is string m)
            {
                mapkeys.Add(m);
            }
            if (mapkeys.Count > 0) node.PatternAlternativeGeometryMapkey = string.Join('\n', mapkeys);
        }
        var c3 = ConsumeIntAttribute(taskNode, $"mapkey3c") ?? 200;
        {
            List<string> mapkeys = [];
            for (int i = 0; i < c3; ++i) if (ConsumeStringAttribute(taskNode, $"mapkey3_{i}") is string m)
            {
                mapkeys.Add(m);
            }
            if (mapkeys.Count > 0) node.ConstructGeometryMapkey = string.Join('\n', mapkeys);
        }
        var cv = ConsumeIntAttribute(taskNode, $"valuec") ?? 200;
        {
            List<string> vals = [];
            for (int i = 0; i < cv; ++i) if (ConsumeStringAttribute(taskNode, $"value{i}") is string m)
            {
                vals.Add(m);
            }
            // Lines are joined with '\n', e.g. valuec=3 with value0="X" and value2="Y" gives
            // "X\nY".
            if (vals.Count > 0) node.QRValue = string.Join('\n', vals);
        }
        // valueh is read, but its result is not used.
        _ = ConsumeIntAttribute(taskNode, $"valueh"); // throw away
        return new CreateQrDotMatrixTaskVM(node);
    }
}
