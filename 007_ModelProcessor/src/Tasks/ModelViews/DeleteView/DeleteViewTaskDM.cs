/*
 * Describes a task that deletes model views whose names match a RegexValue pattern, limited by
 * default to the solid model kinds. Unlike the auto-property tasks, the scope lives in a private
 * field that carries the XML attribute directly, and the property setter rejects null. Clone
 * returns this class directly, so the interface Clone needs no cast. CloneFrom checks for null
 * before copying.
 */
using System.Collections.ObjectModel;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using static ModelProcessor.CommonSource.CreoModelKindExtensions;

namespace ModelProcessor.Tasks.ModelViews.DeleteView;

[GTXmlType("DeleteViewTask")]
[Categorized(category: Category.ModelViews)]
[TaskColor(TaskColor.Removing)]
[TaskViewModel(typeof(DeleteViewTaskVM))]
[TitleKey("Tasks_DeleteViewTask_Title")]
[DescriptionKey("Tasks_DeleteViewTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_DelView")]
[Since(year: 2024, month: 6, day: 3)]
public sealed class DeleteViewTaskDM : AbsTaskDM, IEquatable<DeleteViewTaskDM>, IDeepCopyable<DeleteViewTaskDM>
{
    internal override ObservableCollection<CreoModelTypes> CreoModelScope
    {
        get => _creoMdlScope;
        // The constructor fills the field directly with a non-null list, so it does not go through
        // this null check.
        set => _creoMdlScope = value ?? throw new ArgumentNullException(nameof(CreoModelScope), "Argument cannot be null");
    }

    [GTXmlField("CreoScope")]
    private ObservableCollection<CreoModelTypes> _creoMdlScope;
    [field: GTXmlField("Name")]
    public RegexValue Name { get; set; } = new RegexValue();

    public DeleteViewTaskDM() : base()
    {
        _creoMdlScope = new ObservableCollection<CreoModelTypes>(from kind in AllSolidCreoModelKinds()
                                                                     select new CreoModelTypes(kind));
    }

    DeleteViewTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<DeleteViewTaskDM>.Clone() => Clone();

    public override DeleteViewTaskDM Clone()
    {
        DeleteViewTaskDM clone = new DeleteViewTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    public override void CloneFrom(object instance)
    {
        ArgumentNullException.ThrowIfNull(instance, nameof(instance));
        DeleteViewTaskDM origin = (DeleteViewTaskDM)instance;
        base.CloneFrom(origin);

        Name = origin.Name.Clone();
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the same reference returns true at once; otherwise both
    /// the base part and Name must be equal.
    /// </summary>
    public bool Equals(DeleteViewTaskDM? other) => other != null && (
            this == other || base.Equals(other)
                          && Name.Equals(other.Name)
    );

    public override bool Equals(object? obj) => obj is DeleteViewTaskDM other && this.Equals(other);

    public override string ToString()
    {
        // Example: base text B and a Name value of v* give "B {Name: v*}"; the doubled braces
        // print literal braces.
        return string.Join(' ', [base.ToString(), $"{{Name: {Name.Value}}}"]);
    }
}
