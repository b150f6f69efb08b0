/*
 * Thrown when an operation needs an assembly that has not been loaded yet. The message names the
 * loading method to call. For example, passing "LoadAssembly" produces "...by calling
 * LoadAssembly()". The protected constructor supports runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class AssemblyNotLoadedException : InvalidOperationException {
    private const string messagetemplate = "The assembly has not been loaded! Please load the assembly by calling {0}()";

    public AssemblyNotLoadedException (string loadMethodName) : base ( string.Format ( messagetemplate , loadMethodName ) ) {
    }

    protected AssemblyNotLoadedException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
    }
}
