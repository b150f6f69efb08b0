/*
 * Builds and queries a reflection cache for an assembly. It maps XML type ids to .NET types, and
 * field and enum ids to FieldInfos, and it records the custom serializer registered for each type.
 * LoadAssemblyBase must run first: it sets CurrentAssembly and fills one AssemblyCache for that
 * assembly, and every other lookup checks this through AssertCacheLoaded. The dictionary behind
 * Cache is static, so all instances of the same closed generic type share its entries.
 * GetSerializerForType resolves a serializer by searching the type, then its base chain, then its
 * interfaces.
 */
using System.Collections;
using System.Reflection;
using CyraRel.Attributes;
using CyraRel.Exceptions;

namespace CyraRel;

/// <typeparam name="TSuperClass">The XML to C# like XSD class for the deserialised object graph(s)</typeparam>
/// <typeparam name="TConcreteInstanceClass">The derived serializer type, returned by LoadAssembly.</typeparam>
public abstract class GTTypeXmlBase<TSuperClass, TConcreteInstanceClass>
{

    /// <summary>
    /// Set by LoadAssemblyBase and used as the key into Cache by every later lookup; while it is
    /// null, AssertCacheLoaded throws.
    /// </summary>
    protected Assembly CurrentAssembly = null;

    /// <summary>
    /// Aliases the static GlobalCache, so an assembly loaded through one instance is already cached
    /// for every other instance of the same closed generic type.
    /// </summary>
    protected readonly Dictionary<Assembly, AssemblyCache> Cache = GlobalCache;

    private static readonly Dictionary<Assembly, AssemblyCache> GlobalCache = new();

    /// <summary>
    /// Per-assembly results of the reflection scan, filled once in LoadAssemblyBase and only read
    /// afterwards.
    /// </summary>
    protected class AssemblyCache
    {
        /// <summary>
        /// XML type id to the type that carries that id in its GTXmlType attribute; ValidateXmlId
        /// keeps the ids unique.
        /// </summary>
        public Dictionary<string, Type> IdToTypes { get; set; } = new Dictionary<string, Type>();

        /// <summary>
        /// For each GTXmlType type, a SortedDictionary from id to field, holding both
        /// GTXmlField-annotated fields and GTXmlEnumValue-annotated fields.
        /// </summary>
        public IDictionary<Type, IDictionary<string, FieldInfo>> TypeFields { get; set; } = new Dictionary<Type, IDictionary<string, FieldInfo>>();

        /// <summary>
        /// Only types with at least one GTXmlActiveAttribute field get an entry, and every field in
        /// the set is of type bool.
        /// </summary>
        public IDictionary<Type, ISet<FieldInfo>> IsActiveFlags { get; set; } = new Dictionary<Type, ISet<FieldInfo>>();

        /// <summary>
        /// Target type (the attribute's ForType) to serializer type; a generic serializer is stored
        /// as its open definition.
        /// </summary>
        public IDictionary<Type, Type> CustomSerializers { get; set; } = new Dictionary<Type, Type>();
    }

    public abstract TConcreteInstanceClass LoadAssembly(Assembly assembly);

    /// <summary>
    /// Any count other than exactly one throws, including zero.
    /// </summary>
    internal static void CheckTypeAnnotOnlyOnce(object[] annotations, Type objectType, string annotationName)
    {
        if (annotations.Length != 1)
        {
            throw new InvalidXmlTypeIdException("The type " + objectType + " has multiple " + annotationName + " attributes!");
        }
    }

    protected void AssertCacheLoaded()
    {
        if (CurrentAssembly == null || !Cache.ContainsKey(CurrentAssembly))
        {
            throw new NotSupportedException("The Assembly Cache was not initialized for the current assembly!");
        }
    }

    private void LoadCustomSerializers()
    {
        AssertCacheLoaded();

        // The scan covers serializers defined in this library and in the loaded assembly; if two
        // target the same ForType, the one enumerated last overwrites the first.
        var localAssemblyTypes = new List<Type>();
        localAssemblyTypes.AddRange(Assembly.GetAssembly(typeof(GTTypeXmlBase<,>)).GetTypes());
        localAssemblyTypes.AddRange(CurrentAssembly.GetTypes());

        // AsParallel only spreads out the attribute lookups; the foreach body runs on the calling
        // thread, so the dictionary writes happen one at a time.
        foreach (var (type, customSerialiserAttribute) in localAssemblyTypes.AsParallel()
            .Select(t => new
            {
                t,
                attrs = t.GetCustomAttributes(typeof(GTXmlCustomSerializer), true)
            })
            .Where(c => c.attrs != null && c.attrs.Length > 0)
            .Select(c => (c.t, attr: c.attrs.Cast<GTXmlCustomSerializer>().First())))
        {
            var type0 = type;

            if (type0.IsGenericType)
            {
                // Generic serialisers are stored as their generic type definition
                type0 = type0.GetGenericTypeDefinition();
            }

            // Lookups convert a generic type to its open definition before searching, so a generic
            // target is only found when ForType is that open definition.
            Cache[CurrentAssembly].CustomSerializers[customSerialiserAttribute.ForType] = type0;
        }
    }

    internal object GetSerializerForType(Type type)
    {
        return this.GetSerializerForType(type, type);
    }

    /// <summary>
    /// Returns a new serializer instance, or null when none is registered. The type itself is
    /// checked first, then its whole base chain (each level also checking its own interfaces), and
    /// only then the interfaces this type reports. The recursion ends at object or at a null
    /// BaseType, which every interface has.
    /// </summary>
    private object GetSerializerForType(Type type, Type dynamicType)
    {
        AssertCacheLoaded();

        // See if type supports serialisation...
        if (type == null || type == typeof(object))
        {
            return null;
        }

        var typeToFind = type;
        if (type.IsGenericType)
        {
            typeToFind = type.GetGenericTypeDefinition();
        }
        
        if (Cache[CurrentAssembly].CustomSerializers.ContainsKey(typeToFind))
        {
            var retType = Cache[CurrentAssembly].CustomSerializers[typeToFind];

            // Example: the target List<int> is searched as List<>. If the serializer stored for it
            // is Ser<>, it is closed to Ser<int> using the target's generic arguments.
            if (retType.ContainsGenericParameters)
            {
                var genTypes = type.GetGenericArguments();
                retType = retType.MakeGenericType(genTypes);
            }

            // A fresh instance is built on each call, so the serializer type needs a public
            // parameterless constructor.
            return Activator.CreateInstance(retType);
        }

        // Not serialised at this level, go to base
        dynamic baseType = GetSerializerForType(type.BaseType, dynamicType);
        if (baseType != null)
        {
            return baseType;
        }

        // Not in direct base, check its known (GTXmlCustomSerialiserAttribute-decorated) interfaces
        foreach (var intType in type.GetInterfaces())
        {
            dynamic intSer = GetSerializerForType(intType, dynamicType);
            if (intSer != null)
            {
                return intSer;
            }
        }

        return null;
    }

    internal GTTypeXmlBase<TSuperClass, TConcreteInstanceClass> LoadAssemblyBase(Assembly assembly)
    {
        // The assembly is selected even when it is already cached, so this call also switches
        // which cache later lookups use.
        CurrentAssembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
        if (Cache.ContainsKey(CurrentAssembly))
        {
            return this;
        }

        // The entry is added before the scan. If an exception is thrown later, the entry stays,
        // and a repeat call for this assembly returns at the check above.
        Cache[CurrentAssembly] = new AssemblyCache();

        // process custom serialisers
        LoadCustomSerializers();

        foreach (var (type, idAttribute) in assembly.GetTypes().AsParallel()
            .Select(t => new
            {
                t,
                attrs = t.GetCustomAttributes(typeof (GTXmlType), true)
            })
            .Where(c => c.attrs.Length != 0)
            .Select(c => (c.t, attr: c.attrs.Cast<GTXmlType>().First())))
        {
            var type0 = type;
            var idAttribute0 = idAttribute;

            var xmlId = idAttribute0.XmlTypeId;
            // Rejects ids that are null, empty, start with "xml", contain characters other than
            // letters, digits, '-', '_' and '.', or are already mapped.
            ValidateXmlId(xmlId);

            // The id is registered before the duplicate-type check, so a type found twice fails
            // after its id is stored.
            Cache[CurrentAssembly].IdToTypes[xmlId] = type0;
            if (Cache[CurrentAssembly].TypeFields.ContainsKey(type0)) {
                throw new InvalidXmlTypeIdException("The type " + type0 + " has multiple GTXmlType attributes or is not unique!");
            }

            // After this line, type0 is guaranteed an entry, which the enum loop below relies on
            // when it writes into it.
            Cache[CurrentAssembly].TypeFields[type0] = new SortedDictionary<string, FieldInfo>();

            // process field attributes for this type
            foreach (var (field, fieldIdAnnotation) in XmlHelper.GetAllFields(type0).AsParallel()
                .OrderBy(f => f.MetadataToken)
                .Select(f => new
                {
                    f,
                    attrs = f.GetCustomAttributes(typeof (GTXmlField), true)
                })
                .Where(c => c.attrs.Length != 0)
                .Select(c => (c.f, attr: c.attrs.Cast<GTXmlField>().First())))
            {
                var f = field;
                var fieldIDAnnot = fieldIdAnnotation;
                var fieldID = fieldIDAnnot.XmlId;
                ValidateFieldId(fieldID);
                // Fields are consumed in metadata-token order, so when two fields share an id, the
                // one with the larger token overwrites the other.
                Cache[CurrentAssembly].TypeFields[type0][fieldID] = f;
            }

            // Process bool flags for subfields
            foreach (var field in XmlHelper.GetAllFields(type0).AsParallel().OrderBy(f => f.MetadataToken).Select(f => new { f, attr = f.GetCustomAttribute<GTXmlActiveAttribute>(true) })
                .Where(c => c.attr != null).Select(c => c.f))
            {
                // valid if active attribute is a non-nullable bool
                if (!Cache[CurrentAssembly].IsActiveFlags.ContainsKey(type0))
                {
                    // The set is created before the type check below, so a type whose first flag
                    // field is not a bool still gets an empty set before the exception.
                    Cache[CurrentAssembly].IsActiveFlags[type0] = new HashSet<FieldInfo>();
                }

                // A bool? field also fails here, because typeof(bool?) is a different type from
                // typeof(bool).
                if (field.FieldType != typeof(bool))
                {
                    throw new InvalidXmlActiveFlagException("Expected GTXmlActiveAttribute-annotated field " + field.Name + " to be a non-nullable bool!");
                }

                Cache[CurrentAssembly].IsActiveFlags[type0].Add(field);
            }

            // Process enum fields for this type
            foreach (var (enumField, enumValueAnnot) in type0.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Instance).AsParallel()
                .Select(f => new
                {
                    f,
                    attrs = f.GetCustomAttributes(typeof(GTXmlEnumValue), true)
                })
                .Where(c => c.attrs.Length != 0)
                .Select(c => (c.f, attr: c.attrs.Cast<GTXmlEnumValue>().First())))
            {
                var f = enumField;
                var enumValAnnot = enumValueAnnot;
                var enumVal = enumValAnnot.XmlId;
                this.ValidateEnumElement(enumVal);
                // Enum ids only have to be non-null and non-empty, and they share the dictionary
                // with field ids, so an enum id equal to a field id replaces that field.
                Cache[CurrentAssembly].TypeFields[type0][enumVal] = f;
            }
        }

        return this;
    }

    /// <summary>
    /// Besides checking the format, this rejects an id that an earlier type in this scan already
    /// claimed, by throwing AmbiguousTypeIDException.
    /// </summary>
    private void ValidateXmlId(string xmlId)
    {
        this.ValidateXmlElement<InvalidXmlTypeIdException>(xmlId, "XML Type ID");

        if(Cache[CurrentAssembly].IdToTypes.ContainsKey(xmlId)) {
            throw new AmbiguousTypeIDException(xmlId);
        }
    }

    private void ValidateFieldId(string id)
    {
        this.ValidateXmlElement<InvalidXmlFieldIdException>(id, "XML Field ID");
    }

    private void ValidateEnumElement(string enumElement)
    {
        ValidateEnumElement<InvalidXmlFieldIdException>(enumElement, "XML Enum Element");
    }

    /// <summary>
    /// TExc is created by reflection with a single string argument, so it must have a constructor
    /// that takes the message.
    /// </summary>
    private void ValidateXmlElement<TExc>(string xmlElement, string elementDescription) where TExc : ArgumentException
    {
        ValidateEnumElement<TExc>(xmlElement, elementDescription);

        // Example: "XmlNode" lowercases to "xmlnode" and is rejected, while "MyXml" passes this
        // check.
        if(xmlElement.ToLower().StartsWith("xml")) {
            throw (TExc)Activator.CreateInstance(typeof(TExc), [$"The {elementDescription} {xmlElement} may not start with the letters \"xml\" (case-insensitive)!"]);
        }

        // char.IsLetter and char.IsDigit accept Unicode letters and digits too. Example:
        // "order-line.v2" passes, but "order line" fails on the space.
        if(!xmlElement.ToCharArray().All(c => char.IsDigit(c) || char.IsLetter(c) || c == '-' || c == '_' || c == '.')) {
            throw (TExc)Activator.CreateInstance(typeof(TExc), [$"The {elementDescription} {xmlElement} contains invalid characters! XML IDs must only contain alphanumeric characters, underscores, hyphens and periods."]);
        }
    }

    /// <summary>
    /// Runs before any other check, so the ToLower call in ValidateXmlElement never receives null.
    /// </summary>
    private static void ValidateEnumElement<TExc>(string enumElement, string elementDescription) where TExc : ArgumentException
    {
        if(enumElement == null) {
            throw (TExc)Activator.CreateInstance(typeof(TExc), [$"The {elementDescription} must not be null!"]);
        }

        if("".Equals(enumElement)) {
            throw (TExc)Activator.CreateInstance(typeof(TExc), [$"The {elementDescription} must not be empty!"]);
        }
    }
}
