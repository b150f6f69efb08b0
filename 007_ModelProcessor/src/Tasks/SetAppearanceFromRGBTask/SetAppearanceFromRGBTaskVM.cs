/*
 * Binds every setting of a SetAppearanceFromRGBTaskDM to the settings view; the feature filter
 * parts come from AbsTaskWithFeatureFilterVM, which receives the same data model. Each property
 * reads straight from the data model and writes through SetDmProperty with the setter delegate,
 * the current value and the new one. This class keeps no copies of its own.
 */
using System.Windows.Media;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetAppearanceFromRGBTask
{
    [SettingsView(typeof(SetAppearanceFromRGBTaskView))]
    public sealed class SetAppearanceFromRGBTaskVM : AbsTaskWithFeatureFilterVM
    {
        /// <summary>
        /// Typed reference to the object that is also passed to the base.
        /// </summary>
        private readonly SetAppearanceFromRGBTaskDM _dm;

        public SetAppearanceFromRGBTaskVM(SetAppearanceFromRGBTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        /// <summary>
        /// Overrides DataModel with the concrete type so callers need no cast.
        /// </summary>
        public override SetAppearanceFromRGBTaskDM DataModel => _dm;

        public SetAppearanceScope InScope
        {
            get => _dm.InScope;
            set => SetDmProperty(val => _dm.InScope = val, InScope, value);
        }

        public SetAppearanceOverwriteColoredSurfaces OverwriteColoredSurfaces
        {
            get => _dm.OverwriteColoredSurfaces;
            set => SetDmProperty(val => _dm.OverwriteColoredSurfaces = val, OverwriteColoredSurfaces, value);
        }

        public Color SelectedColor
        {
            get => _dm.SelectedColor;
            // Color is a value type, so the data model receives a copy; changing one channel means
            // assigning a whole new Color.
            set => SetDmProperty(val => _dm.SelectedColor = val, SelectedColor, value);
        }

        public Color HighlightColor
        {
            get => _dm.HighlightColor;
            set => SetDmProperty(val => _dm.HighlightColor = val, HighlightColor, value);
        }

        public double Ambient
        {
            get => _dm.Ambient;
            // No range check is made here; whatever double the view supplies is stored.
            set => SetDmProperty(val => _dm.Ambient = val, Ambient, value);
        }

        public double Diffuse
        {
            get => _dm.Diffuse;
            set => SetDmProperty(val => _dm.Diffuse = val, Diffuse, value);
        }

        public double Highlight
        {
            get => _dm.Highlight;
            set => SetDmProperty(val => _dm.Highlight = val, Highlight, value);
        }

        public double Shininess
        {
            get => _dm.Shininess;
            set => SetDmProperty(val => _dm.Shininess = val, Shininess, value);
        }

        public double Reflection
        {
            get => _dm.Reflection;
            set => SetDmProperty(val => _dm.Reflection = val, Reflection, value);
        }

        public double Transparency
        {
            get => _dm.Transparency;
            set => SetDmProperty(val => _dm.Transparency = val, Transparency, value);
        }

        public string AppearanceLabels
        {
            get => _dm.AppearanceLabels;
            set => SetDmProperty(val => _dm.AppearanceLabels = val, AppearanceLabels, value);
        }

        public bool SurfaceParameterFilterEnabled
        {
            get => _dm.SurfaceParameterFilterEnabled;
            // Switching this off only changes the flag; the name and value patterns stay stored as
            // they are.
            set => SetDmProperty(val => _dm.SurfaceParameterFilterEnabled = val, SurfaceParameterFilterEnabled, value);
        }

        public RegexValue SurfaceParameterFilterName
        {
            get => _dm.SurfaceParameterFilterName;
            // Replaces the whole RegexValue object in the data model rather than editing the
            // existing one.
            set => SetDmProperty(val => _dm.SurfaceParameterFilterName = val, SurfaceParameterFilterName, value);
        }

        public RegexValue SurfaceParameterFilterValue
        {
            get => _dm.SurfaceParameterFilterValue;
            set => SetDmProperty(val => _dm.SurfaceParameterFilterValue = val, SurfaceParameterFilterValue, value);
        }

        public bool RecurseComponents
        {
            get => _dm.RecurseComponents;
            // Reads the data model, where a new task starts with true.
            set => SetDmProperty(val => _dm.RecurseComponents = val, RecurseComponents, value);
        }

        public SetAppearanceTo SetComponentAppearanceTo
        {
            get => _dm.SetComponentAppearanceTo;
            set => SetDmProperty(val => _dm.SetComponentAppearanceTo = val, SetComponentAppearanceTo, value);
        }
    }
}
