/*
 * Attribute for classes that carries a reason string; the parameterless constructor passes an
 * empty reason.
 */
using GTViewModelPalette;

namespace GTViewModelPalette.Attributes;

[AttributeUsage(AttributeTargets.Class)]

public class HideFromPalette:Attribute
{
    private string _reason;

    public HideFromPalette(string reason)
    {
        _reason = reason;
    }

    public HideFromPalette():this("")
    {
        
    }

    public string Reason => _reason;
}
