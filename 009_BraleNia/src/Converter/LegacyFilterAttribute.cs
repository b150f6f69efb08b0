/*
 * Attribute that tags a class with a legacy filter name, exposed as LegacyName.
 */
using System;

namespace BraleNia.Converter;

[AttributeUsage(AttributeTargets.Class)]
internal sealed class LegacyFilterAttribute(string legacyName) : Attribute
{
    public string LegacyName => legacyName;
}
