/*
 * Two modes, SelectValue and CustomQuery, each tagged with a GTXmlEnumValue string equal to its
 * name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

[GTXmlType("SQLMode")]
public enum SQLMode
{
    [GTXmlEnumValue("SelectValue")]
    SelectValue,
    
    [GTXmlEnumValue("CustomQuery")]
    CustomQuery,
}
