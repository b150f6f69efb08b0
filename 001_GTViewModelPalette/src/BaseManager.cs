using System.Reflection;

using GTViewModelPalette.Attributes;

namespace GTViewModelPalette;

/// <summary>
/// Registry built by reflection over the registered assemblies: mapping attributes give, for each
/// type, the type created from it (a data model's view model, a view model's settings view), and
/// category attributes group the types into the palette that AllObjects returns.
/// </summary>
public abstract class BaseManager
{
    private readonly List<Assembly> _assemblies = new();
    private GenericPaletteObject<IPaletteObject>? _allObjects;

    public void RegisterAssembly(Assembly assembly)
    {
        if (!_assemblies.Contains(assembly))
            _assemblies.Add(assembly);
    }

    /// <summary>
    /// The palette built by LoadCategories; null for a manager that builds none.
    /// </summary>
    public virtual GenericPaletteObject<IPaletteObject> AllObjects
    {
        get
        {
            LoadCaches();
            return _allObjects!;
        }
    }

    /// <summary>
    /// Orders the categories and the items inside each category.
    /// </summary>
    protected virtual IComparer<IPaletteObject> PaletteSorter =>
        Comparer<IPaletteObject>.Create((x, y) => string.CompareOrdinal(x?.DisplayTitleKey, y?.DisplayTitleKey));

    /// <summary>
    /// Builds the manager's caches (and its palette) unless they are built already.
    /// </summary>
    public abstract void LoadCaches();

    /// <summary>
    /// Drops the caches, so the next LoadCaches builds them again.
    /// </summary>
    protected abstract void ClearCaches();

    protected abstract IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent);

    protected abstract IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string titleKey, string descriptionKey, IPaletteObject parent);

    protected abstract GenericPaletteObject<IPaletteObject> CreateNewRoot();

    /// <summary>
    /// Maps every concrete type of the registered assemblies that is a TFrom to the type its
    /// TMappingAttribute names (a TTo).
    /// </summary>
    /// <param name="inherit">Whether a type without its own mapping attribute takes its base class's.</param>
    /// <param name="ignoreCategory">When false, a type shown in the palette must carry a TCategoryAttribute.</param>
    /// <param name="mappingRequired">When true, every such type must be mapped; when false, types without the attribute are left out.</param>
    /// <exception cref="NotImplementedException">Is thrown for a type that lacks a required attribute.</exception>
    protected Dictionary<Type, Type> LoadCache<TMappingAttribute, TCategoryAttribute, TFrom, TTo>(bool inherit = false, bool ignoreCategory = false, bool mappingRequired = true)
        where TMappingAttribute : Attribute, TypeMappingAttribute
        where TCategoryAttribute : Attribute
    {
        var cache = new Dictionary<Type, Type>();
        foreach (var type in _assemblies.SelectMany(a => a.GetTypes()))
        {
            if (type.IsAbstract || type.ContainsGenericParameters || !typeof(TFrom).IsAssignableFrom(type))
                continue;

            var mapping = type.GetCustomAttribute<TMappingAttribute>(inherit);
            if (mapping == null)
            {
                if (mappingRequired)
                    throw new NotImplementedException($"Please implement the {typeof(TMappingAttribute).Name} attribute for {type.Name}");
                continue;
            }

            if (!ignoreCategory && type.GetCustomAttribute<HideFromPalette>() == null && type.GetCustomAttribute<TCategoryAttribute>() == null)
                throw new NotImplementedException($"Please implement the {typeof(TCategoryAttribute).Name} attribute for {type.Name}");

            cache[type] = mapping.MappedType;
        }

        return cache;
    }

    /// <summary>
    /// Builds the palette from the types of a cache: one category object per category value, named
    /// after it, holding an instance object per type, both ordered by PaletteSorter. Types marked
    /// HideFromPalette or without a category are left out.
    /// </summary>
    protected void LoadCategories<TCategoryAttribute, TCategory>(Dictionary<Type, Type> cache)
        where TCategoryAttribute : Attribute, CategoryAttribute<TCategory>
        where TCategory : Enum
    {
        var root = CreateNewRoot();
        var categories = new List<IPaletteContainerObject>();
        var typesByCategory = cache.Keys
            .Where(t => t.GetCustomAttribute<HideFromPalette>() == null)
            .Select(t => (Type: t, Attribute: t.GetCustomAttribute<TCategoryAttribute>()))
            .Where(e => e.Attribute != null)
            .GroupBy(e => e.Attribute!.Category, e => e.Type);

        foreach (var group in typesByCategory)
        {
            var category = CreateNewCategoryPaletteObject(group.Key.ToString(), root);
            var instances = group.Select(t => CreateNewInstancePaletteObject(t, t.GetCustomAttribute<TitleKey>()?.Key!,
                t.GetCustomAttribute<DescriptionKey>()?.Key!, category));
            foreach (var instance in instances.OrderBy(i => i, PaletteSorter))
                category.Add(instance);
            category.UpdateCache();
            categories.Add(category);
        }

        foreach (var category in categories.OrderBy(c => c, PaletteSorter))
            root.Add(category);
        root.UpdateCache();
        _allObjects = root;
    }

    /// <summary>
    /// Creates the TTo that the cache maps the instance's type to, passing the instance to its
    /// constructor.
    /// </summary>
    /// <param name="nullable">When true, a null instance or an unmapped type gives null instead of an exception.</param>
    /// <exception cref="NotImplementedException">Is thrown when the type is not mapped and nullable is false.</exception>
    /// <exception cref="MissingConstructorException">Is thrown when the mapped type has no constructor taking the instance.</exception>
    protected TTo? GetAssociatedInstance<TFrom, TTo>(TFrom instance, Dictionary<Type, Type> cache, bool nullable)
    {
        if (instance is null && nullable)
            return default;
        ArgumentNullException.ThrowIfNull(instance);
        var instanceType = instance.GetType();
        if (!cache.TryGetValue(instanceType, out var mappedType))
        {
            if (nullable)
                return default;
            throw new NotImplementedException($"No {typeof(TTo).Name} is mapped to {instanceType.Name}");
        }

        var constructor = mappedType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(c => c.GetParameters() is [var parameter] && parameter.ParameterType.IsAssignableFrom(instanceType))
            ?? throw new MissingConstructorException(mappedType);
        return (TTo)constructor.Invoke([instance]);
    }

    /// <summary>
    /// Creates an instance of the given type with its parameterless constructor.
    /// </summary>
    /// <exception cref="MissingConstructorException">Is thrown when the type has no parameterless constructor.</exception>
    public T CreateNewDmInstance<T>(Type instanceType)
        where T : class
    {
        var constructor = instanceType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                          ?? throw new MissingConstructorException(instanceType);
        return (T)constructor.Invoke(null);
    }

    /// <summary>
    /// Returns the name, or "name (2)", "name (3)" and so on, whichever is the first that no child of
    /// the parent has (case-insensitive, as file names).
    /// </summary>
    public static string ResolveName(IFileNode parent, string name)
    {
        var taken = parent.FileNodes.AsEnumerable().Select(n => n.FileName).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var resolved = name;
        for (var i = 2; taken.Contains(resolved); i++)
            resolved = $"{name} ({i})";
        return resolved;
    }
}
