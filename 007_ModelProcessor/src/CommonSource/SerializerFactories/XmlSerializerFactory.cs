using System.IO;
using System.Xml;
using CyraRel;

namespace ModelProcessor.CommonSource.SerializerFactories;

/// <summary>
/// Serializers and deserializers of CyraRel, connected to the XML writers and readers that CyraRel's
/// XmlHelper creates for a stream.
/// </summary>
public class XmlSerializerFactory : ISerializerFactory<XmlWriter>, IDeserializerFactory<XmlReader>
{
    public ISerializer<T, XmlWriter> GetSerializer<T>() => new CyraRel<T>();

    public XmlWriter GetWriter(Stream output) => XmlHelper.CreateXmlWriter(output);

    public IDeserializer<T, XmlReader> GetDeserializer<T>() => new GTXmlDeserializer<T>();

    public XmlReader GetReader(Stream input) => XmlHelper.CreateXmlReader(input);
}
