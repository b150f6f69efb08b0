using MahApps.Metro.IconPacks;
using MahApps.Metro.IconPacks.Converter;
using ModelProcessor.CommonSource;
using ModelProcessor.Menu;
using ModelProcessor.Operations.Arguments;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls;
using ModelProcessorControls.Dialogs;
using ModelProcessorControls.ViewModels;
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
        /// Null until the base class assigns the data model; the properties below must not be read
        /// before that.
        /// </summary>
        private ChangeSymbolGroupTaskDM _manager = null!;

        #endregion Fields

        #region Properties

        public ObservableCollection<RegexValueQuintuple> Symbols
        {
            get => _manager.Symbols;
            // Replaces the whole collection through SetDmProperty, passing the old value so the
            // change can be compared and notified.
            set => this.SetDmProperty(symbols => _manager.Symbols = symbols, Symbols, value);
        }

        #endregion Properties
    }
}
