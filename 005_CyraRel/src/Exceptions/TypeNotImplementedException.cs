/*
 * A NotImplementedException that records which type lacked support. The message embeds the type's
 * full ToString form.
 */
using System;

namespace CyraRel.Exceptions;

internal class TypeNotImplementedException : NotImplementedException {
    private readonly Type _getNotImplementedType;

    public Type getNotImplementedType => _getNotImplementedType;

    public TypeNotImplementedException (Type type , string message) : base ( $"Not implemented for type {type} - {message}" ) {
        _getNotImplementedType = type;
    }
}
