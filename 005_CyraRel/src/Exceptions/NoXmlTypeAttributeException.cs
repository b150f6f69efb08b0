/*
 * Raised when a type being handled has no GTXmlType attribute. The message shows the type's short
 * name from MemberInfo.Name. It supports runtime serialization through the protected constructor.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class NoXmlTypeAttributeException : NotSupportedException {
    private const string messagetemplate =
        "The type {0} does not have a GTXmlType attribute and is currently not supported by CyraRel";

    public NoXmlTypeAttributeException (MemberInfo unsupportedType) : base ( string.Format ( messagetemplate , unsupportedType.Name ) ) {
    }

    protected NoXmlTypeAttributeException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
