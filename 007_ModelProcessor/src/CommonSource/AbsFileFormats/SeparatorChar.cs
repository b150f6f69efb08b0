/*
 * Comma or semicolon separator, each tagged with a GTXmlEnumValue string matching its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats;

[GTXmlType("SeparatorChar")]
public enum SeparatorChar
{
    [GTXmlEnumValue("Comma")]
    Comma,
    [GTXmlEnumValue("Semicolon")]
    Semicolon,
}
