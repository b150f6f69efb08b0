/*
 * Two instance levels; All is declared first, so an unset field of this type means All, not None.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.CheckoutModelTask;

[GTXmlType("CheckoutModelInstanceLevel")]
public enum CheckoutModelInstanceLevel
{
	[GTXmlEnumValue("All")]
	All,

	[GTXmlEnumValue("None")]
	None
}
