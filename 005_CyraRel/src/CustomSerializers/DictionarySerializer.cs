/*
 * Writes a Dictionary<K,V> as a run of DictEntry elements, each holding a DictKey element and then
 * a DictValue element, and reads that layout back into an IDictionary. On both sides, the per-type
 * key and value helpers are created lazily on the first entry and reused for every later entry.
 * Reading expects the reader to be inside the dictionary's own element and consumes entries until
 * it reaches that element's closing tag. It leaves the closing tag unread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using CyraRel.Attributes;
using CyraRel.Interfaces;

namespace CyraRel.CustomSerializers;

[GTXmlCustomSerializer(typeof(Dictionary<,>))]
internal class DictionarySerializer<K, V> : IGTXmlSupportedType<Dictionary<K, V>> {
    public const string DICTIONARY_ENTRY_NAME = "DictEntry";
    public const string DICTIONARY_KEY_NAME   = "DictKey";
    public const string DICTIONARY_VALUE_NAME = "DictValue";

    internal void
        SerializeGeneral (XmlWriter writer, IEnumerable<KeyValuePair<K, V>> dict) {
        // These stay null for an empty dictionary, so nothing is constructed unless at least one
        // pair is written.
        CyraRel<K>? keySerializer = null;
        CyraRel<V>? valSerializer = null;

        bool hasElements = false;
        foreach (var pair in dict) {
            hasElements = true;
            writer.WriteStartElement (DICTIONARY_ENTRY_NAME);

            keySerializer ??= new CyraRel<K> ();
            WriteOneSideOfPair ( DICTIONARY_KEY_NAME , pair.Key , keySerializer , writer );

            valSerializer ??= new CyraRel<V> ();
            WriteOneSideOfPair ( DICTIONARY_VALUE_NAME , pair.Value , valSerializer , writer );

            writer.WriteEndElement ();
        }


        // With no entries, the single space still gives the caller's enclosing element content, so
        // XmlWriter will not collapse it into a self-closing tag.
        if (!hasElements)
            writer.WriteWhitespace (" ");
    }

    public void Serialize (XmlWriter writer , Dictionary<K , V> element) {
        SerializeGeneral ( writer , element );
    }

    /// <summary>
    /// Wraps one key or value in its tag. A value that the runtime type can write as a base-type
    /// string (via ToString) is written that way. Anything else is written as a full object after
    /// the assembly of its runtime type is loaded. Null falls back to the declared type X.
    /// </summary>
    private static void WriteOneSideOfPair<X> (string tag , X elem , CyraRel<X> serializer , XmlWriter writer) {
        writer.WriteStartElement ( tag );
        if (typeof( X ) == typeof( string ) && Equals ( elem , default( X ) )) {
            serializer.WriteNil ( writer );
        }

        // try serializing as if elem were simply the base type it's derived from, if it's a special string value
        if (serializer.TrySerializeFieldWithBaseType ( writer , ( elem as object )?.GetType () ?? typeof( X ) ,
                                                       () => elem?.ToString () )) {
            writer.WriteEndElement ();
            return;
        }

        serializer.LoadAssembly ( Assembly.GetAssembly ( ( elem as object )?.GetType () ?? typeof( X ) ) );
        serializer.WriteObject ( writer , elem );
        writer.WriteEndElement ();
    }

    public Dictionary<K , V> Deserialize (XmlReader reader) {
        return DeserializeGeneral ( reader , new Dictionary<K , V> () );
    }

    /// <summary>
    /// Reads one DictKey or DictValue element and leaves the reader on the next content node after
    /// its closing tag. The deserializer is passed by ref so the first call creates it and later
    /// entries reuse it. For example, with K=int, &lt;DictKey&gt;42&lt;/DictKey&gt; yields the
    /// string "42", which is converted to 42.
    /// </summary>
    private static TValue DeserializePart<TValue> (XmlReader reader , string expectedElement , ref GTXmlDeserializer<TValue>? deserializer) {
        if (reader.NodeType != XmlNodeType.Element) {
            throw new ArgumentException ( "Expected Element at start of container!" );
        }

        if (reader.Name != expectedElement) {
            throw new ArgumentException ( "Unexpected Element in dictionary: " + reader.Name + " - Expected: " +
                                          expectedElement );
        }


        if (deserializer == null) {
            deserializer = new GTXmlDeserializer<TValue> ();
            deserializer.LoadAssembly ( Assembly.GetAssembly ( typeof( TValue ) )! );
        }

        // The nil flag has to be read while the reader is still on the start tag, because the Read
        // calls below move past its attributes.
        bool isNil = GTXmlDeserializer<V>.IsNil ( reader );

        // An empty element such as <DictValue/> has no end tag to consume. It gives "" for string
        // and the default for other types, unless it is a string marked nil, which gives null.
        if (reader.IsEmptyElement) {
            var result = typeof( string ) == typeof( TValue ) ? ( TValue )Convert.ChangeType ( "" , typeof( string ) ) : default;
            reader.Read ();
            reader.MoveToContent ();
            if (typeof( string ) == typeof( TValue ) && isNil)
                result = default;
            return result;
        }

        reader.Read ();
        reader.MoveToContent ();

        TValue value;
        // Readers are tried in order: plain base values (converted from their string form), then
        // enums, then full objects through ReadObject.
        if (deserializer.TryDeserializeBaseType ( out string res , typeof( TValue ) , reader )) {
            // if it's a base val, we can get the value as string and just convert it later
            value = ( TValue )Convert.ChangeType ( res , typeof( TValue ) );
        } else if (deserializer.TryDeserializeEnumType (out object? enumResult, typeof(TValue), reader)) {
            value = (TValue)enumResult;
        } else {
            value = deserializer.ReadObject ( reader );
        }

        // add a little safety check that the element is closed now for some reason
        if (reader.MoveToContent () != XmlNodeType.EndElement) {
            throw new ArgumentException (
                $"Expected a closing {expectedElement} element, found {reader.NodeType}" );
        }

        reader.Read ();
        reader.MoveToContent ();

        if (typeof( string ) == typeof( TValue ) && isNil)
            value = default;
        return value;
    }

    /// <summary>
    /// Entries are added in document order, key first and then value. When the instance is a
    /// Dictionary, a repeated key makes Add throw. The reader ends on the container's EndElement.
    /// </summary>
    protected TDict DeserializeGeneral<TDict> (XmlReader reader , TDict instance) where TDict : IDictionary<K , V> {
        GTXmlDeserializer<K>? keyDeserializer = null;
        GTXmlDeserializer<V>? valDeserializer = null;

        while (reader.MoveToContent () != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                throw new ArgumentException ( "Expected element at start of dictionary entry!" );
            }

            if (reader.Name != DICTIONARY_ENTRY_NAME) {
                throw new ArgumentException (
                    "Unexpected entry in dictionary: " + reader.Name + " - Expected: DictEntry" );
            }

            // Steps from the DictEntry start tag to its first child, which must be the DictKey
            // element.
            reader.Read ();
            reader.MoveToContent ();

            K keyVal = DeserializePart<K> ( reader , DICTIONARY_KEY_NAME , ref keyDeserializer );
            V valVal = DeserializePart<V> ( reader , DICTIONARY_VALUE_NAME , ref valDeserializer );

            instance.Add ( keyVal , valVal );


            // add a little safety check that the element is closed now for some reason
            if (reader.MoveToContent () != XmlNodeType.EndElement) {
                throw new ArgumentException (
                    $"Expected a closing {DICTIONARY_ENTRY_NAME} element, found {reader.NodeType}" );
            }

            reader.Read ();
            reader.MoveToContent ();
        }

        return instance;
    }
}
