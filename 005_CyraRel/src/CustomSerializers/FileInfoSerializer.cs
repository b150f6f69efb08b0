/*
 * Stores a FileInfo as its full path text and rebuilds it from that text. Reading requires a text
 * node and trims it. Any exception from the FileInfo constructor, such as an empty path after
 * trimming, is rethrown as a MalformedXmlException that includes the offending string.
 */
using System;
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof (FileInfo))]
internal class FileInfoSerializer : IGTXmlSupportedType<FileInfo> {
    public void Serialize (XmlWriter writer, FileInfo element) {
        writer.WriteString(element.FullName??"");
    }

    public FileInfo Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text)
            throw new UnexpectedTokenException (reader.NodeType, "File Info");

        string s = reader.ReadContentAsString ().Trim ();

        try {
            return new FileInfo ( s );
        } catch (Exception ex) {
            throw new MalformedXmlException($"Expected a valid file as File Info Element! Got: \"{s}\". Deserializing this invalid File Info threw a {ex.GetType().Name} - {ex}");
        }
    }
}
