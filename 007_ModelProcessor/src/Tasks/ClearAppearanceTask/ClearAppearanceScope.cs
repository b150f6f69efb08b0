/*
 * Three scopes for clearing appearance; Everything is 0, so the widest scope is the default value.
 */
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ClearAppearanceTask
{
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
