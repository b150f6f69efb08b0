/*
 * Two positions, Beginning = 0 and End = 1; this enum has no GTXml attributes.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.AddModelRelationsTask;

public enum RelationAppendTo
{
    Beginning,
    End
}
