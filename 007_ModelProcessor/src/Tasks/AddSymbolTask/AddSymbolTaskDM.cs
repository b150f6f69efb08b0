/*
 * Holds the settings of a drawing task that adds symbols: the path of a symbol file and a list of
 * RegexValueTriple rows. The attributes give its XML name, category, view model, help key and the
 * drawing model kind it applies to. Clone creates an empty instance and fills it through
 * CloneFrom, which copies the base state, the file path and a new collection of cloned rows.
 * Equality checks base state, the file path and the rows in order.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.AddSymbolTask
{
    [GTXmlType("AddSymbol")]
    [Categorized(Category.DrawingSymbols)]
    [TaskColor(TaskColor.Adding)]
    [TaskViewModel(typeof(AddSymbolTaskVM))]
    [TitleKey("Tasks_AddSymbolTask_Title")]
    [DescriptionKey("Tasks_AddSymbolTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 9, 1)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_AddSymbol")]
    public sealed class AddSymbolTaskDM : AbsTaskDM,
        IDeepCopyable<AddSymbolTaskDM>, ICloneable, IEquatable<AddSymbolTaskDM>
    {
        #region Properties

        /// <summary>
        /// Set through AddSymbolTaskVM, which cuts any text after ".sym"; values assigned directly
        /// here are stored unchanged.
        /// </summary>
        [field: GTXmlField("SymbolFile")]
        public string SymbolFile { get; set; } = "";

        /// <summary>
        /// describes the symbol positions in a drawing frame
        /// </summary>
        /// <remarks>
        /// Key = symbol tokens in drawing frame
        /// Value1 = regex mask values in symbol selection mode only
        /// Value2 = amount of added symbols of this type in table mode only
        /// Value3 = symbol tokens in symbol file
        /// </remarks>
        [field: GTXmlField("Symbols")]
        public ObservableCollection<RegexValueTriple> Symbols { get; set; } =
            new ObservableCollection<RegexValueTriple>();

        #endregion Properties

        #region Methods

        public override AddSymbolTaskDM Clone()
        {
            var cloned = new AddSymbolTaskDM();

            cloned.CloneFrom(this);

            return cloned;
        }

        AddSymbolTaskDM IDeepCopyable<AddSymbolTaskDM>.Clone() => Clone();

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException for any other type.
            var manager = (AddSymbolTaskDM)instance;

            base.CloneFrom(manager);

            SymbolFile = manager.SymbolFile;
            // Both the collection and each row are new, so adding or removing rows on the copy
            // leaves the source's list as it was.
            Symbols = new ObservableCollection<RegexValueTriple>(
                manager.Symbols.Select(symbol => symbol.Clone()));
        }

        public bool Equals(AddSymbolTaskDM? other)
        {
            if (other is null) return false;
            if (this == other) return true;
            // Rows are compared by position, so reordered rows make the tasks unequal.
            return base.Equals(other) &&
                   SymbolFile == other.SymbolFile &&
                   Symbols.SequenceEqual(other.Symbols);
        }

        /// <summary>
        /// Objects that are not an AddSymbolTaskDM, null included, compare unequal.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return this == obj || obj is AddSymbolTaskDM other && Equals(other);
        }

        public override string ToString() =>
            $"{base.ToString()} - Add Symbol from {SymbolFile} to: [{string.Join(", ", Symbols.Select(symbol => symbol.ToString()))}]";

        #endregion Methods
    }
}
