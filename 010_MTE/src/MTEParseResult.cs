/*
 * Holds one outcome of parsing MTE input: optional templates plus an error message.
 */
using MTE.FeatureTemplate;
using MTE.PluginCallTemplate;

namespace MTE;

public record MTEParseResult {
	public required FeatureTemplateDM? FeatureTemplate { get; init; }
	public required PluginCallTemplateDM? PluginCallTemplate { get; init; }

	/// <summary>
	/// Set to null when succesful.
	/// </summary>
	public string? What { get; init; }

	/// <summary>
	/// Success means only that no error message was set.
	/// </summary>
	public bool Successful => What == null;
}
