using CyraRel.Attributes;
// ReSharper disable InconsistentNaming

namespace ModelProcessor.CommonSource.Enums
{
    /// <summary>
    /// Serialized by name; stored tolerances depend on these strings.
    /// </summary>
    [GTXmlType("AccuracyKind")]
    public enum AccuracyKind
    {
        [GTXmlEnumValue("Absolute")]
        Absolute,
        [GTXmlEnumValue("Relative")]
        Relative,

    }
}
