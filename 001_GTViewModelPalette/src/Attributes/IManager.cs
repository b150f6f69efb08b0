/*
 * Declares two attribute contracts: a covariant one exposing an enum category value, and one
 * exposing a mapped Type.
 */
using System.ComponentModel;
using System.Text.Json.Nodes;
using System.Windows;

using CommunityToolkit.Mvvm.ComponentModel;

namespace GTViewModelPalette.Attributes
{
    public interface CategoryAttribute<out T> where T : Enum
    {
        T Category { get; }
    }
    public interface TypeMappingAttribute
    {
        Type MappedType { get; }
    }
}
