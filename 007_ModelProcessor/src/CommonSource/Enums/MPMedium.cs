/*
 * Client or Server medium; the XML type tag is Medium, not the enum name MPMedium.
 */
using CyraRel.Attributes;
// ReSharper disable InconsistentNaming

namespace ModelProcessor.CommonSource.Enums
{
    [GTXmlType("Medium")]
    public enum MPMedium
    {
        [GTXmlEnumValue("Client")]
        Client,
        [GTXmlEnumValue("Server")]
        Server
    }
}
