/*
 * Inherits ListSerializer, so items are written as "ListElem" and read back through
 * DeserializeList into a fresh ObservableCollection.
 */
using System.Collections.ObjectModel;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(ObservableCollection<>))]
internal class ObservableCollectionSerializer<T> : ListSerializer<T>, IGTXmlSupportedType<ObservableCollection<T>>
{
    public void Serialize(XmlWriter writer, ObservableCollection<T> element)
    {
        SerializeEnumerable(writer, element);
    }

    /// <summary>
    /// Hides the base Deserialize, which returns List&lt;T&gt;, with one that returns the
    /// collection type.
    /// </summary>
    public new ObservableCollection<T> Deserialize(XmlReader reader)
    {
        return DeserializeList(reader, new ObservableCollection<T>());
    }
}
