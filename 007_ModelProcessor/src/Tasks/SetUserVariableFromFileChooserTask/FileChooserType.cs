/*
 * The kind of chooser to show: open a file, save a file or open a folder. FileOpen is value 0.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromFileChooserTask {
  [GTXmlType("FileChooserType")]
  public enum FileChooserType {
    [GTXmlEnumValue("FileOpen")]
    FileOpen,

    [GTXmlEnumValue("FileSave")]
    FileSave,

    [GTXmlEnumValue("FolderOpen")]
    FolderOpen
  }
}
