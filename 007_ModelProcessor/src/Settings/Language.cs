/*
 * Two UI languages; the GTXml type name is UILanguage, not the enum's own name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Settings
{
	[GTXmlType("UILanguage")]
	public enum Language
	{
		[GTXmlEnumValue("English")]
		English,

		[GTXmlEnumValue("German")]
		German
	}
}
