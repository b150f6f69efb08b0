using ModelProcessorControls.ViewModel;
using ModelProcessor.Filters.Attributes;
using ModelProcessor.FormatsSupplyFiles;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.ConversionTableSupply;
using ServiceClients.APIFilters.Models;
using CyraRel.Attributes;
using FilterPair = ServiceClients.APIFilters.Models.Filters.FilterPair;
using IAPIFilter = ServiceClients.APIFilters.Models.Filters.IAPIFilter;

namespace ModelProcessor.Tasks.AddCombinedViewTask;

/// <summary>
/// Chooses which side of the combined state shows the cross-section. None hides it.
/// </summary>
[GTXmlType("CombStateCrossSectionVisibility")]
public enum CombStateCrossSectionVisibility
{
	/// <summary>
	/// First member, so it is the default when nothing is set.
	/// </summary>
	[GTXmlEnumValue("None")]
	None,

	[GTXmlEnumValue("BackView")]
	BackView,

	[GTXmlEnumValue("FrontView")]
	FrontView
}
