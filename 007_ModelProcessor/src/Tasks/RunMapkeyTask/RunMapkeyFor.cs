/*
 * Five choices for running a mapkey: OnlyOnce, or by Sheet, Instance, View or Selection. OnlyOnce
 * is value 0.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.RunMapkeyTask {
  [GTXmlType("RunMapkeyFor")]
  public enum RunMapkeyFor {
    [GTXmlEnumValue("OnlyOnce")]
    OnlyOnce,
    [GTXmlEnumValue("Sheet")]
    Sheet,
    [GTXmlEnumValue("Instance")]
    Instance,
    [GTXmlEnumValue("View")]
    View,
    [GTXmlEnumValue("Selection")]
    Selection
  }


}
