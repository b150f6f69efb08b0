/*
 * Holds the settings of a model task that adds a QR dot matrix to part and assembly models. The
 * settings are the text to encode with its error correction level, encoding and case flag, the
 * coordinate system and group names, the gap size, three mapkey scripts and a flag for running
 * mapkeys after creation. Clone makes an instance with default values and fills it through
 * CloneFrom. CloneFrom copies the base settings first and then all eleven properties of this
 * class. Equals and ToString cover the same eleven properties, so a new property must be added to
 * CloneFrom, Equals and ToString together.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.SetQRCodeTask;

using System;

namespace ModelProcessor.Tasks.CreateQrDotMatrixTask;

[GTXmlType("CreateQrDotMatrix")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(CreateQrDotMatrixTaskVM))]
[TitleKey("Tasks_CreateQrDotMatrixTask_Title")]
[DescriptionKey("Tasks_CreateQrDotMatrixTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026,9,16)]
[ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly)]
[HelpKey("mp_Task_CreateQRCodeSymbol")]

public sealed class CreateQrDotMatrixTaskDM: AbsTaskDM, IDeepCopyable<CreateQrDotMatrixTaskDM>, IEquatable<CreateQrDotMatrixTaskDM>
{
	/// <summary>
	/// Every setting has a default, so a freshly made instance is complete before CloneFrom runs.
	/// GapSize is kept as text, so "1.0" and "1" count as different values in Equals.
	/// </summary>
	[field: GTXmlField("StartMapkeysAfterCreation")] public bool StartMapkeysAfterCreation{ get;set;} = false;
	[field: GTXmlField("CoordinateSystemName")] public string CoordinateSystemName { get; set; } = "CS_QR";
    [field: GTXmlField("GroupName")] public string GroupName { get; set; } = "QRSymbol";
    [field: GTXmlField("QRValue")] public string QRValue { get; set; } = "";
    [field: GTXmlField("ErrorCorrectionLevel")] public QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; set; } = QRCodeErrorCorrectionLevel.High;
    [field: GTXmlField("Encoding")] public QRCodeEncoding Encoding { get; set; } = QRCodeEncoding.EightBit;
    [field: GTXmlField("CaseSensitive")] public bool CaseSensitive { get; set; } = true;
    [field: GTXmlField("GapSize")] public string GapSize { get; set; } = "1.0";

	/// <summary>
	/// These are the starting values of the three mapkey properties below. A script with several
	/// mapkey lines joins them with \n.
	/// </summary>
	public const string DefaultConstructAlternativeGeometryMapkey = "~ Command `ProCmdDatumAxis`;";
	public const string DefaultPatternAlternativeGeometryMapkey = "~ Command `ProCmdPattern`;\n~ Activate `main_dlg_cur` `dashInst0.stdbtn_1`;";
	public const string DefaultConstructGeometryMapkey = "~ Command `ProCmdHole`;\n~ Input `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu` `1.3`;\n~ Update `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu` `1.3`;\n~ FocusOut `main_dlg_cur` `maindashInst0.diameter_mip_OptionMenu`;\n~ Input `main_dlg_cur` `maindashInst0.ext_depth_to_value_mip_omnu` `1.0`;";

	[field: GTXmlField("ConstructAlternativeGeometryMapkey")] public string ConstructAlternativeGeometryMapkey { get; set; } = DefaultConstructAlternativeGeometryMapkey;
	[field: GTXmlField("PatternAlternativeGeometryMapkey")] public string PatternAlternativeGeometryMapkey { get; set; } = DefaultPatternAlternativeGeometryMapkey;
	[field: GTXmlField("ConstructGeometryMapkey")] public string ConstructGeometryMapkey { get; set; } = DefaultConstructGeometryMapkey;
    

    /// <summary>
    /// Returns an independent copy: new() supplies the defaults, then CloneFrom overwrites each
    /// copied property.
    /// </summary>
    public override CreateQrDotMatrixTaskDM Clone()
    {
        CreateQrDotMatrixTaskDM result = new();
        result.CloneFrom(this);
        return result;
    }

    /// <summary>
    /// The explicit interface member forwards to the public Clone, so both ways of cloning give the
    /// same result.
    /// </summary>
    CreateQrDotMatrixTaskDM IDeepCopyable<CreateQrDotMatrixTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance) 
    {
        // A null argument throws here. An object of another type fails at the cast below with
        // InvalidCastException.
        ArgumentNullException.ThrowIfNull(instance);

        CreateQrDotMatrixTaskDM other = (CreateQrDotMatrixTaskDM)instance;
        // The base settings are copied before this class's own properties. Every property here is
        // a string, bool or enum, so plain assignment already gives a copy that shares nothing
        // mutable.
        base.CloneFrom(other);

		CoordinateSystemName = other.CoordinateSystemName;
		GroupName = other.GroupName;
        QRValue = other.QRValue;
        ErrorCorrectionLevel = other.ErrorCorrectionLevel;
        Encoding = other.Encoding;
        CaseSensitive = other.CaseSensitive;
        GapSize = other.GapSize;
        StartMapkeysAfterCreation = other.StartMapkeysAfterCreation;
        ConstructAlternativeGeometryMapkey = other.ConstructAlternativeGeometryMapkey;
        PatternAlternativeGeometryMapkey = other.PatternAlternativeGeometryMapkey;
        ConstructGeometryMapkey = other.ConstructGeometryMapkey;
    }

    /// <summary>
    /// Compares the base settings, then each property in turn. Strings are compared with ==, which
    /// is ordinal and case-sensitive, so a QRValue of "abc" does not equal "ABC" even when
    /// CaseSensitive is false.
    /// </summary>
    public bool Equals(CreateQrDotMatrixTaskDM other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        return base.Equals(other) &&
			   CoordinateSystemName == other.CoordinateSystemName &&
			   GroupName == other.GroupName &&
		       QRValue == other.QRValue &&
               ErrorCorrectionLevel == other.ErrorCorrectionLevel &&
               Encoding == other.Encoding &&
               CaseSensitive == other.CaseSensitive &&
               GapSize == other.GapSize &&
	           StartMapkeysAfterCreation == other.StartMapkeysAfterCreation &&	
		       ConstructAlternativeGeometryMapkey == other.ConstructAlternativeGeometryMapkey &&
		       PatternAlternativeGeometryMapkey == other.PatternAlternativeGeometryMapkey &&
		       ConstructGeometryMapkey == other.ConstructGeometryMapkey;
    }

    /// <summary>
    /// Routes object equality to the typed Equals; null or an object of another type gives false.
    /// </summary>
    public override bool Equals(object obj) => ReferenceEquals(this, obj) || obj is CreateQrDotMatrixTaskDM other && Equals(other);
    /// <summary>
    /// Appends every setting, including the full mapkey scripts with their line breaks, to the base
    /// text.
    /// </summary>
    public override string ToString() => $"{base.ToString()} {{CoordinateSystemName: {CoordinateSystemName}, GroupName: {GroupName}, QRValue: {QRValue}, ErrorCorrectionLevel: {ErrorCorrectionLevel}, Encoding: {Encoding}, CaseSensitive: {CaseSensitive}, GapSize: {GapSize}, StartMapkeysAfterCreation: {StartMapkeysAfterCreation}, ConstructAlternativeGeometryMapkey: {ConstructAlternativeGeometryMapkey}, PatternAlternativeGeometryMapkey: {PatternAlternativeGeometryMapkey}, ConstructGeometryMapkey: {ConstructGeometryMapkey}}}";
}
