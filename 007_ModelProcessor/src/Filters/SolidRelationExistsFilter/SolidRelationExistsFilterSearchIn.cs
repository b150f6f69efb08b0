/*
 * Chooses which relation set is searched, or both; the values are plain 0, 1 and 2, not flags.
 */
using CyraRel.Attributes;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.SolidRelationExistsFilter;
[GTXmlType("SolidRelationExistsFilterSearchIn")]
public enum SolidRelationExistsFilterSearchIn
{
	[GTXmlEnumValue("Relations")]
	Relations,

	[GTXmlEnumValue("PostRegenRelations")]
	PostRegenRelations,

	/// <summary>
	/// This is a member of its own, not Relations | PostRegenRelations: that OR gives 0 | 1 = 1,
	/// which is PostRegenRelations.
	/// </summary>
	[GTXmlEnumValue("RelationsAndPostRegenRelations")]
	RelationsAndPostRegenRelations
}
