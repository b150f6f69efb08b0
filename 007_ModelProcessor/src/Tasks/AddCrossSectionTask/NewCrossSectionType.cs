using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.Filters.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.MVVM.T04MVVMTask01;
using ServiceClients.APIFilters.Models;
using ServiceClients.APIFilters.Models.Filters;
using CyraRel.Attributes;
using ModelProcessor.CreoConnectSupply.RemoteCall.APIHandler;
using ModelProcessor.CreoConnectSupply.RemoteCall.Client;
using aAPIFilters = ServiceClients.APIFilters.Models.Filters;
using IAPIFilter = ServiceClients.APIFilters.Models.Filters.IAPIFilter;

using GTProtoGen.areas.FileSystemSupply;
using FilterPair = ServiceClients.APIFilters.Models.Filters.FilterPair;

namespace ModelProcessor.Tasks.AddCrossSectionTask;

/// <summary>
/// Kind of cross-section to create. XML names are stored in job files.
/// </summary>
[GTXmlType("NewCrossSectionType")]
public enum NewCrossSectionType
{
	[GTXmlEnumValue("Parallel")]
	Parallel,

	[GTXmlEnumValue("Planar")]
	Planar
}
