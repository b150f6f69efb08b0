/*
 * Parses log text. ToLogLevel reads a bracketed level word. The generated, case-insensitive
 * regexes recognise path tokens, section start and end markers, run headers, and lines that report
 * a task as disabled or filtered. Log.LineIsMarker uses the start and end patterns to open and
 * close Head, Body, Foot and pre-open runs. Node.LogLine uses RunRegex, NodeDisabledRegex and
 * NodeFilteredRegex on lines that have no path. PathRegex decides whether the second field of a
 * line is a path. Every marker pattern must match the whole line apart from surrounding
 * whitespace.
 */
using System;
using System.Text.RegularExpressions;

namespace LogTree {
	public static partial class LogLevelExtensions {
		/// <summary>
		/// Matches the exact bracketed name after trimming, ignoring case. " [warn] " gives Warn,
		/// while "Warn" or "[Warning]" gives null.
		/// </summary>
		public static LogLevel? ToLogLevel(this string level) {
			level = level.Trim();
			if(level.Equals("[Trace]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Trace;
			}
			if(level.Equals("[Debug]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Debug;
			}
			if(level.Equals("[Info]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Info;
			}
			if(level.Equals("[Warn]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Warn;
			}
			if(level.Equals("[Error]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Error;
			}
			if(level.Equals("[Fatal]", StringComparison.OrdinalIgnoreCase)) {
				return LogLevel.Fatal;
			}

			return null;
		}

		/// <summary>
		/// One or more letter-plus-digits segments joined by hyphens, such as "A1" or "b12-C3".
		/// "A-1" does not match. Node.LogLine splits on '-' to walk nested Path nodes.
		/// </summary>
		[GeneratedRegex(@"^\s*([A-Z]\d+)(-([A-Z]\d+))*\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex PathRegex();

		[GeneratedRegex(@"^\s*(Starting Execution of Head)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex BeginOfHeadRegex();

		[GeneratedRegex(@"^\s*(Starting Execution of Body)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex BeginOfBodyRegex();

		[GeneratedRegex(@"^\s*(Starting Execution of Foot)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex BeginOfFootRegex();

		[GeneratedRegex(@"^\s*(Starting Execution of Pre-Open Script)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex BeginOfPreOpenScriptRegex();

		/// <summary>
		/// The "Open Mapkey" text backs the PreOpenMapkey-named methods.
		/// </summary>
		[GeneratedRegex(@"^\s*(Starting Execution of Open Mapkey)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex BeginOfPreOpenMapkeyRegex();

		[GeneratedRegex(@"^\s*(Finished Execution of Head)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex EndOfHeadRegex();

		[GeneratedRegex(@"^\s*(Finished Execution of Body)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex EndOfBodyRegex();

		[GeneratedRegex(@"^\s*(Finished Execution of Foot)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex EndOfFootRegex();

		[GeneratedRegex(@"^\s*(Finished Execution of Pre-Open Script)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex EndOfPreOpenScriptRegex();

		[GeneratedRegex(@"^\s*(Finished Execution of Open Mapkey)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex EndOfPreOpenMapkeyRegex();

		/// <summary>
		/// Node.LogLine checks this only on path-less Info lines and sets the status to
		/// Deactivated.
		/// </summary>
		[GeneratedRegex(@"^\s*(Task class ).*( is disabled.)$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex NodeDisabledRegex();

		/// <summary>
		/// Matches either a "Discarded ..." line naming the model or complex filter, or the
		/// environment message. Either one sets the status to Filtered.
		/// </summary>
		[GeneratedRegex(@"^\s*((Discarded ).*(( because it did not match the model filter.)|( because it did not match the complex filter.))|(The current environment did not match the complex filter.))$", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex NodeFilteredRegex();

		/// <summary>
		/// "Run" plus digits, then end of line or whitespace and text. "Run3 setup" matches, while
		/// "Run3x" and "Runx" do not.
		/// </summary>
		[GeneratedRegex(@"^\s*(Run)\d+($|\s+.*$)", RegexOptions.IgnoreCase | RegexOptions.Compiled)]
		public static partial Regex RunRegex();
	}
}
