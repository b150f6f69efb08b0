/*
 * View model for the table-cell parameter task settings. It passes the cell patterns, the sheet
 * flag and the write target through to its data model, with setters going through SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.EditParameterFromTableCellTask
{
    [SettingsView(typeof(EditParameterFromTableCellTaskView))]
    public sealed class EditParameterFromTableCellTaskVM : AbsTaskVM
    {
        private readonly EditParameterFromTableCellTaskDM _dataModel;

        public EditParameterFromTableCellTaskVM(EditParameterFromTableCellTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        /// <summary>
        /// The table cells to read the values from.
        /// </summary>
        public ObservableCollection<RegexValueTriple> TableCells
        {
            // Returns the data model's own collection, so adding, removing or editing triples
            // changes the data model directly without SetDmProperty; only a new collection goes
            // through the setter.
            get => _dataModel.TableCells;
            set => SetDmProperty(val => _dataModel.TableCells = val, TableCells, value);
        }

        public bool SearchCurrentSheetOnly
        {
            get => _dataModel.SearchCurrentSheetOnly;
            set => SetDmProperty(val => _dataModel.SearchCurrentSheetOnly = val, SearchCurrentSheetOnly, value);
        }

        public WriteParameterTo WriteTo
        {
            get => _dataModel.WriteTo;
            set => SetDmProperty(val => _dataModel.WriteTo = val, WriteTo, value);
        }
    }
}
