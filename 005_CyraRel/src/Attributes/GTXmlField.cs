/*
 * Field attribute holding one string id, set in the constructor and exposed read-only.
 */
using System;

namespace CyraRel.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class GTXmlField : System.Attribute
{
    public string XmlId => _xmlId;

    public GTXmlField(string xmlId)
    {
        _xmlId = xmlId;
    }

    private readonly string _xmlId;
}
