/*
 * Bit flags for which model kinds variable completion covers; members combine with bitwise OR.
 */
using System;

namespace ModelProcessor.UI.Controls.VariableCompletion
{
    [Flags]
    public enum VariableCompletionMode
    {
        None = 0,
        Part = 1 << 0,
        Assembly = 1 << 1,
        Drawing = 1 << 2,
        /// <summary>
        /// 1 | 2 | 4 gives 7.
        /// </summary>
        All = Part | Assembly | Drawing,
    }
}
