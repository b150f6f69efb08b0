/*
 * Two character sets; the tag ISO8859_1 differs from the member name Iso88591.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    [GTXmlType("CharSet")]
    public enum CharSet
    {
        [GTXmlEnumValue("UTF8")]
        UTF8,
        [GTXmlEnumValue("ISO8859_1")]
        Iso88591,
    }
}
