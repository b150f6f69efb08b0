/*
 * Three locations, with None = 0 as the default value; there are no GTXml attributes.
 */
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.CreateFeatureTask;

public enum MTELocation
{
	None,
	OnDisk,
	InMpx
}
