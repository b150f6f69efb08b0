/*
 * Three shapes of JSON dictionary input: one dictionary, a list of dictionaries, or a dictionary
 * of dictionaries; each tag matches its member name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

[GTXmlType("JSONDictionarySemantics")]
public enum JSONDictionarySemantics
{
    [GTXmlEnumValue("Dictionary")]
    Dictionary,
    
    [GTXmlEnumValue("ListOfDictionaries")]
    ListOfDictionaries,
    
    [GTXmlEnumValue("DictionaryOfDictionaries")]
    DictionaryOfDictionaries,
}
