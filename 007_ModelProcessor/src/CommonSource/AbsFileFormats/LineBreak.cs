/*
 * Line break kinds tagged CRLF and LF, unlike the member names Windows and Linux.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    [GTXmlType("LineBreakKind")]
    public enum LineBreak
    {
        [GTXmlEnumValue("CRLF")]
        Windows,
        [GTXmlEnumValue("LF")]
        Linux,
    }
}
