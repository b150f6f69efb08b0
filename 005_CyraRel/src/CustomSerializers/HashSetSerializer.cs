/*
 * Serializes a HashSet<T> through the shared enumerable and list container helpers, naming each
 * element SetElem. On reading, both callbacks add to the set, so a repeated element ends up in the
 * set once.
 */
using System.Collections.Generic;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof (HashSet<>))]
internal class HashSetSerializer<T> : IGTXmlSupportedType<HashSet<T>> {
    public const string HASH_SET_ELEM_NAME = "SetElem";

    public void Serialize (XmlWriter writer , HashSet<T> element) {
        IEnumerableSerializer<T>.SerializeEnumerable ( writer , element, HASH_SET_ELEM_NAME );
    }

    public HashSet<T> Deserialize (XmlReader reader) {
        return ListSerializer<T>.DeserializeContainer ( reader , new HashSet<T> () , ( set , t ) => set.Add ( t ), HASH_SET_ELEM_NAME, (set, t) => set.Add(t) );
    }
}
