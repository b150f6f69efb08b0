/*
 * Raised when an enum member lacks a GTXmlEnumValue attribute. The message shows the enum's short
 * name and the offending value formatted with string.Format, which is normally the member's name.
 * It supports runtime serialization.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class MissingEnumValueAttributeException : NotSupportedException {
    private const string messagetemplate =
        "The enum {0} does not have a GTXmlEnumValue attribute at the enum property {1} and is currently not supported by CyraRel";

    public MissingEnumValueAttributeException (MemberInfo enumName , object enumValue) : base ( string.Format ( messagetemplate , enumName.Name , enumValue ) ) {
    }

    protected MissingEnumValueAttributeException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
