using GTViewModelPalette.Attributes;
using System;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This <see cref="Attribute" /> spezifies the settings <see cref="UserControl" /> of a given task as a <see cref="Type" />
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsView : Attribute, TypeMappingAttribute
    {
        private readonly Type _viewType;

        /// <summary>
        /// The view type
        /// </summary>
        public Type ViewType { get { return _viewType; } }

        /// <summary>
        /// This <see cref="Attribute" /> spezifies the settings <see cref="UserControl" /> of a given task as a <see cref="Type" />
        /// </summary>
        /// <param name="viewType">The type of the view</param>
        public SettingsView(Type viewType)
        {
            _viewType = viewType;
        }

        /// <inheritdoc />
        public Type MappedType => _viewType;
    }
}
