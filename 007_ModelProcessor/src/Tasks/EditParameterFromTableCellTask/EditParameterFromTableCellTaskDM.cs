/*
 * Describes a task, stored in XML under the EditParameterFromTableCell type name, that reads a
 * parameter value from a table cell and writes it to the target held in WriteTo. It is tagged as a
 * changing, body-scoped parameter task, and by default it is limited to drawing models. The table
 * settings come from the base class. Copying and equality each handle the base part first and then
 * WriteTo, so a change to either must be matched in the other.
 */
using System;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditParameterFromTableCellTask
{
    [GTXmlType("EditParameterFromTableCell")]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditParameterFromTableCellTaskVM))]
    [TitleKey("Tasks_EditParameterFromTableCellTask_Title")]
    [DescriptionKey("Tasks_EditParameterFromTableCellTask_Description")]
    [Categorized(category: Category.Parameter)]
    [TaskScope(Scope.Body)]
    [HelpKey("Mp_Task_EditParameterFromTableCell")]
    [Since(year: 2026, month: 02, day: 02)]
    public sealed class EditParameterFromTableCellTaskDM : AbsFromTableTaskDM, IDeepCopyable<EditParameterFromTableCellTaskDM>, ICloneable, IEquatable<EditParameterFromTableCellTaskDM>
    {
        #region interface IDeepCopyable

        /// <summary>
        /// Starts from a default instance and fills it through CloneFrom, so everything the copy
        /// carries is decided there.
        /// </summary>
        public override EditParameterFromTableCellTaskDM Clone()
        {
            var clone = new EditParameterFromTableCellTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        /// <summary>
        /// Stored in XML under the "WriteTo" name by way of its backing field.
        /// </summary>
        [field: GTXmlField("WriteTo")]
        public WriteParameterTo WriteTo { get; set; }

        /// <summary>
        /// The argument must be this task type, or the cast throws. The base fields are copied
        /// before WriteTo, so the copy matches the source in both parts.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var taskInstance = (EditParameterFromTableCellTaskDM)instance;
            // clone base class
            base.CloneFrom(taskInstance);

            WriteTo = taskInstance.WriteTo;
        }

        /// <summary>
        /// Returns false for null and true for the same reference. Otherwise two tasks are equal
        /// only when the base comparison holds and their WriteTo values match.
        /// </summary>
        public bool Equals(EditParameterFromTableCellTaskDM? other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return true
                   // test base class
                   && base.Equals(other)
                   && WriteTo == other.WriteTo;
        }

        /// <summary>
        /// Any object that is not this task type gives false through the as-cast. A matching type
        /// is handed on to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (!ReferenceEquals(this, obj))
            {
                var taskInstance = obj as EditParameterFromTableCellTaskDM;
                return taskInstance != null && Equals(taskInstance);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Each new instance gets its own list with one drawing entry, and the list is stored in
        /// XML under "CreoScope".
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            new() { new CreoModelTypes(CreoModelKind.Drawing) };

        /// <summary>
        /// Adds the write target's text to the base description, so lists and logs show where the
        /// value goes.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()} - Parameter from Table to {WriteTo}";
        }
    }
}
