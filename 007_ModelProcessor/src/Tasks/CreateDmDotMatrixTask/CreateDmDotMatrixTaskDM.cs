/*
 * Holds the settings of a task that builds a dot-matrix symbol in Creo part or assembly models:
 * coordinate system and group names, the value to encode, a gap size kept as text, whether mapkeys
 * start after creation, and three mapkey scripts. Each setting is bound to an XML field through
 * GTXmlField, and its initializer gives the value a new task starts with. Clone creates an
 * instance and fills it through CloneFrom, which copies base state first and then every setting
 * listed here. Equals compares the same settings, and ToString prints them.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.CreateDmDotMatrixTask
{
    [GTXmlType("CreateDmDotMatrix")]
    [Categorized(Category.Model)]
    [TaskColor(TaskColor.Adding)]
    [TaskViewModel(typeof(CreateDmDotMatrixTaskVM))]
    [TitleKey("Tasks_CreateDmDotMatrixTask_Title")]
    [DescriptionKey("Tasks_CreateDmDotMatrixTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 09, 16)]
    [ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly)]
    [HelpKey("mp_Task_CreateDataMatrixCodeSymbol")]
    public sealed class CreateDmDotMatrixTaskDM : AbsTaskDM, IDeepCopyable<CreateDmDotMatrixTaskDM>
    {
        /// <summary>
        /// The three mapkey defaults are public constants that seed the matching properties below;
        /// each is a script of lines beginning with ~, joined by \n when there is more than one.
        /// </summary>
        public const string DefaultConstructAlternativeGeometryMapkey = "~ Command `ProCmdDatumAxis`;";
        public const string DefaultPatternAlternativeGeometryMapkey = "~ Command `ProCmdPattern`;\n~ Activate `main_dlg_cur` `dashInst0.stdbtn_1`;";
        /// <summary>
        /// After the hole command, this script types 1.3 into the diameter option menu and 1.0 into
        /// the depth field.
        /// </summary>
        public const string DefaultConstructGeometryMapkey = "~ Command `ProCmdHole`;\n~ Input `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu` `1.3`;\n~ Update `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu` `1.3`;\n~ FocusOut `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu`;\n~ Input `main_dlg_cur` `maindashInst0.ext_depth_to_value_mip_omnu` `1.0`;";

        [field: GTXmlField("CoordinateSystemName")]
        public string CoordinateSystemName { get; set; } = "CS_DM";

        [field: GTXmlField("GroupName")]
        public string GroupName { get; set; } = "QRSymbol";

        [field: GTXmlField("QRValue")]
        public string QRValue { get; set; } = "";

        /// <summary>
        /// Kept as text and not parsed here, so Equals treats "1.0" and "1" as different values.
        /// </summary>
        [field: GTXmlField("GapSize")]
        public string GapSize { get; set; } = "1.0";

        [field: GTXmlField("StartMapkeysAfterCreation")]
        public bool StartMapkeysAfterCreation { get; set; } = false;

        [field: GTXmlField("ConstructAlternativeGeometryMapkey")]
        public string ConstructAlternativeGeometryMapkey { get; set; } = DefaultConstructAlternativeGeometryMapkey;

        [field: GTXmlField("PatternAlternativeGeometryMapkey")]
        public string PatternAlternativeGeometryMapkey { get; set; } = DefaultPatternAlternativeGeometryMapkey;

        [field: GTXmlField("ConstructGeometryMapkey")]
        public string ConstructGeometryMapkey { get; set; } = DefaultConstructGeometryMapkey;

        public override CreateDmDotMatrixTaskDM Clone()
        {
            // A fresh instance starts with every default; CloneFrom then overwrites all of them,
            // so the copy matches the source field for field.
            CreateDmDotMatrixTaskDM clone = new CreateDmDotMatrixTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        CreateDmDotMatrixTaskDM IDeepCopyable<CreateDmDotMatrixTaskDM>.Clone()
        {
            return Clone();
        }

        public override void CloneFrom(object instance)
        {
            // Null throws ArgumentNullException here; an object of another type throws
            // InvalidCastException at the cast below.
            ArgumentNullException.ThrowIfNull(instance, nameof(instance));

            CreateDmDotMatrixTaskDM other = (CreateDmDotMatrixTaskDM)instance;

            // Base state is copied before the settings of this class.
            base.CloneFrom(other);

            CoordinateSystemName = other.CoordinateSystemName;
            GroupName = other.GroupName;
            QRValue = other.QRValue;
            GapSize = other.GapSize;
            StartMapkeysAfterCreation = other.StartMapkeysAfterCreation;
            ConstructAlternativeGeometryMapkey = other.ConstructAlternativeGeometryMapkey;
            PatternAlternativeGeometryMapkey = other.PatternAlternativeGeometryMapkey;
            ConstructGeometryMapkey = other.ConstructGeometryMapkey;
        }

        public bool Equals(CreateDmDotMatrixTaskDM? other)
        {
            // Returns false for null and true at once for the same reference; otherwise base state
            // must match and every setting must be equal, with strings compared ordinally and
            // case-sensitively, so "CS_DM" and "cs_dm" differ.
            return other is not null
                && (ReferenceEquals(this, other)
                    || (base.Equals(other)
                        && CoordinateSystemName == other.CoordinateSystemName
                        && GroupName == other.GroupName
                        && QRValue == other.QRValue
                        && GapSize == other.GapSize
                        && StartMapkeysAfterCreation == other.StartMapkeysAfterCreation
                        && ConstructAlternativeGeometryMapkey == other.ConstructAlternativeGeometryMapkey
                        && PatternAlternativeGeometryMapkey == other.PatternAlternativeGeometryMapkey
                        && ConstructGeometryMapkey == other.ConstructGeometryMapkey));
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is CreateDmDotMatrixTaskDM e && Equals(e));
        }

        public override string ToString()
        {
            // Doubled braces emit literal braces around the settings; the mapkey scripts contain
            // \n, so the text can span several lines.
            return $"{base.ToString()} {{CoordinateSystemName: {CoordinateSystemName}, GroupName: {GroupName}, QRValue: {QRValue}, GapSize: {GapSize}, StartMapkeysAfterCreation: {StartMapkeysAfterCreation}, ConstructAlternativeGeometryMapkey: {ConstructAlternativeGeometryMapkey}, PatternAlternativeGeometryMapkey: {PatternAlternativeGeometryMapkey}, ConstructGeometryMapkey: {ConstructGeometryMapkey}}}";
        }
    }
}
