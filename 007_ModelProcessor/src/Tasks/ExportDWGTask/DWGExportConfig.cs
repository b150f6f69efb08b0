/*
 * Three DWG export choices; All = 0 is the default value and AllAsSingleFiles is 2.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportDWGTask;

#region          enumerations

[GTXmlType("DWGExportConfig")]
public enum DWGExportConfig
{
	[GTXmlEnumValue("All")] All,
	[GTXmlEnumValue("Selected")] Selected,
	[GTXmlEnumValue("AllAsSingleFiles")] AllAsSingleFiles
}

#endregion
