/*
 * A choice between taking the first or the last value, each tagged with a GTXmlEnumValue string
 * equal to its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

[GTXmlType("JSONDictionaryListBehavior")]
public enum JSONDictionaryListBehavior
{
    [GTXmlEnumValue("TakeFirstValue")]
    TakeFirstValue,
    
    [GTXmlEnumValue("TakeLastValue")]
    TakeLastValue,
}
