/*
 * Binds SortedDictionary to the general dictionary routines inherited from DictionarySerializer
 * and supplies a new SortedDictionary to fill on read. K must be non-null.
 */
using System.Collections.Generic;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(SortedDictionary<,>))]
internal class SortedDictionarySerializer<K, V> : DictionarySerializer<K, V>,
    IGTXmlSupportedType<SortedDictionary<K, V?>> where K : notnull
{
    public void Serialize(XmlWriter writer, SortedDictionary<K, V?> element)
    {
        SerializeGeneral(writer, element);
    }

    public SortedDictionary<K, V?> Deserialize(XmlReader reader)
    {
        return DeserializeGeneral(reader, new SortedDictionary<K, V?>());
    }
}
