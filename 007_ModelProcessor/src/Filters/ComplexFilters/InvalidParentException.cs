using System;

namespace ModelProcessor.Filters.ComplexFilters
{
    public class InvalidParentException : ArgumentException
    {
        /// <summary>
        /// Derives from ArgumentException so callers that catch argument errors also catch a child
        /// missing from its parent.
        /// </summary>
        public InvalidParentException(object parent, object child) : base($"Could not find child {child} in parent {parent}") { }

        /// <summary>
        /// A filter of type from could not be changed to type to, because its parent has a type
        /// that holds no filter.
        /// </summary>
        public InvalidParentException(Type from, Type to, Type? parent) : base($"Could not change {from} to {to} under a parent of type {parent?.ToString() ?? "null"}") { }
    }
}
