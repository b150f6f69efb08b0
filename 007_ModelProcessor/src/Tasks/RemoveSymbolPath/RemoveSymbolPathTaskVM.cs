/*
 * Gives the symbol-path settings view access to the filter held by the data model it wraps.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveSymbolPath
{
    /// <summary>
    /// The view lives in the RemoveSymbolPathTask namespace, so it is named with that qualifier.
    /// </summary>
    [SettingsView( typeof( RemoveSymbolPathTask.RemoveSymbolPathTaskView ) )]
    public sealed class RemoveSymbolPathTaskVM : AbsTaskVM
    {
        private RemoveSymbolPathTaskDM dataModel;

        public RemoveSymbolPathTaskVM( RemoveSymbolPathTaskDM dm ) : base( dm )
        {
            dataModel = dm;
        }

        public RegexValue Value
        {
            get => dataModel.Value;

            set => SetDmProperty( val => dataModel.Value = val , Value , value );
        }
    }
}
