using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.AddViewTask;

/// <summary>
/// Chooses the language or convention for view names. UserDef uses names the user enters.
/// </summary>
[GTXmlType("ModelViewNameSetting")]
public enum ModelViewNameSetting
{
	[GTXmlEnumValue("UserDef")]
	UserDef,

	[GTXmlEnumValue("German")]
	German,

	[GTXmlEnumValue("English")]
	English,

	[GTXmlEnumValue("International")]
	International
}
