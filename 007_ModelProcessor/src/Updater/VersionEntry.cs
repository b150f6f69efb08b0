namespace ModelProcessor.Updater;

/// <summary>
/// Id is the major version number; DownloadUrl is filled in by the updater from the folder URL and
/// the file name.
/// </summary>
internal class VersionEntry
{
	public string Id { get; set; } = "";

	public string LatestVersion { get; set; } = "";

	public string FileName { get; set; } = "";

	public string DownloadUrl { get; set; } = "";

	public override string ToString() => $"{Id}: {LatestVersion} ({FileName})";
}
