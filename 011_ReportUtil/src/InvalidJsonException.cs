namespace ReportUtil;

/// <summary>
/// Exception thrown when JSON input is invalid
/// </summary>
public class InvalidJsonException (string message, Exception? innerException) : IOException(message, innerException) {
	/// <summary>
	/// Parameterless form passes an empty message and no inner exception.
	/// </summary>
	public InvalidJsonException() : this("", null) { }
	/// <summary>
	/// Null message is forwarded with the null-forgiving operator to the primary constructor.
	/// </summary>
	public InvalidJsonException(string? message) : this(message!, null) { }
}
