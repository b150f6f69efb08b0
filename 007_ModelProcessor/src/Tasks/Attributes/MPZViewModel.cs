using GTViewModelPalette.Attributes;
using System;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This <see cref="Attribute" /> spezifies the viewmodel of a given task as a <see cref="Type" />
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MPZViewModel : Attribute, TypeMappingAttribute
    {
        private readonly Type _viewModelType;

        /// <summary>
        /// The viewmodel type
        /// </summary>
        public Type ViewModelType { get { return _viewModelType; } }

        /// <summary>
        /// This <see cref="Attribute" /> spezifies the viewmodel of a given task as a <see cref="Type" />
        /// </summary>
        /// <param name="viewModelType">The type of the viewmodel</param>
        public MPZViewModel(Type viewModelType)
        {
            _viewModelType = viewModelType;
        }

        /// <inheritdoc />
        public Type MappedType => _viewModelType;
    }
}
