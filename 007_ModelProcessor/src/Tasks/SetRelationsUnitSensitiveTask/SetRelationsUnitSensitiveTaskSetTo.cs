/*
 * Target state for relations: NotUnitSensitive is value 0 and UnitSensitive is value 1; the
 * strings match the names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetRelationsUnitSensitiveTask {
  [GTXmlType("SetRelationsUnitSensitiveTaskSetTo")]
  public enum SetRelationsUnitSensitiveTaskSetTo {
    [GTXmlEnumValue("NotUnitSensitive")]
    NotUnitSensitive,

    [GTXmlEnumValue("UnitSensitive")]
    UnitSensitive
  }
}
