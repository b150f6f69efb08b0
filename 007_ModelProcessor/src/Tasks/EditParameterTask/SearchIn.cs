/*
 * Name = 0 or Value = 1, each tagged with a matching GTXml string.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditParameterTask;

[GTXmlType("SearchIn")]
public enum SearchIn
{
    [GTXmlEnumValue("Name")]
    Name,

    [GTXmlEnumValue("Value")]
    Value
}
