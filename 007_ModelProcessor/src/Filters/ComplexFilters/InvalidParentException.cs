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
    }
}
