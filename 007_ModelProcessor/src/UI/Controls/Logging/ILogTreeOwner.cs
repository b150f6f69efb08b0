/*
 * Exposes a read-only LogTree of type Log so callers can reach the owner's log tree.
 */
using LogTree;

namespace ModelProcessor.UI.Controls.Logging {
  public interface ILogTreeOwner {
    public Log LogTree { get; }
  }
}
