/*
 * Turns a legacy createDMdotmatrix XML element into a DM dot-matrix task view model. Scalar
 * attributes fill the data model, with fallbacks when absent. Then four multi-line texts, three
 * mapkeys and the encoded value, are rebuilt from indexed attributes, each with its own count
 * attribute. A text with no lines found leaves its property untouched.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.CreateDmDotMatrixTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Collections.Generic;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("createDMdotmatrix")]
sealed class CreateDMDotMatrix : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // The pixelsize attribute feeds GapSize, and symname feeds GroupName, which defaults to
        // "QRSymbol".
        CreateDmDotMatrixTaskDM node = new()
        {
            CoordinateSystemName = ConsumeStringAttribute(taskNode, "csn")?? "CS_DM",
            GapSize = ConsumeStringAttribute(taskNode, "pixelsize")?? "1.0",
            StartMapkeysAfterCreation = ConsumeBoolAttribute(taskNode, "runmapkeys")?? false,
            GroupName = ConsumeStringAttribute(taskNode, "symname") ?? "QRSymbol",
        };
        // The count defaults to 200 when missing, and a zero or negative count reads nothing.
        // Absent indices below the count are skipped, e.g. mapkey1c=3 with only mapkey1_0="a" and
        // mapkey1_2="c" yields "a\nc".
        var c1 = ConsumeIntAttribute(taskNode, $"mapkey1c") ?? 200;
        {
            List<string> mapkeys = [];
            for (int i = 0; i < c1; ++i) if (ConsumeStringAttribute(taskNode, $"mapkey1_{i}") is string m)
            {
                mapkeys.Add(m);
            }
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
        // Value lines use the key form value0, value1 and so on, with no underscore.
        var cv = ConsumeIntAttribute(taskNode, $"valuec") ?? 200;
        {
            List<string> vals = [];
            for (int i = 0; i < cv; ++i) if (ConsumeStringAttribute(taskNode, $"value{i}") is string m)
            {
                vals.Add(m);
            }
            if (vals.Count > 0) node.QRValue = string.Join('\n', vals);
        }
        // valueh is read, but its result is not used.
        _ = ConsumeIntAttribute(taskNode, $"valueh"); // throw away
        return new CreateDmDotMatrixTaskVM(node);
    }
}
