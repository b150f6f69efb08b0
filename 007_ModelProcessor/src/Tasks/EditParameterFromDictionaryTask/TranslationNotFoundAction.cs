using GTProtoGen.areas.ModelProcessor;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.ConversionTableSupply;
using ModelProcessorControls.ViewModel;
using ModelProcessor.MPMessageBox;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;

namespace ModelProcessor.Tasks.EditParameterFromDictionaryTask;

/// <summary>
/// What is written when the dictionary has no entry for the value.
/// </summary>
[GTXmlType("TranslationNotFoundAction")]
public enum TranslationNotFoundAction
{
	[GTXmlEnumValue("DoNothing")]
	DoNothing,

	[GTXmlEnumValue("UseFallbackValue")]
	UseFallbackValue,

	/// <summary>
	/// CreateEmpty writes an empty value. CopySourceValue writes the source value unchanged.
	/// </summary>
	[GTXmlEnumValue("CreateEmpty")]
	CreateEmpty,

	[GTXmlEnumValue("CopySourceValue")]
	CopySourceValue
}
