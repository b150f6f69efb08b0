/*
 * Extension methods that find an attribute of type T on a named public property of an object's
 * runtime type; HasPropertyAttribute only tests that lookup for null.
 */
using System;
using System.Reflection;

namespace ModelProcessor.CommonSource;

internal static class AttributeHelper
{
    internal static T? GetPropertyAttribute<T>(this object? obj, string propertyName) where T : Attribute
    {
        // A null object or an unknown property name gives null rather than an exception.
        if (obj == null)
        {
            return null;
        }

        PropertyInfo? pi = obj.GetType().GetProperty(propertyName);
        if (pi == null)
        {
            return null;
        }

        return pi.GetCustomAttribute<T>();
    }

    internal static bool HasPropertyAttribute<T>(this object? obj, string propertyName) where T : Attribute
    {
        return GetPropertyAttribute<T>(obj, propertyName) != null;
    }
}
