/*
 * Field attribute holding one string id, set in the constructor and exposed read-only.
 */
using System;

namespace CyraRel.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class GTXmlEnumValue : Attribute
{
    public string XmlId => _xmlId;

    public GTXmlEnumValue(string xmlId)
    {
        _xmlId = xmlId;
    }

    private readonly string _xmlId;
}
