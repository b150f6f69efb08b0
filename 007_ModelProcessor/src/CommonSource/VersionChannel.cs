/*
 * Release channels Nightly, Beta and Release, each tagged with a GTXmlEnumValue string matching
 * its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource
{
    [GTXmlType("VersionChannel")]
    public enum VersionChannel
    {
        [GTXmlEnumValue("Nightly")]
        Nightly,
        [GTXmlEnumValue("Beta")]
        Beta,
        [GTXmlEnumValue("Release")]
        Release
    }
}
