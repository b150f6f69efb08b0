/*
 * Parameter access levels Full, Limited and Locked, valued 0 to 2 in that order.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetParameterAccessStateTask {
  [GTXmlType("AccessState")]
  public enum AccessState {
    [GTXmlEnumValue("Full")]
    Full,

    [GTXmlEnumValue("Limited")]
    Limited,

    [GTXmlEnumValue("Locked")]
    Locked
  }


}
