/*
 * Holds the settings for a task that loads the configuration named by ConfigName. The task may be
 * placed in the header, body or footer, and by default it applies to every kind AllCreoModelKinds
 * yields. Clone makes a blank instance and copies into it through CloneFrom, which runs the base
 * copy first and then copies ConfigName. Equals checks the base part and then the name.
 */
using System.Collections.ObjectModel;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using static ModelProcessor.CommonSource.CreoModelKindExtensions;

namespace ModelProcessor.Tasks.LoadConfigFromUservariablesTask;

[GTXmlType("LoadConfigFromUservariables")]
[Categorized(category: Category.Environment)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(LoadConfigFromUservariablesTaskVM))]
[TitleKey("Tasks_LoadConfigFromUservariablesTask_Title")]
[DescriptionKey("Tasks_LoadConfigFromUservariablesTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_LoadConfigUserVariable")]
[Since(year: 2024, month: 5, day: 10)]
public sealed class LoadConfigFromUservariablesTaskDM : AbsTaskDM, IDeepCopyable<LoadConfigFromUservariablesTaskDM>, IEquatable<LoadConfigFromUservariablesTaskDM>
{
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(from v in AllCreoModelKinds()
                                                                                                                                    select new CreoModelTypes(v));

    [field: GTXmlField("ConfigName")]
    // Name of the config to be loaded.
    public string ConfigName { get; set; } = "";

    /// <summary>
    /// Clone needs this parameterless constructor because it starts from a blank instance.
    /// </summary>
    public LoadConfigFromUservariablesTaskDM() : base() { }

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if instance is a different task type, so CloneFrom
        // only accepts this class.
        LoadConfigFromUservariablesTaskDM origin = (LoadConfigFromUservariablesTaskDM)instance;

        base.CloneFrom(origin);
        ConfigName = origin.ConfigName;
    }

    public override AbsTaskNodeDM Clone()
    {
        LoadConfigFromUservariablesTaskDM clone = new LoadConfigFromUservariablesTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// This explicit interface version casts the base-typed result of Clone back to this class; the
    /// cast cannot fail because Clone always creates this class.
    /// </summary>
    LoadConfigFromUservariablesTaskDM IDeepCopyable<LoadConfigFromUservariablesTaskDM>.Clone() => (LoadConfigFromUservariablesTaskDM)Clone();

    public bool Equals(LoadConfigFromUservariablesTaskDM? other)
    {
        return other != null && (
                ReferenceEquals(this, other) ||
                (true && base.Equals(other)
                 && ConfigName.Equals(other.ConfigName))
        );
    }

    public override bool Equals(object? obj) => obj is LoadConfigFromUservariablesTaskDM other && this.Equals(other);

    public override string ToString()
    {
        return $"{base.ToString()} - Load Config from {ConfigName}";
    }
}
