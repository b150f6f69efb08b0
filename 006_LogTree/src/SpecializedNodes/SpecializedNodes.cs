/*
 * Node subclasses mostly distinguished by type. Log checks for Head, Body and Foot to route lines,
 * and most of them fix their LogId. Path also records the full hyphenated path it was created
 * from.
 */
namespace LogTree.SpecializedNodes {
	public class Head : Node {
		public Head() : base("Head") {
		}
	}
	public class Body : Node {
		public Body() : base("Body") {
		}
	}
	public class Foot : Node {
		public Foot() : base("Foot") {
		}
	}

	public class Run : Node {
		public Run(string id) : base(id) {
		}
	}

	public class PreRunMapkey : Node {
		public PreRunMapkey() : base("PreRunMapkey") {
		}
	}
	public class PreRunScript : Node {
		public PreRunScript() : base("PreRunScript") {
		}
	}

	public class Path : Node {
		public Path(string path) : base(path) {
		}

		/// <summary>
		/// Required, so every Path initializer must set it. GetPathNode passes the line's whole
		/// path.
		/// </summary>
		public required string FullNodeId { get; init; }
	}
}
