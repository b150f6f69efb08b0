/*
 * Node is the tree model. Each node keeps its own text document of log lines, a level and a
 * status, the visible Children and AllChildren. Lines travel down through LogLine. Each path
 * segment finds or creates a Path child, and a run header opens a Run child that receives later
 * lines. Plain lines become leaf nodes kept only in AllChildren. Every node on the way appends the
 * line to its own LogContent, so ancestors hold a superset of their descendants' text. Severity is
 * gathered into _childStatus and becomes Status on Conclude, which cascades to unfinished
 * children.
 */
using ICSharpCode.AvalonEdit.Document;
using LogTree.SpecializedNodes;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace LogTree {
	public class Node: INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Raises PropertyChanged only when the value actually differs, and returns whether it did.
		/// </summary>
		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
			if(EqualityComparer<T>.Default.Equals(field, value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// Status is not set here, so it starts at Indeterminate, the enum's first member.
		/// </summary>
		public Node(string id) {
			_logId = id;
			LogContent = new TextDocument();
			CurrentRun = "";
			LookupTable = new Dictionary<string, Node>();
			_level = LogLevel.Info;
			_childStatus = NodeStatus.Ok;
			_text = "";
			Children = new ObservableCollection<Node>();
			AllChildren = new ObservableCollection<Node>();
		}

		public TextDocument LogContent { get; }

		string CurrentRun { get; set; }


		private bool _isSelected;
		public bool IsSelected {
			get => _isSelected;
			set => SetField(ref _isSelected, value);
		}

		private bool _isExpanded;
		public bool IsExpanded {
			get => _isExpanded;
			set => SetField(ref _isExpanded, value);
		}

		/// <summary>
		/// Expand(1) expands only this node, and Expand(2) also its visible Children. Zero or less
		/// does nothing.
		/// </summary>
		public void Expand(int upToSublevel = 1) {
			if(upToSublevel <= 0) {
				return;
			}
			IsExpanded = true;

			foreach(var child in Children) {
				child.Expand(upToSublevel - 1);
			}
		}


		protected Node? CurrentRunNode { get; set; }

		/// <summary>
		/// Maps one path segment to its Path child, so repeated lines for "A1" reuse the same node.
		/// </summary>
		Dictionary<string, Node> LookupTable { get; }

		public virtual void Clear() {
			AllChildren.Clear();
			Children.Clear();
			Text = "";
			Status = NodeStatus.Indeterminate;
			Level = LogLevel.Info;
			_childStatus = NodeStatus.Ok;
			CurrentRunNode = null;
			LookupTable.Clear();
			if(LogContent.TextLength > 0)
				LogContent.Remove(0, LogContent.TextLength);
		}

		/// <summary>
		/// Creating a new segment first concludes any still-running children, so an earlier
		/// sibling's status is settled once the next one starts. FullNodeId comes from the first
		/// line that created the node.
		/// </summary>
		Node GetPathNode(string id, string fullId) {
			if(LookupTable.TryGetValue(id, out var node)) {
				return node;
			}

			ConcludeChildren();

			var pathNode = new Path(id) { Status = NodeStatus.Running, FullNodeId = fullId };
			LookupTable.Add(id, pathNode);
			Children.Add(pathNode);
			AllChildren.Add(pathNode);
			return pathNode;
		}

		/// <summary>
		/// Avoids repeating the id in the content line. For "Run3" alone it writes "[Info] Run3",
		/// and for "Run3 setup" it writes "[Info] Run3 setup". ConcludeChildren runs before the
		/// add, which also concludes the previous run node.
		/// </summary>
		protected void NewRun(LogLevel level, string runId, string description, Node? runNode = null) {
			if(runNode is null) {
				runNode = new Run("") {
					Text = description,
					Level = level,
					Status = NodeStatus.Running,
				};
			}

			if(description.Equals(runId, System.StringComparison.Ordinal)) {
				runNode.LogContentInsertLine($"[{level}] {runId}");
				LogContentInsertLine($"[{level}] {runId}");
			} else if(string.IsNullOrEmpty(runId)) {
				runNode.LogContentInsertLine($"[{level}] {description}");
				LogContentInsertLine($"[{level}] {description}");
			} else {
				runNode.LogContentInsertLine($"[{level}] {runId} {description}");
				LogContentInsertLine($"[{level}] {runId} {description}");
			}

			ConcludeChildren();
			Children.Add(runNode);
			AllChildren.Add(runNode);

			CurrentRun = runId;
			CurrentRunNode = runNode;
		}

		protected void EndRun() {
			CurrentRun = "";
			CurrentRunNode?.Conclude();
			CurrentRunNode = null;
		}

		LogLevel _level;
		public LogLevel Level {
			get => _level;
			set => SetField(ref _level, value);
		}
		private NodeStatus _childStatus;
		public NodeStatus Status {
			get => _status;
			set => SetField(ref _status, value);
		}
		private string _text;
		public string Text {
			get => _text;
			set => SetField(ref _text, value);
		}


		/// <summary>
		/// Lines are separated by "\n" inserted before each new line, not after.
		/// </summary>
		public void LogContentInsertLine(string line) {
			if(LogContent.TextLength > 0)
				LogContent.Insert(LogContent.TextLength, "\n");
			LogContent.Insert(LogContent.TextLength, line);
		}

		/// <summary>
		/// Status only escalates. Warn lifts Ok, Indeterminate or Running to Warning, and Error or
		/// Fatal also lifts Warning to Error. Deactivated and Filtered are kept, and Trace, Debug
		/// and Info change nothing.
		/// </summary>
		protected void CoalesceLevelStatus(LogLevel level) {
			switch(level) {
				case LogLevel.Warn:
					switch(_childStatus) {
						case NodeStatus.Ok:
						case NodeStatus.Indeterminate:
						case NodeStatus.Running:
							_childStatus = NodeStatus.Warning;
							break;
					}
					break;
				case LogLevel.Error:
				case LogLevel.Fatal:
					switch(_childStatus) {
						case NodeStatus.Ok:
						case NodeStatus.Indeterminate:
						case NodeStatus.Running:
						case NodeStatus.Warning:
							_childStatus = NodeStatus.Error;
							break;
					}
					break;
			}

			if(Status == NodeStatus.Indeterminate) {
				Status = NodeStatus.Running;
			}
		}

		/// <summary>
		/// Only an unfinished status is replaced. For example, after one Warn line a Running node
		/// becomes Warning.
		/// </summary>
		public virtual void Conclude() {
			if(Status == NodeStatus.Indeterminate || Status == NodeStatus.Running) {
				Status = _childStatus;
			}

			ConcludeChildren();
		}

		/// <summary>
		/// Walks AllChildren, so leaf nodes are checked too, though they are already concluded when
		/// added.
		/// </summary>
		private void ConcludeChildren() {
			foreach(var child in AllChildren) {
				if(child.Status == NodeStatus.Indeterminate || child.Status == NodeStatus.Running) {
					child.Conclude();
				}
			}
		}

		/// <summary>
		/// path is the part not yet consumed, and fullPath is the whole path from the line.
		/// </summary>
		internal void LogLine(LogLevel level, string path, string line, string fullPath) {
			CoalesceLevelStatus(level);

			// Inside a Path node the last segment arrives with an empty path, so a run header
			// logged under a path opens the run in that Path node.
			if(string.IsNullOrWhiteSpace(path)) {
				if(LogLevelExtensions.RunRegex().IsMatch(line)) {
					var parts = line.TrimStart().Split(' ', 2);
					if(parts.Length < 2) {
						NewRun(level, parts[0], parts[0]);
					} else {
						NewRun(level, parts[0], parts[1].Trim());
					}
					return;
				}

				// Assigned directly, so this replaces an earlier Warning or Error.
				if(level == LogLevel.Info) {
					if(LogLevelExtensions.NodeDisabledRegex().IsMatch(line)) {
						_childStatus = NodeStatus.Deactivated;
					} else if(LogLevelExtensions.NodeFilteredRegex().IsMatch(line)) {
						_childStatus = NodeStatus.Filtered;
					}
				}
			}

			// While a run is open, the line is recorded here and then handled by the run, which
			// does its own nesting.
			if(CurrentRunNode is not null) {
				if(string.IsNullOrEmpty(path)) {
					LogContentInsertLine($"[{level}] {line}");
				} else {
					LogContentInsertLine($"[{level}] {path} {line}");
				}
				CurrentRunNode.LogLine(level, path, line, fullPath);
				return;
			}

			// A path-less line outside a run becomes a concluded leaf with status Ok, Warning or
			// Error from its level. It is kept only in AllChildren, so it is not a tree item, but
			// PrettyPrint prints it.
			if(string.IsNullOrEmpty(path)) {
				var runNode = new Node("") {
					Level = level,
					Text = line,
				};
				runNode.LogContentInsertLine($"[{level}] {line}");
				LogContentInsertLine($"[{level}] {line}");
				runNode.CoalesceLevelStatus(level);
				runNode.Conclude();
				AllChildren.Add(runNode);
				return;
			}

			// For "A1-B2-C3", node "A1" is found or created here and receives "B2-C3", until the
			// last segment receives an empty path.
			var parts2 = path.Split('-', 2);
			var node = GetPathNode(parts2[0], fullPath);
			LogContentInsertLine($"[{level}] {path} {line}");
			if(parts2.Length > 1) {
				node.LogLine(level, parts2[1], line, fullPath);
			} else {
				node.LogLine(level, "", line, fullPath);
			}
		}

		string _logId;

		public string LogId {
			get { return _logId; }
		}

		/// <summary>
		/// Prints this node's line, then its children. A child with an empty id and no children is
		/// appended as is, and every other child is indented by prefixing each of its lines with
		/// separator. Each child gets this node's LogId as its prefix. For example, a Path "A1"
		/// holding a Warn leaf "disk low" prints as separator + "[Warn] A1 disk low".
		/// </summary>
		public string PrettyPrint(string separator, string logId = "") {
			var sb = new StringBuilder();

			if(!string.IsNullOrWhiteSpace(Text)) {
				if(sb.Length != 0) {
					sb.Append('\n');
				}
				if(string.IsNullOrEmpty(logId)) {
					sb.Append($"[{Level}] {Text}");
				} else {
					sb.Append($"[{Level}] {logId} {Text}");
				}
			}

			foreach(var child in AllChildren) {
				if(string.IsNullOrWhiteSpace(child.LogId) && child.AllChildren.Count == 0) {
					if(sb.Length != 0) {
						sb.Append('\n');
					}
					sb.Append(child.PrettyPrint(separator, LogId));
				} else {
					var splitChild = child.PrettyPrint(separator, LogId).Split('\n');
					foreach(var line in splitChild) {
						if(sb.Length != 0) {
							sb.Append('\n');
						}
						sb.Append(separator);
						sb.Append(line);
					}
				}
			}
			return sb.ToString();
		}

		private NodeStatus _status;
		
		/// <summary>
		/// Children holds the tree items, namely Path and run nodes. AllChildren also holds the
		/// leaf line nodes.
		/// </summary>
		public ICollection<Node> Children { get; }
		public ICollection<Node> AllChildren { get; }
	}
}
