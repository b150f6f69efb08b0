using System.Collections.Concurrent;
using System.Reflection;

namespace CyraRel;

/// <summary>
/// Per-assembly record of element IDs, field maps, active-field sets and custom converters. The
/// maps are plain dictionaries with public setters, so concurrent writers must coordinate
/// themselves.
/// </summary>
public class AssemblyCache
{
    /// <summary>
    /// Dictionary mapping element IDs to types
    /// </summary>
    public Dictionary<string, Type> IdToTypes { get; set; } = new Dictionary<string, Type>();

    /// <summary>
    /// Dictionary mapping a type to its corresponding fields
    /// </summary>
    public IDictionary<Type, IDictionary<string, FieldInfo>> TypeFields { get; set; } = new Dictionary<Type, IDictionary<string, FieldInfo>>();

    /// <summary>
    /// Dictionary mapping a type to the fields that are ActiveField
    /// </summary>
    public IDictionary<Type, ISet<FieldInfo>> IsActiveFlags { get; set; } = new Dictionary<Type, ISet<FieldInfo>>();

    /// <summary>
    /// Dictionary which stores custom serializers
    /// </summary>
    public IDictionary<Type, Type> CustomSerializers { get; set; } = new Dictionary<Type, Type>();
}

/// <summary>
/// Holds one AssemblyCache per key string across the process.
/// </summary>
internal static class AssemblyCacheSingleton
{
    /// <summary>
    /// Only the outer map is concurrent; a cached AssemblyCache is shared and its inner
    /// dictionaries are not thread-safe.
    /// </summary>
    public static readonly ConcurrentDictionary<string, AssemblyCache> _GlobalCache =
        new ConcurrentDictionary<string, AssemblyCache>();
}
