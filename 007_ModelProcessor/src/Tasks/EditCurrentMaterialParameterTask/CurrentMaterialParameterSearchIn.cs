using GTProtoGen.areas.FileSystemSupply;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.CreoInstallationSupply.Base;
using MTE.DataClasses.Infos;
using MTE.DataClasses.Model;
using MTE.DataClasses.Properties;
using System.Xml.Serialization;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.EditCurrentMaterialParameterTask;

/// <summary>
/// Decides whether matching uses material parameter names or values.
/// </summary>
[GTXmlType("CurrentMaterialParameterSearchIn")]
public enum CurrentMaterialParameterSearchIn
{
	[GTXmlEnumValue("Name")]
	Name,

	[GTXmlEnumValue("Value")]
	Value
}
