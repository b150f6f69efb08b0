/*
 * An InvalidCastException that carries the expected type, the actual type and the original cast
 * error. Its message is built from these properties each time it is read, so later changes to them
 * are reflected.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class UnexpectedTypeException : InvalidCastException {
    private const string MSG = "Unexpected Type! Expected {0}, got {1}\nException: {2}";

    public Type? Actual { get; set; }

    public InvalidCastException? Inner { get; set; }

    public Type? Expected { get; set; }

    public UnexpectedTypeException (Type expected , Type actual , InvalidCastException inner) {
        Actual   = actual;
        Inner    = inner;
        Expected = expected;
    }

    /// <summary>
    /// After deserialization the three properties are null, so Message formats with empty
    /// placeholders.
    /// </summary>
    protected UnexpectedTypeException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
        Actual   = null;
        Inner    = null;
        Expected = null;
    }

    public override string Message => string.Format ( MSG , Expected , Actual , Inner );
}
