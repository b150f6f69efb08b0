using GTViewModelPalette;

namespace GTViewModelPalette.Attributes;

/// <summary>
/// Marks a class with the key used to look up its help.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class HelpKeyAttribute : Attribute
{
    private string _key;
    public HelpKeyAttribute(string key)
    {
        _key = key;
    }

    public string Key => _key;
}
