/*
 * Two column modes, Value and ForeignKey, each tagged with a GTXmlEnumValue string equal to its
 * name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

[GTXmlType("SQLColumnMode")]
public enum SQLColumnMode
{
    [GTXmlEnumValue("Value")]
    Value,
    
    [GTXmlEnumValue("ForeignKey")]
    ForeignKey,
}
