/*
 * Writes a LinkedList through the shared enumerable writer using "LinkedListNode" elements. It
 * reads the list back through the shared container reader, which appends each item at the end. The
 * set-last callback overwrites the value of the last node, and the reader uses it to swap in a
 * null string.
 */
using System.Collections.Generic;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(LinkedList<>))]
internal class LinkedListSerializer<T> : IGTXmlSupportedType<LinkedList<T>>
{
    public const string LINKED_LIST_ELEM_NAME = "LinkedListNode";

    public void Serialize(XmlWriter writer, LinkedList<T> element)
    {
        IEnumerableSerializer<T>.SerializeEnumerable(writer, element, LINKED_LIST_ELEM_NAME);
    }

    public LinkedList<T> Deserialize(XmlReader reader)
    {
        var list = ListSerializer<T>.DeserializeContainer(reader, new LinkedList<T>(), (list, t) => { list.AddLast(t); },
            LINKED_LIST_ELEM_NAME, (list, t) => { list.Last!.Value = t; });
        return list;
    }
}
