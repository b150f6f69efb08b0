/*
 * Marker attribute allowed only on fields; it carries no data.
 */
using System;

namespace CyraRel.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class GTXmlActiveAttribute : Attribute
{
}
