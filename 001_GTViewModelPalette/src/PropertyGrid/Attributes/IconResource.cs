namespace GTViewModelPalette.PropertyGrid.Attributes;

/// <summary>
/// Names the icon resource of an enum field.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class IconResource : Attribute
{
    public IconResource(string key)
    {
        Key = key;
    }

    public string Key { get; }
}
