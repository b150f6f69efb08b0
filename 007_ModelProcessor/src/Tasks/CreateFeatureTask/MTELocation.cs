using GTProtoGen.areas.ModelProcessor;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.CreoInstallationSupply.Base;
using MTE.DataClasses.CreoInstallationSupply.ModelFeatures;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;
using MTE.DataClasses.FeatureBeans;

namespace ModelProcessor.Tasks.CreateFeatureTask;

/// <summary>
/// Not XML-attributed. None is the first member and so the default.
/// </summary>
public enum MTELocation
{
	None,
	OnDisk,
	InMpx
}
