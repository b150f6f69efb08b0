/*
 * Holds the settings of a task that runs an XSLT: the name of an input variable, the name of an
 * output variable, the XSLT text itself, and a scope of Creo model kinds. Its attributes map it to
 * the XML element TransformXslt, link it to TransformXsltTaskVM and allow it in header, body and
 * footer. Clone creates a fresh instance and fills it through CloneFrom. Equals compares the
 * inherited task state and then the three strings.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TransformXsltTask
{
    [GTXmlType("TransformXslt")]
    [Categorized(Category.Environment)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(TransformXsltTaskVM))]
    [TitleKey("Tasks_TransformXsltTask_Title")]
    [DescriptionKey("Tasks_TransformXsltTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [HelpKey("mp_Task_TransXSLT")]
    [Since(2024, 6, 25)]
    public sealed class TransformXsltTaskDM : AbsTaskDM, IDeepCopyable<TransformXsltTaskDM>, IEquatable<TransformXsltTaskDM>
    {
        /// <summary>
        /// The default holds one CreoModelTypes entry for each kind that AllCreoModelKinds yields,
        /// so every kind is in scope until the user narrows it.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// This is stored in XML as InputExpression. The empty default keeps the string calls in
        /// Equals working on a new instance.
        /// </summary>
        [field: GTXmlField("InputExpression")]
        public string InputVariableName { get; set; } = "";

        [field: GTXmlField("OutputExpression")]
        public string OutputVariableName { get; set; } = "";

        [field: GTXmlField("Xslt")]
        public string Xslt { get; set; } = "";



        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException if another task type is passed in.
            var other = (TransformXsltTaskDM)instance;
            // The base state is copied first; then the three strings, which are immutable, are
            // shared by assignment.
            base.CloneFrom(other);
            InputVariableName = other.InputVariableName;
            OutputVariableName = other.OutputVariableName;
            Xslt = other.Xslt;
        }

        public override AbsTaskNodeDM Clone()
        {
            var copy = new TransformXsltTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        TransformXsltTaskDM IDeepCopyable<TransformXsltTaskDM>.Clone()
        {
            // This cast always succeeds because the override always builds a TransformXsltTaskDM.
            return (TransformXsltTaskDM)Clone();
        }

        public bool Equals(TransformXsltTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals is ordinal and case-sensitive, so an XSLT that differs only in letter
            // case or whitespace makes the tasks unequal.
            return base.Equals(other) && InputVariableName.Equals(other.InputVariableName) && OutputVariableName.Equals(other.OutputVariableName) && Xslt.Equals(other.Xslt);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null object or one of another type gives false.
            return obj is TransformXsltTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Transform {InputVariableName} to {OutputVariableName} with XSLT {Xslt}";
        }
    }
}
