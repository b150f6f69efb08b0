namespace GTTreeView.ViewModel;

/// <summary>
/// A node that names the dynamic resource key of the style of the connector line drawn to it.
/// </summary>
public interface ILineSetter
{
    string ConnectorLineStyleDynamicResourceKey { get; }
}
