/*
 * Four layer filters: All, or layers kept by name, by being non-empty, or by both. All is value 0.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReportLayersTask {
  [GTXmlType("ReportLayersReportMode")]
  public enum ReportLayersReportMode {
    [GTXmlEnumValue("All")]
    All,

    [GTXmlEnumValue("OnlyLayersWithName")]
    OnlyLayersWithName,

    [GTXmlEnumValue("OnlyNonEmptyLayers")]
    OnlyNonEmptyLayers,

    [GTXmlEnumValue("OnlyNonEmptyLayersWithName")]
    OnlyNonEmptyLayersWithName
  }


}
