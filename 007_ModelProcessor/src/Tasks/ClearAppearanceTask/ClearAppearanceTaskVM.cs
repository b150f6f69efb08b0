/*
 * Binds the options of a clear-appearance task, held in its data model, on top of the
 * feature-filter view model base. Most setters go through SetDmProperty. The colour setter instead
 * stores the colour with SetDmPropertyWithoutUndoEntry and then sets the hex string property, so
 * the colour and its text are written together.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Media;

namespace ModelProcessor.Tasks.ClearAppearanceTask
{
    [SettingsView(typeof(ClearAppearanceTaskView))]
    public sealed class ClearAppearanceTaskVM : AbsTaskWithFeatureFilterVM
    {
        private ClearAppearanceTaskDM dm;

        public ClearAppearanceTaskVM(ClearAppearanceTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Formats the colour as #RRGGBB in uppercase hex and drops alpha; for example, R=255,
        /// G=128, B=0 gives #FF8000.
        /// </summary>
        private string ColorToString(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        public Color ColorToClear
        {
            set
            {
                // The colour is written first, then the string is built from the same value and
                // stored through the ColorToClearString setter, which uses SetDmProperty.
                SetDmPropertyWithoutUndoEntry(set => dm.ColorToClear = set, ColorToClear, value);
                ColorToClearString = ColorToString(value);
            }
            get => dm.ColorToClear;
        }

        public string ColorToClearString
        {
            set => SetDmProperty(set => dm.ColorToClearString = set, ColorToClearString, value);
            get => dm.ColorToClearString;
        }

        public ModelProcessorControls.DataClasses.RegexValue NameToClear
        {
            set => SetDmProperty(set => dm.NameToClear = set, NameToClear, value);
            get => dm.NameToClear;
        }

        public SetAppearanceFromRGBTask.SetAppearanceScope InScope
        {
            set => SetDmProperty(set => dm.InScope = set, InScope, value);
            get => dm.InScope;
        }

        public ClearAppearanceScope ClearScope
        {
            set => SetDmProperty(set => dm.ClearScope = set, ClearScope, value);
            get => dm.ClearScope;
        }

        public bool RecurseComponents
        {
            set => SetDmProperty(set => dm.RecurseComponents = set, RecurseComponents, value);
            get => dm.RecurseComponents;
        }

        public SetAppearanceFromRGBTask.SetAppearanceTo SetComponentAppearanceTo
        {
            set => SetDmProperty(set => dm.SetComponentAppearanceTo = set, SetComponentAppearanceTo, value);
            get => dm.SetComponentAppearanceTo;
        }
    }
}
