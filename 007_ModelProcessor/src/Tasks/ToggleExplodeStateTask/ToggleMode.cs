/*
 * Toggle, On or Off for the explode state; Toggle is value 0, the default.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ToggleExplodeStateTask {
  [GTXmlType("ToggleMode")]
  public enum ToggleMode {
    [GTXmlEnumValue("Toggle")]
    Toggle,

    [GTXmlEnumValue("On")]
    On,

    [GTXmlEnumValue("Off")]
    Off
  }

}
