/*
 * Exposes the add-table task's table file and table list to its settings view, reading them from
 * the AddTableTaskDM and writing them through SetDmProperty.
 */
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.ViewModels;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.AddTableTask
{
    [SettingsView(typeof(AddTableTaskView))]
    public sealed class AddTableTaskVM : AbsTaskVM
    {

        AddTableTaskDM ath;

        public AddTableTaskVM(AddTableTaskDM dm) : base(dm)
        {
            ath = dm;
        }

        public string TableFile
        {
            get => ath.TableFile;
            set
            {
                SetDmProperty((val) => ath.TableFile = val, TableFile, value);
            }
        }
        public ObservableCollection<RegexValueTriple> Tables
        {
            get => ath.Tables;
            set
            {
                // Setting Tables replaces the model's whole collection object, not just its
                // contents.
                SetDmProperty((val) => ath.Tables = val, Tables, value);
            }
        }


    }
}
