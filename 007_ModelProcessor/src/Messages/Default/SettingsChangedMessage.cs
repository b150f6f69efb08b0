namespace ModelProcessor.Messages.Default;

/// <summary>
/// Sent after a setting changed; SettingsName is the name of the changed settings property.
/// </summary>
public sealed class SettingsChangedMessage
{
    public required string SettingsName { get; init; }
}
