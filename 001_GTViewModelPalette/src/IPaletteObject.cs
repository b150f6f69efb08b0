/*
 * Node contract for palette content: resource keys for title, description, icon and brushes, child
 * Elements, a Parent link used for back navigation, and an expansion flag.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GTViewModelPalette;

public interface IPaletteObject : IGTTreeNodeVMPrototype, INotifyPropertyChanged,ICloneable
{
    string DisplayTitleKey { get; }
    string DisplayDescriptionKey { get; }
    string IconKey { get; }
    IReadOnlyCollection<IPaletteObject> Elements { get; }
    string BorderBrushKey { get; }
    string BackgroundBrushKey { get; }
    IPaletteObject Parent { get; }
    bool IsExpanded { get; set; }

    abstract object ICloneable.Clone();
}
