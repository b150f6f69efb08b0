/*
 * Serializes a Stack as "StackElem" elements, written bottom first, and rebuilds it by pushing
 * items in the order they are read.
 */
using System.Collections.Generic;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(Stack<>))]
internal class StackSerializer<T> : IGTXmlSupportedType<Stack<T>>
{
    public const string STACK_ELEM_NAME = "StackElem";

    public void Serialize(XmlWriter writer, Stack<T> element)
    {
        var list = new List<T>(element.Count);
        list.AddRange(element);
        //as we cant get directly the bottom element...
        list.Reverse();
        IEnumerableSerializer<T>.SerializeEnumerable(writer, list, STACK_ELEM_NAME);
    }

    public Stack<T> Deserialize(XmlReader reader)
    {
        var list = ListSerializer<T>.DeserializeContainer(reader, new Stack<T>(), (stack, t) => { stack.Push(t); },
            STACK_ELEM_NAME, (stack, t) =>
            {
                // The item just pushed is on top, so pop and push replace it.
                stack.Pop();
                stack.Push(t);
            });
        return list;
    }
}
