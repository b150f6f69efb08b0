/*
 * Serializes a Queue with "QueueElem" elements. The queue enumerates front to back, so the written
 * order is the dequeue order, and Enqueue on read restores it. The set-last callback does nothing.
 */
using System.Collections.Generic;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(Queue<>))]
internal class QueueSerializer<T> : IGTXmlSupportedType<Queue<T>>
{
    public const string QUEUE_ELEM_NAME = "QueueElem";

    public void Serialize(XmlWriter writer, Queue<T> element)
    {
        IEnumerableSerializer<T>.SerializeEnumerable(writer, element, QUEUE_ELEM_NAME);
    }

    public Queue<T> Deserialize(XmlReader reader)
    {
        var list = ListSerializer<T>.DeserializeContainer(reader, new Queue<T>(), (queue, t) => { queue.Enqueue(t); },
            QUEUE_ELEM_NAME, (queue, t) => { });
        return list;
    }
}
