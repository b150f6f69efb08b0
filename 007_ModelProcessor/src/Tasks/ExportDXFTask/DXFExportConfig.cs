/*
 * Picks what a DXF export covers: everything, the selection, or everything as single files.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportDXFTask
{
    [GTXmlType("DXFExportConfig")]
    public enum DXFExportConfig
    {
        [GTXmlEnumValue("All")] All = 0,
        /// <summary>
        /// Implicit numbering gives Selected 1 and AllAsSingleFiles 2.
        /// </summary>
        [GTXmlEnumValue("Selected")] Selected,
        [GTXmlEnumValue("AllAsSingleFiles")] AllAsSingleFiles,
    }
}
