/*
 * Accept type for a REST request: XML, JSON or Custom, each tagged with a matching GTXmlEnumValue
 * string.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUrlTask {
  [GTXmlType("RestAcceptMimeType")]
  public enum RestAcceptMimeType {
    [GTXmlEnumValue("ApplicationXml")]
    ApplicationXml,

    [GTXmlEnumValue("ApplicationJson")]
    ApplicationJson,

    [GTXmlEnumValue("Custom")]
    Custom
  }
}
