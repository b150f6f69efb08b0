using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.CommonSource.Palette;

/// <summary>
/// A task in the task palette: its title, description and icon, the data model type a new task
/// is made of, and the sections of a task list it may be put in.
/// </summary>
public class TaskPrototype : ObservableObject, ITaskPaletteObject
{
    private readonly Scope[] _scope;
    private bool _isExpanded;

    public TaskPrototype(string titleKey, string descriptionKey, string iconKey, Type instanceType, Scope[] scope, IPaletteObject parent)
    {
        DisplayTitleKey = titleKey;
        DisplayDescriptionKey = descriptionKey;
        IconKey = iconKey;
        ElementType = instanceType;
        _scope = scope;
        Parent = parent;
        var color = instanceType.GetCustomAttribute<TaskColorAttribute>()?.Color;
        BorderBrushKey = color?.BorderBrushKey() ?? "";
        BackgroundBrushKey = color?.BackgroundBrushKey() ?? "";
    }

    public string DisplayTitleKey { get; }

    public string DisplayDescriptionKey { get; }

    public string IconKey { get; }

    /// <summary>
    /// The data model type of the task.
    /// </summary>
    public Type ElementType { get; }

    public IReadOnlyCollection<IPaletteObject> Elements => [];

    public string BorderBrushKey { get; }

    public string BackgroundBrushKey { get; }

    public IPaletteObject Parent { get; }

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value);
    }

    public bool CanBeAddedToHeader => _scope.Contains(Scope.Header);

    public bool CanBeAddedToBody => _scope.Contains(Scope.Body);

    public bool CanBeAddedToFooter => _scope.Contains(Scope.Footer);

    public bool CanBeAddedToResources => _scope.Contains(Scope.Resources);

    public object Clone() => new TaskPrototype(DisplayTitleKey, DisplayDescriptionKey, IconKey, ElementType, _scope, Parent);
}
