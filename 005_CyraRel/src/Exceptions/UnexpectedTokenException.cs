/*
 * An IOException for an XML node of the wrong kind. For example, ("Element", "Color") gives
 * "Unexpected Token inside of a Color: Element".
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace CyraRel.Exceptions;

[Serializable]
public class UnexpectedTokenException : IOException {
    protected UnexpectedTokenException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }

    public UnexpectedTokenException (XmlNodeType tokenType , string parentContext) : base ( $"Unexpected Token inside of a {parentContext}: {tokenType}" ) {
    }
}
