/*
 * Attribute for classes and enums holding one string type id, fixed at construction.
 */
using System;

namespace CyraRel.Attributes;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
public class GTXmlType : Attribute
{
    public string XmlTypeId => _xmlTypeId;

    public GTXmlType(string xmlTypeId)
    {
        _xmlTypeId = xmlTypeId;
    }

    private readonly string _xmlTypeId;
}
