/*
 * Three sheet options for TIFF export, valued 0 to 2 in declaration order, with attribute strings
 * matching the names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportTIFFTask {
  [GTXmlType("TIFFSheetOptions")]
  public enum TIFFSheetOptions {
    [GTXmlEnumValue("CurrentWithSheetNo")]
    CurrentWithSheetNo,
    [GTXmlEnumValue("CurrentWithoutSheetNo")]
    CurrentWithoutSheetNo,
    [GTXmlEnumValue("AllSheetsMultipleFiles")]
    AllSheetsMultipleFiles
  }


}
