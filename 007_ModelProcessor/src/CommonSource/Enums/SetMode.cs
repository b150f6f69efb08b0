/*
 * Keep or Set mode, each tagged with a GTXmlEnumValue matching its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.Enums
{
    [GTXmlType("SetMode")]
    public enum SetMode
    {
        [GTXmlEnumValue("Keep")]
        Keep,
        [GTXmlEnumValue("Set")]
        Set
    }

}
