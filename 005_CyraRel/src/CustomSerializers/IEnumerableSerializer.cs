/*
 * Writes a sequence as a run of XML child elements, one per item that is not inactive, each named
 * by a chosen element name. Each item is routed in turn to the base-type writer, then the enum
 * writer, and finally to a full object write. The instance overload takes the name from the
 * virtual ListElementName, so subclasses change it by overriding. The static overload lets
 * unrelated serializers pass their own name. Deserialize always throws, because an interface type
 * cannot be created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(IEnumerable<>))]
internal class IEnumerableSerializer<T> : IGTXmlSupportedType<IEnumerable<T>>
{
    public const string ENUMERABLE_ELEM_NAME = "IEnumerableElem";

    internal virtual string ListElementName => ENUMERABLE_ELEM_NAME;

    internal void SerializeEnumerable(XmlWriter writer, IEnumerable<T> element)
    {
        SerializeEnumerable(writer, element, ListElementName);
    }

    internal static void SerializeEnumerable(XmlWriter writer, IEnumerable<T> element, string elementName)
    {
        // Created lazily on the first item, so an empty sequence never builds a serializer.
        CyraRel<T>? s = null;
        var listHasAtLeastOneElement = false;
        foreach (var elem in element)
        {
            s ??= new CyraRel<T>();
            s.LoadAssembly(Assembly.GetAssembly(typeof(T))!);
            // Skipped items do not set listHasAtLeastOneElement, so a sequence whose items are all
            // inactive also takes the empty branch below.
            if (s.ObjectIsInactive(elem))
                continue;
            listHasAtLeastOneElement = true;
            writer.WriteStartElement(elementName);
            // A null string gets a nil marker inside its element before the value writers run.
            if (typeof(T) == typeof(string) && Equals(elem, default(T)))
                s.WriteNil(writer);
            if (!s.TrySerializeFieldWithBaseType(writer, elem?.GetType() ?? typeof(T), () => elem?.ToString()))
            {
                if (!s.TrySerializeEnumField(writer, elem?.GetType() ?? typeof(T), elem!))
                {
                    // Loads the runtime type's assembly, which can differ from T's when the item
                    // is a derived type.
                    s.LoadAssembly(Assembly.GetAssembly(elem?.GetType() ?? typeof(T))!);
                    s.WriteObject(writer, elem);
                }
            }

            writer.WriteEndElement();
        }

        // Writing content, even a single space, makes XmlWriter close the enclosing element with a
        // full end tag rather than a self-closing one.
        if (!listHasAtLeastOneElement)
            writer.WriteWhitespace(" "); //serializes empty list as whitespace elements
    }

    public void Serialize(XmlWriter writer, IEnumerable<T> element)
    {
        SerializeEnumerable(writer, element);
    }

    public IEnumerable<T> Deserialize(XmlReader reader)
    {
        throw new ArgumentException(
            "IEnumerable is not instantiable! Please implement me for one of the derived concrete classes!");
    }
}
