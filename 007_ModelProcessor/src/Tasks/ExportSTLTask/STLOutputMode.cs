/*
 * Picks ASCII or Binary STL output; the attribute strings match the member names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportSTLTask {
  [GTXmlType("STLOutputMode")]
  public enum STLOutputMode {
    [GTXmlEnumValue("ASCII")]
    ASCII,
    [GTXmlEnumValue("Binary")]
    Binary
  }


}
