using GTProtoGen.areas.ModelProcessor;
using GTProtoGen.powerglide;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.ClearAppearanceTask
{
	/// <summary>
	/// Everything ignores any colour or name given. The other two members narrow the scope.
	/// </summary>
	[GTXmlType("ClearAppearanceScope")]
	public enum ClearAppearanceScope
	{
		[GTXmlEnumValue("Everything")]
		Everything,

		[GTXmlEnumValue("OnlySelectedColor")]
		OnlySelectedColor,

		[GTXmlEnumValue("OnlyMatchingName")]
		OnlyMatchingName
	}
}
