using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Marks a project tree view model with the settings page shown for it; the page is built with
    /// the view model as its constructor argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MPZSettingsView : Attribute, TypeMappingAttribute
    {
        public MPZSettingsView(Type viewType)
        {
            MappedType = viewType;
        }

        public Type MappedType { get; }
    }
}
