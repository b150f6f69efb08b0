/*
 * Turns a WPF Color into an eight-digit hex string (AARRGGBB) and back. Writing uppercases each of
 * the four channel bytes, so opaque red (A=255, R=255, G=0, B=0) becomes "FFFF0000". Reading
 * requires the reader to be on a text node and trims the text. It then checks the length before
 * parsing the four two-digit pairs.
 */
using System;
using System.Windows.Media;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(Color))]
internal class ColorSerializer : IGTXmlSupportedType<Color> {
    public void Serialize (XmlWriter writer, Color element) {
        // X2 always gives two digits per byte, so the result is always exactly eight characters,
        // which is the length Deserialize demands.
        writer.WriteString ($"{element.A:X2}{element.R:X2}{element.G:X2}{element.B:X2}");
    }

    public Color Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text)
            throw new UnexpectedTokenException (reader.NodeType, "Color");

        string s = reader.ReadContentAsString ().Trim ();
        // Checking the length first means every slice below is in range. For example, "FF0000" (6
        // characters, no alpha) is rejected here rather than failing partway through the parse.
        if (s.Length != 8)
            throw new MalformedXmlException ($"Expected a Color Hex Code to have exactly 8 characters (AARRGGBB). Got {s.Length} characters (\"{s}\")");

        Color result = new ();
        try {
            // Two hex digits can be at most FF, so byte.Parse cannot overflow here. A character
            // that is not a hex digit, as in "GG000000", raises the FormatException that is caught
            // below.
            result.A = byte.Parse (s[..2], System.Globalization.NumberStyles.AllowHexSpecifier);
            result.R = byte.Parse (s.Substring (2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            result.G = byte.Parse (s.Substring (4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            result.B = byte.Parse (s.Substring (6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
        } catch (FormatException ex) {
            throw new MalformedXmlException ($"Invalid Number encountered in color code \"{s}\": {ex.Message}");
        }

        return result;
    }
}
