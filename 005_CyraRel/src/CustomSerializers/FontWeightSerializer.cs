/*
 * Writes a WPF FontWeight by its ToString name and reads it back by finding the public static
 * property of FontWeights with that name. For example, "bold" resolves to FontWeights.Bold because
 * the lookup ignores case. Text matching no property fails with a MalformedXmlException.
 */
using System.Reflection;
using System.Windows;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(FontWeight))]
internal class FontWeightSerializer : IGTXmlSupportedType<FontWeight> {
    public void Serialize (XmlWriter writer, FontWeight element) {
        writer.WriteString(element.ToString ());
    }

    public FontWeight Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text) {
            throw new MalformedXmlException($"Expected Font Weight to consist of {XmlNodeType.Text}, got {reader.NodeType}");
        }

        string s = reader.ReadContentAsString ().Trim ();

        // this is really, really ugly, but i have no idea how to make this better! i hate c# reflection C:
        var property = typeof(FontWeights).GetProperty(s, BindingFlags.Static|BindingFlags.Public|BindingFlags.IgnoreCase);
        if(property==null)
            throw new MalformedXmlException("Not a valid font weight: "+s);
        FontWeight? fontWeight = (FontWeight?)property.GetValue (null);

        if(!fontWeight.HasValue)
            throw new MalformedXmlException("Cannot cast object to font weight: "+s);
        return fontWeight.Value;
    }
}
