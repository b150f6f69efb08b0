/*
 * Data model for a task that adds an explode state with a given name, tagged with the
 * AddExplodeState XML type and scoped to assemblies by default. Both Clone methods build a new
 * instance and fill it through CloneFrom, which copies the base state first and then Name.
 * Equality follows the same split: base state first, then Name.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddExplodeStateTask;

[GTXmlType("AddExplodeState")]
[Categorized(Category.ExplodeState)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddExplodeStateTaskVM))]
[TitleKey("Tasks_AddExplodeStateTask_Title")]
[DescriptionKey("Tasks_AddExplodeStateTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_AddExp")]
[Since(2024, 4, 10)]
public sealed class AddExplodeStateTaskDM : AbsTaskDM, IDeepCopyable<AddExplodeStateTaskDM>, IEquatable<AddExplodeStateTaskDM>
{
    #region public properties

    #region CreoModelScope

    /// <summary>
    /// Starts with a single Assembly entry, and the attribute maps the backing field to the
    /// CreoScope XML name.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    [
        new CreoModelTypes(CreoModelKind.Assembly)
    ];

    #endregion

    #region Name

    [field: GTXmlField("Name")]
    public string Name { get; set; } = "";

    #endregion

    #endregion

    #region public methods

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException when instance is not an AddExplodeStateTaskDM.
        var dm = (AddExplodeStateTaskDM) instance;
        base.CloneFrom(dm);
        Name = dm.Name;
    }

    public override AbsTaskNodeDM Clone()
    {
        var result = new AddExplodeStateTaskDM();
        result.CloneFrom(this);
        return result;
    }

    /// <summary>
    /// The explicit interface clone reuses the virtual Clone and casts the result, which holds
    /// because that Clone always creates this type.
    /// </summary>
    AddExplodeStateTaskDM IDeepCopyable<AddExplodeStateTaskDM>.Clone()
    {
        return (AddExplodeStateTaskDM) Clone();
    }

    public bool Equals(AddExplodeStateTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Name is compared with string.Equals, which is ordinal and case-sensitive.
        return base.Equals(other) &&
               Name.Equals(other.Name);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is AddExplodeStateTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return base.ToString() + " - Add a new explode state named " + Name;
    }

    #endregion
}
