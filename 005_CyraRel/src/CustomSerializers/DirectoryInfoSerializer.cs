/*
 * Stores a DirectoryInfo as its full path text and rebuilds it from that text. Reading requires a
 * text node and trims it. Any exception from the DirectoryInfo constructor, such as the
 * ArgumentException for an empty path, is rethrown as a MalformedXmlException that includes the
 * offending string.
 */
using System;
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof (DirectoryInfo))]
internal class DirectoryInfoSerializer : IGTXmlSupportedType<DirectoryInfo> {
    public void Serialize (XmlWriter writer, DirectoryInfo element) {
        writer.WriteString(element.FullName ?? "");
    }

    public DirectoryInfo Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text)
            throw new UnexpectedTokenException (reader.NodeType, "Directory Info");

        string s = reader.ReadContentAsString ().Trim ();

        try {
            return new DirectoryInfo ( s );
        } catch (Exception ex) {
            throw new MalformedXmlException($"Expected a valid file as Directory Info Element! Got: \"{s}\". Deserializing this invalid Directory Info threw a {ex.GetType().Name} - {ex}");
        }
    }
}
