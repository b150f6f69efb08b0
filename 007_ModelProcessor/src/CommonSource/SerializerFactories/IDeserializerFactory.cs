using System;
using System.IO;
using CyraRel;

namespace ModelProcessor.CommonSource.SerializerFactories;

/// <summary>
/// An IDeserializerFactory provides TReader and XmlDeserializers that are connected to them.
/// This interface for example can be used to resolve input stream reader objects for
/// different serialization libraries at runtime.
/// </summary>
/// <typeparam name="TReader">The reader type that is created for an input stream.</typeparam>
public interface IDeserializerFactory<TReader>
    where TReader : IDisposable
{
    /// <summary>
    /// The deserializer reads from readers obtained from GetReader.
    /// </summary>
    public IDeserializer<T, TReader> GetDeserializer<T>();
    
    /// <summary>
    /// The caller owns the returned reader and must dispose it.
    /// </summary>
    public TReader GetReader(Stream input);
}
