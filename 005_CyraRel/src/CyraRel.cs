/*
 * Serializes objects to XML by reflection, using a per-assembly cache that must be filled by
 * LoadAssembly before WriteObject or ObjectIsInactive is called, or AssemblyNotLoadedException is
 * thrown. WriteObject skips inactive objects and then tries ICustomXmlSerialize first. Otherwise
 * it requires a GTXmlType attribute and writes an element named by its XmlTypeId, with one child
 * element per cached field. Each field value goes through RecursivelySerializeType, which unwraps
 * Nullable, writes primitives and enums as text, defers to ICustomXmlSerialize, starts a fresh
 * CyraRel for nested annotated types, or falls back to a serializer found by GetSerializerForType.
 */
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Reflection;
using System.Xml;

namespace CyraRel;

public class CyraRel<TBaseType> : GTTypeXmlBase<TBaseType, CyraRel<TBaseType>>, ISerializer<TBaseType, XmlWriter>
{
    public void WriteObject(XmlWriter writer, TBaseType instance)
    {
        if (CurrentAssembly == null) throw new AssemblyNotLoadedException("LoadAssembly");
        // Inactive objects produce no output at all, not even an empty or nil element.
        if (ObjectIsInactive(instance)) return;

        // The runtime type is preferred, so a derived instance is named by its own attribute; a
        // null instance falls back to TBaseType.
        var t = instance?.GetType() ?? typeof(TBaseType);
        var objAnnotation = t.GetCustomAttributes(typeof(GTXmlType), true); // Interface Implementation is checked by C#

        // A type implementing ICustomXmlSerialize writes itself entirely and takes precedence over
        // any GTXmlType attribute.
        if (TrySerializeAsICustomXmlSerialize(writer, instance, instance?.GetType() ?? typeof(TBaseType)))
            return;

        // Without the attribute, static type object is rejected, then a registered custom
        // serializer is tried, and only if none exists is NoXmlTypeAttributeException thrown.
        if (objAnnotation is null || objAnnotation.Length == 0)
        {
            if (typeof(object) == (instance?.GetType() ?? typeof(TBaseType))) ThrowObject();
            if (TrySerializeWithCustomSerializer(writer, instance?.GetType() ?? typeof(TBaseType), instance)) return;
            throw new NoXmlTypeAttributeException(instance?.GetType() ?? typeof(TBaseType));
        }

        // Attributes are fetched with inherit set to true, so one inherited from a base class
        // counts toward the once-only check.
        CheckTypeAnnotOnlyOnce(objAnnotation, instance?.GetType() ?? typeof(TBaseType), "GTXmlType");

        var baseTypeId = objAnnotation
                .Cast<GTXmlType>()
                .First()
                .XmlTypeId;

        // The id must be registered in the cache of the currently loaded assembly.
        if (!Cache[CurrentAssembly].IdToTypes.ContainsKey(baseTypeId))
        {
            throw new NotSupportedException("Invalid State");
        }

        writer.WriteStartElement(baseTypeId);
        // A null instance becomes an element carrying xsi:nil="true". For value types, Equals
        // compares field values, so a struct whose fields all hold defaults also takes this
        // branch.
        if (Equals(instance, default(TBaseType)))
        {
            WriteNil(writer);
            writer.WriteEndElement();
            return;
        }



        // Fields come from the type registered for the id, not from the instance's runtime type.
        var instanceType = Cache[CurrentAssembly].IdToTypes[baseTypeId];



        // Null field values are skipped entirely, with no element, unlike a null top-level object,
        // which writes nil.
        foreach (var (typeName, typeValue) in Cache[CurrentAssembly].TypeFields[instanceType])
        {
            if (typeValue.GetValue(instance) is null) continue;
            writer.WriteStartElement(typeName);
            // The value's runtime type is passed on, so a field holding a derived object is
            // serialized by that object's own type.
            RecursivelySerializeType(typeValue, writer, instance, typeValue.GetValue(instance)?.GetType());
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    internal void WriteNil(XmlWriter xmlWriter)
    {
        xmlWriter.WriteAttributeString("xsi", // the `xsi` prefix must be mapped
                           "nil",   // attribute `xsi:nil`
                           "http://www.w3.org/2001/XMLSchema-instance", // namespace URI of the `xsi` prefix
                           "true"); // value of `xsi:nil`
    }

    /// <summary>
    /// The value callback runs only when the type matches one of the listed primitives, and a null
    /// value is written as an empty string. Types not listed, such as byte or decimal, return false
    /// and continue down the chain in RecursivelySerializeType.
    /// </summary>
    internal bool TrySerializeFieldWithBaseType(XmlWriter writer, Type? fieldType, Func<string?> valueCallback)
    {
        if (fieldType == typeof(string)
            || fieldType == typeof(int)
            || fieldType == typeof(uint)
            || fieldType == typeof(nint)
            || fieldType == typeof(float)
            || fieldType == typeof(double)
            || fieldType == typeof(bool)
            || fieldType == typeof(ulong)
            || fieldType == typeof(long)
            || fieldType == typeof(nuint)
            || fieldType == typeof(short)
            || fieldType == typeof(ushort))
        {
            writer.WriteString(valueCallback() ?? "");
            return true;
        }

        return false;
    }

    internal bool TrySerializeEnumField(XmlWriter writer, Type? fieldType, object? enumValue)
    {
        // The enum value's name is looked up as a member of the enum type, and its GTXmlEnumValue
        // XmlId is written. For example, Color.Red marked with XmlId "r" is written as r.
        if (fieldType!.IsEnum)
        {
            var value = fieldType // get all fields on enum
                .GetMember(enumValue!.ToString()!) // get the fields by their name
                .FirstOrDefault(m => m.DeclaringType == fieldType) // Could be multiple fields due to overriden in derived
                ?.GetCustomAttribute<GTXmlEnumValue>(); // get the attr
                

            // A missing attribute, or a name that matches no member, such as a flags combination
            // "A, B" or an undefined value, falls back to the plain ToString text.
            if (value == null)
            {
                
                return SerializeUnsupportedEnumField(writer, fieldType, enumValue);
            }

            var strValue = value.XmlId;

            writer.WriteString(strValue);
            return true; // got enum val, sucessfully passed it to the function
        }

        return false; // did not return earlier => not an enum
    }

    private bool SerializeUnsupportedEnumField(XmlWriter writer, Type fieldType, object enumValue)
    {
        if(fieldType.IsEnum)
        {
            // Invokes the enum's public parameterless ToString by reflection, so an undefined
            // value such as (Color)7 is written as 7.
            var ToStringMethod = fieldType.GetMethod(nameof(ToString),BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            var ToStringPayload = ToStringMethod!.Invoke(enumValue, null);
            writer.WriteString((string)ToStringPayload!);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The bool result is discarded, because the caller has already checked IsEnum.
    /// </summary>
    private void SerializeEnumField(FieldInfo fieldToSerialize, XmlWriter writer, TBaseType? serializableObject, System.Type? fieldType)
        => TrySerializeEnumField(writer, fieldType, fieldToSerialize.GetValue(serializableObject));

    /// <summary>
    /// 
    /// Serialization logic for a singular field which may be a base type
    /// of System.* Namespace or a complex type
    /// </summary>
    /// <param name="fieldToSerialize"></param>
    /// <param name="writer"></param>
    /// <param name="serializableObject"></param>
    /// <param name="fieldType"></param>
    private void RecursivelySerializeType(FieldInfo fieldToSerialize, XmlWriter writer, TBaseType? serializableObject, System.Type? fieldType)
    {

        // Nullable<T> is unwrapped once and handled as T, so an int? field follows the int path.
        if(Nullable.GetUnderlyingType(fieldType!) is not null)
        {
            RecursivelySerializeType(fieldToSerialize, writer, serializableObject, Nullable.GetUnderlyingType(fieldType!));
            return;
        }

        // if we can serialize with .WriteString() we do
        if (TrySerializeFieldWithBaseType(writer, fieldType, () => fieldToSerialize.GetValue(serializableObject)?.ToString())) return;

        // else if Enumeration is detected serialize Enum()
        if (fieldType?.IsEnum ?? false)
        {
            SerializeEnumField(fieldToSerialize, writer, serializableObject, fieldType);
            return;
        }

        // The check uses the type, not the instance, so the value is read again from the field
        // here.
        if (TrySerializeAsICustomXmlSerialize(writer, fieldToSerialize.GetValue(serializableObject), fieldType)) return;

        // This is the same GTXmlType check as in WriteObject, applied to the field's type for
        // nested objects.
        var objProperties = fieldType?.GetCustomAttributes(typeof(GTXmlType), true); // Interface Implementation is checked by C#

        // else if serializer was generated call generated serializer
        if (objProperties?.Length > 0)
        {
            CheckTypeAnnotOnlyOnce(objProperties, fieldType, "GTXmlType");

            // A new CyraRel closed over the field type writes the nested object as its own element
            // inside the field element. For example, field Owner of a type with id P yields
            // <Owner><P>...</P></Owner>.
            var generatedType = typeof(CyraRel<>).MakeGenericType(fieldType!);
            dynamic genericSerializer = Activator.CreateInstance(generatedType);
            dynamic isValueNull = genericSerializer == null;

            if (isValueNull) throw new InvalidOperationException("Could not instantiate " + generatedType);

            // The nested serializer loads the assembly that defines the field type, so nested
            // types may come from a different assembly than the outer one.
            generatedType.GetMethod("LoadAssembly", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(genericSerializer, new object[] { Assembly.GetAssembly(fieldType!) });
            generatedType.GetMethod("WriteObject", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(genericSerializer, new object[] { writer, fieldToSerialize.GetValue(serializableObject) });
            return;
        }
        else
        {
            // else if serializer was provided we call serializer 
            SerializeWithCustomSerializer(fieldToSerialize, writer, serializableObject, fieldType);
        }
    }

    /// <summary>
    /// A true result means the instance has written all of its own XML; the caller must not write
    /// anything more for it.
    /// </summary>
    private static bool TrySerializeAsICustomXmlSerialize<T>(XmlWriter writer, T? instance, Type? dynamicType)
    {
           if (typeof(ICustomXmlSerialize).IsAssignableFrom(dynamicType) )
           {
               ((object?)instance as ICustomXmlSerialize)!.CustomSerializeToXml(writer);
               return true;
           }
           return false;
    }

    /// <summary>
    /// Returns this same instance typed as CyraRel&lt;TBaseType&gt;, so calls can be chained after
    /// loading.
    /// </summary>
    public override CyraRel<TBaseType> LoadAssembly(Assembly assembly) => LoadAssemblyBase(assembly) as CyraRel<TBaseType>;

    /// <summary>
    /// tries to serialize the field that has no .Net equivalent
    /// </summary>
    /// <param name="fieldToSerialize"></param>
    /// <param name="writer"></param>
    /// <param name="serializableObject"></param>
    /// <param name="fieldType"></param>
    private void SerializeWithCustomSerializer(FieldInfo fieldToSerialize, XmlWriter writer, TBaseType? serializableObject, Type? fieldType)
    {
        // if no NET equivalent we try to find the serializer given in the Method
        if (!TrySerializeWithCustomSerializer(writer, fieldType, fieldToSerialize.GetValue(serializableObject)))
        {
            // This is the end of the fallback chain: no primitive, enum, interface, attribute or
            // registered serializer matched.
            throw new TypeNotImplementedException(fieldType, "The field " + fieldToSerialize.Name + " was not XML serializable! TODO: Implement serializer for " + fieldType);
        }
    }
    /// <summary>
    /// The serializer comes from GetSerializerForType. Its Serialize method is then located by the
    /// writer's runtime type and the field type and invoked by reflection.
    /// </summary>
    private bool TrySerializeWithCustomSerializer<T>(XmlWriter writer, Type? dynamicType, T objectInstance)
    {
        // Fetch the serializer with the type of the field as it must be known at compile time
        dynamic serializerInstance = GetSerializerForType(dynamicType);

        dynamic isSerializerNull = serializerInstance == null;

        if (isSerializerNull)
        {
            // dynamic objects need type erasure
            if (dynamicType == typeof(object))
                ThrowObject();

            return false; // no serializer found
        }


        try
        {
            var serializeMethod = ((object)serializerInstance).GetType().GetMethod("Serialize", [writer.GetType(), dynamicType!]);
            serializeMethod.Invoke(serializerInstance, new object[] { writer, objectInstance });
        }
        catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException e)
        {
            Console.Error.WriteLine($"Could not call method with arguments ({writer.GetType()} , {dynamicType})! Available signatures:");

            foreach (MethodInfo m in (serializerInstance.GetType().GetMethods() ))
            {
                Console.Error.WriteLine($"{m}");
            }

            throw new ArgumentException("Could not call Method Serialize()", e);
        }

        return true;
    }
    /// <summary>
    /// The interface's LoadAssembly forwards to the typed overload, which returns the same
    /// instance.
    /// </summary>
    ISerializer<TBaseType, XmlWriter> ISerializer<TBaseType, XmlWriter>.LoadAssembly(Assembly asm) => LoadAssembly(asm);

    /// <summary>
    /// DoesNotReturn lets flow analysis treat calls to ThrowObject as ending the path.
    /// </summary>
    [DoesNotReturn]
    private void ThrowObject()
        => throw new NotSupportedException("The XML Writer cannot serialize objects of " +
            "static type object by inferring the types from compile-time static types! Please implement the " +
            "serialization manually using the ICustomXmlSerialize interface or change their static type!");

    /// <summary>
    /// An object is inactive when its type has cached activity flags and at least one flag field is
    /// false. For example, IsEnabled=true with IsVisible=false is inactive. Types with no cached
    /// flags always count as active.
    /// </summary>
    public bool ObjectIsInactive(TBaseType? instance)
    {
        if (CurrentAssembly == null) 
            throw new AssemblyNotLoadedException(nameof(LoadAssembly));
        
        var t = instance?.GetType() ?? typeof(TBaseType);
       

        if (!Cache[CurrentAssembly].IsActiveFlags.TryGetValue(t , out var toCheck))
            return false; // active if not in Cache
        

        foreach (var field in toCheck)
        {
            // Each cached flag field is read from the instance and cast to bool.
            if (!(bool)field.GetValue(instance)!)
            {
                return true;
            }
        }

        return false;
    }
}
