/*
 * Exposes a ChangeSymbolGroupTaskDM to its settings view; Symbols reads the model's collection
 * directly, and replacements go through SetDmProperty with a model setter, the old value and the
 * new value.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls;
using NLog;
using System.Collections.ObjectModel;
using System.Windows;

namespace ModelProcessor.Tasks.ChangeSymbolGroupTask
{
    [SettingsView(typeof(ChangeSymbolGroupTaskView))]
    public sealed class ChangeSymbolGroupTaskVM : AbsTaskVM
    {
        #region Fields

        /// <summary>
        /// The data model the properties below read and write.
        /// </summary>
        private ChangeSymbolGroupTaskDM _manager = null!;

        public ChangeSymbolGroupTaskVM(ChangeSymbolGroupTaskDM dm) : base(dm)
        {
            _manager = dm;
        }

        #endregion Fields

        #region Properties

        public ObservableCollection<RegexValueQuintuple> Symbols
        {
            get => _manager.Symbols;
            // Assigning a new collection swaps the model's list; editing rows in place changes the
            // model without passing through this setter.
            set => this.SetDmProperty(symbols => _manager.Symbols = symbols, Symbols, value);
        }

        #endregion Properties
    }
}
