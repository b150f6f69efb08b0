/*
 * Reports the executed object's type, its chain position and whether the run completed; all three
 * must be set when the record is created.
 */
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Client
{
    public record ExecutionResult
    {

        public required MPClient.NativeGenObject.Types.ObjectType ExecutedObjectType { get; init; }
        public required MPClient.NativeGenObject.Types.ObjectChain ExecutedObjectPosition { get; init; }
        public required bool CompleteRun { get; init; }

    }
}
