/*
 * Two assembly choices, FlatFile and IncludeLayers, each tagged with a GTXmlEnumValue string equal
 * to its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportSATTask {
  [GTXmlType("SATAssyConfig")]
  public enum SATAssyConfig {
    [GTXmlEnumValue("FlatFile")]
    FlatFile,
    [GTXmlEnumValue("IncludeLayers")]
    IncludeLayers
  }


}
