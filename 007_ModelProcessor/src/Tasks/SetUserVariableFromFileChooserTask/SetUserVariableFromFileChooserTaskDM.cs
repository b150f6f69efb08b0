/*
 * Holds the settings of a task that sets a user variable through a file chooser: the variable
 * name, the chooser type, the extensions, the path and the title. It may be placed in the header
 * or body, and each property is stored under its XML field name. Clone creates a new instance and
 * fills it through CloneFrom, which copies the base state first and then these five fields. Equals
 * compares the base state and the same five fields.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromFileChooserTask;

[GTXmlType("SetUserVariableFromFileChooser")]
[Categorized(Category.ModelProcessor)]
[TaskColor(TaskColor.Variable)]
[TaskViewModel(typeof(SetUserVariableFromFileChooserTaskVM))]
[TitleKey("Tasks_SetUserVariableFromFileChooserTask_Title")]
[DescriptionKey("Tasks_SetUserVariableFromFileChooserTask_Description")]
[TaskScope(Scope.Body, Scope.Header)]
[Since(2025, 12, 22)]

public sealed class SetUserVariableFromFileChooserTaskDM : AbsTaskDM, IDeepCopyable<SetUserVariableFromFileChooserTaskDM>
{
    /// <summary>
    /// The default scope has one entry for every model kind, in a collection owned by this
    /// instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// The string settings start empty rather than null, so Equals can call methods on them for a
    /// newly built task.
    /// </summary>
    [field: GTXmlField("Name")] public string Name { get; set; } = "";

    /// <summary>
    /// Has no initializer, so a new task starts at the enum's zero value.
    /// </summary>
    [field: GTXmlField("Type")] public FileChooserType Type { get; set; }

    [field: GTXmlField("Extensions")] public string Extensions { get; set; } = "";

    [field: GTXmlField("Path")] public string Path { get; set; } = "";

    [field: GTXmlField("Title")] public string Title { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException when the source is of another type.
        var src = (SetUserVariableFromFileChooserTaskDM)instance;
        base.CloneFrom(src);
        Name = src.Name;
        Type = src.Type;
        Extensions = src.Extensions;
        Path = src.Path;
        Title = src.Title;
    }

    public override AbsTaskNodeDM Clone()
    {
        // CloneFrom overwrites the new instance's defaults with this task's values.
        var clone = new SetUserVariableFromFileChooserTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// The cast always succeeds because Clone builds this exact sealed type.
    /// </summary>
    SetUserVariableFromFileChooserTaskDM IDeepCopyable<SetUserVariableFromFileChooserTaskDM>.Clone() =>
        (SetUserVariableFromFileChooserTaskDM)Clone();

    public bool Equals(SetUserVariableFromFileChooserTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The string fields are compared ordinally and case-sensitively; Type is compared by enum
        // value.
        return base.Equals(other)
               && Name.Equals(other.Name)
               && Type.Equals(other.Type)
               && Extensions.Equals(other.Extensions)
               && Path.Equals(other.Path)
               && Title.Equals(other.Title);
    }

    /// <summary>
    /// Returns true for the same reference; otherwise null or an object of another type gives
    /// false.
    /// </summary>
    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetUserVariableFromFileChooserTaskDM other && Equals(other);

    /// <summary>
    /// Shows the variable name followed by the chooser type, path, extensions and title, in that
    /// order.
    /// </summary>
    public override string ToString()
        => $"{base.ToString()} - Set User Variable {Name} to the content of {Type}, {Path}, {Extensions}, {Title}";
}
