/*
 * Sets the bound a dimension takes: Nominal, Upper, Middle or Lower. The XML type name
 * SetAllDimensionBoundsToValue is set apart from the enum identifier.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetAllDimensionBounds{
  [GTXmlType("SetAllDimensionBoundsToValue")]
  public enum SetAllDimensionBoundsTo {
                   [GTXmlEnumValue("Nominal")]
                   Nominal,
                   [GTXmlEnumValue("Upper")]
                   Upper,
                   [GTXmlEnumValue("Middle")]
                   Middle,
                   [GTXmlEnumValue("Lower")]
                   Lower
  }


}
