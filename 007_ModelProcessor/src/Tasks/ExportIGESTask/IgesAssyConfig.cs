/*
 * Names the three assembly choices for IGES export; each member's GTXmlEnumValue string equals its
 * name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportIGESTask {
  [GTXmlType("IgesAssyConfig")]
  public enum IgesAssyConfig {
    [GTXmlEnumValue("FlatFile")]
    FlatFile,
    [GTXmlEnumValue("MultiFiles")]
    MultiFiles,
    [GTXmlEnumValue("AssemblyParts")]
    AssemblyParts
  }


}
