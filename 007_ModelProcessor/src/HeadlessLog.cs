/*
 * Forwards each log line to the NLog logger named HeadlessLog, mapping every LogTree level to the
 * NLog level of the same name.
 */
using LogTree;

using NLog;

using LogLevel = LogTree.LogLevel;

#pragma warning disable CS1591

namespace ModelProcessor;

public sealed class HeadlessLog : ForwardLog
{
	public HeadlessLog()
	{
		Logger = NLog.LogManager.GetLogger("HeadlessLog");
	}

	private ILogger Logger { get; }

	protected override void Log(LogLevel level, string line)
	{
		// A level outside the six mapped ones throws instead of being logged.
		Logger.Log(
			level switch
			{
				LogLevel.Trace => NLog.LogLevel.Trace,
				LogLevel.Debug => NLog.LogLevel.Debug,
				LogLevel.Info => NLog.LogLevel.Info,
				LogLevel.Warn => NLog.LogLevel.Warn,
				LogLevel.Error => NLog.LogLevel.Error,
				LogLevel.Fatal => NLog.LogLevel.Fatal,
				_ => throw new ArgumentOutOfRangeException(nameof(level), level, null),
			}, line);
	}
}
