/*
 * Top level only or recursive; TopLevelOnly is value 0, so it is the enum's default.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReportFamilyTableTask {
  [GTXmlType("ReportFamilyTableReportMode")]
  public enum ReportFamilyTableReportMode {
    [GTXmlEnumValue("TopLevelOnly")]
    TopLevelOnly,

    [GTXmlEnumValue("Recursively")]
    Recursively
  }


}
