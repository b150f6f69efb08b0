/*
 * Two-valued setting tagged for GTXml mapping; AtLeastOne is 0, so it is the value of any field of
 * this type left unset.
 */
using ModelProcessor.FileManager;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Filters.FormatsOnSheetsFilter;
[GTXmlType("OneOrAll")]
public enum OneOrAll
{
	[GTXmlEnumValue("AtLeastOne")]
	AtLeastOne,

	[GTXmlEnumValue("All")]
	All
}
