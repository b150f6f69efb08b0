using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This task attribute determines the viewmodel for a given task as a <see cref="Type"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TaskViewModel : Attribute, TypeMappingAttribute
    {
        private readonly Type _viewModelType;

        /// <summary>
        /// The viewmodel type
        /// </summary>
        public Type ViewModelType { get { return _viewModelType; } }

        /// <summary>
        /// This task attribute determines the viewmodel for a given task as a <see cref="Type"/>
        /// </summary>
        /// <param name="viewModelType"></param>
        public TaskViewModel(Type viewModelType)
        {
            _viewModelType = viewModelType;
        }

        /// <inheritdoc />
        public Type MappedType => _viewModelType;
    }
}
