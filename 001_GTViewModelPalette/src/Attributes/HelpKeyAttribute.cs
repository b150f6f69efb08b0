using GTViewModelPalette;

namespace GTViewModelPalette.Attributes;

/// <summary>
/// Marks a class or an enum field with the key used to look up its help.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
public class HelpKeyAttribute : Attribute
{
    private string _key;
    public HelpKeyAttribute(string key)
    {
        _key = key;
    }

    public string Key => _key;
}
