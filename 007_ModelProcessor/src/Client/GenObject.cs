/*
 * Wraps a non-null NativeGenObject protobuf message as an IGenericObject whose type name is always
 * the fixed string "GenObject".
 */
using Google.Protobuf;
using System;

namespace ModelProcessor.Client
{
    class GenObject : IGenericObject
    {
        internal GenObject(MPClient.NativeGenObject protoObj)
        {
            NativeGenObject = protoObj ?? throw new ArgumentNullException(nameof(protoObj), "Parameter cannot be null.");
        }

        public string GetTypeName()
        {
            return "GenObject";
        }
        public MPClient.NativeGenObject NativeGenObject { get; set; }
    }
}
