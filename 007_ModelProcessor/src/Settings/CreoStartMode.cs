/*
 * Two ways to start Creo; UseCreoInstallation is 0 and so is the default value.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Settings
{
	[GTXmlType("CreoStartMode")]
	public enum CreoStartMode
	{
		[GTXmlEnumValue("UseCreoInstallation")]
		UseCreoInstallation,

		[GTXmlEnumValue("UseCreoStartCommand")]
		UseCreoStartCommand

	}
}
