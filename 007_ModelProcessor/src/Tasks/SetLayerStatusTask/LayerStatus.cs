/*
 * Four layer statuses, Blank, Display, Normal and Hidden, valued 0 to 3 in that order; the
 * attribute strings equal the names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetLayerStatusTask {
  [GTXmlType("LayerStatus")]
  public enum LayerStatus {
                   [GTXmlEnumValue("Blank")]
                   Blank,
                   [GTXmlEnumValue("Display")]
                   Display,
                   [GTXmlEnumValue("Normal")]
                   Normal,
                   [GTXmlEnumValue("Hidden")]
                   Hidden
  }


}
