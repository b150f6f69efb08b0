/*
 * A Log that builds no tree and instead hands each line to the subclass's Log method. A leading
 * bracketed level word such as "[Warn]" is stripped off and used as the level, and every other
 * line is sent as Info.
 */
using System;

namespace LogTree {
	public abstract class ForwardLog : Log {
		protected abstract void Log(LogLevel level, string line);
		public override void LogLine(string line, LogLevel inferredLevel = LogLevel.Info, string inferredPath = "") {
			// Splitting at the first space only, so "[Error] a b" gives "[Error]" and "a b".
			var parts = line.Trim().Split(new char[] { ' ' }, 2);
			LogLevel? level = null;

			if(parts.Length > 1) {
				level = parts[0].ToLogLevel();
			}

			if(level == null) {
				// Rejoining with one space rebuilds the trimmed line, so a line without a
				// recognised level is passed through unchanged.
				Log(LogLevel.Info, string.Join(' ', parts));
				return;
			}
			Log(level.Value, parts[1]);
		}

		public override void Conclude() {
		}

		protected ForwardLog() {
			
		}
	}
}
