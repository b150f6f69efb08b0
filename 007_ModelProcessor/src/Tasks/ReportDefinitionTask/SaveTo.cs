/*
 * Client or Server target, written under the XML type name ReportDefinitionSaveTo rather than
 * SaveTo.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReportDefinitionTask {
  [GTXmlType("ReportDefinitionSaveTo")]
  public enum SaveTo {
                   [GTXmlEnumValue("Client")]
    Client,
                     [GTXmlEnumValue("Server")]
    Server

  }


}
