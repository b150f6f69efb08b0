/*
 * Holds the settings of a drawing task that changes symbol groups, kept as a list of
 * RegexValueQuintuple rows. The attributes give its XML name, category, view model, help key and
 * the drawing model kind it applies to. Clone creates an empty instance and fills it through
 * CloneFrom, which copies base state and then builds a new collection of cloned rows. Equality
 * requires equal base state and equal rows in the same order.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.ChangeSymbolGroupTask
{
    [GTXmlType("ChangeSymbolGroup")]
    [Categorized(Category.DrawingSymbols)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(ChangeSymbolGroupTaskVM))]
    [TitleKey("Tasks_ChangeSymbolGroupTask_Title")]
    [DescriptionKey("Tasks_ChangeSymbolGroupTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026,9,18)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_ChangeSymbolGroupVariant")]
    public sealed class ChangeSymbolGroupTaskDM : AbsTaskDM,
        IDeepCopyable<ChangeSymbolGroupTaskDM>, ICloneable, IEquatable<ChangeSymbolGroupTaskDM>
    {
        #region Properties

        /// <summary>
        /// Serialized as "Symbols"; the field: target puts GTXmlField on the compiler-generated
        /// backing field.
        /// </summary>
        [field: GTXmlField("Symbols")]
        public ObservableCollection<RegexValueQuintuple> Symbols { get; set; } =
            new ObservableCollection<RegexValueQuintuple>();

        #endregion Properties

        #region Methods

        public override ChangeSymbolGroupTaskDM Clone()
        {
            var cloned = new ChangeSymbolGroupTaskDM();

            cloned.CloneFrom(this);

            return cloned;
        }

        ChangeSymbolGroupTaskDM IDeepCopyable<ChangeSymbolGroupTaskDM>.Clone() => Clone();

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException for any other type.
            var manager = (ChangeSymbolGroupTaskDM)instance;

            base.CloneFrom(manager);

            // Replaces the collection instead of refilling it, so the copy shares no list with the
            // source.
            Symbols = new ObservableCollection<RegexValueQuintuple>(
                manager.Symbols.Select(symbol => symbol.Clone()));
        }

        public bool Equals(ChangeSymbolGroupTaskDM? other)
        {
            if (other is null) return false;
            if (this == other) return true;
            // Rows are compared by position, so reordered rows make the tasks unequal.
            return base.Equals(other) && Symbols.SequenceEqual(other.Symbols);
        }

        public override bool Equals(object? obj)
        {
            // Anything other than a ChangeSymbolGroupTaskDM, null included, compares unequal.
            return this == obj || obj is ChangeSymbolGroupTaskDM other && Equals(other);
        }

        public override string ToString() => 
            $"{base.ToString()} - Change Symbol Groups: [{string.Join(", ", Symbols.Select(symbol => symbol.ToString()))}]";

        #endregion Methods
    }
}
