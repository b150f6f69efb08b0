/*
 * Holds the settings of a task that checks a model in, with a target path and a comment stored as
 * strings that start empty. It also holds a default scope of every kind from AllCreoModelKinds.
 * Clone creates a new instance and copies into it through CloneFrom, which applies base state
 * before the two strings. Equality requires equal base state and identical strings, and ToString
 * folds both values into its text.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.CheckinModelTask
{
    [GTXmlType("CheckinModel")]
    [Categorized(Category.Windchill)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(CheckinModelTaskVM))]
    [TitleKey("Tasks_CheckinModelTask_Title")]
    [DescriptionKey("Tasks_CheckinModelTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_CheckinModel")]
    [Since(2024,10,15)]
    public sealed class CheckinModelTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<CheckinModelTaskDM>
    {
        [field: GTXmlField("CheckInPath")]
        public string CheckInPath { get; set; } = "";

        [field: GTXmlField("Comment")]
        public string Comment { get; set; } = "";

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        public override void CloneFrom(object instance)
        {
            var other = (CheckinModelTaskDM)instance;
            base.CloneFrom(other);
            CheckInPath = other.CheckInPath;
            Comment = other.Comment;
        }

        public override AbsTaskNodeDM Clone()
        {
            var cloned = new CheckinModelTaskDM();
            cloned.CloneFrom(this);
            return cloned;
        }

        CheckinModelTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<CheckinModelTaskDM>.Clone()
        {
            return (CheckinModelTaskDM)Clone();
        }

        public bool Equals(CheckinModelTaskDM other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals(string) is ordinal and case-sensitive, so paths that differ only in
            // letter case, such as Work and work, count as different.
            return true
                && base.Equals(other)
                && CheckInPath.Equals(other.CheckInPath)
                && Comment.Equals(other.Comment)
                ;
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is CheckinModelTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Check in model to {CheckInPath} with {Comment}";
        }
    }
}
