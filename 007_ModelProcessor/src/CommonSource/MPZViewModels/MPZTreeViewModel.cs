using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Marks a data model class with the view model type that represents it in the tree.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MPZTreeViewModel : Attribute, TypeMappingAttribute
    {
        public MPZTreeViewModel(Type mappedType)
        {
            MappedType = mappedType;
        }

        /// <summary>
        /// Get the corresponding <see cref="Tasks.TreeViewItemVM"/> for this DataModel.
        /// </summary>
        public Type MappedType { get; }
    }
}
