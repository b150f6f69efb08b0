/*
 * Internal exception with the three usual constructors: no arguments, a message, or a message
 * wrapping an inner exception.
 */
using System;

namespace ModelProcessor.Client
{
    internal class GenericObjectBuildException : Exception
    {
        internal GenericObjectBuildException() : base() { }
        internal GenericObjectBuildException(string msg) : base(msg) { }
        internal GenericObjectBuildException(string message, System.Exception inner) : base(message, inner) { }
    }
}
