using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.Filters.Attributes;
using ModelProcessorControls.DataClasses;
using ServiceClients.APIFilters.Models;
using ServiceClients.APIFilters.Models.Filters;
using CyraRel.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;

/// <summary>
/// Sets or clears the designation flag on all parameters at once.
/// </summary>
[GTXmlType("SetDesignationFlagTo")]
public enum SetDesignationFlagTo
{
	[GTXmlEnumValue("SetAllDesignated")]
	SetAllDesignated,

	[GTXmlEnumValue("RemoveAllDesignation")]
	RemoveAllDesignation
}
