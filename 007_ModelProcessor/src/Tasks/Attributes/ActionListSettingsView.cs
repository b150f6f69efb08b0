using GTViewModelPalette.Attributes;
using System;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This <see cref="Attribute" /> spezifies the settings <see cref="UserControl" /> of a given task as a <see cref="Type" />
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionListSettingsView : Attribute, TypeMappingAttribute
    {
        private readonly Type _viewModelType;

        /// <summary>
        /// The viewmodel type
        /// </summary>
        public Type ViewModelType { get { return _viewModelType; } }

        /// <summary>
        /// This <see cref="Attribute" /> spezifies the settings <see cref="UserControl" /> of a given task as a <see cref="Type" />
        /// </summary>
        /// <param name="viewModelType">The type of the view</param>
        public ActionListSettingsView(Type viewModelType)
        {
            _viewModelType = viewModelType;
        }

        /// <inheritdoc />
        public Type MappedType => _viewModelType;
    }
}
