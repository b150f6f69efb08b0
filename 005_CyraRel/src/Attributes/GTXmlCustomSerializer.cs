/*
 * Class attribute naming the type a serializer class handles, such as the open generic
 * typeof(List<>).
 */
using System;

namespace CyraRel.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class GTXmlCustomSerializer : System.Attribute
{
    public Type ForType => _forType;

    public GTXmlCustomSerializer(Type forType)
    {
        _forType = forType;
    }

    private readonly Type _forType;
}
