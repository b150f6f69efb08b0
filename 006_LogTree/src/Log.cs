/*
 * The root node of the tree. It turns raw text into a level, an optional path and a message.
 * Marker lines open and close Head, Body, Foot and pre-open runs. Lines inside a Head, Body or
 * Foot run are recorded here and passed to that run. All other lines go through Node.LogLine,
 * which builds Path and leaf nodes.
 */
using System;

namespace LogTree {
	public class Log : Node {
		public Log() : base("") {

		}

		private string _name = "";
		public string Name {
			get => _name;
			set => SetField(ref _name, value);
		}

		/// <summary>
		/// Returns true when the line was used as a section marker. A start marker opens a Running
		/// specialized node through NewRun. An end marker concludes the current run through EndRun.
		/// </summary>
		private bool LineIsMarker(string line) {
			if (LogLevelExtensions.BeginOfHeadRegex().IsMatch(line)) {
				NewRun(LogLevel.Info, "", line, new SpecializedNodes.Head() {
					IsExpanded = true,
					Status = NodeStatus.Running,
					Level = LogLevel.Info,
				});
				return true;
			}

			if (LogLevelExtensions.BeginOfBodyRegex().IsMatch(line)) {
				NewRun(LogLevel.Info, "", line, new SpecializedNodes.Body() {
					IsExpanded = true,
					Status = NodeStatus.Running,
					Level = LogLevel.Info,
				});
				return true;
			}

			if (LogLevelExtensions.BeginOfFootRegex().IsMatch(line)) {
				NewRun(LogLevel.Info, "", line, new SpecializedNodes.Foot() {
					IsExpanded = true,
					Status = NodeStatus.Running,
					Level = LogLevel.Info,
				});
				return true;
			}

			// The "Open Mapkey" pattern opens a PreRunMapkey node.
			if (LogLevelExtensions.BeginOfPreOpenMapkeyRegex().IsMatch(line)) {
				NewRun(LogLevel.Info, "", line, new SpecializedNodes.PreRunMapkey() {
					IsExpanded = true,
					Status = NodeStatus.Running,
					Level = LogLevel.Info,
				});
				return true;
			}

			if (LogLevelExtensions.BeginOfPreOpenScriptRegex().IsMatch(line)) {
				NewRun(LogLevel.Info, "", line, new SpecializedNodes.PreRunScript() {
					IsExpanded = true,
					Status = NodeStatus.Running,
					Level = LogLevel.Info,
				});
				return true;
			}

			if(LogLevelExtensions.EndOfHeadRegex().IsMatch(line) ||
				LogLevelExtensions.EndOfBodyRegex().IsMatch(line) ||
				LogLevelExtensions.EndOfFootRegex().IsMatch(line) ||
				LogLevelExtensions.EndOfPreOpenMapkeyRegex().IsMatch(line) ||
				LogLevelExtensions.EndOfPreOpenScriptRegex().IsMatch(line)) {

				// The end line is written to the run before EndRun because EndRun clears
				// CurrentRunNode.
				LogContentInsertLine($"[{LogLevel.Info}] {line}");
				CurrentRunNode?.LogContentInsertLine($"[{LogLevel.Info}] {line}");
				EndRun();
				return true;
			}

			return false;
		}

		public override void Clear() {
			base.Clear();
		}

		public virtual void LogLine(string line, LogLevel inferredLevel = LogLevel.Info, string inferredPath = "") {
			line = line.Trim();

			int lineIndex = 0;
			// Splits into at most three fields: level, path, rest. For example, "[Warn] A1-B2 disk
			// low" gives Warn, path "A1-B2" and message "disk low".
			string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) {
				return;
			}

			var level = words[lineIndex].ToLogLevel();
			if(level != null) {
				lineIndex += 1;
			} else {
				level = inferredLevel;
			}

			string path = inferredPath;
			// Only a token matching PathRegex counts as a path. If there is none, the inferredPath
			// argument is used.
			if(words.Length > lineIndex && LogLevelExtensions.PathRegex().IsMatch(words[lineIndex])) {
				path = words[lineIndex].Trim();
				lineIndex += 1;
			}

			// A line that holds only a level and/or a path, such as "[Warn] A1", carries no
			// message and is dropped.
			if(words.Length <= lineIndex) {
				return;
			}

			string resultingLine = words[lineIndex];
			// This rejoins fields not consumed as level or path. Runs of spaces between the first
			// fields collapse to one space.
			for(int i = lineIndex + 1; i < words.Length; i++) {
				resultingLine += " " + words[i];
			}

			// Only the first line of a multi-line message is handled here. Each later line goes
			// back through LogLine with this level and path as defaults, so it can still carry its
			// own level or path.
			string[] lines = resultingLine.Split('\n');

			if(lines.Length == 0) {
				return;
			}

			if(!LineIsMarker(lines[0])) {
				// PreRun nodes fall into the else branch. Node.LogLine there still forwards to any
				// open run.
				if(CurrentRunNode is SpecializedNodes.Head or SpecializedNodes.Body or SpecializedNodes.Foot) {
					CoalesceLevelStatus(level.Value);

					if(string.IsNullOrEmpty(path)) {
						LogContentInsertLine($"[{level}] {lines[0]}");
					} else {
						LogContentInsertLine($"[{level}] {path} {lines[0]}");
					}
					CurrentRunNode.LogLine(level.Value, path, lines[0], path);
				} else {
					// The log is used outside of a Run
					// This means we can disregard the run infrastructure
					LogLine(level.Value, path, lines[0], path);
				}
			}

			for(int i = 1; i < lines.Length; i++) {
				LogLine(lines[i], level.Value, path);
			}
		}
	}
}
