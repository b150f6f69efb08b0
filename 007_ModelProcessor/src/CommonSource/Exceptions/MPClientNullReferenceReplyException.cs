using System;

namespace ModelProcessor.CommonSource.Exceptions;

/// <summary>
/// Indicates that a message could not be sent, or that no acknowledgment was received before the timeout period expired.
/// </summary>
class MPClientNullReferenceReplyException : Exception
{
    internal MPClientNullReferenceReplyException(string message) : base(message) { }

    /// <summary>
    /// Default text used when no specific message is given.
    /// </summary>
    internal MPClientNullReferenceReplyException() : base("Failed to receive response.") { }
}
