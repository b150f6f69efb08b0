/*
 * Severity levels for log lines, from least to most severe.
 */
namespace LogTree {
	public enum LogLevel {
		Trace,
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}
}
