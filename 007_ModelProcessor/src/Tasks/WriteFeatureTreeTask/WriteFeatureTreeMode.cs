/*
 * Sends the feature tree to a file or to a user variable; WriteToFile is value 0.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.WriteFeatureTreeTask {
  [GTXmlType("WriteFeatureTreeMode")]
  public enum WriteFeatureTreeMode {
    [GTXmlEnumValue("WriteToFile")]
    WriteToFile,

    [GTXmlEnumValue("WriteToUserVariable")]
    WriteToUserVariable
  }




}
