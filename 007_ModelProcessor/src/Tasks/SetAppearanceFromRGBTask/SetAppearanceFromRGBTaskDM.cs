/*
 * Holds the settings of an appearance task, each serialized under its GTXmlField name: where it
 * applies, how already coloured surfaces are treated, two colours, six light values, labels, an
 * optional surface parameter filter and the component options. The fields shared with other
 * feature-filter tasks sit in AbsTaskWithFeatureFilterDM, which CloneFrom and Equals reach through
 * base calls. Clone fills a new instance via CloneFrom. Equals compares the base part and then
 * every field here in declaration order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetAppearanceFromRGBTask
{
    /// <summary>
    /// Colours the model, its bodies or surfaces, or the surfaces of the features the feature filter
    /// matches, with an appearance given by its colour and light values.
    /// </summary>
    [GTXmlType("SetAppearanceFromRGB")]
    [Categorized(Category.Appearance)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(SetAppearanceFromRGBTaskVM))]
    [TitleKey("Tasks_SetAppearanceFromRGBTask_Title")]
    [DescriptionKey("Tasks_SetAppearanceFromRGBTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class SetAppearanceFromRGBTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<SetAppearanceFromRGBTaskDM>, IEquatable<SetAppearanceFromRGBTaskDM>
    {
        /// <summary>
        /// New tasks cover every solid model kind.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// Without an initialiser, InScope and OverwriteColoredSurfaces start at the enum value 0.
        /// </summary>
        [field: GTXmlField("InScope")]
        public SetAppearanceScope InScope { get; set; }

        [field: GTXmlField("OverwriteColoredSurfaces")]
        public SetAppearanceOverwriteColoredSurfaces OverwriteColoredSurfaces { get; set; }

        /// <summary>
        /// Both colours default to opaque black: alpha 255 and all colour channels 0.
        /// </summary>
        [field: GTXmlField("SelectedColor")]
        public Color SelectedColor { get; set; } = new() { A = 255, R = 0, G = 0, B = 0 };

        [field: GTXmlField("HighlightColor")]
        public Color HighlightColor { get; set; } = new() { A = 255, R = 0, G = 0, B = 0 };

        /// <summary>
        /// The light values start at 0.0 and are stored as given; nothing in this class bounds
        /// them.
        /// </summary>
        [field: GTXmlField("Ambient")]
        public double Ambient { get; set; }

        [field: GTXmlField("Diffuse")]
        public double Diffuse { get; set; }

        [field: GTXmlField("Highlight")]
        public double Highlight { get; set; }

        [field: GTXmlField("Shininess")]
        public double Shininess { get; set; }

        [field: GTXmlField("Reflection")]
        public double Reflection { get; set; }

        [field: GTXmlField("Transparency")]
        public double Transparency { get; set; }

        [field: GTXmlField("AppearanceLabels")]
        public string AppearanceLabels { get; set; } = "";

        [field: GTXmlField("SurfaceParameterFilterEnabled")]
        public bool SurfaceParameterFilterEnabled { get; set; }

        [field: GTXmlField("SurfaceParameterFilterName")]
        public RegexValue SurfaceParameterFilterName { get; set; } = new();

        [field: GTXmlField("SurfaceParameterFilterValue")]
        public RegexValue SurfaceParameterFilterValue { get; set; } = new();

        /// <summary>
        /// Defaults to true, unlike the other flags, and is serialized under
        /// RecurseAssemblyComponents rather than its property name.
        /// </summary>
        [field: GTXmlField("RecurseAssemblyComponents")]
        public bool RecurseComponents { get; set; } = true;

        [field: GTXmlField("SetComponentAppearanceTo")]
        public SetAppearanceTo SetComponentAppearanceTo { get; set; }

        /// <summary>
        /// Throws InvalidCastException if instance is another task type; base.CloneFrom runs first,
        /// so the inherited fields are copied before these.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var other = (SetAppearanceFromRGBTaskDM)instance;
            base.CloneFrom(other);
            InScope = other.InScope;
            OverwriteColoredSurfaces = other.OverwriteColoredSurfaces;
            // Color is a struct, so assignment copies the value; among these fields, only the two
            // RegexValue settings go through Clone.
            SelectedColor = other.SelectedColor;
            HighlightColor = other.HighlightColor;
            Ambient = other.Ambient;
            Diffuse = other.Diffuse;
            Highlight = other.Highlight;
            Shininess = other.Shininess;
            Reflection = other.Reflection;
            Transparency = other.Transparency;
            // Strings are immutable, so sharing the reference is enough.
            AppearanceLabels = other.AppearanceLabels;
            SurfaceParameterFilterEnabled = other.SurfaceParameterFilterEnabled;
            SurfaceParameterFilterName = other.SurfaceParameterFilterName.Clone();
            SurfaceParameterFilterValue = other.SurfaceParameterFilterValue.Clone();
            RecurseComponents = other.RecurseComponents;
            SetComponentAppearanceTo = other.SetComponentAppearanceTo;
        }

        /// <summary>
        /// CloneFrom overwrites every initial value of the new instance, such as RecurseComponents
        /// being true.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var clone = new SetAppearanceFromRGBTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        /// <summary>
        /// The cast holds because Clone always builds a SetAppearanceFromRGBTaskDM.
        /// </summary>
        SetAppearanceFromRGBTaskDM IDeepCopyable<SetAppearanceFromRGBTaskDM>.Clone() => (SetAppearanceFromRGBTaskDM)Clone();

        public bool Equals(SetAppearanceFromRGBTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Colours compare with ==, which checks every channel. Doubles use Equals, so two NaN
            // light values count as equal where == would not.
            return base.Equals(other)
                && InScope.Equals(other.InScope)
                && OverwriteColoredSurfaces.Equals(other.OverwriteColoredSurfaces)
                && SelectedColor == other.SelectedColor
                && HighlightColor == other.HighlightColor
                && Ambient.Equals(other.Ambient)
                && Diffuse.Equals(other.Diffuse)
                && Highlight.Equals(other.Highlight)
                && Shininess.Equals(other.Shininess)
                && Reflection.Equals(other.Reflection)
                && Transparency.Equals(other.Transparency)
                && AppearanceLabels.Equals(other.AppearanceLabels)
                && SurfaceParameterFilterEnabled.Equals(other.SurfaceParameterFilterEnabled)
                && SurfaceParameterFilterName.Equals(other.SurfaceParameterFilterName)
                && SurfaceParameterFilterValue.Equals(other.SurfaceParameterFilterValue)
                && RecurseComponents.Equals(other.RecurseComponents)
                && SetComponentAppearanceTo.Equals(other.SetComponentAppearanceTo);
        }

        public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetAppearanceFromRGBTaskDM other && Equals(other);

        /// <summary>
        /// The light values and the surface filter are left out of this text, so two tasks that
        /// differ only there print the same.
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Set Appearance {SelectedColor} in {InScope} ({OverwriteColoredSurfaces}), labels \"{AppearanceLabels}\", for components: {SetComponentAppearanceTo} {RecurseComponents}";
    }
}
