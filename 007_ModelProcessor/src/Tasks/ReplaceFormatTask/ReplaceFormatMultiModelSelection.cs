/*
 * Chooses between the active model and models selected by a frame, each tagged with a matching
 * GTXmlEnumValue string.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReplaceFormatTask {
  [GTXmlType("ReplaceFormatMultiModelSelection")]
  public enum ReplaceFormatMultiModelSelection {
    [GTXmlEnumValue("ActiveModel")]
    ActiveModel,

    [GTXmlEnumValue("SelectedByFrame")]
    SelectedByFrame
  }


}
