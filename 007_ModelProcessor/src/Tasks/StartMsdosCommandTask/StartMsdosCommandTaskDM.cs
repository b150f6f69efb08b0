/*
 * Concrete data model for the MS-DOS shell-command task, marked with header, body and footer scope
 * and with the Rework license. All command settings live in AbsShellCommandTaskDM and this class
 * adds none, so CloneFrom, Clone and Equals pass through to the base after checking or creating
 * the concrete type. Its default scope covers every Creo model kind.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using System.ComponentModel;

namespace ModelProcessor.Tasks.StartMsdosCommandTask
{
    [GTXmlType("StartMsdosCommand")]
    [Categorized(Category.Environment)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(StartMsdosCommandTaskVM))]
    [TitleKey("Tasks_StartMsdosCommandTask_Title")]
    [DescriptionKey("Tasks_StartMsdosCommandTask_Description")]
    [HelpKey("mp_Task_MS-DOSCmd")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2024, 6, 3)]
    [RequiredLicense(License.LicenseKind.Rework)]
    public sealed class StartMsdosCommandTaskDM : AbsShellCommandTaskDM
    , IDeepCopyable<StartMsdosCommandTaskDM>, IEquatable<StartMsdosCommandTaskDM>
    {
        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException for other task types, including other
            // AbsShellCommandTaskDM subclasses.
            var from = (StartMsdosCommandTaskDM) instance;
            base.CloneFrom(from);
        }

        public override StartMsdosCommandTaskDM Clone()
        {
            var dm = new StartMsdosCommandTaskDM();
            dm.CloneFrom(this);
            return dm;
        }

        StartMsdosCommandTaskDM IDeepCopyable<StartMsdosCommandTaskDM>.Clone() => Clone();

        public bool Equals(StartMsdosCommandTaskDM other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Resolves to the protected AbsShellCommandTaskDM.Equals, which compares the script,
            // background flag, legacy flag, wait time, the three output targets and the arguments.
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is StartMsdosCommandTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - MS-DOS";
        }

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));
    }
}
