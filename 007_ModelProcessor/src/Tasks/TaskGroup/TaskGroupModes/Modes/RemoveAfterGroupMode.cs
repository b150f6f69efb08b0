/*
 * What a task group removes afterward: None, OnlyLoaded or AllDependencies. None is value 0, the
 * default.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes {
  [GTXmlType("RemoveAfterGroupMode")]
  public enum RemoveAfterGroupMode {
    [GTXmlEnumValue("None")]
    None,
    [GTXmlEnumValue("OnlyLoaded")]
    OnlyLoaded,
    [GTXmlEnumValue("AllDependencies")]
    AllDependencies
  }

}
