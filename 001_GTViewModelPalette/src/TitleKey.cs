namespace GTViewModelPalette;

/// <summary>
/// The translation key of the title shown for a class, an enum field or a property.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
public class TitleKey : Attribute
{
    public TitleKey(string key)
    {
        Key = key;
    }

    public string Key { get; }
}
