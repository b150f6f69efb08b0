/*
 * Observable view model contract exposing the Type of the element it stands for.
 */
using System.ComponentModel;

namespace GTViewModelPalette;

public interface IGTTreeNodeVMPrototype : INotifyPropertyChanged
{
    Type ElementType { get; }
}
