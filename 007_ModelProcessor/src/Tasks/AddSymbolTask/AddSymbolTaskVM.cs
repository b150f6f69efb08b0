/*
 * Exposes an AddSymbolTaskDM to its settings view, reading the model directly and writing through
 * SetDmProperty; the file path is shortened to its .sym name before it is stored.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace ModelProcessor.Tasks.AddSymbolTask
{
    [SettingsView(typeof(AddSymbolTaskView))]
    public sealed class AddSymbolTaskVM : AbsTaskVM
    {
        #region Fields

        /// <summary>
        /// The data model the properties read and write.
        /// </summary>
        private AddSymbolTaskDM _manager = null!;

        public AddSymbolTaskVM(AddSymbolTaskDM dm) : base(dm)
        {
            _manager = dm;
        }

        #endregion Fields

        #region Properties

        public string SymbolFile
        {
            get => _manager.SymbolFile;
            // A null value throws NullReferenceException at LastIndexOf.
            set
            {
                // only choose xxx.sym to ensure that proper xyz *.sym.y symbols are created
                var idx = value.LastIndexOf(".sym.", StringComparison.OrdinalIgnoreCase);
                // Example: "C:\lib\valve.sym.3" puts idx at ".sym.", so the slice keeps
                // "C:\lib\valve.sym". A path without ".sym." is stored as given, and because
                // LastIndexOf is used, the last occurrence decides.
                var symFile = idx >= 0 ? value[..(idx + 4)] : value; // include ".sym" (4 chars)

                this.SetDmProperty(symbol => _manager.SymbolFile = symbol, SymbolFile, symFile);
            }
        }

        public ObservableCollection<RegexValueTriple> Symbols
        {
            get => _manager.Symbols;
            set => this.SetDmProperty(symbols => _manager.Symbols = symbols, Symbols, value);
        }

        #endregion Properties
    }
}
