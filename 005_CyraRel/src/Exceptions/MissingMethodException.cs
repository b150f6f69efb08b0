/*
 * A NotSupportedException reporting that a type has no method with a given name. The message uses
 * the type's short name, and the failure that caused it is kept as the inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class MissingMethodException : NotSupportedException {
    private const string MESSAGE_TEMPLATE = "Type {0} did not contain a method with name {1}!";

    public MissingMethodException (Type classType , string methodName , Exception innerException) : base ( string.Format ( MESSAGE_TEMPLATE , classType.Name , methodName ) , innerException ) {
    }

    protected MissingMethodException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
