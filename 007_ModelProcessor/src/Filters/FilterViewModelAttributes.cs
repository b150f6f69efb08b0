/*
 * Class-level attributes that each store one Type and expose it as MappedType for
 * TypeMappingAttribute. FilterSettingsView and ComplexFilterSettingsView tie a filter view model
 * to its settings view. For example, UnitsystemFilterVM carries
 * FilterSettingsView(typeof(UnitsystemFilterView)). FilterViewModel stores a view model type
 * instead.
 */
using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Filters;

[AttributeUsage(AttributeTargets.Class)]
public class FilterSettingsView : Attribute, TypeMappingAttribute
{
    private readonly Type _viewType;

    public Type ViewType => _viewType;

    public FilterSettingsView(Type viewType)
    {
        _viewType = viewType;
    }

    /// <summary>
    /// Returns the same stored type as ViewType, so the mapping interface and direct readers agree.
    /// </summary>
    public Type MappedType => _viewType;
}

[AttributeUsage(AttributeTargets.Class)]
public class ComplexFilterSettingsView : Attribute, TypeMappingAttribute
{
    private readonly Type _viewType;

    public Type ViewType => _viewType;

    public ComplexFilterSettingsView(Type viewType)
    {
        _viewType = viewType;
    }

    public Type MappedType => _viewType;
}

[AttributeUsage(AttributeTargets.Class)]
public class FilterViewModel : Attribute, TypeMappingAttribute
{
    private Type _viewModelType;

    public FilterViewModel(Type viewModelType)
    {
        _viewModelType = viewModelType;
    }

    public Type MappedType => _viewModelType;
}
