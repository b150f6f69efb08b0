using System;
using System.IO;
using CyraRel;

namespace ModelProcessor.CommonSource.SerializerFactories;

/// <summary>
/// An ISerializerFactory provides TWriter and XmlSerializers that are connected to them.
/// This interface for example can be used to resolve output stream writer objects for
/// different serialization libraries at runtime. 
/// </summary>
public interface ISerializerFactory<TWriter>
    where TWriter : IDisposable
{
    /// <summary>
    /// The serializer writes to writers obtained from GetWriter.
    /// </summary>
    public ISerializer<T, TWriter> GetSerializer<T>();

    /// <summary>
    /// The caller owns the returned writer and must dispose it, which the IDisposable constraint
    /// requires.
    /// </summary>
    public TWriter GetWriter(Stream output);
}
