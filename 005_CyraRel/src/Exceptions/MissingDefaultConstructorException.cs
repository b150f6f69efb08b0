/*
 * Raised for a class with no parameterless constructor. The message uses MemberInfo.Name, so a
 * type appears by its short name without its namespace. It is a NotSupportedException and supports
 * runtime serialization.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class MissingDefaultConstructorException : NotSupportedException {
    private const string MESSAGE_TEMPLATE =
        "The class {0} does not have a parameterless constructor and is therefore currently not supported by CyraRel";

    public MissingDefaultConstructorException (MemberInfo classType) : base ( string.Format ( MESSAGE_TEMPLATE , classType.Name ) ) {
    }

    protected MissingDefaultConstructorException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
