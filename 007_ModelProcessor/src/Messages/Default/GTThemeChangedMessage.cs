namespace ModelProcessor.Messages.Default;

/// <summary>
/// Sent after the light or dark theme was applied, so theme-dependent colours are updated.
/// </summary>
public sealed class GTThemeChangedMessage
{
}
