/*
 * Converts a WPF GridLength to short text and back: Auto becomes "auto", 100 pixels becomes
 * "100px", and two star units become "2*". Reading lowercases and trims first, so "Auto" and " 2*
 * " are accepted. Number parse failures are reported as MalformedXmlException.
 */
using System;
using System.Windows;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(GridLength))]
internal class GridLengthSerializer : IGTXmlSupportedType<GridLength> {
    public void Serialize (XmlWriter writer, GridLength element) {
        switch (element.GridUnitType) {
            case GridUnitType.Auto:
                writer.WriteString("auto");
                break;
            case GridUnitType.Pixel:
                writer.WriteString($"{element.Value}px");
                break;
            case GridUnitType.Star:
                writer.WriteString($"{element.Value}*");
                break;
            default:
                // Only Auto, Pixel and Star have a text form. Any other unit type stops
                // serialization here.
                throw new ArgumentOutOfRangeException();
        }
    }

    public GridLength Deserialize (XmlReader reader) {
        if (reader.MoveToContent () != XmlNodeType.Text) {
            throw new UnexpectedTokenException (reader.NodeType , "GridLength");
        }

        string s = reader.ReadContentAsString ().ToLowerInvariant ().Trim ();

        try {
            if ( "auto".Equals ( s ) ) {
                return GridLength.Auto;
            } else if (s.EndsWith ("px")) {
                // The suffix is sliced off before parsing, so "100px" parses "100". A bare "px"
                // leaves an empty string, which double.Parse rejects with the FormatException
                // caught below.
                return new GridLength ( double.Parse ( s[..^"px".Length] ) , GridUnitType.Pixel );
            } else if (s.EndsWith ("*")) {
                return new GridLength (double.Parse (s[..^"*".Length]), GridUnitType.Star);
            } else {
                throw new MalformedXmlException ($"Could not parse Grid Length \"{s}\"");
            }
        } catch (FormatException ex) {
            throw new MalformedXmlException ($"Invalid Number encountered in Grid Length \"{s}\": {ex.Message}");
        }
    }
}
