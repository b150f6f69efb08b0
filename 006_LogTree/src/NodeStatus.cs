/*
 * Node outcomes. Indeterminate and Running are unfinished states that Conclude resolves.
 */
namespace LogTree {
	public enum NodeStatus {
		Indeterminate,
		Deactivated,
		Filtered,
		Ok,
		Warning,
		Error,
		Running
	}
}
