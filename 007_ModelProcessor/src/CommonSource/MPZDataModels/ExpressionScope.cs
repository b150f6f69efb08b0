/*
 * Expression scope Path or Name, each tagged with a GTXmlEnumValue string matching its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [GTXmlType("ExpressionScope")]
    public enum ExpressionScope
    {
        [GTXmlEnumValue("Path")]
        Path,

        [GTXmlEnumValue("Name")]
        Name
    }
}
