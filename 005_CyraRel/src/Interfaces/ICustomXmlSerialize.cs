/*
 * Contract for types that write themselves to XML and read themselves back.
 */
using System.Xml;

namespace CyraRel.Interfaces;

public interface ICustomXmlSerialize
{
    void CustomSerializeToXml(XmlWriter writer);
    void CustomDeserializeFromXml(XmlReader reader);
}
