using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.Filters.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessor.Tasks.Attributes;
using MTE.DataClasses.CreoInstallationSupply;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.CheckoutModelTask;

/// <summary>
/// Chooses whether instances are checked out along with the model.
/// </summary>
[GTXmlType("CheckoutModelInstanceLevel")]
public enum CheckoutModelInstanceLevel
{
	[GTXmlEnumValue("All")]
	All,

	[GTXmlEnumValue("None")]
	None
}
