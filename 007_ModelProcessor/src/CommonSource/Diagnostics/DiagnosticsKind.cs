using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.Diagnostics;

/// <summary>
/// An enumeration containing possible log outputs.
/// </summary>
public enum DiagnosticsKind
{
    /// <summary>
    /// Not serialized; the XML attribute namespace is imported but not applied here.
    /// </summary>
    Info, 
    Warning, 
    Error
}
