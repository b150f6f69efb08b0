/*
 * Writes a WPF FontStyle by its ToString name and reads it back by finding the public static
 * property of FontStyles with that name. For example, the text "italic" matches FontStyles.Italic
 * because the lookup ignores case. A name with no matching property fails with a
 * MalformedXmlException.
 */
using System.Reflection;
using System.Windows;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(FontStyle))]
internal class FontStyleSerializer : IGTXmlSupportedType<FontStyle> {
    public void Serialize (XmlWriter writer, FontStyle element) {
        writer.WriteString(element.ToString ());
    }

    public FontStyle Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text) {
            throw new MalformedXmlException($"Expected Font Style to consist of {XmlNodeType.Text}, got {reader.NodeType}");
        }

        string s = reader.ReadContentAsString ().Trim ();

        // this is really, really ugly, but i have no idea how to make this better! i hate c# reflection C:
        var property = typeof(FontStyles).GetProperty(s, BindingFlags.Static|BindingFlags.Public|BindingFlags.IgnoreCase);
        if(property==null)
            throw new MalformedXmlException("Not a valid font style: "+s);
        FontStyle? fontStyle = (FontStyle?)property.GetValue (null);

        if(!fontStyle.HasValue)
            throw new MalformedXmlException("Cannot cast object to font style: "+s);
        return fontStyle.Value;
    }
}
