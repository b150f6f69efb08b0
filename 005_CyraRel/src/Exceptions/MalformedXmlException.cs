/*
 * IOException that the serializers throw when content does not match the expected format. Every
 * message is prefixed with "Malformed XML File: ".
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class MalformedXmlException : IOException {
    protected MalformedXmlException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }

    public MalformedXmlException (string errorMessage) : base ( "Malformed XML File: " + errorMessage ) {
    }
}
