/*
 * Static reflection and XML setup helpers. Member collection walks a class and its base classes
 * one level at a time. Field lookup by name walks the same way, so private fields declared on base
 * classes are found too. The two factories create readers and writers with fixed settings. On the
 * reader side, the xsi prefix is pre-bound so nil markers resolve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace CyraRel;

public static class XmlHelper {
    private static readonly MemberFilter AllMemberFilter = (_, _) => true;

    /// <summary>
    /// Returns the declared instance fields and properties of every class from the given type up
    /// to, but not including, object. The most-derived class comes first. DeclaredOnly stops a base
    /// member being listed again through a subclass. Structs, interfaces, null and object itself
    /// give an empty sequence.
    /// </summary>
    public static IEnumerable<MemberInfo> GetAllFieldsOrProperties (Type? type) {
        if (type == null || type == typeof(object) || !type.IsClass || type.IsInterface)
            return Enumerable.Empty<MemberInfo> ();

        IEnumerable<MemberInfo> baseMembers      = GetAllFieldsOrProperties ( type.BaseType );
        IEnumerable<MemberInfo> interfaceMembers = type.GetInterfaces ().SelectMany ( GetAllFieldsOrProperties );

        return type.FindMembers ( MemberTypes.Field | MemberTypes.Property ,
                                  BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public |
                                  BindingFlags.NonPublic ,
                                  AllMemberFilter , null )
                   .Concat ( baseMembers )
                   .Concat ( interfaceMembers );
    }

    public static IEnumerable<FieldInfo> GetAllFields (Type type) {
        return GetAllFieldsOrProperties ( type )
               .Where ( prop => prop.MemberType == MemberTypes.Field )
               .Select ( prop => ( FieldInfo )prop );
    }

    /// <summary>
    /// Searches the given class first and then each base class in turn, returning the first field
    /// with a matching name, or null. The walk is needed because GetField on a derived type does
    /// not return private fields declared in a base class.
    /// </summary>
    public static FieldInfo? GetAllFieldInfo (Type? type , string name) {
        if (type == null || type == typeof(object) || !type.IsClass || type.IsInterface)
            return null;

        FieldInfo? field = type.GetField ( name , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
        if (field != null)
            return field;

        return GetAllFieldInfo ( type.BaseType , name );
    }

    public static XmlReader CreateXmlReader (Stream input) {
        // The name table is shared with the namespace manager so that both resolve names against
        // the same atoms.
        XmlReaderSettings settings = new XmlReaderSettings { NameTable = new NameTable () };
        XmlNamespaceManager namespaceManager = new XmlNamespaceManager ( settings.NameTable );
        // Pre-binding xsi to the XML Schema instance namespace lets xsi-prefixed attributes
        // resolve even in documents that never declare the prefix.
        namespaceManager.AddNamespace ( "xsi" ,
                                        new Uri ( new Uri ( new Uri ( "http://www.w3.org" ) , "2001/" ) ,
                                                  "XMLSchema-instance" ).AbsoluteUri );
        XmlParserContext context = new XmlParserContext ( null , namespaceManager , null , XmlSpace.Default );
        return XmlReader.Create ( input , settings , context );
    }

    /// <summary>
    /// Output is indented with one space per level, puts each attribute on its own line and is
    /// encoded as UTF-8. NewLineHandling.Replace normalizes newlines inside content.
    /// </summary>
    public static XmlWriter CreateXmlWriter (Stream output) {
        XmlWriterSettings settings = new XmlWriterSettings ();
        settings.Indent              = true;
        settings.IndentChars         = " ";
        settings.NewLineOnAttributes = true;
        settings.Encoding            = Encoding.UTF8;
        settings.NewLineHandling     = NewLineHandling.Replace;
        return XmlWriter.Create ( output , settings );
    }
}
