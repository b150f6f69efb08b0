namespace GTViewModelPalette;

/// <summary>
/// The translation key of the description shown for a class, an enum field or a property.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
public class DescriptionKey : Attribute
{
    public DescriptionKey(string key)
    {
        Key = key;
    }

    public string Key { get; }
}
