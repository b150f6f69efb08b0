/*
 * Writes DateTime values as round-trip XML text and reads element text back by parsing it as a
 * DateTimeOffset.
 */
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

/// <summary>
/// GT Custom Date Time Serializer
/// </summary>
[GTXmlCustomSerializer(typeof(DateTime))]
internal class DateTimeSerializer : IGTXmlSupportedType<DateTime>
{
    private const string DateTimeOffsetFormatString = @"yyyy-MM-ddTHH:mm:sszzz";

    public void Serialize(XmlWriter writer, DateTime element)
    {
        // RoundtripKind keeps the Kind, so UTC values end in Z and local ones carry their offset.
        writer.WriteString(XmlConvert.ToString(element, XmlDateTimeSerializationMode.RoundtripKind) ?? "");
    }

    public DateTime Deserialize(XmlReader reader)
    {
        // Rejects anything but a text node once whitespace and comments are skipped.
        if (reader.MoveToContent() != XmlNodeType.Text)
        {
            throw new UnexpectedTokenException(reader.NodeType, "DateTime");
        }

        string? dateString = reader.ReadContentAsString().Trim();

        if (DateTimeOffset.TryParse(dateString, out var parsedDateTimeOffset))
        {
            // The offset is dropped, so the clock time as written comes back with Kind
            // Unspecified.
            return parsedDateTimeOffset.DateTime;
        }
        throw new MalformedXmlException($"Invalid DateTime format: \"{dateString}\"");
    }
}
