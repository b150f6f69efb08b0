/*
 * Tolerance settings in three enums: kind, class and version. Their XML strings are upper case
 * without separators, so IsoVeryCoarse is written ISOVERYCOARSE. The Tolerance enum is written
 * under the XML type name ToleranceKind.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetToleranceTask {
  [GTXmlType("ToleranceKind")]
  public enum Tolerance {
    [GTXmlEnumValue("ANSI")] Ansi,
    [GTXmlEnumValue("ISOFINE")] IsoFine,
    [GTXmlEnumValue("ISOMEDIUM")] IsoMedium,
    [GTXmlEnumValue("ISOCOARSE")] IsoCoarse,
    [GTXmlEnumValue("ISOVERYCOARSE")] IsoVeryCoarse
  }

  [GTXmlType("ToleranceClass")]
  public enum ToleranceClass {
    [GTXmlEnumValue("FINE")] Fine,
    [GTXmlEnumValue("MEDIUM")] Medium,
    [GTXmlEnumValue("COARSE")] Coarse,
    [GTXmlEnumValue("VERYCOARSE")] VeryCoarse
  }

  [GTXmlType("ToleranceVersion")]
  public enum ToleranceVersion {
    [GTXmlEnumValue("ASME14_5_2009")] ASME14_5_2009,
    [GTXmlEnumValue("ASME14_5_2018")] ASME14_5_2018,
    [GTXmlEnumValue("ISO_2012")] ISO_2012,
    [GTXmlEnumValue("ISO_2017")] ISO_2017
  }


}
