/*
 * Builds object graphs from XML by treating each element name as a type id or field id, looked up
 * in a per-assembly cache that LoadAssembly must fill before ReadObject is called. ReadObject
 * handles one typed element. It either passes it to an ICustomXmlSerialize implementation, or
 * creates the instance through its parameterless constructor and sends each child element to
 * ParseField. ParseField resolves the field in the cache and asks DeserializeInnerField for its
 * value. DeserializeInnerField tries, in order, primitive text, enums, ICustomXmlSerialize,
 * GTXmlType classes and a registered custom serializer, and otherwise falls back to a nested
 * GTXmlDeserializer created by reflection; each path consumes the field's closing tag through
 * ExpectEndElement.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;

namespace CyraRel
{
    /// <summary>
    /// The GTXmlDeserializer can be used to deserialize XML files into .NET Objects. The type parameter is used as a compile time check and allows the user to decide 
    /// if he wants to create everything into a base type (decide for example to always use the interface IConnectionState), but handle most things with their true type.
    /// </summary>
    /// <typeparam name="TBaseType">The Base Type to use for all types</typeparam>
    public class GTXmlDeserializer<TBaseType> : GTTypeXmlBase<TBaseType, GTXmlDeserializer<TBaseType>>, IDeserializer<TBaseType, XmlReader>
    {
        /// <summary>
        /// Reads an object using the XML Reader, it will Deserialize the value and keep the Reader on content
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        /// <exception cref="UnexpectedTypeException">This exception is thrown, if a reference type is returned that cannot be cast to TBaseType</exception>
        public TBaseType ReadObject(XmlReader reader)
        {
            // Unsupported for now: Dynamic; Pointer; ByRef; Nested Array/Lists; Statics/Internal Calls; ValueTuple

            if (CurrentAssembly == null)
            {
                // Every Cache lookup below is keyed by CurrentAssembly, so nothing can be resolved
                // until LoadAssembly has set it.
                throw new InvalidOperationException("Please call LoadAssembly before deserialization!");
            }


#region XmlElement
            // MoveToContent skips whitespace, comments and declarations; if the first content node
            // is not an element (for example bare text), only a custom serializer registered for
            // TBaseType can read it.
            if (reader.MoveToContent() != XmlNodeType.Element)
            {
                dynamic? sTypeD = GetSerializerForType(typeof(TBaseType));

                if (sTypeD != null)
                {
                    // The dynamic call binds Deserialize at runtime on whatever
                    // GetSerializerForType returned; a null result falls through to the
                    // NotSupportedException below.
                    var tRes = (TBaseType?)sTypeD.Deserialize(reader);
                    if (tRes != null)
                    {
                        return tRes;
                    }
                }

                throw new NotSupportedException("Expected Element but got " + reader.NodeType.ToString() + " as root node type of " + typeof(TBaseType).Name + "!");
            }
#endregion

            // The element name is the type id, so <Foo> is resolved by looking up "Foo" in
            // IdToTypes.
            string typeId = reader.Name;

            if (!Cache[CurrentAssembly].IdToTypes.ContainsKey(typeId))
            {
                throw new XmlTypeNotFoundException(typeId); // Can't deserialize this element
            }

            // For a root element, the closing tag to expect is the element's own name; a null
            // result means the element carried xsi:nil="true".
            if (TryDeserializeAsICustomXmlSerialize(out var result, reader, typeId, Cache[CurrentAssembly].IdToTypes[typeId]))
            {
                if (result == null) return default(TBaseType);
                try
                {
                    return (TBaseType)result;
                }
                catch (InvalidCastException e)
                {
                    throw new UnexpectedTypeException(typeof(TBaseType), result.GetType(), e);
                }
            }
            else
            {
                if (!Cache[CurrentAssembly].IdToTypes.ContainsKey(typeId))
                {
                    throw new InvalidXmlTypeIdException("The Type ID " + typeId + " was not recognized as deserializable type!");
                }

                // Non-public parameterless constructors are accepted here, so types can hide their
                // default constructor from other code.
                var emptyConstructor = Cache[CurrentAssembly].IdToTypes[typeId].GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);


                if (emptyConstructor == null)
                {
                    throw new MissingDefaultConstructorException(Cache[CurrentAssembly].IdToTypes[typeId]);
                }

                // The instance is created and cast before the nil check, so the constructor runs
                // and the TBaseType compatibility check happens even for nil elements.
                object internObj = emptyConstructor.Invoke(null);
                TBaseType tObj;

                try
                {
                    tObj = (TBaseType)internObj;
                }
                catch (InvalidCastException e)
                {
                    throw new UnexpectedTypeException(typeof(TBaseType), internObj.GetType(), e);
                }

#region EmptyElement
                // For a self-closing element, the nil attribute decides the result: <Foo
                // xsi:nil="true"/> yields default, while <Foo/> yields the freshly constructed
                // object with its constructor defaults.
                if (reader.IsEmptyElement) // Empty field or null
                {
                    if (IsNil(reader))
                    {
                        reader.Read();
                        reader.MoveToContent();

                        return default;
                    }
                    else
                    {
                        reader.Read();
                        reader.MoveToContent();

                        return tObj;
                    }
                }

                // A non-empty nil element such as <Foo xsi:nil="true"></Foo> still needs its
                // matching end tag checked and consumed.
                if (IsNil(reader))
                {
                    reader.Read();
                    reader.MoveToContent();
                    ExpectEndElement(reader, typeId);
                    reader.MoveToContent();

                    return default;
                }
#endregion

                reader.Read(); // Opening Tag 

                var endReached = false;
                // Each child element is one field; ParseField leaves the reader after that field,
                // so the loop advances. Text between fields is rejected with
                // UnexpectedTokenException.
                while (!endReached)
                {
                    switch (reader.MoveToContent())
                    {
                        case XmlNodeType.Element:
                            ParseField(reader, Cache[CurrentAssembly].IdToTypes[typeId], tObj);
                            break;
                        case XmlNodeType.EndElement:
                            endReached = true;
                            break;
                        default:
                            throw new UnexpectedTokenException(reader.NodeType, "type");
                    }
                }
                // The loop stops at the first EndElement, which must close this object's own
                // element.
                if (!typeId.Equals(reader.Name))
                {
                    throw new ArgumentException(typeId + " type was closed by " + reader.Name);
                }
                // Moving past the end tag lets the caller continue at the next sibling or at its
                // parent's end tag.
                reader.Read();
                reader.MoveToContent();
                return tObj;
            }
        }

        IDeserializer<TBaseType, XmlReader> IDeserializer<TBaseType, XmlReader>.LoadAssembly(Assembly asm)
        {
            var res = LoadAssemblyBase(asm);
            return res as GTXmlDeserializer<TBaseType>;
        }

        #region inner deserializing procedures
        /// <summary>
        /// Expects the reader on a field's start element. It resolves the field by element name
        /// within the declaring type's cached field map and assigns the value through reflection.
        /// </summary>
        private void ParseField(XmlReader reader, Type type, TBaseType instance)
        {
            // This function parses a field element, it is type safe when the assignment in DeserializeInnerField works correctly
            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new NotSupportedException("Invalid State");
            }

            var fieldId = reader.Name;

            if (!Cache[CurrentAssembly].TypeFields[type].ContainsKey(fieldId))
            {
                throw new InvalidXmlFieldIdException("The field ID " + fieldId + " was not recognized as a deserializable field in " + type + "!\n" +
                    "Available fields: " + string.Join(",", Cache[CurrentAssembly].TypeFields[type].Keys));
            }

            var fieldInfo = Cache[CurrentAssembly].TypeFields[type][fieldId];

            // A self-closing field element such as <Bar/> assigns null to the field and moves on
            // to the next sibling.
            if (reader.IsEmptyElement)
            {
                fieldInfo.SetValue(instance, null);

                reader.Read();
                reader.MoveToContent();
                return;
            }


            var nt = reader.MoveToContent();
            switch (nt)
            {
                case XmlNodeType.Element:
                    {
                        // DeserializeInnerField receives the reader still on the field's start tag
                        // and reads through the field's closing tag.
                        var deserializedType = DeserializeInnerField(reader, fieldInfo.FieldType);

                        fieldInfo.SetValue(instance, deserializedType);
                        return;
                    }

                case XmlNodeType.EndElement:
                    if (!fieldId.Equals(reader.Name))
                    {
                        throw new ArgumentException($"XML <{fieldId}> element was closed by </{reader.Name}> EndElement");
                    }

                    return;
                default:
                    throw new ArgumentException("Unsupported inside a field: " + reader.NodeType.ToString());
            }
        }

        private object DeserializeInnerField(XmlReader reader, Type type)
        {
            // The field element's name is captured now, because later steps must verify that the
            // same element is closed after its content.
            var currentFieldType = reader.Name;

            if (reader.IsEmptyElement)
            {
                reader.Read();

                return null!;
            }

            // Nullable<T> is unwrapped before the reader moves, so an int? field recurses with int
            // on the same start tag.
            if (Nullable.GetUnderlyingType(type) != null) // Type is nullable
            {
                return DeserializeInnerField(reader, Nullable.GetUnderlyingType(type)!);
            }

            // Steps inside the field: for <Count>5</Count> the reader is now on the text "5"; for
            // <Name></Name> it is on the end tag.
            reader.Read();

            reader.MoveToContent();

            // With no text node, contentString is "": a string field then gets "", while numeric
            // and bool conversions of "" throw.
            if (TryDeserializeBaseType(out var contentString, type, reader))
            {
                object content;
                // nint and nuint are parsed directly because they do not implement IConvertible,
                // which Convert.ChangeType relies on.
                if (type == typeof(nuint))
                {
                    content = UIntPtr.Parse(contentString);
                }
                else if (type == typeof(nint))
                {
                    content = IntPtr.Parse(contentString);
                }
                else
                {
                    // Convert.ChangeType without a format provider converts with the current
                    // culture, so the decimal separator in float and double text follows it.
                    content = Convert.ChangeType(contentString, type);
                }

                ExpectEndElement(reader, currentFieldType);


                return content!; // Cannot be null, compiler is dumb / cannot assure that TryParseBaseType enters if branch
            }

            if (TryDeserializeEnumType(out var enumVal, type, reader))
            {
                ExpectEndElement(reader, currentFieldType);
                return enumVal;
            }

            // No ExpectEndElement follows here, because TryDeserializeAsICustomXmlSerialize checks
            // and consumes the field's end tag itself.
            if (TryDeserializeAsICustomXmlSerialize(out var customSerializeValue, reader, currentFieldType, type))
            {
                return customSerializeValue;
            }

            // Inherited attributes count, so a class whose base carries GTXmlType is also handled
            // as a custom class.
            var customAttribs = type.GetCustomAttributes(typeof(GTXmlType), true);
            if (customAttribs.Length != 0) // Is a custom class
            {
                CheckTypeAnnotOnlyOnce(customAttribs, type, nameof(GTXmlType));

                var serObj = DeserializeWithGTXmlDeserializer(type, reader, currentFieldType);
                return serObj;
            }
            else if (DeserializeWithCustomDeserializer(reader, type) is { } cDeserialized)
            {
                // Reached only when a registered serializer produced a non-null value; the field's
                // own end tag still has to follow.
                ExpectEndElement(reader, currentFieldType);

                return cDeserialized;
            }
            else // Result was null, treat as struct!
            {
                // With no serializer, or a null result, the content is read as a nested typed
                // element, for example <Pos><Point>...</Point></Pos>.
                return DeserializeWithGTXmlDeserializer(type, reader, currentFieldType);
            }
        }


        /// <summary>
        /// The generic argument is only known at runtime, so a GTXmlDeserializer for the field type
        /// is created and driven through reflection. It reads the inner typed element, and the
        /// outer field's end tag is then verified here.
        /// </summary>
        private object DeserializeWithGTXmlDeserializer(Type type, XmlReader reader, string expectedEndElement)
        {
            var gtDeserializerType = typeof(GTXmlDeserializer<>).MakeGenericType(type);

            dynamic? gtDeserializerObj = Activator.CreateInstance(gtDeserializerType);

            if (gtDeserializerObj == null)
            {
                throw new NotSupportedException("Could not instantiate " + gtDeserializerType);
            }

            MethodInfo loadAssemblyMethod = gtDeserializerObj.GetType().GetMethod("LoadAssembly", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(Assembly) }, null);

            // The nested deserializer is loaded with the assembly that declares the field type,
            // which may differ from CurrentAssembly.
            loadAssemblyMethod.Invoke(gtDeserializerObj, new object?[] { Assembly.GetAssembly(type) });

            MethodInfo readObjectMethod = gtDeserializerObj.GetType().GetMethod("ReadObject", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(XmlReader) }, null);

            object result;

            try
            {
                // Reflection wraps any exception thrown by ReadObject in
                // TargetInvocationException; rethrowing the inner one gives callers the original
                // exception type.
                result = readObjectMethod.Invoke(gtDeserializerObj, new object[] { reader });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException!;
            }

            reader.MoveToContent();
            ExpectEndElement(reader, expectedEndElement);


            return result;
        }

        /// <summary>
        /// Returns false, without moving the reader, when the type does not implement
        /// ICustomXmlSerialize. Otherwise it returns true, with a null result for nil elements.
        /// </summary>
        internal bool TryDeserializeAsICustomXmlSerialize([NotNullWhen(true)] out ICustomXmlSerialize? result, XmlReader reader, string expectedEndElement, Type dynamicType)
        {
            if (typeof(ICustomXmlSerialize).IsAssignableFrom(dynamicType))
            {
                // We are dealing with a custom serializable class.
                if (IsNil(reader))
                {
                    // Trace for a field <Val><Custom xsi:nil="true"/></Val>: the name is "Custom"
                    // and the element is empty, so Read lands on </Val>; the names differ, so
                    // </Val> is consumed. At the root, the two names match and only MoveToContent
                    // runs.
                    var nilElementName = reader.Name;
                    var nilIsEmpty = reader.IsEmptyElement;
                    reader.Read();
                    if (!nilIsEmpty)
                    {
                        ExpectEndElement(reader, nilElementName);
                    }
                    if (nilElementName != expectedEndElement)
                    {
                        ExpectEndElement(reader, expectedEndElement);
                    }
                    else
                    {
                        reader.MoveToContent();
                    }
                    // Set the result to null!
                    result = null;
                    return true;
                }

                // Create instance of Type through empty constructor
                var constructor = dynamicType.GetConstructor(Type.EmptyTypes)!;
                // GetConstructor(Type.EmptyTypes) finds only public parameterless constructors,
                // unlike the lookup in ReadObject.
                result = (constructor.Invoke(null) as ICustomXmlSerialize)!;

                result.CustomDeserializeFromXml(reader);
                // The end tag named expectedEndElement must come right after whatever
                // CustomDeserializeFromXml consumed; otherwise ExpectEndElement throws.
                ExpectEndElement(reader, expectedEndElement);


                return true;
            }

            result = null;
            return false;
        }

        internal bool TryDeserializeBaseType(out string content, Type staticType, XmlReader reader)
        {
            // Only these twelve types are read as plain text; others such as byte, char or decimal
            // go on to the later branches.
            if (staticType == typeof(string) ||
            staticType == typeof(int) ||
            staticType == typeof(uint) ||
            staticType == typeof(nint) ||
            staticType == typeof(float) ||
            staticType == typeof(double) ||
            staticType == typeof(bool) ||
            staticType == typeof(ulong) ||
            staticType == typeof(long) ||
            staticType == typeof(nuint) ||
            staticType == typeof(short) ||
            staticType == typeof(ushort))
            {
                if (reader.NodeType == XmlNodeType.Text)
                {
                    content = reader.Value;
                    // Reading past the text leaves the reader on the field's end tag for the
                    // caller to verify.
                    reader.Read();
                    return true;
                }
                else
                {
                    // Returns true with an empty string when the element has no text, so the
                    // caller still runs the conversion and the end-tag check.
                    content = "";
                    return true;
                }
            }

            content = "";
            return false;
        }

        /// <summary>
        /// Used for enums that have no cache entry: Enum.TryParse accepts a member name or a
        /// numeric string, for example "Red" or "2", and any other text throws
        /// MalformedXmlException.
        /// </summary>
        internal bool TryDeserializeUnsupportedEnumType(out object content, Type staticType, XmlReader reader)
        {
            if (!Enum.TryParse(staticType, reader.Value, out var val))
            {
                throw new MalformedXmlException("Invalid value in unsupported enum: " + reader.Value);
            }

            content = val;
            reader.Read();
            return true;
        }

        internal bool TryDeserializeEnumType(out object content, Type staticType, XmlReader reader)
        {
            if (staticType.IsEnum)
            {
                // An enum element without text, such as <Color></Color>, throws here because the
                // reader sits on the end tag.
                if (reader.NodeType != XmlNodeType.Text)
                {
                    throw new ArgumentException($"Expected Text in Enum Element, got {reader.NodeType}");
                }

                if (!Cache[CurrentAssembly].TypeFields.TryGetValue(staticType, out var enumFields))
                {
                    return TryDeserializeUnsupportedEnumType(out content, staticType, reader);
                }

                // Cached enum text is an XML id mapped to a member's FieldInfo, so the XML text
                // can differ from the C# name: "r" mapped to Red parses as Red.
                if (!enumFields.TryGetValue(reader.Value, out var enumValue))
                {
                    throw new ArgumentException("The value " + reader.Value + " is not a valid enum value for " + staticType.Name);
                }
                try
                {
                    content = Enum.Parse(staticType, enumValue.Name);
                    reader.Read();
                    return true;
                }
                catch (ArgumentException e)
                {
                    throw new NotImplementedException("Not an enum value in " + staticType.Name + ": " + enumValue.Name, e);
                }
            }
            else
            {
                content = null!;
                return false;
            }
        }

        /// <summary>
        /// Tries to use the stored custom serializer to deserialize the following nodes into a type. If the type was not found or the custom deserializer
        /// returned NIL, this method returns null!
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        private object? DeserializeWithCustomDeserializer(XmlReader reader, Type type)
        {
            // A null lookup result means no custom serializer exists for the type; the caller then
            // falls back to nested deserialization.
            dynamic? customDeserializerObj = GetSerializerForType(type);

            if (customDeserializerObj == null)
            {
                return default;
            }

            try
            {
                // Deserialize is looked up by name on the serializer's runtime type and invoked
                // with the reader as its only argument.
                MethodInfo? deserializerMethod = ((object)customDeserializerObj).GetType().GetMethod("Deserialize");

                if (deserializerMethod == null)
                {
                    return ThrowMissingMethod("Deserialize", ((object)customDeserializerObj).GetType());
                }

                dynamic res = deserializerMethod.Invoke(customDeserializerObj, new object[] { reader })!;

                // Boxed primitives such as int are rejected. Primitive field types are expected to
                // be handled by TryDeserializeBaseType instead.
                if (res != null && res.GetType().IsPrimitive)
                {
                    throw new NotImplementedException($"Primitive Type {res.GetType()} cannot be returned" + $" by the Deserialize method of {customDeserializerObj.GetType()}!");
                }

                reader.MoveToContent();
                return res;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException e)
            {
                return ThrowMissingMethod("Deserialize", customDeserializerObj.GetType(), e);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        /// <summary>
        /// DoesNotReturn together with the object return type lets callers write "return
        /// ThrowMissingMethod(...)" where a value is required.
        /// </summary>
        [DoesNotReturn]
        private static object ThrowMissingMethod(string methodName, Type type, Exception? inner = null)
            => throw new Exceptions.MissingMethodException(type, methodName, inner);

        /// <summary>
        /// Accepts either an EndElement or an empty element with the expected name, then consumes
        /// it. With expected "Val", &lt;/Val&gt; passes and &lt;/Other&gt; throws IOException.
        /// </summary>
        private static void ExpectEndElement(XmlReader reader, string expectedEndElement)
        {
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.EndElement && !reader.IsEmptyElement)
            {
                throw new IOException($"Expected End Element of {expectedEndElement}, got {reader.NodeType} {reader.Name}");
            }
            else if (reader.Name != expectedEndElement)
            {
                throw new IOException("XML Element " + expectedEndElement + " was closed by " + reader.Name);
            }
            reader.Read();
        }

        internal static bool IsNil(XmlReader xmlReader)
        {
            // The attribute is matched by its literal qualified name "xsi:nil", and only the exact
            // value "true" counts as nil; "1" does not.
            var nilAttribute = xmlReader.GetAttribute("xsi:nil");
            return (xmlReader.AttributeCount > 0 && nilAttribute == "true");
        }
        #endregion

        
        /// <summary>
        /// Use the Load Assembly method to set the base assembly of the serializer and determine all allowed types etc.
        /// For each deserializer instance, this method has to be called at least once, before the ReadObject type method can be called
        /// </summary>
        /// <param name="assembly">The assembly where all classes to instantiate are located</param>
        /// <returns></returns>
        public override GTXmlDeserializer<TBaseType> LoadAssembly(Assembly assembly)
        {
            // Returning the deserializer typed as itself allows chaining, as in
            // LoadAssembly(asm).ReadObject(reader).
            var baseRes = LoadAssemblyBase(assembly);

            return baseRes as GTXmlDeserializer<TBaseType>;
        }

    }
}
