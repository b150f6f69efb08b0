/*
 * Attribute that tags a class with a legacy task name, exposed as LegacyName.
 */
using System;

namespace BraleNia.Converter;

[AttributeUsage(AttributeTargets.Class)]
internal sealed class LegacyTaskAttribute(string legacyName) : Attribute
{
    public string LegacyName => legacyName;
}
