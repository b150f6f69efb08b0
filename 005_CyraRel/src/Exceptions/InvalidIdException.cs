/*
 * Base ArgumentException for identifier errors, used by both of the type-ID exceptions. It passes
 * the message through unchanged and provides a protected constructor for runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class InvalidIdException : ArgumentException {
    public InvalidIdException (string message) : base ( message ) {
    }

    protected InvalidIdException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
