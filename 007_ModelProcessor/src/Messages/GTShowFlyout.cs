namespace ModelProcessor.Messages;

/// <summary>
/// Asks the main window to open or close the flyout at the given position.
/// </summary>
public sealed class GTShowFlyout(GTShowFlyout.GTFlyoutPosition position, bool isOpen)
{
    public enum GTFlyoutPosition
    {
        Top,
    }

    public GTFlyoutPosition Position { get; } = position;

    public bool IsOpen { get; } = isOpen;
}
