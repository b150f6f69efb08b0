using System;

namespace ModelProcessor.Tasks.Attributes
{
    /// <summary>
    /// This attribute specifies the <see cref="Scope" /> of a given task
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TaskScope : Attribute
    {
        private readonly Scope[] _scope;

        /// <summary>
        /// This attribute specifies the <see cref="Scope" /> of a given task
        /// </summary>
        public Scope[] Scope { get { return _scope; } }

        /// <summary>
        /// This attribute specifies the <see cref="Scope" /> of a given task
        /// </summary>
        /// <param name="scope">The scope of the task</param>
        public TaskScope(params Scope[] scope)
        {
            _scope = scope;
        }
    }
}
