/*
 * Palette node contract that can also take child nodes and refresh a cache.
 */
using System.ComponentModel;

namespace GTViewModelPalette;

public interface IPaletteContainerObject : IPaletteObject, IGTTreeNodeVMPrototype, INotifyPropertyChanged,ICloneable
{
    void Add(IPaletteObject paletteObject);

    void UpdateCache();

}
