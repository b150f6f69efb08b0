/*
 * Holds the stored settings of the add-table task: the table file to use and a list of
 * RegexValueTriple entries, with a drawing-only model scope by default. Its attributes register
 * its XML name, title and description keys, help key, category, colour, scope and view model type.
 * Clone builds a fresh instance and fills it through CloneFrom, which copies the base settings and
 * then the fields declared here. Equals compares the same fields.
 */
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddTableTask
{
    [GTXmlType("AddTable")]
    [GTViewModelPalette.TitleKey("Tasks_AddTableTask_Title")]
    [GTViewModelPalette.DescriptionKey("Tasks_AddTableTask_Description")]
    [Since(2025, 4, 30)]
    [HelpKey("mp_Task_AddTable")]
    [Categorized(Category.DrawingTable)]
    [TaskColor(TaskColor.Adding)]
    [TaskScope(Scope.Body)]
    [TaskViewModel(typeof(AddTableTaskVM))]
    public sealed class AddTableTaskDM : AbsTaskDM, IDeepCopyable<AddTableTaskDM>, ICloneable, IEquatable<AddTableTaskDM>
    {
        /// <summary>
        /// Defaults to a single Drawing entry, so a new task applies to drawings until its scope is
        /// changed.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override System.Collections.ObjectModel.ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new(CreoModelKind.Drawing)];

        [field: GTXmlField("TableFile")]
        public string TableFile { get; set; } = "";

        [field: GTXmlField("Tables")]
        public System.Collections.ObjectModel.ObservableCollection<RegexValueTriple> Tables { get; set; } = [];

        public override AddTableTaskDM Clone()
        {
            AddTableTaskDM newTask = new();
            newTask.CloneFrom(this);
            return newTask;
        }

        AddTableTaskDM IDeepCopyable<AddTableTaskDM>.Clone()
        {
            return Clone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException when the source is not an AddTableTaskDM.
            AddTableTaskDM replaceParameterValueTaskDM = (AddTableTaskDM)instance;
            base.CloneFrom(replaceParameterValueTaskDM);

            TableFile = replaceParameterValueTaskDM.TableFile;
            // Each entry is cloned into a new collection, so adding or removing entries in the
            // copy leaves the source's Tables untouched.
            this.Tables = new(replaceParameterValueTaskDM.Tables.Select((t) => t.Clone()));
        }


        public bool Equals(AddTableTaskDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            bool ret = true;
            ret &= base.Equals(other);
            // Entries are compared in order using their own Equals, so the same tables in a
            // different order are not equal.
            ret &= Tables.SequenceEqual(other.Tables);
            ret &= TableFile == other.TableFile;


            return ret;
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || obj is AddTableTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Add Tables from {TableFile} to: [{string.Join(", ", Tables.Select((t) => t.ToString()))}]";
        }
    }
}
