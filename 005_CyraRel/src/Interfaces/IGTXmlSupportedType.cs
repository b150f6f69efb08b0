/*
 * Contract each custom serializer implements: write one T, read one T.
 */
using System.Xml;

namespace CyraRel.Interfaces;

public interface IGTXmlSupportedType<T>
{
    void Serialize(XmlWriter writer, T element);

    T Deserialize(XmlReader reader);
}
