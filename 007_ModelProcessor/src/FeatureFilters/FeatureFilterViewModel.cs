/*
 * Three class-level attributes that each store the Type given to their constructor and return it
 * as MappedType for the TypeMappingAttribute contract. The two settings-view attributes also
 * return that same Type as ViewType.
 */
using System;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;

namespace ModelProcessor.FeatureFilters;

[AttributeUsage(AttributeTargets.Class)]
public class FeatureFilterViewModel : Attribute, TypeMappingAttribute
{
    private readonly Type _viewModelType;

    public FeatureFilterViewModel(Type viewModelType)
    {
        _viewModelType = viewModelType;
    }

    /// <summary>
    /// Returns the view model type passed to the constructor, not the class the attribute
    /// decorates.
    /// </summary>
    public Type MappedType => _viewModelType;
}

[AttributeUsage(AttributeTargets.Class)]
public class FeatureFilterSettingsView : Attribute, TypeMappingAttribute
{
    private readonly Type _viewType;

    public FeatureFilterSettingsView(Type viewType)
    {
        _viewType = viewType;
    }

    public Type ViewType => _viewType;

    public Type MappedType => _viewType;
}

[AttributeUsage(AttributeTargets.Class)]
public class ComplexFeatureFilterSettingsView : Attribute, TypeMappingAttribute
{
    private readonly Type _viewType;

    public ComplexFeatureFilterSettingsView(Type viewType)
    {
        _viewType = viewType;
    }
    public Type ViewType => _viewType;
    public Type MappedType => _viewType;
}
