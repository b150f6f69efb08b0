namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetUnitsTask;
using ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// Maps a legacy "setUnits" entry; an unrecognised unit name in any custom length, mass, force,
/// time or temperature attribute aborts the conversion with an exception.
/// </summary>
[LegacyTask("setUnits")]
sealed class SetUnits: AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        var dm = new SetUnitsTaskDM
        {
            System = ConsumeIntAttribute(taskNode, "art") switch
            {
                1 => UnitSystemKind.ANSI,
                2 => UnitSystemKind.ISO,
                3 => UnitSystemKind.DIN,
                4 => UnitSystemKind.BS,
                5 => UnitSystemKind.JIS,
                6 => UnitSystemKind.ANSI,
                7 => UnitSystemKind.Custom,
                _ => UnitSystemKind.Keep,
            },
            CustomUnitSystemName = ConsumeStringAttribute(taskNode, "jcname") ?? "",
            CustomSystem = ConsumeIntAttribute(taskNode, "jc1") switch
            {
                null or 0 => SystemKind.English,
                _ => SystemKind.Metric
            },
            CustomLength = (ConsumeIntAttribute(taskNode, "jc2"), ConsumeStringAttribute(taskNode, "jcn2") ?? "") switch
            {
                (_, "cm") => LengthKind.Centimeter,
                (_, "ft") => LengthKind.Foot,
                (_, "in") => LengthKind.Inch,
                (_, "m") => LengthKind.Meter,
                (_, "micron") => LengthKind.Microns,
                (_, "mil") => LengthKind.Mil,
                (_, "mm") => LengthKind.Millimeter,
                (_, var length) => throw new InvalidConvertedEnumValueException("jcn2", length, typeof(LengthKind)),
            },
            CustomMass = (ConsumeIntAttribute(taskNode, "jc3"), ConsumeStringAttribute(taskNode, "jcn3") ?? "") switch
            {
                (_, "g") => MassKind.Gram,
                (_, "kg") => MassKind.Kg,
                (_, "lbm") => MassKind.Lbm,
                (_, "mg") => MassKind.Mg,
                (_, "ounce-m") => MassKind.Ounce,
                (_, "slug") => MassKind.Slug,
                (_, "ton-m") => MassKind.Ton,
                (_, "tonne") => MassKind.Tonne,
                (_, var mass) => throw new InvalidConvertedEnumValueException("jcn3", mass, typeof(MassKind)),
            },
            CustomForce = (ConsumeIntAttribute(taskNode, "jc4"), ConsumeStringAttribute(taskNode, "jcn6") ?? "") switch
            {
                (_, "dyne") => ForceKind.Dyne,
                (_, "kg-f") => ForceKind.KgF,
                (_, "kip") => ForceKind.Kip,
                (_, "kN") => ForceKind.KiloNewton,
                (_, "lbf") => ForceKind.Lbf,
                (_, "N") => ForceKind.Newton,
                (_, "ounce-f") => ForceKind.Ounce,
                (_, "ton") => ForceKind.Ton,
                (_, var force) => throw new InvalidConvertedEnumValueException("jcn6", force, typeof(ForceKind)),
            },
            CustomTime = (ConsumeIntAttribute(taskNode, "jc5"), ConsumeStringAttribute(taskNode, "jcn4") ?? "") switch
            {
                (_, "day") => TimeKind.Day,
                (_, "hr") => TimeKind.Hour,
                (_, "micro-sec") => TimeKind.Microseconds,
                (_, "min") => TimeKind.Minute,
                (_, "msec") => TimeKind.Millisecond,
                (_, "sec") => TimeKind.Second,
                (_, "week") => TimeKind.Week,
                (_, var time) => throw new InvalidConvertedEnumValueException("jcn4", time, typeof(TimeKind)),
            },
            CustomTemp = (ConsumeIntAttribute(taskNode, "jc6"), ConsumeStringAttribute(taskNode, "jcn5") ?? "") switch
            {
                (_, "C") => TempKind.Celcius,
                (_, "F") => TempKind.Fahrenhiet,
                (_, "K") => TempKind.Kelvin,
                (_, "R") => TempKind.Rankine,
                (_, var temp) => throw new InvalidConvertedEnumValueException("jcn5", temp, typeof(TempKind)),
            },
            Conversion = (ConsumeIntAttribute(taskNode, "conversion") ?? 1) == 1
                ? ConversionKind.Convert
                : ConversionKind.KeepNominal,
        };

        return new SetUnitsTaskVM(dm);
    }
}
