/*
 * Three filtering modes, Disabled, Anonymous or Linked, numbered 0 to 2, with XML names matching
 * members.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks
{
    [GTXmlType("FilteringMode")]
    public enum FilteringMode
    {
        [GTXmlEnumValue("Disabled")] Disabled = 0,
        [GTXmlEnumValue("Anonymous")] Anonymous = 1,
        [GTXmlEnumValue("Linked")] Linked = 2,
    }
}
