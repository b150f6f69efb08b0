namespace ModelProcessor.Messages.Default;

/// <summary>
/// Sent after the user interface language changed, so translated texts are refreshed.
/// </summary>
public sealed class GTLangChangedMessage
{
}
