/*
 * Two UI themes; the GTXml type name is UITheme, not the enum's own name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Settings
{
	[GTXmlType("UITheme")]
	public enum Theme
	{
		[GTXmlEnumValue("Light")]
		Light,

		[GTXmlEnumValue("Dark")]
		Dark
	}
}
