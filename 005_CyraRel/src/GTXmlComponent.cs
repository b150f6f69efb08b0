/*
 * Writer-side and reader-side contracts over disposable writer and reader types. LoadAssembly
 * returns the interface itself, so calls can be chained.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CyraRel;

public interface ISerializer<T, TWriter> where TWriter : IDisposable
{
    void WriteObject(TWriter writer, T instance);
    ISerializer<T, TWriter> LoadAssembly(Assembly asm);
}

public interface IDeserializer<T, TReader> where TReader : IDisposable
{
    T? ReadObject(TReader reader);
    IDeserializer<T, TReader> LoadAssembly(Assembly asm);
}
