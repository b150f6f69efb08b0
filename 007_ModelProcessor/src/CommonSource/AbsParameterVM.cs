/*
 * Wraps a parameter data model so a view model can read and edit its Name.
 */
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;
using System.Runtime.CompilerServices;
using System.Windows;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource
{
    public abstract class AbsParameterVM : ModelBase
    {
        private AbsParameterDM bco;
        
        protected AbsParameterVM(AbsParameterDM dataModel)
        {
            bco = dataModel;
        }
        public RegexValue Name
        {
            get => bco.Name;
            // Writes go through the inherited SetDmProperty, given a setter lambda plus the
            // current and new values.
            set => SetDmProperty(val=>bco.Name=val, bco.Name, value);
        } 
    }
}
