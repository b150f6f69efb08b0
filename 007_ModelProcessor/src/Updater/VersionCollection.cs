using System.Collections.Generic;

namespace ModelProcessor.Updater;

/// <summary>
/// The update.json of a channel folder on the update server: one entry per major version.
/// </summary>
internal class VersionCollection
{
	public List<VersionEntry> Versions { get; set; } = [];
}
