/*
 * Translates a legacy setUnits XML element into a units task: an integer picks the unit system, a
 * set of custom fields describes a user-defined system, and a flag chooses whether existing values
 * are converted. Every value is gathered in one object initializer before the view model is
 * created, so a rejected unit name stops the method before any task exists.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetUnitsTask;
using ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// Maps a legacy "setUnits" entry; an unrecognised unit name in any custom length, mass, force,
/// time or temperature attribute aborts the conversion with an exception. A missing name gives
/// the unit's default.
/// </summary>
[LegacyTask("setUnits")]
sealed class SetUnits: AbsLegacyTask
{
    /// <summary>
    /// Custom unit names must match exactly, including case: for example, jcn2="mm" gives MM, while
    /// "MM" or "km" throws. The integer companions jc2 to jc6 are read alongside each name, but the
    /// patterns discard them, so only the name decides the unit. Names and codes pair as jc2/jcn2
    /// for length, jc3/jcn3 for mass, jc4/jcn6 for force, jc5/jcn4 for time and jc6/jcn5 for
    /// temperature.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // art codes 1 to 7 select a named system, with 7 meaning Custom; a missing or other code
        // leaves System at the enum's default value. jc1 missing or 0 gives ForceLengthTime, and
        // any other number gives MassLengthTime. Conversion treats a missing attribute as 1, so an
        // absent conversion or conversion=1 gives ChangeValues, while conversion=0 gives
        // KeepValues.
        var dm = new SetUnitsTaskDM
        {
            System = ConsumeIntAttribute(taskNode, "art") switch
            {
                1 => UnitSystemKind.MillimeterKilogramSeconds,
                2 => UnitSystemKind.CentimeterGramSecond,
                3 => UnitSystemKind.MillimeterNewtonSeconds,
                4 => UnitSystemKind.FootPoundSeconds,
                5 => UnitSystemKind.InchPoundSeconds,
                6 => UnitSystemKind.InchIbmSeconds,
                7 => UnitSystemKind.Custom,
                _ => default,
            },
            CustomUnitSystemName = ConsumeStringAttribute(taskNode, "jcname") ?? "",
            CustomSystem = ConsumeIntAttribute(taskNode, "jc1") switch
            {
                null or 0 => SystemKind.ForceLengthTime,
                _ => SystemKind.MassLengthTime
            },
            CustomLength = (ConsumeIntAttribute(taskNode, "jc2"), ConsumeStringAttribute(taskNode, "jcn2") ?? "") switch
            {
                (_, "cm") => LengthKind.CM,
                (_, "ft") => LengthKind.FT,
                (_, "in") => LengthKind.IN,
                (_, "m") => LengthKind.M,
                (_, "micron") => LengthKind.MICRON,
                (_, "mil") => LengthKind.MIL,
                (_, "mm") => LengthKind.MM,
                (_, "") => default,
                (_, var length) => throw new InvalidConvertedEnumValueException("jcn2", length, typeof(LengthKind)),
            },
            CustomMass = (ConsumeIntAttribute(taskNode, "jc3"), ConsumeStringAttribute(taskNode, "jcn3") ?? "") switch
            {
                (_, "g") => MassKind.G,
                (_, "kg") => MassKind.KG,
                (_, "lbm") => MassKind.LBM,
                (_, "mg") => MassKind.MG,
                (_, "ounce-m") => MassKind.OUNCEM,
                (_, "slug") => MassKind.SLUG,
                (_, "ton-m") => MassKind.TONM,
                (_, "tonne") => MassKind.TONNE,
                (_, "") => default,
                (_, var mass) => throw new InvalidConvertedEnumValueException("jcn3", mass, typeof(MassKind)),
            },
            CustomForce = (ConsumeIntAttribute(taskNode, "jc4"), ConsumeStringAttribute(taskNode, "jcn6") ?? "") switch
            {
                (_, "dyne") => ForceKind.DYNE,
                (_, "kg-f") => ForceKind.KGF,
                (_, "kip") => ForceKind.KIP,
                (_, "kN") => ForceKind.KN,
                (_, "lbf") => ForceKind.LBF,
                (_, "N") => ForceKind.N,
                (_, "ounce-f") => ForceKind.OUNCEF,
                (_, "ton") => ForceKind.TON,
                (_, "") => default,
                (_, var force) => throw new InvalidConvertedEnumValueException("jcn6", force, typeof(ForceKind)),
            },
            CustomTime = (ConsumeIntAttribute(taskNode, "jc5"), ConsumeStringAttribute(taskNode, "jcn4") ?? "") switch
            {
                (_, "day") => TimeKind.DAY,
                (_, "hr") => TimeKind.HR,
                (_, "micro-sec") => TimeKind.MICROSEC,
                (_, "min") => TimeKind.MIN,
                (_, "msec") => TimeKind.MSEC,
                (_, "sec") => TimeKind.SEC,
                (_, "week") => TimeKind.WEEK,
                (_, "") => default,
                (_, var time) => throw new InvalidConvertedEnumValueException("jcn4", time, typeof(TimeKind)),
            },
            CustomTemp = (ConsumeIntAttribute(taskNode, "jc6"), ConsumeStringAttribute(taskNode, "jcn5") ?? "") switch
            {
                (_, "C") => TempKind.C,
                (_, "F") => TempKind.F,
                (_, "K") => TempKind.K,
                (_, "R") => TempKind.R,
                (_, "") => default,
                (_, var temp) => throw new InvalidConvertedEnumValueException("jcn5", temp, typeof(TempKind)),
            },
            Conversion = (ConsumeIntAttribute(taskNode, "conversion") ?? 1) == 1
                ? ConversionKind.ChangeValues
                : ConversionKind.KeepValues,
        };

        // Reached only when every custom unit name was empty or recognised.
        return new SetUnitsTaskVM(dm);
    }
}
