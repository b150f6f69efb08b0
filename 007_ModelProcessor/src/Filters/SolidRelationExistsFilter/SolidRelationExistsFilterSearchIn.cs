using CyraRel.Attributes;
using ModelProcessor.Filters.Attributes;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.ViewModel;
using ServiceClients.APIFilters.Models;
using APIFilter = ServiceClients.APIFilters.Models.Filters.APIFilter;

namespace ModelProcessor.Filters.SolidRelationExistsFilter;
/// <summary>
/// Chooses which relation list of a model the filter looks in.
/// </summary>
[GTXmlType("SolidRelationExistsFilterSearchIn")]
public enum SolidRelationExistsFilterSearchIn
{
	[GTXmlEnumValue("Relations")]
	Relations,

	[GTXmlEnumValue("PostRegenRelations")]
	PostRegenRelations,

	/// <summary>
	/// Selects both relation lists at once, so a match in either one counts.
	/// </summary>
	[GTXmlEnumValue("RelationsAndPostRegenRelations")]
	RelationsAndPostRegenRelations
}
