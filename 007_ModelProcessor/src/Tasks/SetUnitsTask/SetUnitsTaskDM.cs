/*
 * Holds the settings of a task that sets a model's unit system: the named system, the conversion
 * mode, the custom mass, length, force, time and temperature units, a custom system name and the
 * model kinds it applies to. Each property is stored under the XML field name in its attribute.
 * Clone creates a new instance and fills it through CloneFrom, which copies the base state first
 * and then the unit settings. Equals compares the base state and the same unit settings;
 * CreoModelScope is not among the fields compared here.
 */
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;
using ModelProcessorControls.Converters;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUnitsTask;

[GTXmlType("SetUnits")]
[Categorized(Category.ModelProperties)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetUnitsTaskVM))]
[TitleKey("Tasks_SetUnitsTask_Title")]
[DescriptionKey("Tasks_SetUnitsTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_SetUnits")]
[Since(2024, 1, 18)]
public sealed class SetUnitsTaskDM : AbsTaskDM, IDeepCopyable<SetUnitsTaskDM>
{
    /// <summary>
    /// Each instance gets its own collection, with one CreoModelTypes for every solid model kind,
    /// so changing one task's scope does not affect another's.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
        = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

    [field: GTXmlField("Conversion")]
    public ConversionKind Conversion { get; set; } = ConversionKind.ChangeValues;

    [field: GTXmlField("CustomSystem")] 
    public SystemKind CustomSystem { get; set; } = SystemKind.MassLengthTime;

    /// <summary>
    /// Has no initializer, so a new task starts at the enum's zero value; the same holds for the
    /// custom unit kinds below.
    /// </summary>
    [field: GTXmlField("System")] public UnitSystemKind System { get; set; }
    [field: GTXmlField("CustomLength")] public LengthKind CustomLength { get; set; }
    [field: GTXmlField("CustomMass")] public MassKind CustomMass { get; set; }
    [field: GTXmlField("CustomForce")] public ForceKind CustomForce { get; set; }
    [field: GTXmlField("CustomTime")] public TimeKind CustomTime { get; set; }
    [field: GTXmlField("CustomTemp")] public TempKind CustomTemp { get; set; }
    /// <summary>
    /// Starts as an empty string rather than null, so Equals can call a method on it for a newly
    /// built task.
    /// </summary>
    [field: GTXmlField("UnitSystemName")] public string CustomUnitSystemName { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException when the source is of another type.
        var src = (SetUnitsTaskDM)instance;
        // Copies the shared task state first, then this type's own fields.
        base.CloneFrom(src);
        System = src.System;
        Conversion = src.Conversion;
        CustomSystem = src.CustomSystem;
        CustomLength = src.CustomLength;
        CustomMass = src.CustomMass;
        CustomForce = src.CustomForce;
        CustomTime = src.CustomTime;
        CustomTemp = src.CustomTemp;
        CustomUnitSystemName = src.CustomUnitSystemName;
    }

    public override AbsTaskNodeDM Clone()
    {
        // The default initializers run first, then CloneFrom overwrites them with this task's
        // values.
        var clone = new SetUnitsTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// Narrows the interface's return type; the cast cannot fail because Clone above always builds
    /// a SetUnitsTaskDM.
    /// </summary>
    SetUnitsTaskDM IDeepCopyable<SetUnitsTaskDM>.Clone() => (SetUnitsTaskDM)Clone();

    public bool Equals(SetUnitsTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The name comparison uses string.Equals, which is ordinal and case-sensitive, so "mm" and
        // "MM" count as different.
        return base.Equals(other)
               && System.Equals(other.System)
               && Conversion.Equals(other.Conversion)
               && CustomSystem.Equals(other.CustomSystem)
               && CustomLength.Equals(other.CustomLength)
               && CustomMass.Equals(other.CustomMass)
               && CustomForce.Equals(other.CustomForce)
               && CustomTime.Equals(other.CustomTime)
               && CustomTemp.Equals(other.CustomTemp)
               && CustomUnitSystemName.Equals(other.CustomUnitSystemName);
    }

    /// <summary>
    /// Returns true for the same reference; otherwise it defers to the typed overload, so null or
    /// an object of another type gives false.
    /// </summary>
    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetUnitsTaskDM other && Equals(other);

    /// <summary>
    /// Lists the base text, the chosen system and conversion, then every custom unit and the quoted
    /// custom name.
    /// </summary>
    public override string ToString()
        => $"{base.ToString()} - Set Unit System to {System} (Convert: {Conversion})" +
           $". Custom: {CustomSystem} {CustomLength} {CustomMass} {CustomForce} {CustomTime} {CustomTemp}" +
           $" \"{CustomUnitSystemName}\"";
}
