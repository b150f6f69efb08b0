/*
 * Serializes List<T> through the inherited enumerable writer under "ListElem". It also holds
 * DeserializeContainer, the container reader shared by the linked list, queue and stack
 * serializers. That reader walks the child elements until it reaches the parent's end tag and
 * checks each element's name. It then reads the value as a base type, an enum or an object.
 * Callers supply add and set-last callbacks, so one loop fills any container type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(List<>))]
internal class ListSerializer<T> : IEnumerableSerializer<T>, IGTXmlSupportedType<List<T>>
{
    public const string LIST_ELEMENT_NAME = "ListElem";
    internal override string ListElementName => LIST_ELEMENT_NAME;

    public void Serialize(XmlWriter writer, List<T> element)
    {
        SerializeEnumerable(writer, element);
    }

    #region deserialization

    internal static TContainer DeserializeContainer<TContainer>(XmlReader reader, TContainer newInstance,
        Action<TContainer, T> addAction, string listElementName, Action<TContainer, T> setLastAction) where TContainer : IEnumerable<T>
    {
        GTXmlDeserializer<T>? s = null;
        var container = newInstance;
        // The reader must already sit inside the container, past its start tag; the loop stops at
        // the parent's end element.
        while (reader.MoveToContent() != XmlNodeType.EndElement)
        {
            if (reader.MoveToContent() != XmlNodeType.Element)
                throw new ArgumentException("Expected Element at start of container!");

            if (reader.Name != listElementName)
                throw new ArgumentException(
                    $"Unexpected Element in container: {reader.Name} - Expected: {listElementName}");

            if (s == null)
            {
                s = new GTXmlDeserializer<T>();
                s.LoadAssembly(Assembly.GetAssembly(typeof(T))!);
            }

            // Read while the reader is still on the element, before Read() moves past its
            // attributes.
            var isNil = GTXmlDeserializer<T>.IsNil(reader);
            // An empty element adds "" for strings and default otherwise; for example, <ListElem/>
            // in a List<int> adds 0.
            if (reader.IsEmptyElement)
            {
                if (typeof(string) == typeof(T))
                    addAction(container, (T)(object)"");
                else
                    addAction(container, default!);

                reader.Read();
                reader.MoveToContent();
                // For a nil string, the "" just added is replaced with null, so setLastAction must
                // target the most recently added item.
                if (typeof(string) == typeof(T) && isNil)
                    setLastAction(container, default!);
                continue;
            }

            reader.Read(); //read content node
            reader.MoveToContent();
            // Base types come back as text and are converted to T; for example, "42" with T = int
            // becomes 42.
            if (s.TryDeserializeBaseType(out string stringResult, typeof(T), reader))
                addAction(container, (T)Convert.ChangeType(stringResult, typeof(T))!);
            else if (s.TryDeserializeEnumType(out var objectResult, typeof(T), reader))
            {
                addAction(container, (T)objectResult!);
            }
            else
                addAction(container, s.ReadObject(reader)!);

            // After the value, the reader must rest on this item's closing tag.
            if (reader.NodeType != XmlNodeType.EndElement)
                throw new ArgumentException($"Expected a closing {listElementName} element, found {reader.NodeType}");

            // Steps past the closing tag to the next item or to the parent's end element.
            reader.Read();
            reader.MoveToContent();
            if (typeof(string) == typeof(T) && isNil)
                setLastAction(container, default!);
        }

        return container;
    }

    internal TList DeserializeList<TList>(XmlReader reader, TList newInstance) where TList : IList<T>
    {
        // Adds by appending and replaces via container[^1], the last index.
        return DeserializeContainer(reader, newInstance, (container, elem) => container.Add(elem),
            LIST_ELEMENT_NAME, (container, elem) => { container[^1] = elem; });
    }

    public List<T> Deserialize(XmlReader reader)
    {
        var list = DeserializeList(reader, new List<T>());
        return list;
    }

    #endregion
}
